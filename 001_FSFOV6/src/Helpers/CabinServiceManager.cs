/*
 * Runs one timed cabin food-and-drinks pass at a time and reports on it in the alerts panel.
 * StartFoodAndBeverageServiceAsync turns away overlapping runs and links a cancellation source
 * that CancelService can trigger. It then awaits RunSingleServicePassAsync, which estimates the
 * row count from the aircraft's empty weight and waits a user-configured time per row while
 * updating pctSvcCompleted. Every status line goes through PushCabinText, which does nothing when
 * the checklist page is not open.
 */
using FSFO_V6.Classes;
using static FSFO_V6.Classes.FsuipcMgt;
using FSUIPC;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace FSFO_V6.Helpers
{
    /// <summary>
    /// Singleton-like runner that owns the "single busy execution" for cabin service.
    /// UI should bind to ProgressPercent and ServiceInProgress for visuals.
    /// </summary>
    public static class CabinServiceManager
    {
        /// <summary>
        /// Set only for the span of one run; the start method checks it to turn away a second
        /// request rather than queue it.
        /// </summary>
        private static bool _serviceInProgress;
        /// <summary>
        /// Non-null only while a run is active; CancelService reaches the running pass through it,
        /// and the finally block disposes and clears it.
        /// </summary>
        private static CancellationTokenSource _cts;

        /// <summary>
        /// Percentage from 0 to 100 for the UI; after a cancellation it keeps the last row's value,
        /// because only a finished pass sets it to 100.
        /// </summary>
        public static double pctSvcCompleted = 0;
        public static DateTime LastServiceStartUtc = DateTime.MinValue;
        public static bool ServiceInProgress => _serviceInProgress;

        /// <summary>
        /// Main entry the MENU or DECK2 menu can call.
        /// Performs ONE cabin-service pass for totalPax.
        /// If already running, it will simply return (busy).
        /// </summary>
        public static async Task StartFoodAndBeverageServiceAsync(
            int totalPax,
            CancellationToken externalToken = default)
        {
            if (totalPax <= 0)
                return;

            // A start while busy returns at once and does not touch progress or the running pass.
            if (_serviceInProgress)       // busy → ignore new start requests
                return;

            _serviceInProgress = true;
            pctSvcCompleted = 0;

            // Because the source is linked, either the caller's token or CancelService stops the
            // pass.
            _cts = CancellationTokenSource.CreateLinkedTokenSource(externalToken);
            var token = _cts.Token;

            try
            {
                // Run exactly ONE pass
                await RunSingleServicePassAsync(totalPax, token);
                pctSvcCompleted = 100;      // explicit final state
                // Taken from the simulator's UTC clock only when a pass finishes; a cancelled or
                // failed pass leaves the previous value.
                LastServiceStartUtc = FSUIPCConnection.UTCDateTime;

                PushCabinText("Cabin: Food & beverage service complete.", Brushes.PaleGreen);
            }
            catch (OperationCanceledException)
            {
                // Task.Delay throws TaskCanceledException, which derives from this type, so a
                // cancel during a row wait also lands here.
                PushCabinText("Cabin: Food & beverage service cancelled.", Brushes.Orange);
            }
            catch (Exception ex)
            {
                // Other failures are only logged; no message reaches the alerts panel.
                Logs.CurrentFsfoLog.MISCELLANEOUS += $"CabinServiceManager ERROR: {ex}\r\n";
            }
            finally
            {
                // Runs on every exit path, so a failed or cancelled pass cannot leave the manager
                // stuck busy.
                _serviceInProgress = false;
                _cts?.Dispose();
                _cts = null;
            }
        }

        /// <summary>
        /// Lets the UI (MENU) cancel the current service run.
        /// </summary>
        public static void CancelService()
        {
            // Does nothing when no run is active; any exception from Cancel is swallowed.
            try { _cts?.Cancel(); } catch { }
        }

        /// <summary>
        /// One pass: travels front-to-back, serves one row per step.
        /// </summary>
        private static async Task RunSingleServicePassAsync(int totalPax, CancellationToken token)
        {
            int seatsPerRow = GetSeatsPerRowFromEmptyWeight(
                CalculatedData.acftEmptyWeight);
            if (seatsPerRow <= 0)
                seatsPerRow = 6;

            // Example: 150 passengers at 6 seats per row gives ceil(25.0) = 25 rows, and 151
            // passengers gives 26.
            int totalRows = (int)Math.Ceiling(totalPax / (double)seatsPerRow);

            PushCabinText(
                $"Cabin: Starting cabin service for {totalPax} passengers ({totalRows} rows).",
                    Brushes.PaleGreen);

            // Row 1 → totalRows
            for (int row = 1; row <= totalRows; row++)
            {
                token.ThrowIfCancellationRequested();

                // The setting is read again for each row, so a change takes effect on the next
                // row; a setting of 3 means 30 seconds per row.
                TimeSpan stepDelay = TimeSpan.FromSeconds( Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Pax_FoodSvc) *10);

                PushCabinText($"Cabin: Serving row {row}/{totalRows}...", Brushes.Orange);

                // Calculate progress fraction
                double fraction = row / (double)totalRows; // 0 → 1
                // Set before the row's wait, so row 1 of 25 shows 4% at once and 100% appears
                // while the last row is still being served.
                pctSvcCompleted = Math.Max(0, Math.Min(100, fraction * 100.0));

                await Task.Delay(stepDelay, token);
            }

            PushCabinText("Cabin: Service pass complete.", Brushes.PaleGreen);
        }

        // ---------------------------------------------------------
        // Seats-per-row estimate based on empty weight (lbs)
        // ---------------------------------------------------------
        private static int GetSeatsPerRowFromEmptyWeight(double emptyWeightLbs)
        {
            // Non-positive weight falls back to 6 seats. Each bound is an exclusive upper limit:
            // 29,999 lbs gives 4, 30,000 gives 6, 120,000 gives 8 and 300,000 gives 10.
            if (emptyWeightLbs <= 0)
                return 6;

            if (emptyWeightLbs < 30_000)      // small regional, turboprops
                return 4;
            if (emptyWeightLbs < 120_000)     // narrow-bodies (A320/B737/E-jets)
                return 6;
            if (emptyWeightLbs < 300_000)     // A330/A350
                return 8;

            return 10;                        // B777/B787/A380-ish
        }

        // ---------------------------------------------------------
        // CABIN WINDOW MESSAGING
        // ---------------------------------------------------------
        private static void PushCabinText(string line, SolidColorBrush color)
        {
            try
            {
                // Returns quietly when the checklist page or its alerts box is absent, so the
                // service still runs but shows no output.
                if (Controls.Page_CheckLstFlows.CurrentInstance == null ||
                    Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts == null)
                    return;

                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                    Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    "\n" + line,
                    color);
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.MISCELLANEOUS +=
                    $"CabinServiceManager PushCabinText ERROR: {ex}\r\n";
            }
        }
    }
}
