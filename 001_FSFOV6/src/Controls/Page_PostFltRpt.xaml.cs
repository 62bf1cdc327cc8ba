/*
 * Code-behind for the post-flight page: when loaded it grades each PilotScore.Criteria flag into
 * the Pilot Score tab, fills the Log Book grid and the Pilot Log text, then queues the finance
 * FlowDocument to render after layout. The score TextBlocks are shared state: GetPostFlightData
 * writes them and BuildPilotReportDoc later reads their text back for export, so grading has to
 * run before any export. Save and Print both require an open FSUIPC connection, a non-blank
 * FsuipcMgt.acftModel value, FlightData.Flags.isPhaseCompleted12 set and the SHUTDOWN segment.
 * Save writes database entries asynchronously. Print merges the pilot and finance documents by
 * XAML round-trip cloning and passes them to FinanceReportIO, which writes RTF or plain text into
 * a Reports folder and opens the file.
 */
using FSFO_V6.Classes;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace FSFO_V6.Controls
{
    public partial class Page_PostFltRpt : System.Windows.Controls.Page
    {
        /// <summary>
        /// All population work happens in the Loaded handler, not here. WPF can raise Loaded more
        /// than once if the page is removed from the visual tree and added again, and each time
        /// every tab is rebuilt from the current static flight data.
        /// </summary>
        public Page_PostFltRpt()
        {
            InitializeComponent();
            Loaded += Page_PostFltRpt_Loaded;
        }

        /// <summary>
        /// Runs the three synchronous fillers in order, then queues the finance render.
        /// GetPilotLogData is the only filler without its own try, so an exception from it lands in
        /// the outer catch and the finance render is never queued.
        /// </summary>
        private void Page_PostFltRpt_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                GetPostFlightData();
                GetLogBookData();
                GetPilotLogData();

                // Defer finance report render until after Loaded + layout to avoid tab hiccups.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // blackFont false selects the on-screen palette. BuildCombinedReportDoc
                        // calls the same builder with true for export.
                        var finance = BuildFinanceReport(blackFont: false);
                        FinanceRtb.Document = finance;
                    }
                    catch (Exception exFin)
                    {
                        // FinanceRtb.Document is assigned only after a successful build, so a
                        // failure leaves no partial document. The error goes to the environment
                        // log and the tab shows a fixed placeholder paragraph instead.
                        Logs.CurrentFsfoLog.ENVIRONMENT += $"Finance report render failed: {exFin}\r\n";
                        FinanceRtb.Document = new System.Windows.Documents.FlowDocument(
                            new Paragraph(new Run("Financial Report not available.")));
                    }
                }), System.Windows.Threading.DispatcherPriority.Loaded);
            }
            catch (Exception ex)
            {
                // Failures are only appended to the environment log; the user sees whichever tabs
                // were filled before the exception.
                Logs.CurrentFsfoLog.ENVIRONMENT += $"Post Flight Report Failed: {ex}\r\n";
            }
        }

        /// <summary>
        /// Writes Pass/Fail text and a signed point value into each criterion row, colours the
        /// total, and stores a summary string in PilotScore.Criteria.PilotPassFailResults. That
        /// string is ';'-separated "text_score" pairs in row order ending with
        /// "Total_&lt;score&gt;", for example "Pass_-;Pass_10;Fail_-10;…;Total_87". The total shown
        /// is read from PilotScore.Criteria.PilotScore and is not summed from the rows here.
        /// </summary>
        private void GetPostFlightData()
        {
            // Helpers (no side-effects)
            string T(TextBlock tb) => tb?.Text ?? "";
            // T falls back to an empty string but S falls back to "-". A null TextBlock therefore
            // yields "_-" in the summary string.
            string S(TextBlock tb) => tb?.Text ?? "-";

            try
            {
                // CRASHED
                if (!PilotScore.Criteria.isCrashDetected)
                {
                    CrashedText.Text = "Pass";
                    CrashedText.Foreground = System.Windows.Media.Brushes.PaleGreen;
                    CrashedText.FontWeight = System.Windows.FontWeights.Bold;
                    CrashedScore.Text = "-";
                }
                else
                {
                    CrashedText.Text = "Failed";
                    // The crash-fail colour is parsed from a hex string. It also tints the total
                    // so the whole card reads as failed.
                    var pinkFail = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFromString("#A070FF");
                    CrashedText.Foreground = pinkFail;
                    if (TotalScoreScore != null)
                        TotalScoreScore.Foreground = pinkFail;

                    CrashedScore.Text = "-100";
                    // Because of this early return, the remaining rows keep whatever text they
                    // already held, TotalScoreScore.Text is not set, and PilotPassFailResults is
                    // not rewritten on a crash.
                    return; // stop the rest after crash
                }

                // GRAVE (-10)
                SetDataGridTextBlock(StalledText, PilotScore.Criteria.isStallDetected, StalledScore, 10);
                // The last argument is the weight shown in the score column: 10 for grave items, 6
                // for configuration, 2 for lights, 4 to 6 for limits and 1 to 6 for events.
                SetDataGridTextBlock(OverspeedText, PilotScore.Criteria.isOverSpeedDetected, OverspeedScore, 10);
                SetDataGridTextBlock(OverweightText, PilotScore.Criteria.isAcftOverWeight, OverweightScore, 10);
                SetDataGridTextBlock(UnstableApprText, PilotScore.Criteria.isApprUnStable, UnstableApprScore, 10);

                // CONFIG (-6)
                SetDataGridTextBlock(FlapsText, PilotScore.Criteria.isFlapsMisconfigured, FlapsScore, 6);
                SetDataGridTextBlock(GearText, PilotScore.Criteria.isGearMisconfigured, GearScore, 6);
                SetDataGridTextBlock(SpoilerText, PilotScore.Criteria.isSpoilerMisconfigured, SpoilerScore, 6);

                // LIGHTS (-2)
                SetDataGridTextBlock(NavigationText, PilotScore.Criteria.isNavLightsMisconfigured, NavigationScore, 2);
                SetDataGridTextBlock(BeaconText, PilotScore.Criteria.isBeaconLightsMisconfigured, BeaconScore, 2);
                SetDataGridTextBlock(StrobeText, PilotScore.Criteria.isStrobeLightsMisconfigured, StrobeScore, 2);
                SetDataGridTextBlock(LandingLightText, PilotScore.Criteria.isLandingLightsMisconfigured, LandingLightScore, 2);

                // SPEEDS (-4 / -5 / -6)
                SetDataGridTextBlock(PitchText, PilotScore.Criteria.isPitchExceeded, PitchScore, 5);
                SetDataGridTextBlock(BankText, PilotScore.Criteria.isBankExceeded, BankScore, 5);
                SetDataGridTextBlock(GForceText, PilotScore.Criteria.isGforceExceeded, GForceScore, 6);
                SetDataGridTextBlock(MaxIASText, PilotScore.Criteria.isIasExceeded, MaxIASScore, 4);
                SetDataGridTextBlock(GroundSpeedText, PilotScore.Criteria.isGrndSpeedExceeded, GroundSpeedScore, 4);

                // EVENTS (-1 / -2 / -6)
                SetDataGridTextBlock(PauseText, PilotScore.Criteria.isPausedUsed > 0, PauseScore, 1);
                // Pause and slew are counters, not flags, so any count above zero fails the row.
                // Both weigh 1 point.
                SetDataGridTextBlock(SlewText, PilotScore.Criteria.isSlewUsed > 0, SlewScore, 1);
                SetDataGridTextBlock(FuelMgmtText, PilotScore.Criteria.isFuelMgtFailed, FuelMgmtScore, 2);
                SetDataGridTextBlock(LandingText, PilotScore.Criteria.isLandingFailed, LandingScore, 6);

                // Total color
                if (TotalScoreScore != null)
                {
                    // Colour bands: 90 and up PaleGreen, 80–89 YellowGreen, 70–79 Orange, anything
                    // lower Magenta. For example, 85 is shown in YellowGreen.
                    int score = PilotScore.Criteria.PilotScore;
                    TotalScoreScore.Text = score.ToString();
                    TotalScoreScore.Foreground =
                        score >= 90 ? System.Windows.Media.Brushes.PaleGreen :
                        score >= 80 ? System.Windows.Media.Brushes.YellowGreen :
                        score >= 70 ? System.Windows.Media.Brushes.Orange :
                                      System.Windows.Media.Brushes.Magenta;
                }

                // Persist “Pass/Failed_score” per item
                PilotScore.Criteria.PilotPassFailResults =
                      T(CrashedText) + "_" + S(CrashedScore) + ";"
                    + T(StalledText) + "_" + S(StalledScore) + ";"
                    + T(OverspeedText) + "_" + S(OverspeedScore) + ";"
                    + T(OverweightText) + "_" + S(OverweightScore) + ";"
                    + T(UnstableApprText) + "_" + S(UnstableApprScore) + ";"

                    + T(FlapsText) + "_" + S(FlapsScore) + ";"
                    + T(GearText) + "_" + S(GearScore) + ";"
                    + T(SpoilerText) + "_" + S(SpoilerScore) + ";"

                    + T(NavigationText) + "_" + S(NavigationScore) + ";"
                    + T(BeaconText) + "_" + S(BeaconScore) + ";"
                    + T(StrobeText) + "_" + S(StrobeScore) + ";"
                    + T(LandingLightText) + "_" + S(LandingLightScore) + ";"

                    + T(PitchText) + "_" + S(PitchScore) + ";"
                    + T(BankText) + "_" + S(BankScore) + ";"
                    + T(GForceText) + "_" + S(GForceScore) + ";"
                    + T(MaxIASText) + "_" + S(MaxIASScore) + ";"
                    + T(GroundSpeedText) + "_" + S(GroundSpeedScore) + ";"

                    + T(PauseText) + "_" + S(PauseScore) + ";"
                    + T(SlewText) + "_" + S(SlewScore) + ";"
                    + T(FuelMgmtText) + "_" + S(FuelMgmtScore) + ";"
                    + T(LandingText) + "_" + S(LandingScore) + ";"

                    + "Total_" + (TotalScoreScore?.Text ?? PilotScore.Criteria.PilotScore.ToString());
            }
            catch (Exception ex)
            {
                // Any exception here leaves the rows filled so far and skips the summary string.
                Logs.CurrentFsfoLog.ENVIRONMENT += $"GetPostFlightData Failed: {ex}\r\n";
            }
        }

        /// <summary>
        /// Shared row writer for every non-crash criterion. A pass shows the positive weight and a
        /// fail shows it negated, so points 6 gives "6" on pass and "-6" on fail.
        /// </summary>
        private void SetDataGridTextBlock(TextBlock tb, bool failCondition, TextBlock tbScore, int points)
        {
            // If either TextBlock is missing, nothing is written and that row keeps its previous
            // text.
            if (tb == null || tbScore == null) return;

            if (!failCondition)
            {
                tb.Text = "Pass";
                tb.Foreground = System.Windows.Media.Brushes.PaleGreen;
                tbScore.Text = points.ToString();
            }
            else
            {
                tb.Text = "Fail";
                // A new brush is built on each call. It uses the same colour as the crash-fail
                // brush in GetPostFlightData.
                var pinkFail = new System.Windows.Media.SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(0xA0, 0x70, 0xFF)); // #A070FF
                tb.Foreground = pinkFail;
                tbScore.Text = (-points).ToString();
            }
        }

        /// <summary>
        /// Fills the Log Book tab with key/value rows from FlightPlan.Data, LogBook.Data and the
        /// FSUIPC aircraft model. Text values go through InvariantTextOr so that null becomes "-".
        /// </summary>
        private void GetLogBookData()
        {
            try
            {
                if (FlightLogGrid == null) return;

                string acftModel = "-";
                // Any exception from reading the aircraft model is swallowed, leaving "-" so the
                // rest of the grid still loads.
                try { acftModel = InvariantTextOr(FsuipcMgt.acftModel?.Value, "-"); } catch { }

                // The anonymous type's Key and Value property names must match the two DataGrid
                // column bindings in the XAML. Numeric landing values use invariant formatting, so
                // -152.37 fpm shows as "-152.4" with no unit.
                FlightLogGrid.ItemsSource = new[]
                {
            new { Key = "Date",           Value = DateTime.Now.ToString("G", System.Globalization.CultureInfo.InvariantCulture) },
            new { Key = "Flight Number",  Value = InvariantTextOr(FlightPlan.Data.Fltpln_FltNumber, "-") },
            new { Key = "Aircraft",       Value = acftModel },
            new { Key = "From",           Value = InvariantTextOr(FlightPlan.Data.Fltpln_DepIcoa, "-") },
            new { Key = "To",             Value = InvariantTextOr(FlightPlan.Data.FltPln_ArvIcoa, "-") },
            new { Key = "Block Time",     Value = InvariantTextOr(LogBook.Data.blockTime, "-") },
            new { Key = "Block Fuel",     Value = InvariantTextOr(LogBook.Data.blockFuel, "-") },
            new { Key = "Pax",            Value = InvariantTextOr(FlightPlan.Data.FltPln_Pax, "-") },

            new { Key = "Payload",        Value = InvariantTextOr(FlightPlan.Data.FltPln_Payload, "-") },

            new { Key = "Landing Rate",   Value = LogBook.Data.landingVspd.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) },
            new { Key = "Landing G",      Value = LogBook.Data.landingGforce.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) },
            new { Key = "Landing Score",  Value = LogBook.Data.landingScore.ToString("F0", System.Globalization.CultureInfo.InvariantCulture) }
        };
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"GetLogBookData Failed: {ex}\r\n";
            }
        }

        /// <summary>
        /// Concatenates the per-phase pilot logs in flight order: misc, taxi, takeoff roll, climb,
        /// final, landing and rollout. No separator is inserted, so each log string supplies its
        /// own line breaks.
        /// </summary>
        private void GetPilotLogData()
        {
            LogTextBox.Text =
                PilotScore.Log.miscLog +
                PilotScore.Log.taxiLog +
                PilotScore.Log.toRollLog +
                PilotScore.Log.climbLog +
                PilotScore.Log.finalLog +
                PilotScore.Log.landingLog +
                PilotScore.Log.rolloutLog;
        }

        /// <summary>
        /// Exports the combined pilot and finance report, but only when the same readiness
        /// conditions as Save hold.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // These four checks match those in btnSave_Click and BuildFinanceReport. Changing
                // one without the others would let the export contain the "not ready" finance
                // page.
                if (!FSUIPC.FSUIPCConnection.IsOpen ||
                    string.IsNullOrWhiteSpace(FsuipcMgt.acftModel?.Value) ||
                    !FlightData.Flags.isPhaseCompleted12 ||
                    FlightData.CurrentInfo.flightSegment != "SHUTDOWN")
                {
                    Utility.WarnMessage(
                        "Your report is not ready, please check the following:" + Environment.NewLine + Environment.NewLine +
                        "1. You must be connected to MSFS." + Environment.NewLine +
                        "2. You must complete the Shutdown or Parking phase." + Environment.NewLine +
                        "3. Your Aircraft must have a tail number." + Environment.NewLine +
                        "4. You must be in the SHUTDOWN Flight Phase.", "FSFO Warning");
                    return;
                }

                var combined = BuildCombinedReportDoc();
                // The UTC timestamp is accurate to the minute. Two prints within one minute
                // suggest the same name, and the dialog's overwrite prompt then applies.
                string baseName = $"FSFO_FltRpt_{DateTime.UtcNow:yyyyMMdd_HHmm}";
                FinanceReportIO.SaveFinanceReportWithDialog(combined, openAfterSave: true, suggestedBaseName: baseName);
            }
            catch (Exception ex)
            {
                // Save and open errors are already caught inside SaveFinanceReportWithDialog, so
                // this catch mainly reports failures while building the documents.
                MessageBox.Show("Unable to save or open report:\n" + ex.Message,
                                "Error Writing Report",
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// async void because it is an event handler. Exceptions after the first await must be
        /// caught here or they would reach the dispatcher.
        /// </summary>
        private async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!FSUIPC.FSUIPCConnection.IsOpen ||
                string.IsNullOrWhiteSpace(FsuipcMgt.acftModel?.Value) ||
                !FlightData.Flags.isPhaseCompleted12 ||
                FlightData.CurrentInfo.flightSegment != "SHUTDOWN")
            {
                Utility.WarnMessage(
                    "Please check the following:\n\n" +
                    "1. You must be connected to MSFS.\n" +
                    "2. You must complete the Shutdown or Parking phase.\n" +
                    "3. Your Aircraft must have a tail number.\n" +
                    "4. You must be in the SHUTDOWN Flight Phase.",
                    "FSFO Warning");
                return;
            }

            try
            {
                // The button is disabled while the writes run so a second click cannot start
                // duplicate database entries.
                btnSave.IsEnabled = false;

                var tasks = new System.Collections.Generic.List<System.Threading.Tasks.Task>();

                // The aircraft location is saved only when the user setting parses as true through
                // Utility.CheckStringForBool.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SaveAcftLocation))
                {
                    tasks.Add(Database.AircraftLocation.SaveCurrentAcftLocEntryAsync());
                }
                tasks.Add(Database.Logbook.SaveCurrentLogBookEntryAsync());
                // Both saves run concurrently. If either faults, awaiting WhenAll rethrows and the
                // catch below re-enables the button.
                await System.Threading.Tasks.Task.WhenAll(tasks);
                btnSave.IsEnabled = true;
            }
            catch
            {
                // The save has already shown its failure: the button comes back and the
                // end-of-flight prompt is skipped so the entry can be saved again.
                btnSave.IsEnabled = true;
                return;
            }

            // The prompt is shown only after a successful save. Only a Yes answer calls
            // Utility.ResetAllFlags.
            if (Utility.YesorNoMessage("Would you like to end your flight now?", "FSFO Confirm"))
            {
                Utility.ResetAllFlags();
            }
        }
        
        /// <summary>
        /// Builds the pilot report and the black-font finance report, then copies both into one
        /// document, with the finance section starting on a new page.
        /// </summary>
        private FlowDocument BuildCombinedReportDoc()
        {
            var pilot = BuildPilotReportDoc();
            var finance = BuildFinanceReport(blackFont: true);

            var combined = new FlowDocument
            {
                PagePadding = new Thickness(14),
                FontFamily = new FontFamily("Segoe UI"),
                FontSize = 12
            };

            // A WPF Block can belong to only one document at a time, and these blocks already
            // belong to pilot or finance. Adding them directly would throw, so each is cloned
            // first.
            foreach (var b in pilot.Blocks) combined.Blocks.Add(CloneBlock(b));
            // This empty paragraph carries BreakPageBefore, which pushes the finance section onto
            // a new page when the document is paginated.
            combined.Blocks.Add(new Paragraph { BreakPageBefore = true });
            foreach (var b in finance.Blocks) combined.Blocks.Add(CloneBlock(b));

            return combined;
        }

        /// <summary>
        /// Deep-copies a block by writing it to XAML and reading it back. Only properties
        /// XamlWriter can serialize survive. That covers the runs, tables, paddings and brushes
        /// built in this class.
        /// </summary>
        private static Block CloneBlock(Block block)
        {
            string xaml = System.Windows.Markup.XamlWriter.Save(block);
            using (var reader = new System.IO.StringReader(xaml))
            using (var xmlReader = System.Xml.XmlReader.Create(reader))
            {
                return (Block)System.Windows.Markup.XamlReader.Load(xmlReader);
            }
        }

        /// <summary>
        /// Builds the export-only pilot report: a title, a log book table, then observation tables
        /// grouped as on screen. Observation values are read back from the score TextBlocks, so
        /// GetPostFlightData must have run first.
        /// </summary>
        private FlowDocument BuildPilotReportDoc()
        {
            // ---- local helpers (names avoid any FSFO_V6.Controls.TextBlock ambiguity) ----
            string SafeTB(System.Windows.Controls.TextBlock tb) => tb?.Text ?? "-";

            // Two-column key/value table (180 and 420 device-independent pixels) with one row
            // group. Callers take RowGroups[0] to add rows.
            Table NewKvTable()
            {
                var t = new System.Windows.Documents.Table { CellSpacing = 0, Margin = new Thickness(0, 0, 0, 4) };
                t.Columns.Add(new System.Windows.Documents.TableColumn { Width = new GridLength(180) });
                t.Columns.Add(new System.Windows.Documents.TableColumn { Width = new GridLength(420) });
                t.RowGroups.Add(new System.Windows.Documents.TableRowGroup());
                return t;
            }

            // Appends one bordered key/value row. Both cells share the same bottom-only light-gray
            // rule and padding.
            void AddRow( System.Windows.Documents.TableRowGroup g, string key, string val)
            {
                var row = new System.Windows.Documents.TableRow();
                var cKey = new System.Windows.Documents.TableCell(new Paragraph(new Run(key))) { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1), Padding = new Thickness(4, 2, 4, 2) };
                var cVal = new System.Windows.Documents.TableCell(new Paragraph(new Run(val))) { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1), Padding = new Thickness(4, 2, 4, 2) };
                row.Cells.Add(cKey); row.Cells.Add(cVal);
                g.Rows.Add(row);
            }

            // ---- build the pilot report ----
            var doc = new FlowDocument
            {
                PagePadding = new Thickness(14),
                FontFamily = new FontFamily("Segoe UI"),
                FontSize = 12,
                Foreground = Brushes.DarkOliveGreen
            };

            // Declared after doc because it adds straight into it. It must only be called once doc
            // is assigned.
            void AddHeader(string text)
            {
                var p = new Paragraph { Margin = new Thickness(0, 8, 0, 4) };
                var b = new Bold(new Run(text)) { Foreground = Brushes.DarkOliveGreen };
                p.Inlines.Add(b);
                doc.Blocks.Add(p);
            }

            // Title
            var title = new Paragraph
            {
                Margin = new Thickness(0, 0, 0, 15),
                FontSize = 16,
                Foreground = Brushes.DarkOliveGreen,
                TextAlignment = TextAlignment.Center
            };
            title.Inlines.Add(new Bold(new Run("PILOT REPORT")));
            doc.Blocks.Add(title);

            // LOG BOOK
            AddHeader("[LOG BOOK]");
            var tLog = NewKvTable();
            var tRows = tLog.RowGroups[0];
            // The "g" invariant pattern gives a short date and time without seconds, unlike the
            // "G" pattern in the on-screen grid.
            AddRow( tRows, "Date", DateTime.Now.ToString("g", System.Globalization.CultureInfo.InvariantCulture));
            AddRow( tRows, "Flight Number", InvariantTextOr(FlightPlan.Data.Fltpln_FltNumber, "-"));
            AddRow( tRows, "Aircraft", InvariantTextOr(FsuipcMgt.acftModel?.Value, "-"));
            AddRow( tRows, "From", InvariantTextOr(FlightPlan.Data.Fltpln_DepIcoa, "-"));
            AddRow( tRows, "To", InvariantTextOr(FlightPlan.Data.FltPln_ArvIcoa, "-"));
            AddRow( tRows, "Block Time", InvariantTextOr(LogBook.Data.blockTime, "-"));
            AddRow( tRows, "Block Fuel", InvariantTextOr(LogBook.Data.blockFuel, "-"));
            AddRow( tRows, "PAX", InvariantTextOr(FlightPlan.Data.FltPln_Pax, "-"));
            AddRow( tRows, "Payload", InvariantTextOr(FlightPlan.Data.FltPln_Payload, "-"));
            // Unlike the on-screen grid, the export appends units to the landing rate and G
            // values.
            AddRow( tRows, "Landing Rate", LogBook.Data.landingVspd.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " fpm");
            AddRow( tRows, "Landing G", LogBook.Data.landingGforce.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " g");
            AddRow(tRows, "Landing Score", LogBook.Data.landingScore.ToString("F0", System.Globalization.CultureInfo.InvariantCulture));
            // PilotScore is an int, so F0 adds no rounding here and only fixes the invariant
            // number format.
            AddRow(tRows, "Total Score", PilotScore.Criteria.PilotScore.ToString("F0", System.Globalization.CultureInfo.InvariantCulture));
            doc.Blocks.Add(tLog);

            // A paragraph holding only a line break serves as vertical space between the log book
            // and the observations.
            doc.Blocks.Add(new Paragraph(new LineBreak()));

            // OBSERVATIONS
            AddHeader("[OBSERVATIONS]");

            // CRITICAL
            var p_crit = new Paragraph { Margin = new Thickness(0, 8, 0, 2) };
            // heading is reused for each section title. A new Run is assigned each time, so no
            // inline ends up with two parents.
            var heading = new Run("CRITICAL") { Foreground = Brushes.Black };
            p_crit.Inlines.Add(new Bold(heading) { });
            doc.Blocks.Add(p_crit);
            var tCrit = NewKvTable(); var gCrit = tCrit.RowGroups[0];
            // After a crash these rows were never written. TextBlock.Text defaults to an empty
            // string, not null, so SafeTB returns blank values rather than "-".
            AddRow( gCrit, "Stalled", SafeTB(StalledText));
            AddRow( gCrit, "Overspeed", SafeTB(OverspeedText));
            AddRow( gCrit, "Overweight", SafeTB(OverweightText));
            doc.Blocks.Add(tCrit);

            // CONFIGURATION
            var p_cfg = new Paragraph { Margin = new Thickness(0, 8, 0, 2) };
            heading = new Run("CONFIGURATION") { Foreground = Brushes.Black };
            p_cfg.Inlines.Add(new Bold(heading) { });
            doc.Blocks.Add(p_cfg);
            var tCfg = NewKvTable(); var gCfg = tCfg.RowGroups[0];
            AddRow( gCfg, "Flaps", SafeTB(FlapsText));
            AddRow( gCfg, "Gear", SafeTB(GearText));
            AddRow( gCfg, "Spoiler", SafeTB(SpoilerText));
            doc.Blocks.Add(tCfg);

            // LIGHTS
            var p_lights = new Paragraph { Margin = new Thickness(0, 8, 0, 2) };
            heading = new Run("LIGHTS") { Foreground = Brushes.Black };
            p_lights.Inlines.Add(new Bold(heading) { });
            doc.Blocks.Add(p_lights);
            var tLights = NewKvTable(); var gLights = tLights.RowGroups[0];
            AddRow( gLights, "Navigation", SafeTB(NavigationText));
            AddRow( gLights, "Beacon", SafeTB(BeaconText));
            AddRow( gLights, "Strobe", SafeTB(StrobeText));
            AddRow( gLights, "Landing Light", SafeTB(LandingLightText));
            doc.Blocks.Add(tLights);

            // SPEEDS
            var p_speeds = new Paragraph { Margin = new Thickness(0, 8, 0, 2) };
            heading = new Run("SPEEDS") { Foreground = Brushes.Black };
            p_speeds.Inlines.Add(new Bold(heading) { });
            doc.Blocks.Add(p_speeds);
            var tSpd = NewKvTable(); var gSpd = tSpd.RowGroups[0];
            AddRow( gSpd, "Pitch", SafeTB(PitchText));
            AddRow( gSpd, "Bank", SafeTB(BankText));
            AddRow( gSpd, "G-Force", SafeTB(GForceText));
            AddRow( gSpd, "Max IAS", SafeTB(MaxIASText));
            AddRow( gSpd, "Ground Speed", SafeTB(GroundSpeedText));
            doc.Blocks.Add(tSpd);

            // EVENTS
            var p_ev = new Paragraph { Margin = new Thickness(0, 8, 0, 2) };
            heading = new Run("EVENTS") { Foreground = Brushes.Black };
            p_ev.Inlines.Add(new Bold(heading) { });
            doc.Blocks.Add(p_ev);
            var tEv = NewKvTable(); var gEv = tEv.RowGroups[0];
            AddRow( gEv, "Pause", SafeTB(PauseText));
            AddRow( gEv, "Slew", SafeTB(SlewText));
            AddRow( gEv, "Fuel Mgmt", SafeTB(FuelMgmtText));
            AddRow( gEv, "Landing", SafeTB(LandingText));
            doc.Blocks.Add(tEv);

            return doc;
        }

        /// <summary>
        /// Estimates one flight's profit and loss from pax, payload, block fuel, route distance and
        /// the MTOW weight band, then lays it out as a summary, KPIs and four three-column tables.
        /// blackFont false gives the on-screen palette and true gives the black export palette.
        /// </summary>
        private FlowDocument BuildFinanceReport(bool blackFont)
        {            
            var inv = CultureInfo.InvariantCulture;

            // units pref
            bool isKg = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);
            // Display units always follow the input-unit setting, since display_USLB is simply its
            // negation.
            bool display_USLB = !isKg;

            // ---- knobs ----
            double fareBase = 120.0;
            // Ancillary revenue per passenger is zero, so the Ancillary row and the Ancillary/Pax
            // KPI always show $0.00 unless this knob changes.
            double ancPerPax = 0.0;
            double fuelCostPerLb = 0.55;
            double cargoAdderPerLb = 4.0;
            double opsMin = 250.0;
            double cargoRatePerKg = 0.6;

            // currency
            string currency = "USD";

            // ---- pulls ----
            var pax = int.TryParse(FlightPlan.Data.FltPln_Pax, System.Globalization.NumberStyles.Any, inv, out var _pax) ? _pax : 0;
            // NumberStyles.Any with invariant culture accepts thousands separators, signs and
            // currency symbols. Any text that still fails to parse becomes zero rather than
            // throwing.
            var payloadInput = double.TryParse(FlightPlan.Data.FltPln_Payload, System.Globalization.NumberStyles.Any, inv, out var _pl) ? _pl : 0.0;
            var fuelblockInput = double.TryParse(LogBook.Data.blockFuel, System.Globalization.NumberStyles.Any, inv, out var _fb) ? _fb : 0.0;

            // Each weight is held in both units. For example, a payload of 10,000 entered in lb
            // gives 4,535.92 kg, and 5,000 entered in kg gives 11,023.11 lb.
            double payloadKg = isKg ? payloadInput : payloadInput * 0.45359237;
            double payloadUsLb = isKg ? payloadInput * 2.20462262 : payloadInput;

            // Block fuel always comes from the fuel weight offset 0x126C, in pounds.
            double fuelKg = fuelblockInput * 0.45359237;
            double fuelLb = fuelblockInput;

            double displayFuel = display_USLB ? fuelLb : fuelKg;
            string displayUnit = display_USLB ? "lb" : "kg";

            double cargoDisplay = display_USLB ? payloadUsLb : payloadKg;
            string cargoUnit = display_USLB ? "lb" : "kg";

            // MTOW chosen by user (lb) -> metric tons
            double mtow_kg = (FsuipcMgt.CalculatedData.acftMaxGrossWeight * 0.45359237);
            // Tons here are metric tons: 174,200 lb × 0.45359237 ≈ 79,015.9 kg ≈ 79.0 t.
            double mtow_tons = mtow_kg / 1000.0;

            // ---- calcs ----
            double fareAmt = pax * fareBase;
            // With 150 pax, fares are 150 × $120 = $18,000 and ancillary is 0.
            double ancAmt = pax * ancPerPax;
            double revenue = fareAmt + ancAmt;

            // Cargo revenue multiplies kilograms by the rate. With 4,535.92 kg that gives
            // $2,721.55, which makes total revenue $20,721.55 in this example.
            double cargoAmt = payloadKg * cargoRatePerKg;
            revenue += cargoAmt;

            // This per-pound figure (0.6 / 2.20462262 ≈ 0.2722) is used only for the text in the
            // lb cargo row. It does not feed any amount.
            double cargoRatePerLb = (cargoRatePerKg / 2.20462262);

            // ---- route miles & ratios (for info) ----
            double miles = double.TryParse(FlightPlan.Data.FltPln_Dist, System.Globalization.NumberStyles.Any, inv, out var _m) ? _m : 0;
            // Revenue passenger miles are floored at 1, so zero pax or zero distance gives a yield
            // equal to total revenue instead of a division by zero. With 150 pax × 500 mi = 75,000
            // RPM, the yield is $20,721.55 / 75,000 ≈ $0.28.
            double paxMiles = Math.Max(1, pax * miles);
            double yieldPerRpm = revenue / paxMiles;
            // Guarded so that zero pax gives 0 rather than NaN.
            double ancPerPaxAct = pax > 0 ? ancAmt / pax : 0;

            // ---- cost ----
            double fuelCost = fuelLb * fuelCostPerLb;

            // bands (tons)
            int band = (mtow_tons <= 50.0) ? 0 :
                       (mtow_tons <= 100.0) ? 1 :
                       (mtow_tons <= 200.0) ? 2 : 3;

            // Bands are 0: up to 50 t, 1: up to 100 t, 2: up to 200 t, 3: above 200 t, with each
            // limit inclusive. The 79.0 t example falls in band 1: landing $600, ground $450,
            // lease $1,200, maintenance $900, insurance $140.
            double landingFee, groundFee, opsAmt, leaseAmt, maintAmt, insAmt;
            // Every path assigns all five band-dependent amounts. The default case covers band 3,
            // which keeps each variable definitely assigned for the compiler.
            switch (band)
            {
                case 0: landingFee = 300.0; groundFee = 250.0; leaseAmt = 800; maintAmt = 600; insAmt = 90; break;
                case 1: landingFee = 600.0; groundFee = 450.0; leaseAmt = 1200; maintAmt = 900; insAmt = 140; break;
                case 2: landingFee = 1000.0; groundFee = 650.0; leaseAmt = 1800; maintAmt = 1300; insAmt = 220; break;
                default: landingFee = 1500.0; groundFee = 900.0; leaseAmt = 2500; maintAmt = 1900; insAmt = 320; break;
            }

            // The cargoAdderPerLb knob is multiplied by the passenger count here, with $250 as a
            // floor. 150 pax gives max($600, $250) = $600, while 40 pax gives $250.
            opsAmt = Math.Max(pax * cargoAdderPerLb, opsMin);

            // Fuel is always priced in pounds whatever the input unit. In the running example,
            // 12,000 lb × $0.55 = $6,600, so direct operating cost is 6,600 + 600 + 450 + 600 =
            // $8,250 and allocations are 1,200 + 900 + 140 = $2,240.
            double operatingCost = fuelCost + landingFee + groundFee + opsAmt;
            double allocations = leaseAmt + maintAmt + insAmt;

            double op = revenue - operatingCost - allocations;
            // In the example, 20,721.55 − 8,250 − 2,240 = $10,231.55, giving a 49.38% margin. Zero
            // revenue yields 0% rather than a division by zero.
            double ebitMargin = revenue > 0 ? (op / revenue) * 100.0 : 0.0;

            // --- formatters ---
            Func<double, string> money = v => "$" + Math.Round(v, 2).ToString("N2", inv);
            // All formatters round first and then use invariant culture, so output always uses
            // commas for thousands and a dot for decimals, e.g. "$10,231.55".
            Func<double, string> v0 = v => Math.Round(v, 0).ToString("N0", inv);
            Func<double, string> v1 = v => Math.Round(v, 1).ToString("N1", inv);
            Func<double, string> pct = v => Math.Round(v, 2).ToString("N2", inv) + "%";

            // Declared null here so AddSectionHeader can capture it. The lambda reads doc when
            // invoked, so it must only be called after doc is assigned below.
            FlowDocument doc = null;

            // Section headings are dark gray on screen and black for export.
            Action<string> AddSectionHeader = (text) =>
            {
                var p = new Paragraph { Margin = new Thickness(0, 8, 0, 4) };
                p.Inlines.Add(new Bold(new Run(text)));
                
                if(blackFont == false)
                    p.Foreground = Brushes.DarkGray;
                else
                    p.Foreground = Brushes.Black;

                doc.Blocks.Add(p);
            };

            // Three columns: a 280-wide label, a 160-wide calculation text and a 160-wide amount.
            // The last two are right-aligned by AddRow.
            Func<System.Windows.Documents.Table> NewTable = () =>
            {
                var t = new System.Windows.Documents.Table { CellSpacing = 0 };

                t.Columns.Add(new System.Windows.Documents.TableColumn { Width = new GridLength(280) });
                t.Columns.Add(new System.Windows.Documents.TableColumn { Width = new GridLength(160) });
                t.Columns.Add(new System.Windows.Documents.TableColumn { Width = new GridLength(160) });

                var trg = new System.Windows.Documents.TableRowGroup();
                t.RowGroups.Add(trg);
                return t;
            };

            // Appends a row of label, working and amount. The second and third cells are
            // right-aligned so figures line up.
            Action<System.Windows.Documents.TableRowGroup, string, string, string> AddRow = (grp, a, b, c) =>
            {
                var tr = new System.Windows.Documents.TableRow();
                var c1 = new System.Windows.Documents.TableCell(new Paragraph(new Run(a))) { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1), Padding = new Thickness(4, 2, 4, 2) };
                var c2 = new System.Windows.Documents.TableCell(new Paragraph(new Run(b))) { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1), Padding = new Thickness(4, 2, 4, 2), TextAlignment = TextAlignment.Right };
                var c3 = new System.Windows.Documents.TableCell(new Paragraph(new Run(c))) { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1), Padding = new Thickness(4, 2, 4, 2), TextAlignment = TextAlignment.Right };
                tr.Cells.Add(c1);
                tr.Cells.Add(c2);
                tr.Cells.Add(c3);
                grp.Rows.Add(tr);
            };

            // ---- Build the finance document body ----
            // 1) document
            doc = new FlowDocument
            {
                PagePadding = new Thickness(10),
                FontFamily = new FontFamily("Segoe UI"),
                FontSize = 12,
                Foreground = (Brush)new BrushConverter().ConvertFrom("#CFE9FF")
            };

            // For export, the document is rebuilt with a black foreground so it reads on white
            // paper; the earlier instance is discarded.
            if(blackFont == true)
            {
                doc = new FlowDocument
                {
                    PagePadding = new Thickness(10),
                    FontFamily = new FontFamily("Segoe UI"),
                    FontSize = 12,
                    Foreground = Brushes.Black
                };
            }

            // Not ready until connected and parked in the SHUTDOWN phase
            if (!FSUIPC.FSUIPCConnection.IsOpen ||
                string.IsNullOrWhiteSpace(FsuipcMgt.acftModel?.Value) ||
                !FlightData.Flags.isPhaseCompleted12 ||
                FlightData.CurrentInfo.flightSegment != "SHUTDOWN")
            {
                // The brush is frozen, which makes it immutable and lets it be shared freely.
                var notReadyBrush = new SolidColorBrush(Color.FromRgb(0xA0, 0x70, 0xFF));
                notReadyBrush.Freeze();
                var notReady = new Paragraph(new Run("\nFINANCE REPORT NOT READY"))
                {
                    Foreground = notReadyBrush,
                    Margin = new Thickness(0, 8, 0, 4)
                };
                // The document is cleared before adding the notice, so only the notice appears.
                // The Finance tab is built once per Loaded, so it keeps showing this until the
                // page loads again.
                doc.Blocks.Clear();
                doc.Blocks.Add(notReady);
                return doc;
            }

            // 2) title
            var title = new Paragraph
            {
                Margin = new Thickness(0, 10, 0, 15),
                FontSize = 16,
                TextAlignment = TextAlignment.Center,
                Foreground = Brushes.DarkGray
            };

            // The export title uses DarkOliveGreen to match the pilot report title.
            if(blackFont == true)
            {                
                title = new Paragraph
                {
                    Margin = new Thickness(0, 10, 0, 15),
                    FontSize = 16,
                    TextAlignment = TextAlignment.Center,
                    Foreground = Brushes.DarkOliveGreen
                };
            }
                
            title.Inlines.Add(new Bold(new Run("FINANCIAL ANALYSIS")));
            doc.Blocks.Add(title);

            // 3) summary
            var summary = new Paragraph { Margin = new Thickness(0, 0, 0, 8) };
            // The summary line restates the bottom-line figures, for example "Operating Profit:
            // $10,231.55 (49.38%)" in bold.
            summary.Inlines.Add(new Run("Revenue: " + money(revenue) + "   "));
            summary.Inlines.Add(new Run("Direct Operating Cost: " + money(operatingCost) + "   "));
            summary.Inlines.Add(new Run("Allocations: " + money(allocations) + "   "));
            summary.Inlines.Add(new Bold(new Run("Operating Profit: " + money(op) + " (" + pct(ebitMargin) + ")")));
            doc.Blocks.Add(summary);

            // 4) KPIs
            var kpis = new Paragraph { Margin = new Thickness(0, 0, 0, 10) };
            // The Fuel KPI shows quantity in the display unit but the price per pound, because
            // cost is always computed from pounds.
            kpis.Inlines.Add(new Run("Pax: " + v0(pax) + "   "));
            kpis.Inlines.Add(new Run("Cargo: " + v0(cargoDisplay) + " " + cargoUnit + "   "));
            kpis.Inlines.Add(new Run("Fuel: " + v0(displayFuel) + " " + displayUnit + " @ " + money(fuelCostPerLb) + "/lb   "));
            kpis.Inlines.Add(new Run("Yield: " + money(yieldPerRpm) + "/RPM   "));
            kpis.Inlines.Add(new Run("Ancillary/Pax: " + money(ancPerPaxAct) + "   "));
            kpis.Inlines.Add(new Run("Distance (RPM basis): " + v1(miles) + " mi"));
            doc.Blocks.Add(kpis);

            // ================== TABLES (LB-first money; one kg note) ==================

            AddSectionHeader("[REVENUE]");
            var rev = NewTable();
            var rTbl = rev.RowGroups[0];
            // Each row's middle column spells out the calculation behind its amount, e.g. "150 pax
            // × $120.00" next to "$18,000.00".
            AddRow(rTbl, "Passenger Fare (base)", v0(pax) + " pax × " + money(fareBase), money(fareAmt));
            AddRow(rTbl, "Ancillary", v0(pax) + " pax × " + money(ancPerPax), money(ancAmt));

            // Only the explanatory text changes with the display unit. The amount column always
            // shows cargoAmt, computed from kilograms.
            string cargoMathRev = display_USLB
                ? v0(cargoDisplay) + " lb × " + money(cargoRatePerLb) + "/lb"
                : v0(cargoDisplay) + " kg × " + money(cargoRatePerKg) + "/kg";

            AddRow(rTbl, "Cargo", cargoMathRev, money(cargoAmt));
            AddRow(rTbl, "Total Revenue", "", money(revenue));
            doc.Blocks.Add(rev);

            AddSectionHeader("[DIRECT OPERATING COST]");
            var docTable = NewTable();
            var dTbl = docTable.RowGroups[0];
            AddRow(dTbl, "Fuel", v0(fuelLb) + " lb × " + money(fuelCostPerLb) + "/lb", money(fuelCost));
            // Bands are shown one-based, so internal band 1 reads "MTOW band 2".
            AddRow(dTbl, "Landing Fees", "MTOW band " + (band + 1) + " (≤50t / 50–100t / 100–200t / >200t)", money(landingFee));
            AddRow(dTbl, "Ground Handling & Station", "MTOW band " + (band + 1), money(groundFee));
            // The text mirrors the max() that produced opsAmt, so both show the same pax count,
            // rate and floor.
            AddRow(dTbl, "Operations (catering + dispatch + misc.)", "max(" + v0(pax) + " pax × " + money(cargoAdderPerLb) + ", " + money(opsMin) + ")", money(opsAmt));
            AddRow(dTbl, "Total Direct Operating Cost", "", money(operatingCost));
            doc.Blocks.Add(docTable);

            AddSectionHeader("[ALLOCATIONS]");
            var allocTable = NewTable();
            var aTbl = allocTable.RowGroups[0];
            AddRow(aTbl, "Lease / Ownership", "MTOW band " + (band + 1), money(leaseAmt));
            AddRow(aTbl, "Maintenance Reserves", "MTOW band " + (band + 1), money(maintAmt));
            AddRow(aTbl, "Insurance", "MTOW band " + (band + 1), money(insAmt));
            AddRow(aTbl, "Total Allocations", "", money(allocations));
            doc.Blocks.Add(allocTable);

            AddSectionHeader("[BOTTOM LINE]");
            var bottomLineTable = NewTable();
            var bTbl = bottomLineTable.RowGroups[0];
            AddRow(bTbl, "Total Revenue", "", money(revenue));
            AddRow(bTbl, "Total Cost (DOC + Allocations)", "", money(operatingCost + allocations));
            AddRow(bTbl, "Operating Profit", "", money(op) + "  (" + pct(ebitMargin) + ")");
            doc.Blocks.Add(bottomLineTable);

            // unit note (kg)
            var note = new Paragraph { Margin = new Thickness(0, 6, 0, 0), FontSize = 10, Foreground = Brushes.Gray };
            // Because the display unit follows the input unit, this note always names the same
            // unit twice, e.g. "Inputs: LB. Display: LB."
            note.Inlines.Add(new Run("Inputs: " + (isKg ? "KG" : "LB") + ". Display: " + (display_USLB ? "LB" : "KG") + ". "));
            note.Inlines.Add(new Run("Fuel priced per lb. MTOW banding in metric tons (converted from lb). Currency: " + currency + "."));
            doc.Blocks.Add(note);

            return doc;
        }

        /// <summary>
        /// Saves the given FlowDocument to the company folder's Reports subfolder with a name chosen by the user.
        /// Optionally opens the saved file.
        /// </summary>
        public static class FinanceReportIO
        {
            /// <summary>Save and pick a filename using SaveFileDialog.</summary>
            public static void SaveFinanceReportWithDialog(FlowDocument doc, bool openAfterSave, string suggestedBaseName = null)
            {
                // A null document aborts with a warning before any dialog or folder work.
                if (doc == null)
                {
                    MessageBox.Show("No document to save.", "FSFO", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Ensure we’re on the STA UI thread
                if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    // The call is re-entered synchronously on the UI dispatcher, because dialogs
                    // and FlowDocuments need the UI thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        SaveFinanceReportWithDialog(doc, openAfterSave, suggestedBaseName)));
                    return;
                }

                try
                {
                    // Resolve & normalize target folder
                    string reportsFolder = FSFO_V6.Classes.Utility.companyFolder ?? "";
                    // Trim trailing slashes safely
                    reportsFolder = reportsFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                    // Append Reports and ensure exists
                    reportsFolder = string.Equals(
                        System.IO.Path.GetFileName(reportsFolder),
                        "Reports", StringComparison.OrdinalIgnoreCase)
                        ? reportsFolder
                        : System.IO.Path.Combine(reportsFolder, "Reports");

                    // The folder is created if missing and left alone if it exists. A null
                    // companyFolder becomes "", so the result is a relative "Reports" folder under
                    // the process working directory.
                    System.IO.Directory.CreateDirectory(reportsFolder);

                    // Default suggestion
                    string ts = DateTime.UtcNow.ToString("yyyyMMdd_HHmm");
                    // Print always supplies a base name, so the "FSFO_Financial_" default applies
                    // only to other callers.
                    string suggested = string.IsNullOrWhiteSpace(suggestedBaseName)
                        ? ("FSFO_Financial_" + ts)
                        : suggestedBaseName;

                    var dlg = new Microsoft.Win32.SaveFileDialog
                    {
                        Filter = "Rich Text Format (*.rtf)|*.rtf|Text File (*.txt)|*.txt",
                        FilterIndex = 1, // rtf default
                        FileName = suggested + ".rtf",
                        InitialDirectory = reportsFolder,
                        AddExtension = true,
                        OverwritePrompt = true,
                        CheckPathExists = true
                    };

                    // ShowDialog returns bool?. Anything but true, including a closed dialog, is
                    // treated as cancel.
                    if (dlg.ShowDialog() != true)
                        return; // user canceled

                    // Chosen file name & extension
                    string selectedFileNameOnly = System.IO.Path.GetFileName(dlg.FileName);
                    // Only the file name is kept, and it is recombined with reportsFolder. A
                    // different folder picked in the dialog therefore does not change where the
                    // file is written.
                    selectedFileNameOnly = EnsureExtension(selectedFileNameOnly, dlg.FilterIndex);

                    // Build full path in our folder (ignore any chosen dir)
                    string fullPath = System.IO.Path.Combine(reportsFolder, selectedFileNameOnly);

                    // IMPORTANT: never save the original doc instance (it might be visible in the UI)
                    FlowDocument toSave = CloneFlowDocument(doc);

                    // Save based on extension
                    if (System.IO.Path.GetExtension(fullPath)?.ToLowerInvariant() == ".rtf")
                    {
                        // File.Create truncates any existing file. TextRange.Save writes the
                        // cloned document's full content as RTF into that stream.
                        using (var fs = System.IO.File.Create(fullPath))
                        {
                            var range = new TextRange(toSave.ContentStart, toSave.ContentEnd);
                            range.Save(fs, DataFormats.Rtf);
                        }
                    }
                    else
                    {
                        // The text branch handles any extension other than .rtf, including
                        // unexpected ones. Only the flattened text of the clone is written.
                        var range = new TextRange(toSave.ContentStart, toSave.ContentEnd);
                        string plain = NormalizeNewlines(range.Text);
                        // UTF8Encoding(false) writes UTF-8 without a byte-order mark.
                        System.IO.File.WriteAllText(fullPath, plain, new System.Text.UTF8Encoding(false));
                    }

                    // Opening happens only after the file is written and closed. A failure in
                    // TryOpen's fallback still lands in the catch below.
                    if (openAfterSave) TryOpen(fullPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to save report:\n" + ex.Message, "FSFO", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // --- helpers ---

            private static FlowDocument CloneFlowDocument(FlowDocument source)
            {
                // The XAML round-trip gives an independent copy, so building a TextRange over it
                // never touches the document the UI may be displaying.
                string xaml = System.Windows.Markup.XamlWriter.Save(source);
                using (var reader = new System.IO.StringReader(xaml))
                using (var xmlReader = System.Xml.XmlReader.Create(reader))
                {
                    return (FlowDocument)System.Windows.Markup.XamlReader.Load(xmlReader);
                }
            }

            /// <summary>
            /// Any existing extension is kept as typed, even one other than .rtf or .txt. Only a
            /// bare name gets one from the filter: "report" with filter 2 becomes "report.txt".
            /// </summary>
            private static string EnsureExtension(string fileNameOnly, int filterIndex)
            {
                string ext = System.IO.Path.GetExtension(fileNameOnly);
                if (!string.IsNullOrEmpty(ext)) return fileNameOnly;
                // fallback by selected filter
                return fileNameOnly + (filterIndex == 1 ? ".rtf" : ".txt");
            }

            /// <summary>
            /// Folds CRLF and lone CR into LF, then expands every LF to CRLF, so mixed endings come
            /// out uniform: "a\rb\nc" becomes "a\r\nb\r\nc". Null or empty input is returned
            /// unchanged.
            /// </summary>
            private static string NormalizeNewlines(string s)
            {
                if (string.IsNullOrEmpty(s)) return s;
                return s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
            }

            /// <summary>
            /// Opens the file with its shell-associated program. If that throws, Explorer opens
            /// with the file selected; an exception from that fallback is not caught here.
            /// </summary>
            private static void TryOpen(string path)
            {
                try
                {
                    Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
                }
                catch
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = $"/select,\"{path}\"",
                        UseShellExecute = true
                    });
                }
            }
        }
        
        /// <summary>
        /// Returns the fallback for null, otherwise the invariant-culture string form, so numbers
        /// use dot decimals; a null string result also falls back.
        /// </summary>
        internal static string InvariantTextOr(object o, string fallback = "-")
            => o == null
              ? fallback
              : Convert.ToString(o, CultureInfo.InvariantCulture) ?? fallback;
    }
}
