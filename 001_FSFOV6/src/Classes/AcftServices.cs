/*
 * Relocates the current aircraft to a position stored per tail number in the PilotsLog SQLite
 * database, and runs ground services in two ways. The internal path is a state machine over shared
 * fields in FlightData.CurrentInfo. Boarding and Deboarding set fsfoBoardingState or
 * fsfoCargoState and zero a counter. The status methods each move at most one random step per
 * call, so they must be called repeatedly until they set the finished or idle code. The add-on
 * path opens a menu through FSUIPC LVars, writes menu choices in a fixed order, and copies the
 * add-on's counters back into the same fields. Waiting methods block the calling thread with
 * one-second sleeps and post progress lines to the checklist page's alert box.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;
using FSFO_V6.Controls;
using FSUIPC;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Groups the three service sets as nested classes whose members are all static, so callers
    /// reach them as AcftServices.X.Method; the only stored state is the random generator in the
    /// internal service class.
    /// </summary>
    internal class AcftServices
    {
        /// <summary>
        /// Holds the relocation of the aircraft to its stored position, independent of the two
        /// ground-service classes below.
        /// </summary>
        public class General_Services
        {
            /// <summary>
            /// Reads the stored position for the current tail number from PilotsLog.db and hands it
            /// to FSUIPC in one MoveAircraft call; exceptions are caught below and reported rather
            /// than passed to the caller.
            /// </summary>
            public static void MoveAcftToLastLoc()
            {
                // The guard also sits inside the try, so a failing FSUIPC read, SQLite open or
                // query is logged and shown as a warning instead of escaping.
                try
                {
                    // Get the current aircraft tail number from FSUIPC
                    string reg = FsuipcMgt.acftTailNbr.Value?.ToString();

                    // Guard: invalid registration or no active sim connection
                    if (string.IsNullOrWhiteSpace(reg) || !FSUIPCConnection.IsOpen)
                    { return; }

                    // Path to saved aircraft locations
                    var pilotsLogPath = System.IO.Path.Combine(Utility.userDataFolder, "PilotsLog.db");

                    // Version=3 selects the SQLite 3 format; the nested using blocks close the
                    // reader, command and connection on every return path, including the early
                    // warning returns.
                    using (var acftconn = new SQLiteConnection($"Data Source={pilotsLogPath};Version=3;"))
                    {
                        acftconn.Open();

                        // Pull the last known location for this aircraft
                        using (var cmd = new SQLiteCommand(@"
                        SELECT Lat, Lon, Alt, Hdg, Spd, Pitch, Bank
                            FROM AcftLoc
                            WHERE Reg = @Reg;", acftconn))
                        {
                            // Bound as a parameter, so a registration containing quotes or SQL
                            // characters is matched literally.
                            cmd.Parameters.AddWithValue("@Reg", reg);

                            // Only the first matching row is read; if several rows share the same
                            // Reg, the rest are ignored and which one comes first depends on
                            // SQLite's row order.
                            using (var reader = cmd.ExecuteReader())
                            {
                                // No record found in the database
                                if (!reader.Read())
                                {
                                    // No row for this tail number ends the method after the
                                    // warning, and the aircraft is not moved.
                                    Utility.WarnMessage($"No saved location found for aircraft '{reg}' in the database.", "FSFO Warning");
                                    return;
                                }

                                // Read raw values from the record
                                string latStr = reader.IsDBNull(0) ? null : reader.GetValue(0)?.ToString();
                                // Latitude and longitude stay null when the column is NULL so the
                                // guard below rejects them; the other five fields fall back to "0"
                                // so a partly filled row still moves the aircraft.
                                string lonStr = reader.IsDBNull(1) ? null : reader.GetValue(1)?.ToString();
                                string altStr = reader.IsDBNull(2) ? "0" : reader.GetValue(2)?.ToString();
                                string hdgStr = reader.IsDBNull(3) ? "0" : reader.GetValue(3)?.ToString();
                                string spdStr = reader.IsDBNull(4) ? "0" : reader.GetValue(4)?.ToString();
                                string pitchStr = reader.IsDBNull(5) ? "0" : reader.GetValue(5)?.ToString();
                                string bankStr = reader.IsDBNull(6) ? "0" : reader.GetValue(6)?.ToString();

                                // Parse lat/lon, trying the invariant culture first and then the current culture.
                                bool hasLat = MoveAcftTryParseDouble(latStr, out double lat);
                                // Example: "47.5" parses under the invariant culture; "47,5" fails
                                // there, because NumberStyles.Float allows no group separator, and
                                // parses as 47.5 only when the current culture uses a comma
                                // decimal. A null or unparseable string returns false and leaves
                                // the value at 0.
                                bool hasLon = MoveAcftTryParseDouble(lonStr, out double lon);

                                // Guard: lat/lon must be present and in valid ranges.
                                if (string.IsNullOrWhiteSpace(latStr) || string.IsNullOrWhiteSpace(lonStr) || !hasLat || !hasLon || lat < -90 || lat > 90 || lon < -180 || lon > 180)
                                {
                                    // Bounds are inclusive, so exactly ±90 latitude and ±180
                                    // longitude are accepted; a failed parse counts as invalid
                                    // even when the string is not blank.
                                    Utility.WarnMessage($"Saved location for '{reg}' has invalid coordinates (lat/lon are blank, zero, or out of range).", "FSFO Warning");
                                    return;
                                }

                                // Parse the remaining numeric fields; bearing/speed defaults to 0 if missing
                                MoveAcftTryParseDouble(hdgStr, out double hdg);
                                // The results are not checked: TryParse leaves 0 on failure, so an
                                // unreadable heading, speed, pitch, bank or altitude becomes 0
                                // instead of stopping the move.
                                MoveAcftTryParseDouble(spdStr, out double spd);
                                MoveAcftTryParseDouble(pitchStr, out double pitch);
                                MoveAcftTryParseDouble(bankStr, out double bank);
                                MoveAcftTryParseDouble(altStr, out double alt);

                                // Move the aircraft to the saved position
                                var fsLat = new FsLatitude(lat);
                                // Wraps the validated degrees in FSUIPC's coordinate types; the
                                // Alt column is treated as feet and converted by FromFeet.
                                var fsLon = new FsLongitude(lon);
                                var loc = new FsLatLonPoint(fsLat, fsLon);
                                var fsAlt = FsAltitude.FromFeet(alt);
                                bool onGround = true; // Always place on ground for a safe parked start

                                // Position, ground flag, altitude, heading, pitch, bank and speed
                                // go out in a single call; any FSUIPC error raised here lands in
                                // the catch below.
                                FSUIPCConnection.MoveAircraft(loc, onGround, fsAlt, hdg, pitch, bank, spd, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Appends the full exception text, including the stack trace, to the DATABASE
                    // section of the current log, while the user sees only the message.
                    Logs.CurrentFsfoLog.DATABASE += ex + Environment.NewLine;
                    Utility.WarnMessage($"Unable to move aircraft: {ex.Message}", "FSFO Warning");
                }
            }

            /// <summary>
            /// Parses a DB string value as a double, trying the invariant culture first
            /// and falling back to the machine's current culture.
            /// </summary>
            internal static bool MoveAcftTryParseDouble(string s, out double v)
                => double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v)
                || double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out v);
        }

        /// <summary>
        /// Simulates ground services without the add-on. Request methods set a state code and reset
        /// a counter, and each status method advances that counter by at most one random step per
        /// call. For both fsfoBoardingState and fsfoCargoState, 1 means loading, 2 loaded, 3
        /// unloading and 0 idle.
        /// </summary>
        public class MSFS_Ground_Services
        {
            /// <summary>
            /// A single static instance; on .NET Framework, Random objects created in quick
            /// succession share a time-based seed and would give identical draws.
            /// </summary>
            private static System.Random _random = new System.Random();

            /// <summary>
            /// Wait a set period of time and displays message
            /// </summary>
            /// <param name="waitTime"></param>
            /// <param name="msg"></param>
            private static void WaitForAction(int waitTime, string msg, int system)
            {
                // Blocks the calling thread for up to waitTime seconds and prints a countdown line
                // each second. The orange header goes out first, and the green completion line
                // prints whether the wait ran out or was cut short.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
                for (int i = 0; i < waitTime; i++)
                {
                    // Example with waitTime 25: the lines count 25, 24, … down to 1, one per
                    // second.
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
                    // Either flag ends the wait: setting waitTime to 0 makes the loop condition
                    // fail after this iteration's sleep, so a bypass still costs about one more
                    // second. Only the bypass flag is cleared, so one press skips one wait, while
                    // isWaitTimeKilled stays set and cuts short each later wait for as long as it
                    // is true.
                    if ((FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled))
                    {
                        waitTime = 0;
                        FlightData.Flags.isByPassBtnPressed = false;
                    }
                    Thread.Sleep(1000);
                }
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " completed", Brushes.PaleGreen);
            }

            /// <summary>
            /// Advances simulated cargo loading by at most one step per call while fsfoCargoState
            /// is 1. Each call has a 5% chance to add 1% of the planned payload, rounded up and at
            /// least 1. Example: payload 2500 gives steps of 25, so about 100 successful calls,
            /// roughly 2000 calls on average, reach state 2.
            /// </summary>
            public static void CargoLoadingStatus()
            {
                if (FlightData.CurrentInfo.fsfoCargoState != BoardingState.Boarding) { return; }
                // The planned payload is reread on every call, so a flight-plan edit mid-load
                // changes the target; a payload of 0 or less completes loading at once with
                // nothing loaded.
                int target = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Payload);
                if (target <= 0)
                {
                    FlightData.CurrentInfo.payloadLoaded = 0;
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Loaded;
                    return;
                }
                // Negative counts are treated as 0; a count at or past the target, for example
                // after the target was lowered, is clamped to the target and loading is marked
                // done.
                int loaded = Math.Max(0, FlightData.CurrentInfo.payloadLoaded);
                if (loaded >= target)
                {
                    FlightData.CurrentInfo.payloadLoaded = target;
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Loaded;
                    return;
                }
                if (_random.NextDouble() < 0.05)
                {
                    // Example: payload 50 gives Ceiling(0.5) = 1, so the step never drops below
                    // one unit; Min keeps the last step from passing the target.
                    int step = Math.Max(1, (int)Math.Ceiling(target * 0.01));
                    loaded = Math.Min(target, loaded + step);
                    FlightData.CurrentInfo.payloadLoaded = loaded;
                    if (loaded >= target)
                    {
                        FlightData.CurrentInfo.payloadLoaded = target;
                        FlightData.CurrentInfo.fsfoCargoState = BoardingState.Loaded;
                    }
                }
            }

            /// <summary>
            /// Same pattern for passengers while fsfoBoardingState is 1, but the chance and step
            /// size come from the user's boarding speed setting. Every completion path, including a
            /// passenger count of 0, stops the ambience sound that Boarding may have started.
            /// </summary>
            public static void BoardingStatus()
            {
                if (FlightData.CurrentInfo.fsfoBoardingState != BoardingState.Boarding) { return; }
                int target = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Pax);
                if (target <= 0)
                {
                    FlightData.CurrentInfo.paxBoarded = 0;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Loaded;
                    SoundPlayer.StopBoardingAmbiance();
                    return;
                }
                if (FlightData.CurrentInfo.paxBoarded >= target)
                {
                    FlightData.CurrentInfo.paxBoarded = target;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Loaded;
                    SoundPlayer.StopBoardingAmbiance();
                    return;
                }
                // Example at setting 5: the chance is 0.06 per call and steps are 1 to 3, about 2
                // on average, so 150 passengers need about 75 successes, roughly 1250 calls.
                double chance = GetBoardingChancePerTick();
                if (_random.NextDouble() < chance)
                {
                    int step = GetBoardingStepSize();
                    // Adding at most the remaining count keeps paxBoarded from passing the target
                    // before the clamp below runs.
                    int remaining = target - FlightData.CurrentInfo.paxBoarded;
                    FlightData.CurrentInfo.paxBoarded += Math.Min(step, remaining);
                    if (FlightData.CurrentInfo.paxBoarded >= target)
                    {
                        FlightData.CurrentInfo.paxBoarded = target;
                        FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Loaded;
                        SoundPlayer.StopBoardingAmbiance();
                    }
                }
            }

            /// <summary>
            /// Counts paxDeBoarded up to paxBoarded while fsfoBoardingState is 3, using the same
            /// speed-based chance and step as boarding; paxBoarded itself is left unchanged as the
            /// total to reach.
            /// </summary>
            public static void DeBoardingStatus()
            {
                if (FlightData.CurrentInfo.fsfoBoardingState != BoardingState.Deboarding) { return; }
                // With no passengers aboard, deboarding ends at once and the state returns to idle
                // 0.
                if (FlightData.CurrentInfo.paxBoarded <= 0)
                {
                    FlightData.CurrentInfo.paxDeBoarded = 0;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Complete;
                    return;
                }
                // When the two counts meet, the reset to 0 and the idle state happen on the next
                // call, so completion lags the last step by one call.
                if (FlightData.CurrentInfo.paxDeBoarded < FlightData.CurrentInfo.paxBoarded)
                {
                    double chance = GetBoardingChancePerTick();
                    if (_random.NextDouble() < chance)
                    {
                        int step = GetBoardingStepSize();
                        int remaining = FlightData.CurrentInfo.paxBoarded - FlightData.CurrentInfo.paxDeBoarded;
                        FlightData.CurrentInfo.paxDeBoarded += Math.Min(step, remaining);
                    }
                }
                else
                {
                    FlightData.CurrentInfo.paxDeBoarded = 0;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Complete;
                }
            }

            /// <summary>
            /// Moves cargo from payloadLoaded to payloadUnLoaded while fsfoCargoState is 3, with
            /// the same 5% chance and 1% step as loading. Example: payload 2500 with 30 loaded
            /// moves 25, then a capped last step of 5; loaded then reaches 0 and both counters
            /// reset with state 0.
            /// </summary>
            public static void CargoUnLoadingStatus()
            {
                if (FlightData.CurrentInfo.fsfoCargoState != BoardingState.Deboarding) { return; }
                int target = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Payload);
                int loaded = Math.Max(0, FlightData.CurrentInfo.payloadLoaded);
                int unLoaded = Math.Max(0, FlightData.CurrentInfo.payloadUnLoaded);
                if (target <= 0 || loaded <= 0)
                {
                    FlightData.CurrentInfo.payloadLoaded = 0;
                    FlightData.CurrentInfo.payloadUnLoaded = 0;
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Complete;
                    return;
                }
                if (_random.NextDouble() < 0.05)
                {
                    // The step is capped at what is still loaded so payloadLoaded cannot go
                    // negative, and payloadUnLoaded is capped at the planned payload.
                    int step = Math.Min(Math.Max(1, (int)Math.Ceiling(target * 0.01)), loaded);
                    FlightData.CurrentInfo.payloadLoaded = loaded - step;
                    FlightData.CurrentInfo.payloadUnLoaded = Math.Min(target, unLoaded + step);
                    if (FlightData.CurrentInfo.payloadLoaded <= 0)
                    {
                        FlightData.CurrentInfo.payloadLoaded = 0;
                        FlightData.CurrentInfo.payloadUnLoaded = 0;
                        FlightData.CurrentInfo.fsfoCargoState = BoardingState.Complete;
                    }
                }
            }

            /// <summary>
            /// Boarding Passenger (MSFS does not boards cargo)
            /// </summary>
            public static void Boarding()
            {
                // A flight-plan cargo flag beginning with N, in any case, selects passenger
                // boarding; anything else is handled as cargo. FltPln_Cargo must not be null,
                // since StartsWith is called on it. The ambience sound starts only when the user
                // option parses as true.
                if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                {
                    FlightData.CurrentInfo.paxBoarded = 0;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Boarding;
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_BoardLoadAmbience)) { SoundPlayer.StartBoardingAmbiance(); }
                }
                else
                {
                    int pc = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Payload);
                    // Cargo loading starts only for a payload above 100; at 100 or less the cargo
                    // state is left as it was and no loading runs.
                    if (pc > 100)
                    {
                        FlightData.CurrentInfo.payloadLoaded = 0;
                        FlightData.CurrentInfo.fsfoCargoState = BoardingState.Boarding;
                    }
                }
            }

            /// <summary>
            /// DeBoarding Passenger (MSFS does not deboard cargo)
            /// </summary>
            public static void Deboarding()
            {
                // Unlike Boarding, the cargo branch has no payload threshold: it always enters
                // state 3, and CargoUnLoadingStatus then returns to idle if nothing is loaded.
                if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                {
                    FlightData.CurrentInfo.paxDeBoarded = 0;
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Deboarding;
                }
                else
                {
                    FlightData.CurrentInfo.payloadUnLoaded = 0;
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Deboarding;
                }
            }

            /// <summary>
            /// Reads the user's chosen boarding speed, limited to 1..10 (5 when not set).
            /// </summary>
            private static int GetBoardingSpeedSetting()
            {
                // Example: an unset or 0 value becomes 5, 12 becomes 10, and 7 stays 7.
                int value = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Pax_Boarding);
                if (value <= 0)
                { value = 5; }
                if (value < 1) { value = 1; }
                if (value > 10) { value = 10; }
                return value;
            }

            private static double GetBoardingChancePerTick()
            {
                // Maps setting 1..10 linearly onto a chance from 0.10 down to 0.01, so a higher
                // setting boards more slowly. Examples: 1 gives 0.10, 5 gives 0.06, 10 gives 0.01.
                double normalized = (GetBoardingSpeedSetting() - 1) / 9.0;
                return 0.10 + ((0.01 - 0.10) * normalized);
            }

            private static int GetBoardingStepSize()
            {
                int setting = GetBoardingSpeedSetting();
                // Random.Next excludes its upper bound, so settings 1–2 give 2–4 passengers, 3–5
                // give 1–3, 6–8 give 1–2, and 9–10 exactly 1.
                if (setting <= 2) { return _random.Next(2, 5); }
                if (setting <= 5) { return _random.Next(1, 4); }
                if (setting <= 8) { return _random.Next(1, 3); }
                return 1;
            }

            /// <summary>
            /// Meant to replace GSX ground equpement connection
            /// </summary>
            /// <param name="wait"></param>
            public static void Jetway_Connect(bool wait)
            {
                // Skipped when the cargo flag starts with Y. This StartsWith is case-sensitive and
                // culture-based, unlike the ordinal ignore-case test in Boarding, so a lowercase y
                // does not skip.
                if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y")) { return; }
                FSUIPCConnection.SendControlToFS(66695, 1);
                // Task.Run keeps the alarm sound from delaying the wait; the task is not awaited,
                // so a sound failure is not seen here.
                Task.Run(() => SoundPlayer.PlayAmbianceSound("jetway_Alarm.wav"));
                // With wait set, the caller blocks for up to 25 seconds or until bypassed.
                if (wait) { WaitForAction(25, "WAIT FOR JETWAY", 0); }
            }

            /// <summary>
            /// Meant to replace GSX ground equpement disconnection connection
            /// </summary>
            /// <param name="wait"></param>
            public static void Jetway_DisConnect(bool wait)
            {
                if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y")) { return; }
                // Sends the same control and parameter as Jetway_Connect, so this method does not
                // itself choose a direction.
                FSUIPCConnection.SendControlToFS(66695, 1);
                Task.Run(() => SoundPlayer.PlayAmbianceSound("jetway_Alarm.wav"));
                if (wait) { WaitForAction(25, "WAIT FOR JETWAY", 0); }
            }

            /// <summary>
            /// Meant to replace GSX catering truck
            /// </summary>
            public static void Catering()
            {
                // Fires the control without checking any service state, so every call sends it
                // again and prints the dispatch message.
                FSUIPCConnection.SendControlToFS(67207, 1);
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nCatering has been dispatched", Brushes.PaleGreen);
            }

            /// <summary>
            /// Meant to replace GSX Refueling Truck (MSFS does not refuel, but this replaces the GSX call)
            /// </summary>
            public static void ReFueling()
            {
                // As with Catering, there is no state check, and the message reports dispatch
                // without any confirmation from the sim.
                FSUIPCConnection.SendControlToFS(66657, 1);
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nFueling Truck has been dispatched", Brushes.PaleGreen);
            }

            /// <summary>
            /// Connect or Disconnect GPU (MSFS does not use GPU, but this replaces the GSX call)
            /// </summary>
            public static void GrndPwrUnit()
            {
                // GroundPwrCmdNum
                if (MainWindow.extPwrAvail.Value == 0)
                {
                    // An external power reading of 0 sends one control as a request; any non-zero
                    // value sends the other as a disconnect, so each call acts on the current
                    // reading.
                    FSUIPCConnection.SendControlToFS(67206, 1);
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGround Power Unit has been requested", Brushes.PaleGreen);
                }
                else
                {
                    FSUIPCConnection.SendControlToFS(67090, 1);
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGround Power Unit disconnected", Brushes.PaleGreen);
                }
            }

            /// <summary>
            /// Request ground assistance to start the engines (MSFS does not start engines, but this replaces the GSX call)
            /// </summary>
            public static async void ConfirmEngStart()
            {
                // Engine state is sampled once before any sound plays, so the report reflects the
                // engines at call time. As an async void method it cannot be awaited, and its
                // exceptions cannot be caught by the caller; the Thread.Sleep calls block
                // whichever thread resumes after each await.
                bool goodEngStart = AcftSystemStatus.Engines.Running();
                // The same random number picks both the engine-start clip and the acknowledgement
                // clip, so those two always share a file number.
                int rndNbr = Utility.RandomNbrGenerated(1, 4);
                int rndWait = Utility.RandomNbrGenerated(1, 3);
                await SoundPlayer.PlaySoundHelper("Grnd\\Cockpit_From_Ground.wav", 3, "Cockpit from Ground");
                Utility.Sleep(rndWait);
                await SoundPlayer.PlaySoundHelper("FO\\Go_Ahead.wav", 0, "Go Ahead");
                Thread.Sleep(500);
                if (goodEngStart)
                {
                    await SoundPlayer.PlaySoundHelper("Grnd\\Engine_Start" + rndNbr + ".wav", 3, "All engines are up and running clean, stable parameters across the board. You’ve got a good engine start Captain.");
                }
                else
                {
                    // Any false result from Running selects the abnormal-start report.
                    await SoundPlayer.PlaySoundHelper("Grnd\\Engine_Start_Bad.wav", 3, "Engine start looks abnormal, E G T and R P M fluctuating. Recommend abort the start, motor the engine, and run the abnormal checklist.");
                }
                Thread.Sleep(500);
                await SoundPlayer.PlaySoundHelper("FO\\Acknowledged" + rndNbr + ".wav", 0, "Roger");
            }
        }

        /// <summary>
        /// Drives the ground-service add-on through FSUIPC LVars: each request opens its menu and
        /// writes menu choices in order. The status methods copy the add-on's counters into the
        /// same FlightData fields the internal simulation uses, with state 4 marking boarding or
        /// loading handled by the add-on.
        /// </summary>
        public class GSX_Ground_Services
        {
            /// <summary>
            /// Wait a set period of time and displays message
            /// </summary>
            /// <param name="waitTime"></param>
            /// <param name="msg"></param>
            private static void WaitForAction(int waitTime, string msg, int system)
            {
                // Same countdown and bypass handling as the internal version; with system 1 it
                // also ends early once the FSDT_GSX_JETWAY LVar reads 5, the value Jetway_Connect
                // treats as connected.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
                for (int i = 0; i < waitTime; i++)
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
                    if ((FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled))
                    {
                        waitTime = 0;
                        FlightData.Flags.isByPassBtnPressed = false;
                    }
                    if (system == 1)
                    {
                        // Each check is a fresh LVar read, so the wait ends within about a second
                        // of the add-on reporting 5.
                        if ((FSUIPCConnection.ReadLVar("FSDT_GSX_JETWAY") == 5))
                        {
                            waitTime = 0;
                        }
                    }
                    Thread.Sleep(1000);
                }
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
            }

            /// <summary>
            /// TURNS GSX MENU ON; REQUIRED FOR EXTERNAL CALL
            /// </summary>
            /// <param name="value"></param>
            public static void RomoteMenu(int value)
            {
                // Passes the caller's value straight through; PushBack writes 0 to this same LVar
                // before opening the menu.
                FsuipcMgt.SetLvarNoValueTest("FSDT_GSX_SET_REMOTECONTROL", value);
            }

            public static void BoardingStatus()
            {
                // Acts only once the add-on reports a passenger total above 0. While the boarded
                // count is below the total, it stores that count and sets state 4; when they are
                // equal, it sets state 2 without copying the final count.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_TOTAL") > 0)
                {
                    // Every comparison rereads the LVars, so the two branches can see different
                    // values if the add-on updates between reads.
                    if (FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_BOARDING_TOTAL") < FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_TOTAL"))
                    {
                        FlightData.CurrentInfo.fsfoBoardingState = BoardingState.GsxBoarding; FlightData.CurrentInfo.paxBoarded = (int)FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_BOARDING_TOTAL");
                    }
                    else if (FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_BOARDING_TOTAL") == FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_TOTAL"))
                    {
                        FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Loaded;
                    }
                }
            }

            public static void CargoLoadingStatus()
            {
                // Reads the add-on's cargo percentage; a value of 100 or more sets cargo state 2.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_CARGO_PERCENT") < 100)
                {
                    FlightData.CurrentInfo.payloadLoaded = (int)FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_CARGO_PERCENT");
                }
                else if (FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_CARGO_PERCENT") > 99)
                {
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Loaded;
                }
            }

            public static void DeBoardingStatus()
            {
                // Copies the deboarded count while it is below the passenger count; once they
                // match, the boarding state returns to idle 0.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_DEBOARDING") < FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS"))
                {
                    FlightData.CurrentInfo.paxDeBoarded = (int)FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_DEBOARDING");
                }
                else if (FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS_DEBOARDING") == FSUIPCConnection.ReadLVar("FSDT_GSX_NUMPASSENGERS"))
                {
                    FlightData.CurrentInfo.fsfoBoardingState = BoardingState.Complete;
                }
            }

            public static void CargoUnloadingStatus()
            {
                // Copies the add-on's unloading percentage into payloadUnLoaded while it is below
                // 100; at 100 the cargo state returns to idle 0.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_CARGO_PERCENT") < 100)
                {
                    FlightData.CurrentInfo.payloadUnLoaded = (int)FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_CARGO_PERCENT");
                }
                else if (FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_CARGO_PERCENT") == 100)
                {
                    FlightData.CurrentInfo.fsfoCargoState = BoardingState.Complete;
                }
            }

            /// <summary>
            /// Replace the GSX's Jetway with the jetway animation
            /// </summary>
            public static void Jetway_Connect(bool wait)
            {
                // FSDT_GSX_CARGO_STAND decides the path: 1 sends menu choice 6, and 0 requests
                // choice 5 and may fall back to choice 6. Any other value writes nothing, and the
                // wait flag only matters on the choice 5 path.
                double cargoValue = FSUIPCConnection.ReadLVar("FSDT_GSX_CARGO_STAND");
                if (cargoValue == 1)
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nConnecting GSX Stairs", Brushes.SkyBlue);
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 6, 3); // Choose Jetway/Stairs
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGSX Stairs Connectged", Brushes.PaleGreen);
                }
                else if (cargoValue == 0)
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nConnecting G S X Jetway", Brushes.SkyBlue);
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 5, 1); // Choose Jetway/Stairs
                    // With wait set, this blocks up to 60 seconds but ends as soon as the jetway
                    // LVar reads 5; without it, the check below runs right after the request.
                    if (wait) { WaitForAction(60, "WAIT FOR JETWAY TO CONNECT", 1); }
                    // Any value other than 5 is treated as a failed connection, and the stairs
                    // choice is sent instead.
                    if (FSUIPCConnection.ReadLVar("FSDT_GSX_JETWAY") == 5)
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nG S X Jetway Connected", Brushes.SkyBlue);
                    }
                    else
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nG S X Failed to Connect the Jetway; Connecting GSX Stairs", Brushes.SkyBlue);
                        FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                        FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 6, 1); // Choose Jetway/Stairs
                    }
                }
            }

            /// <summary>
            /// Replace the GSX's Jetway with the jetway animation
            /// </summary>
            public static void Jetway_DisConnect(bool wait)
            {
                // Retract animated boarding stairs or vehicle
               FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu

                // The menu is opened before this branch, so both paths share it. A jetway LVar
                // above 0 selects choice 5, and 0 or below selects choice 6. The success messages
                // print right after the writes, not after any confirmation from the add-on.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_JETWAY") > 0)
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nDisconnecting GSX Jetway", Brushes.SkyBlue);
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 5, 1); // Choose Jetway/Stairs
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGSX Jetway Disconnected", Brushes.PaleGreen);

                }
                else
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nRemoving GSX Stairs", Brushes.SkyBlue);
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 6, 1); // Choose Jetway/Stairs
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 6, 1); // Choose Jetway/Stairs
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGSX Stairs Removed", Brushes.PaleGreen);
                }

                // The optional 20-second wait uses system 0, so it runs its full length unless
                // bypassed.
                if (wait) { WaitForAction(20, "WAIT FOR JETWAY", 0); }
            }

            /// <summary>
            /// Replace the GSX's Catering truck with the GSX request
            /// </summary>
            public static void Catering()
            {
                // Requested only when the catering state LVar is 1; in any other state nothing is
                // written and no message appears.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_CATERING_STATE") == 1)
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 1, 1); // Choose Catering Top - Item Left
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nCatering has been dispatched", Brushes.PaleGreen);
                }
            }

            /// <summary>
            /// Replace the GSX's Refueling truck with the GSX request
            /// </summary>
            public static void ReFueling()
            {
                // Requested only when the refueling state LVar is 1; otherwise the call does
                // nothing and shows no message.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_REFUELING_STATE") == 1)
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 2, 1); // Choose Refueling
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nFueling Truck has been dispatched", Brushes.PaleGreen);
                }
            }

            /// <summary>
            /// Replace the GSX's ground power unit truck with the GSX request
            /// </summary>
            public static void GrndPwrUnit()
            {
                // Same menu path as AdditionalServices with "GPU": open, misc list with choice 7,
                // then choice 0. No state is checked, so each call sends the whole sequence again.
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 7, 2); // Misc List
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 0, 1); // GSX - GPU (Top - Item Left)
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nGPU has been dispatched", Brushes.PaleGreen);
            }

            public static void ConfirmEngStart()
            {
                // Opens the menu, selects choice 0, then writes 0 to MENU_OPEN to close it; the
                // confirmation message does not depend on any reading.
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 0, 1);
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 0, 0); // CLOSE GSX MENU
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nEngine Start Confirmed", Brushes.PaleGreen);
            }

            /// <summary>
            /// GSX Pushback Request
            /// </summary>
            public static void PushBack()
            {
                // Writes 0 to the remote-control LVar that RomoteMenu sets, before the menu is
                // opened.
                FsuipcMgt.SetLvar("FSDT_GSX_SET_REMOTECONTROL", 0, 1); // Menu Off
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 4, 1); // Services
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nPushback requested", Brushes.PaleGreen);
            }

            /// <summary>
            /// Boarding Passengers and Loading Cargo
            /// </summary>
            public static void Boarding()
            {
                // Runs only when the boarding state LVar is 1; choice 3 and then choice 0 are sent
                // in that order after the menu opens.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_STATE") == 1)
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 3, 5); // Call Passengers
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 0, 1); // Cargo (Top - Item Left)
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nBoarding Started", Brushes.PaleGreen);

                    // Passenger flights set boarding state 4 for BoardingStatus to track. Cargo
                    // flights with a payload above 100 set cargo state 4, and smaller payloads
                    // leave the state alone.
                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        FlightData.CurrentInfo.payloadLoaded = 0;
                        FlightData.CurrentInfo.fsfoBoardingState = BoardingState.GsxBoarding;
                    }
                    else
                    {
                        int pc = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Payload);
                        if (pc > 100)
                        {
                            FlightData.CurrentInfo.paxBoarded = 0;
                            FlightData.CurrentInfo.fsfoCargoState = BoardingState.GsxBoarding;
                        }
                    }
                }
            }

            /// <summary>
            /// De-Boarding Passengers and Unloading Cargo
            /// </summary>
            public static void Deboarding()
            {
                // Runs only when the deboarding state LVar is 1; after choice 0, it sets the GSX
                // unloading state 5 that DeBoardingStatus tracks, with the same payload-above-100
                // condition for cargo as the internal Deboarding.
                if (FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_STATE") == 1)
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 0, 1); // Cargo (Top - Item Left)
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nDeboarding Started", Brushes.PaleGreen);

                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        FlightData.CurrentInfo.paxDeBoarded = 0;
                        FlightData.CurrentInfo.fsfoBoardingState = BoardingState.GsxDeboarding;
                    }
                    else
                    {
                        int pc = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Payload);
                        if (pc > 100)
                        {
                            FlightData.CurrentInfo.payloadUnLoaded = 0;
                            FlightData.CurrentInfo.fsfoCargoState = BoardingState.GsxDeboarding;
                        }
                    }
                }
            }

            /// <summary>
            /// send an GSX Aircraft services
            /// </summary>
            /// <param name="value"></param>
            public static void AdditionalServices(string value)
            {
                // Matching is exact and case-sensitive. An unrecognised value still opens the menu
                // and the misc list but selects nothing, and msg stays empty, so only a blank line
                // is added to the alerts.
                string msg = "";

                FsuipcMgt.SetLvar("FSDT_GSX_MENU_OPEN", 1, 2); // Opens GSX Menu
                FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 7, 2); // Miscellaneous Services
                if (value == "GPU")
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 0, 1);
                    msg = "GPU Services have been requested";
                }
                else if (value == "DEICE")
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 1, 1);
                    msg = "DE-ICE Services have been requested";
                }
                else if (value == "LABORATORY")
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 2, 1);
                    msg = "Laboratory Services have been requested";
                }
                else if (value == "WATER")
                {
                    FsuipcMgt.SetLvar("FSDT_GSX_MENU_CHOICE", 3, 1);
                    msg = "Water Services have been requested";
                }
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            }
        }
    }
}
