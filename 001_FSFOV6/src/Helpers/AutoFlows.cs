/*
 * Decides, on each repeated call, whether the next cockpit flow for the current flight segment may
 * start, by comparing live simulator state with fixed rules or with per-phase user settings. The
 * preset Ground and Air monitors test lights, brakes, doors, runway, pushback, radar altitude, TOD
 * distance and runway distance directly. MonitorUser instead reads each phase's Event, Trigger and
 * Value settings by reflection, and TryGetMonitorRule turns them into a live reader and a
 * comparison. Every start goes through StartAutoFlow, which sets the flow phase, raises the
 * in-progress flag and zeroes the shared tick counter that the timed countdowns use. Until a
 * condition holds, orange prompts go to the checklist page's alert box. MonitorUser's prompts pass
 * a duplicate filter that is cleared when the pending flow or the alert box changes.
 */
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using System;
using System.Globalization;
using System.Media;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media;

namespace FSFO_V6.Helpers
{
    /// <summary>
    /// Holds only static members, so the tick counter, alert cache and pending-flow id are shared
    /// by every monitor mode and every caller; the preset and user monitors below all read and
    /// write the same fields.
    /// </summary>
    internal class AutoFlows
    {

        /// <summary>
        /// Tick counter shared by the TIME monitor, the smart preflight countdown and the
        /// engine-start wait. StartAutoFlow and a pending-flow change set it to zero, so every
        /// count runs from the most recent flow start or flow switch, and ten increments are
        /// counted as one second.
        /// </summary>
        static int _phaseTicks = 0;
        /// <summary>
        /// Increments on every call, so it must be read once per monitor pass; reading it twice
        /// would advance the count twice. Integer division truncates: after 125 calls it returns
        /// 12.
        /// </summary>
        private static int GetElapsedSeconds()
        {
            _phaseTicks += 1;
            return _phaseTicks / 10;
        }

        /// <summary>
        /// Copies of the raw Event, Trigger and Value read for the pending flow. They are refreshed
        /// on every MonitorUser pass before any validation, so they hold the configured text even
        /// when that monitor is switched off or rejected.
        /// </summary>
        public static string monitorEvent = string.Empty;
        public static string monitorTrigger = string.Empty;
        public static string monitorValue = string.Empty;

        /// <summary>
        /// Last text handed to the alert box by WriteAlertIfChanged, used to drop repeated
        /// messages; null means the next non-blank message is always written.
        /// </summary>
        static string _lastAlertMessage = null;
        /// <summary>
        /// Alert box that the cache above belongs to, compared by reference so that a new page
        /// instance clears the cache.
        /// </summary>
        static System.Windows.Controls.RichTextBox _lastAlertsRtb = null;
        /// <summary>
        /// Flow id seen on the previous MonitorUser pass; it starts as null, so the first pass
        /// always counts as a change and zeroes the counter.
        /// </summary>
        static string _lastPendingFlowId = null;

        // Allows the monitor loop to reset its per-flow countdown history when the
        // user changes phases or when the monitored flow changes.
        private static void ResetMonitorStateIfPendingFlowChanged(string pendingFlowId)
        {
            // Null and padded ids are normalised first, so null and an empty id compare equal and
            // no reset happens between them.
            pendingFlowId = (pendingFlowId ?? string.Empty).Trim();
            // Ordinal comparison, so "5" and "05" count as different flows and would trigger a
            // reset.
            if (string.Equals(_lastPendingFlowId, pendingFlowId, StringComparison.Ordinal))
                return;

            // Switching flows zeroes the TIME counter and forgets the last alert, so a prompt for
            // the new flow is shown even if its text matches the previous one.
            _lastPendingFlowId = pendingFlowId;
            _phaseTicks = 0;
            _lastAlertMessage = null;
        }

        /// <summary>
        /// Clears the last RichTextBox message cache when the alert box instance changes.
        /// This prevents a newly shown checklist from missing the first alert because the
        /// previous RichTextBox still contains the old message text.
        /// </summary>
        private static void ResetAlertCacheIfTargetChanged(Page_CheckLstFlows page)
        {
            if (page?.rtbAlerts == null)
                return;

            // A different RichTextBox instance, such as one from a recreated page, becomes the
            // target and the duplicate filter is emptied.
            if (!ReferenceEquals(_lastAlertsRtb, page.rtbAlerts))
            {
                _lastAlertsRtb = page.rtbAlerts;
                _lastAlertMessage = null;
            }
            else
            {
                // If the page was closed/reopened and the RichTextBox was physically cleared,
                // reset the duplicate filter so the next trigger message can be displayed.
                try
                {
                    // An empty document means the earlier message is no longer visible, so the
                    // filter is cleared; any exception while reading the document leaves the cache
                    // as it was.
                    if (page.rtbAlerts.Document == null || page.rtbAlerts.Document.Blocks.Count == 0)
                        _lastAlertMessage = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Radar altitude as an int; any conversion failure returns 0, which cannot be told apart
        /// from being on the ground.
        /// </summary>
        private static int GetAltitudeAglFeet()
        {
            try { return Convert.ToInt32(FsuipcMgt.CalculatedData.radarAltimeter, CultureInfo.InvariantCulture); }
            catch { return 0; }
        }

        /// <summary>
        /// Altitude from MainWindow.acftAltitude, converted with the invariant culture; a failed
        /// conversion returns 0 instead of throwing into the monitor loop.
        /// </summary>
        private static int GetAltitudeMslFeet()
        {
            try { return Convert.ToInt32(MainWindow.acftAltitude.Value, CultureInfo.InvariantCulture); }
            catch { return 0; }
        }

        /// <summary>
        /// Writes a monitor message in orange on a new line of the alert box. It skips null pages,
        /// blank text and text identical to the last written message, so a prompt that stays the
        /// same across many passes appears once.
        /// </summary>
        private static void WriteAlertIfChanged(Page_CheckLstFlows page, string msg)
        {
            if (page == null || page.rtbAlerts == null)
                return;

            if (string.IsNullOrWhiteSpace(msg))
                return;

            if (string.Equals(_lastAlertMessage, msg, StringComparison.Ordinal))
                return;

            // Update the cache before writing so repeated FSUIPC ticks do not append
            // the same value into the RichTextBox document.
            _lastAlertMessage = msg;
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(page.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);
        }

        /// <summary>
        /// Accepts only TRUE or FALSE in any letter case, ignoring surrounding spaces. Blank text,
        /// 1, yes or anything else returns false with result false, which makes MonitorUser skip
        /// the pass without a prompt.
        /// </summary>
        private static bool TryParseTrueFalse(string value, out bool result)
        {
            result = false;
            if (string.IsNullOrWhiteSpace(value))
                return false;

            value = value.Trim();
            if (value.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
                return true;
            }

            if (value.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
            {
                result = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the Event, Trigger and Value settings for a numeric flow id. It returns false only
        /// when no user settings exist or the id is not an integer. A phase whose properties are
        /// missing still returns true with empty strings, which MonitorUser then treats as switched
        /// off.
        /// </summary>
        private static bool TryGetMonitorConfigForFlow(string flowId, out string evt, out string trigger, out string value)
        {
            evt = null;
            trigger = null;
            value = null;

            var settingsInstance = UsersConfigs.CurrentUserSettings;
            if (settingsInstance == null)
                return false;

            flowId = (flowId ?? string.Empty).Trim();
            if (!int.TryParse(flowId, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out var phaseId))
                return false;

            // Phase 100 is the Turn Around flow; it reads the Phase 1 monitor settings.
            if (phaseId == 100)
                phaseId = 1;

            // For flow 3 this reads Flows_Phase3Event, Flows_Phase3Trigger and Flows_Phase3Value.
            evt = ReadPhaseString(settingsInstance, phaseId, "Event");
            trigger = ReadPhaseString(settingsInstance, phaseId, "Trigger");
            value = ReadPhaseString(settingsInstance, phaseId, "Value");

            // Nulls become empty strings so callers can trim and compare without null checks.
            evt = (evt ?? string.Empty).Trim();
            trigger = (trigger ?? string.Empty).Trim();
            value = (value ?? string.Empty).Trim();
            return true;
        }

        /// <summary>
        /// Builds the property name from the phase number and the suffix, then reads it by
        /// reflection from public instance properties only, so settings need no per-phase code. A
        /// missing property, or one that does not hold a string, yields null.
        /// </summary>
        private static string ReadPhaseString(UsersConfigs.UserSettings settingsInstance, int phase, string suffix)
        {
            var propName = "Flows_Phase" + phase.ToString(CultureInfo.InvariantCulture) + suffix;
            var prop = settingsInstance.GetType().GetProperty(propName, BindingFlags.Instance | BindingFlags.Public);
            if (prop == null)
                return null;

            return prop.GetValue(settingsInstance, null) as string;
        }

        /// <summary>
        /// Starts the cockpit flow for a phase id. The in-progress flag, the counter reset and
        /// flowPhase are all set before the first await, so they take effect before control
        /// returns. As async void it cannot be awaited, and callers continue as soon as the flow
        /// start yields.
        /// </summary>
        private static async void StartAutoFlow(string phase)
        {
            // MonitorUser returns early while this flag is set, so it stops evaluating triggers
            // once a flow has been started.
            CheckListAndFlows._isAutoFlowInProgress = true;
            // Zeroed so that countdowns for the next flow start from nothing.
            _phaseTicks = 0;
            // On a turnaround flight, phase 1 runs flow 100 instead; TryGetMonitorConfigForFlow
            // maps 100 back to the phase 1 settings.
            if (phase == "1" && FlightData.Flags.isTurnAroundFlight)
                FlightData.CurrentInfo.flowPhase = "100";
            else
                FlightData.CurrentInfo.flowPhase = phase;
            await CheckListAndFlows.StartChkListFlowAsync();
            await Task.Delay(600).ConfigureAwait(false); // prevent immediately retriggering flow
        }

        /// <summary>
        /// Parses a trimmed invariant-culture integer with an optional sign. Group separators or
        /// decimals, such as 1,000 or 80.5, fail and return false with result 0.
        /// </summary>
        private static bool TryParseInt(string value, out int result)
        {
            result = 0;
            if (string.IsNullOrWhiteSpace(value))
                return false;

            value = value.Trim();
            return int.TryParse(value, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Selects how the configured Value is used: Bool compares it as TRUE or FALSE against a
        /// live state, and Int parses it as a threshold number.
        /// </summary>
        private enum MonitorValueKind
        {
            Bool = 0,
            Int = 1
        }

        /// <summary>
        /// Maps an Event and Trigger pair to a live reader, a comparison kind and prompt templates,
        /// in which {0} is the flow name and {1} a number. The switches match exact, case-sensitive
        /// text, so unknown or lowercase values return false and MonitorUser shows nothing. Bool
        /// events need a trigger to choose their reader; integer events ignore the trigger.
        /// </summary>
        private static bool TryGetMonitorRule(
            string evt,
            string trigger,
            out MonitorValueKind kind,
            out Func<bool> getActualBool,
            out Func<int> getActualInt,
            out string promptNeedTrue,
            out string promptNeedFalse,
            out string promptNeedInt,
            out Func<int, int, bool> intSatisfied)
        {
            // Every output gets a default first, so each false return leaves them null or Bool.
            kind = MonitorValueKind.Bool;
            getActualBool = null;
            getActualInt = null;
            promptNeedTrue = null;
            promptNeedFalse = null;
            promptNeedInt = null;
            intSatisfied = null;

            evt = (evt ?? string.Empty).Trim();
            trigger = (trigger ?? string.Empty).Trim();

            switch (evt)
            {
                case "SYSTEM":
                    kind = MonitorValueKind.Bool;
                    switch (trigger)
                    {
                        case "BRAKE":
                            // Each reader is a delegate, so the state is sampled when MonitorUser
                            // calls it, not when the rule is built.
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Configuration.Brakes();
                            };
                            // Which of the two prompts is used depends on the configured Value:
                            // TRUE shows the first and FALSE the second.
                            promptNeedTrue = "Set Parking Brake to Start the {0} Flow.";
                            promptNeedFalse = "Release Parking Brake to Start the {0} Flow.";
                            return true;

                        case "DOORS":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Configuration.Doors();
                            };
                            promptNeedTrue = "Open Doors to start the {0} Flow.";
                            promptNeedFalse = "Close Doors to start the {0} Flow.";
                            return true;

                        case "FLAPS":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Configuration.Flaps();
                            };
                            promptNeedTrue = "Extend Flaps to start the {0} Flow.";
                            promptNeedFalse = "Retract Flaps to start the {0} Flow.";
                            return true;

                        default:
                            return false;
                    }

                case "LIGHTS":
                    kind = MonitorValueKind.Bool;
                    switch (trigger)
                    {
                        case "LANDING":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Lights.Landing();
                            };
                            promptNeedTrue = "Turn on Landing Lights to start the {0} Flow.";
                            promptNeedFalse = "Turn off Landing Lights to start the {0} Flow.";
                            return true;

                        case "BEACON":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Lights.Beacon();
                            };
                            promptNeedTrue = "Turn on Beacon Lights to start the {0} Flow.";
                            promptNeedFalse = "Turn off Beacon Lights to start the {0} Flow.";
                            return true;

                        case "TAXI":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Lights.Taxi();
                            };
                            promptNeedTrue = "Turn on Taxi Lights to start the {0} Flow.";
                            promptNeedFalse = "Turn off Taxi Lights to start the {0} Flow.";
                            return true;

                        case "NAV":
                            getActualBool = () =>
                            {
                                return AcftSystemStatus.Lights.Nav();
                            };
                            promptNeedTrue = "Turn on Nav Lights to start the {0} Flow.";
                            promptNeedFalse = "Turn off Nav Lights to start the {0} Flow.";
                            return true;

                        default:
                            return false;
                    }

                case "EVENT":
                    kind = MonitorValueKind.Bool;
                    switch (trigger)
                    {
                        case "RUNWAY":
                            getActualBool = () =>
                            {
                                try
                                {
                                    // Any positive reading counts as being on a runway; a value
                                    // that cannot be converted counts as off the runway.
                                    double onRwy = Convert.ToDouble(MainWindow.onAnyRunway.Value, CultureInfo.InvariantCulture);
                                    return onRwy > 0.0;
                                }
                                catch
                                {
                                    return false;
                                }
                            };
                            promptNeedTrue = "Enter Runway to start the {0} Flow.";
                            promptNeedFalse = "Leave Runway to start the {0} Flow.";
                            return true;

                        case "PUSHBACK":
                            // Reports true whenever pushback is connected.
                            // If FSUIPC is disconnected, the monitor returns false instead.
                            getActualBool = () =>
                              {
                                  try
                                  {
                                      if (!FSUIPC.FSUIPCConnection.IsOpen)
                                          return false;

                                      // Status 3 is the disconnected state in the preset monitors,
                                      // so every other value reads as true.
                                      return MainWindow.pushBackStatus.Value != 3;
                                  }
                                  catch
                                  {
                                      return false;
                                  }
                              };
                            promptNeedTrue = "Start pushback to start the {0} Flow.";
                            promptNeedFalse = "Stop pushback to start the {0} Flow.";
                            return true;

                        default:
                            return false;
                    }

                case "IAS":
                    kind = MonitorValueKind.Int;
                    getActualInt = () =>
                    {
                        // Conversion exceptions are not caught here; MonitorUser's try block turns
                        // them into a skipped pass.
                        return Convert.ToInt32(FsuipcMgt.CalculatedData.acftIndicatedAirSpd, CultureInfo.InvariantCulture);
                    };
                    // Met at or above the threshold: with Value 80, a speed of 79 shows the prompt
                    // and 80 starts the flow.
                    intSatisfied = (actual, threshold) => actual >= threshold;
                    promptNeedInt = "Wait until speed reaches {1} IAS to start the {0} Flow.";
                    return true;

                case "TIME":
                    kind = MonitorValueKind.Int;
                    // Reads the shared tick counter in seconds, advancing it by one tick per read.
                    getActualInt = () => GetElapsedSeconds();
                    // With Value 30 the condition is met once 300 ticks have passed since the last
                    // reset.
                    intSatisfied = (elapsed, seconds) => elapsed >= seconds;
                    // Here {1} receives the remaining seconds, not the configured Value.
                    promptNeedInt = "{0} Flow starts in {1} seconds.";
                    return true;

                case "AGL":
                    kind = MonitorValueKind.Int;
                    getActualInt = () => GetAltitudeAglFeet();
                    intSatisfied = null;
                    promptNeedInt = "Wait until altitude reaches {1} ft AGL to start the {0} Flow.";
                    return true;

                case "MSL":
                    kind = MonitorValueKind.Int;
                    getActualInt = () => GetAltitudeMslFeet();
                    intSatisfied = null;
                    promptNeedInt = "Wait until altitude reaches {1} ft MSL to start the {0} Flow.";
                    return true;

                case "TOD":
                    kind = MonitorValueKind.Int;
                    getActualInt = () =>
                    {
                        // Distance to top of descent as a whole number; MonitorUser treats 0 as
                        // not yet computed.
                        return Convert.ToInt32(FlightTracker.todDistance, CultureInfo.InvariantCulture);
                    };
                    intSatisfied = null;
                    promptNeedInt = "Wait until within {1} NM of TOD to start the {0} Flow.";
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Preset monitors for the flight segments after takeoff.
        /// </summary>
        public class Air
        {
            /// <summary>
            /// AIR PHASE FLOWS
            /// </summary>
            public static void MonitorPreSet_Smart_Lights()
            {
                // Thresholds are read on each call, so a changed setting applies on the next pass,
                // and a value of 0 or less switches that trigger off. After-takeoff, approach and
                // landing compare with radar altitude; descent compares with TOD distance.
                int afterTakeoffStartFt = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_AfterTakeoffStart);
                int toDStart = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_DescentStart); // Example: trigger descent flow 500-NM from TOD
                int approachStart = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_ApproachStart); // Example: trigger approach flow around 5000 ft AGL
                int landingStart = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_LndgStart); // Example: trigger landing flow around 500 ft AGL

                // Landing lights status is used by the LIGHTS policy to trigger the Approach Flow.
                var landingLightsStatus = AcftSystemStatus.Lights.Landing();

                // Only the segment named in flightSegment is evaluated, and each case checks its
                // completion flags so a finished flow is not offered again.
                string phase = FlightData.CurrentInfo.flightSegment;
                switch (phase)
                {
                    //////////////////////////
                    // Start of Climb Phase //
                    //////////////////////////
                    case "CLIMB":

 
                        // After Takeoff Climb
                        if (afterTakeoffStartFt > 0 && FlightData.Flags.isPhaseCompleted7 == false)
                        {
                            // With a threshold of 1000 and 400 ft radar altitude the prompt reads
                            // 600 feet. These prompts are written on every pass without the
                            // duplicate filter of WriteAlertIfChanged.
                            int remaining = afterTakeoffStartFt - FsuipcMgt.CalculatedData.radarAltimeter;
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + remaining.ToString() + " feet to start the After Takeoff Flow.", System.Windows.Media.Brushes.Orange);
                            if (FsuipcMgt.CalculatedData.radarAltimeter >= afterTakeoffStartFt)
                            {
                                StartAutoFlow("7");
                                break; // Only trigger one flow at a time
                            }
                        }
                        break;
                    //////////////////////////
                    // End of Climb Phase //
                    //////////////////////////

                    //////////////////////////
                    // Start of Air Phase //
                    //////////////////////////
                    case "AIRBORNE":

                        // Descent - using TOD distance trigger instead of altitude (e.g., 80-NM from TOD)
                        if (toDStart > 0 && FlightData.Flags.isPhaseCompleted8 == false)
                        {
                            // A TOD distance of 0 means it has not been computed yet. The break
                            // leaves the whole switch, so the approach check is skipped on that
                            // pass too.
                            if (FlightTracker.todDistance == 0)
                                break; // Skip evaluation until TOD is computed

                            // Starts descent once the remaining TOD distance drops below the
                            // setting: with 80, a distance of 79 starts flow 8 and 80 does not.
                            if (FlightTracker.todDistance < toDStart && FlightTracker.todDistance != 0)
                            {
                                StartAutoFlow("8");
                            }

                        }

                        // Approach - after descent flow completes, trigger when below approach start altitude
                        if (approachStart > 0 && FlightData.Flags.isPhaseCompleted8 == true && FlightData.Flags.isPhaseCompleted9 == false)
                        {
                            // If policy is set to LIGHTS, wait for landing lights to be turned on
                            if (UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy == "LIGHTS")
                            {
                                if (landingLightsStatus == true)
                                {
                                    StartAutoFlow("9");
                                }
                            }
                            else
                            {
                                // At 5600 ft with 5000 configured, the prompt reads 600 feet, and
                                // flow 9 starts at or below 5000 ft. Approach needs descent (flow
                                // 8) complete, so descent and approach never start on the same
                                // pass. approachStart must be above 0 even under the LIGHTS
                                // policy.
                                int remaining = FsuipcMgt.CalculatedData.radarAltimeter - approachStart;
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + remaining.ToString() + " feet to start the Approach Flow.", System.Windows.Media.Brushes.Orange);
                                if (FsuipcMgt.CalculatedData.radarAltimeter <= approachStart)
                                {
                                    StartAutoFlow("9");
                                }
                            }
                        }
                        break;

                    /////////////////////
                    // Start Final Hdg //
                    /////////////////////
                    case "FINAL":
                        // Landing - when close to ground at landing start altitude
                        if (landingStart > 0 && FlightData.Flags.isPhaseCompleted10 == false)
                        {
                            // With 500 configured and 800 ft radar altitude, the prompt reads 300
                            // feet; flow 10 starts at or below 500 ft.
                            int remaining = FsuipcMgt.CalculatedData.radarAltimeter - landingStart;
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + remaining.ToString() + " feet to start the Landing Flow.", System.Windows.Media.Brushes.Orange);
                            if (FsuipcMgt.CalculatedData.radarAltimeter <= landingStart)
                            {
                                StartAutoFlow("10");
                            }
                        }
                        break;
                }
                /////////////////////
                // End Final Hdg //
                /////////////////////
            }
        }

        /// <summary>
        /// Ground-segment monitors: a fixed light-based set, a smart set using times and distances,
        /// and MonitorUser, which is driven by per-phase settings.
        /// </summary>
        public class Ground
        {
            /// <summary>
            /// GROUND PHASE FLOWS LIGHTS
            /// </summary>
            public static void MonitorPreSet_Lights()
            {
                // All states are sampled once at the start, so every check in this pass sees the
                // same snapshot.
                var brakesStatus = AcftSystemStatus.Configuration.Brakes();
                var doorsStatus = AcftSystemStatus.Configuration.Doors();
                var navLightsStatus = AcftSystemStatus.Lights.Nav();
                var landingLightsStatus = AcftSystemStatus.Lights.Landing();
                var beaconLightsStatus = AcftSystemStatus.Lights.Beacon();
                var taxiLightsStatus = AcftSystemStatus.Lights.Taxi();

                // Within a segment the flows are checked in order, each gated by the previous
                // flow's completion flag, so normally only one of them is pending.
                string phase = FlightData.CurrentInfo.flightSegment;
                switch (phase)
                {
                    ////////////////////////////
                    // Start of Preflight Phase //
                    ////////////////////////////
                    case "PREFLIGHT":
                        // Preflight
                        if (FlightData.Flags.isPhaseCompleted1 == false && FlightData.Flags.isPhaseCompleted2 == false)
                        {

                            // Nav lights on starts flow 1; StartAutoFlow turns flow 1 into flow
                            // 100 on a turnaround flight.
                            if (!navLightsStatus)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn on Nav Lights to start the Preflight Flow.", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {
                                StartAutoFlow("1");
                            }
                        }

                        // CockpitPrep
                        if (FlightData.Flags.isPhaseCompleted2 == false && FlightData.Flags.isPhaseCompleted1 == true)
                        {
                            if (!beaconLightsStatus)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn on Beacon Lights to start the Before Start Flow.", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {

                                StartAutoFlow("2");
                            }
                        }
                        // Engine start is skipped entirely when GenOpts_ByPassEngStart is set.
                        if (FlightData.Flags.isPhaseCompleted1 && FlightData.Flags.isPhaseCompleted2 && !Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ByPassEngStart))
                        {
                            // EngineStart - wait until a pushback has been executed before starting
                            if (MainWindow.pushBackStatus.Value != 3) // 3 = disconnected
                            {
                                // Counts only passes where pushback is not in state 3. The count
                                // is not cleared when the status returns to 3, so it resumes
                                // later. Starting flow 2 zeroed it, and since ten ticks count as
                                // one second, flow 3 starts once ticks divided by 10 exceed 60, at
                                // 610 ticks.
                                _phaseTicks++;
                                int elapsedSecs = _phaseTicks / 10;
                                if (elapsedSecs > 60) // 60 seconds
                                {
                                    StartAutoFlow("3");
                                    break;
                                }
                            }
                            else if (MainWindow.pushBackStatus.Value == 3) // 3 = disconnected
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nInitiate Pushback to Start Engines.", System.Windows.Media.Brushes.Orange);
                            }
                        }
                        break;
                    ////////////////////////////
                    // Start of Taxi-out Phase //
                    ////////////////////////////
                    case "TAXI-OUT":
                        // AfterStart 
                        if (FlightData.Flags.isPhaseCompleted4 == false && FlightData.Flags.isPhaseCompleted5 == false)
                        {
                            // Brakes() returning true is read as the parking brake being set,
                            // matching the prompt.
                            if (brakesStatus == true)
                            {
                                StartAutoFlow("4");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nSet Parking Brake to start the After Start Flow.", System.Windows.Media.Brushes.Orange);
                            }
                        }

                        // Taxi
                        if (FlightData.Flags.isPhaseCompleted5 == false && FlightData.Flags.isPhaseCompleted4)
                        {
                            // Flow 5 starts once taxi lights are on; flow 6 then waits for landing
                            // lights.
                            if (taxiLightsStatus == true)
                            {
                                StartAutoFlow("5");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn On Taxi Lights to Start the After Start Flow.", System.Windows.Media.Brushes.Orange);
                            }

                        }
                        // Takeoff
                        if (FlightData.Flags.isPhaseCompleted5 && !FlightData.Flags.isPhaseCompleted6)
                        {
                            if (!landingLightsStatus)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn on Landing Lights to start the Takeoff/Lineup Flow.", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {
                                StartAutoFlow("6");
                            }
                        }
                        break;
                    ////////////////////////////
                    // Start of Taxi-In/Shutdown Phase //
                    ////////////////////////////
                    case "TAXI-IN":
                    case "SHUTDOWN":
                        // Landing
                        if (FlightData.Flags.isPhaseCompleted11 == false && FlightData.Flags.isPhaseCompleted12 == false)
                        {
                            // Here landing lights must be off, the reverse of the takeoff rule.
                            if (landingLightsStatus == true)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn off Landing Lights to start the After Landing Flow.", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {
                                StartAutoFlow("11");
                            }
                        }

                        // Shutdown
                        if (FlightData.Flags.isPhaseCompleted12 == false && FlightData.Flags.isPhaseCompleted11)
                        {

                            // Shutdown needs both taxi lights off and the brake set; if either
                            // condition fails, the prompt stays.
                            if (taxiLightsStatus == true || brakesStatus == false)
                            {

                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nTurn off Taxi Lights and set the Parking Brake to start the Shutdown/Parking Flow.", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {
                                StartAutoFlow("12");
                            }
                        }
                        break;
                }
            }
            /// <summary>
            /// GROUND PHASE FLOWS SMART
            /// </summary>
            public static void MonitorPreSet_Smart()
            {
                // Reads the preflight delay in seconds and the before-takeoff distance. A value of
                // 0 or less switches each smart trigger off, and the remaining ground flows use
                // fixed brake, door and runway rules.
                int timeToPreflight = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_PreFltStart); // Example: trigger GroundSetup flow 30 seconds after start
                int beforeTakeoffDistFt = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_BeforeTakeoffStart); // Example: trigger BeforeTakeoff flow 500 ft before the departure runway

                // Check TakeOffZone distance
                double depRwyDistance = FlightTracker.DistanceToObjectFeet(FlightPlan.StoredRunwayData.DepRwyLat, FlightPlan.StoredRunwayData.DepRwyLon);

                // The runway distance above is computed on every call, whatever the segment; the
                // states below are a single snapshot for this pass.
                var brakesStatus = AcftSystemStatus.Configuration.Brakes();
                var doorsStatus = AcftSystemStatus.Configuration.Doors();
                var navLightsStatus = AcftSystemStatus.Lights.Nav();
                var landingLightsStatus = AcftSystemStatus.Lights.Landing();
                var beaconLightsStatus = AcftSystemStatus.Lights.Beacon();
                var taxiLightsStatus = AcftSystemStatus.Lights.Taxi();

                string phase = FlightData.CurrentInfo.flightSegment;
                switch (phase)
                {
                    ////////////////////////////
                    // Start of Preflight Phase //
                    ////////////////////////////
                    case "PREFLIGHT":
                        // Preflight
                        if (timeToPreflight > 0 && FlightData.Flags.isPhaseCompleted1 == false && FlightData.Flags.isPhaseCompleted2 == false)
                        {
                            // Each pass adds one tick. With 30 configured, the prompt counts down
                            // to 0 during ticks 300 to 309, and flow 1 starts at tick 310 because
                            // the test is strictly greater.
                            _phaseTicks++;
                            int remaining = timeToPreflight - _phaseTicks / 10;
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nPreflight/Cockpit Prep Flow starts in " + remaining.ToString() + " seconds.", System.Windows.Media.Brushes.Orange);
                            if (_phaseTicks / 10 > timeToPreflight)
                            {
                                StartAutoFlow("1");
                            }
                        }

                        // CockpitPrep
                        if (FlightData.Flags.isPhaseCompleted2 == false && FlightData.Flags.isPhaseCompleted1 == true)
                        {
                            // Doors() returning false means the doors are closed, which starts
                            // flow 2.
                            if (doorsStatus == false)
                            {
                                StartAutoFlow("2");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nClose Doors to start the Before Start Flow.", System.Windows.Media.Brushes.Orange);
                            }
                        }
                        if (FlightData.Flags.isPhaseCompleted1 && FlightData.Flags.isPhaseCompleted2 && !Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ByPassEngStart))
                        {
                            // EngineStart - wait until a pushback has been executed before starting
                            if (MainWindow.pushBackStatus.Value != 3) // 3 = disconnected
                            {
                                // Same pushback-gated count as the light preset: more than 60
                                // seconds, that is 610 ticks since the last reset, starts flow 3.
                                _phaseTicks++;
                                int elapsedSecs = _phaseTicks / 10;
                                if (elapsedSecs > 60) // 60 seconds
                                {
                                    StartAutoFlow("3");
                                    break;
                                }
                            }
                            else if (MainWindow.pushBackStatus.Value == 3) // 3 = disconnected
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nInitiate Pushback to Start Engines.", System.Windows.Media.Brushes.Orange);
                            }
                        }
                        break;
                    ////////////////////////////
                    // Start of Taxi-out Phase //
                    ////////////////////////////
                    case "TAXI-OUT":
                        // AfterStart 
                        if (FlightData.Flags.isPhaseCompleted4 == false && FlightData.Flags.isPhaseCompleted5 == false)
                        {
                            if (brakesStatus == true)
                            {
                                StartAutoFlow("4");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nSet Parking Brake to start the After Start Flow.", System.Windows.Media.Brushes.Orange);
                            }
                        }

                        // Taxi
                        if (FlightData.Flags.isPhaseCompleted5 == false && FlightData.Flags.isPhaseCompleted4)
                        {
                            // In the smart set, taxi starts when the parking brake is released
                            // rather than when taxi lights come on.
                            if (brakesStatus == false)
                            {
                                StartAutoFlow("5");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nRelease Parking Brake to start the Taxi Flow.", System.Windows.Media.Brushes.Orange);
                            }
                        }
                        // Takeoff - based on distance to the departure runway
                        if (beforeTakeoffDistFt > 0 && FlightData.Flags.isPhaseCompleted6 == false && FlightData.Flags.isPhaseCompleted5 == true)
                        {
                            // With 500 configured and 1800 from the runway point, the prompt reads
                            // 1300 feet, rounded by F0; flow 6 starts at or below 500.
                            double remaining = depRwyDistance - beforeTakeoffDistFt;
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + remaining.ToString("F0") + " feet to start Takeoff/Lineup Flow.", System.Windows.Media.Brushes.Orange);
                            if (depRwyDistance <= beforeTakeoffDistFt)
                            {
                                StartAutoFlow("6");
                            }
                        }
                        break;
                    ////////////////////////////
                    // Start of Taxi-In/Shutdown Phase //
                    ////////////////////////////
                    case "TAXI-IN":
                    case "SHUTDOWN":
                        // Landing
                        if (FlightData.Flags.isPhaseCompleted11 == false && FlightData.Flags.isPhaseCompleted12 == false)
                        {
                            // Leaving every runway starts After Landing; any nonzero runway value
                            // keeps the prompt.
                            if (MainWindow.onAnyRunway.Value == 0) // 0 = not on any runway
                            {
                                StartAutoFlow("11");
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nExit Runway to start the After Landing Flow", System.Windows.Media.Brushes.Orange);
                            }
                        }

                        // Shutdown
                        if (FlightData.Flags.isPhaseCompleted12 == false && FlightData.Flags.isPhaseCompleted11)
                        {
                            // Same shutdown rule as the light preset.
                            if (brakesStatus == false || taxiLightsStatus == true)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nApply Parking Brake and turn off Taxi Lights to start the Shutdown/Parking Flow", System.Windows.Media.Brushes.Orange);
                            }
                            else
                            {
                                StartAutoFlow("12");
                            }
                        }
                        break;
                }
            }
            // Check for Automation triggers
            public static void MonitorUser()
            {
                // Don't evaluate conditions while an automatic flow is already running.
                if (CheckListAndFlows._isAutoFlowInProgress)
                    return;

                // Without an alert box there is nowhere to prompt, so nothing is evaluated.
                var page = Page_CheckLstFlows.CurrentInstance;
                if (page?.rtbAlerts == null)
                    return;

                // Clears stale alert text when the page instance changes after Close/Reopen.
                // This prevents the first alert from being suppressed by a duplicate-message check.
                ResetAlertCacheIfTargetChanged(page);

                // Find the flow attached to the current phase of flight.
                if (!TryGetPendingFlow(FlightData.CurrentInfo.flightSegment, out var pendingFlowId, out var pendingFlowName))
                    return;

                // Read the monitor settings for the pending flow
                if (!AutoFlows.TryGetMonitorConfigForFlow(pendingFlowId, out var evt, out var trigger, out var value))
                    return;

                // Published before the disabled and blank checks below.
                monitorEvent = evt;
                monitorTrigger = trigger;
                monitorValue = value;

                // NA, NONE and OFF in any letter case, or a blank event, switch the monitor off
                // for this flow.
                if (string.IsNullOrWhiteSpace(evt) || evt.Equals("NA", StringComparison.OrdinalIgnoreCase) || evt.Equals("NONE", StringComparison.OrdinalIgnoreCase) || evt.Equals("OFF", StringComparison.OrdinalIgnoreCase))
                    return;

                // A blank Value also disables the monitor, because there is nothing to compare.
                if (string.IsNullOrWhiteSpace(value))
                    return;

                // Trigger can be blank for IAS and TIME event types.
                if (!evt.Equals("IAS", StringComparison.OrdinalIgnoreCase) && !evt.Equals("TIME", StringComparison.OrdinalIgnoreCase))
                {
                    // AGL, MSL and TOD ignore the trigger in TryGetMonitorRule, yet they still
                    // need a non-blank one here.
                    if (string.IsNullOrWhiteSpace(trigger) || trigger.Equals("NA", StringComparison.OrdinalIgnoreCase))
                        return;
                }

                // If the user changed phases/flows, reset the monitor fields and the TIME counter.
                ResetMonitorStateIfPendingFlowChanged(pendingFlowId);

                // The reset above runs first, so a TIME reading taken just after a flow switch
                // starts from zero.
                if (!AutoFlows.TryGetMonitorRule(
                    evt,
                    trigger,
                    out var kind,
                    out var getActualBool,
                    out var getActualInt,
                    out var promptNeedTrue,
                    out var promptNeedFalse,
                    out var promptNeedInt,
                    out var intSatisfied))
                {
                    return;
                }

                string msg = null;

                if (kind == MonitorValueKind.Bool)
                {
                    // An unparsable Value skips the pass with no prompt.
                    if (!AutoFlows.TryParseTrueFalse(value, out var expected))
                        return;

                    bool actual;
                    // A reader that throws also ends the pass without a message.
                    try { actual = getActualBool(); } catch { return; }

                    // Example: BRAKE with Value TRUE starts the flow when Brakes() returns true;
                    // otherwise the Set Parking Brake prompt is shown.
                    if (actual == expected)
                    {
                        msg = pendingFlowName + " Flow Started.";
                        AutoFlows.StartAutoFlow(pendingFlowId);
                    }
                    else
                    {
                        // String.Format puts the flow name into {0}, giving for example Release
                        // Parking Brake to Start the Taxi Flow.
                        msg = string.Format(expected ? promptNeedTrue : promptNeedFalse, pendingFlowName);
                    }
                }
                else
                {
                    if (!AutoFlows.TryParseInt(value, out var threshold))
                        return;

                    int actual;
                    // For TIME, GetElapsedSeconds runs here, once per pass.
                    try { actual = getActualInt(); } catch { return; }

                    // TOD distance must be available before evaluating a TOD monitor condition.
                    if (evt.Equals("TOD", StringComparison.OrdinalIgnoreCase) && actual == 0)
                        return;

                    if (intSatisfied != null && intSatisfied(actual, threshold))
                    {
                        msg = pendingFlowName + " Flow Started.";
                        AutoFlows.StartAutoFlow(pendingFlowId);
                    }
                    else
                    {
                        // TIME monitor displays the remaining seconds toward the configured Value.
                        // Other integer monitors display the configured Value.
                        if (evt.Equals("TIME", StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: Value 30 with 12 seconds elapsed gives 18; the clamp
                            // prevents a negative count.
                            int remaining = threshold - actual;
                            if (remaining < 0)
                                remaining = 0;

                            msg = string.Format(promptNeedInt, pendingFlowName, remaining);
                        }
                        else
                        {
                            msg = string.Format(promptNeedInt, pendingFlowName, threshold);
                        }
                    }
                }

                // Both the start message and the prompts pass through the duplicate filter, so an
                // unchanged prompt is written only once.
                AutoFlows.WriteAlertIfChanged(page, msg);
            }

            /// <summary>
            /// Chooses the pending flow for a segment from the completion flags, testing in flow
            /// order so the first unfinished flow wins. Airborne segments are not mapped and return
            /// false, so MonitorUser acts only on the ground. Example: TAXI-OUT with flow 4 done
            /// and flow 5 not done returns 5 and Taxi.
            /// </summary>
            private static bool TryGetPendingFlow(string flightSegment, out string flowId, out string flowName)
            {
                flowId = null;
                flowName = null;

                switch ((flightSegment ?? string.Empty).Trim())
                {
                    case "PREFLIGHT":
                        if (!FlightData.Flags.isPhaseCompleted1 && !FlightData.Flags.isPhaseCompleted2)
                        {
                            flowId = "1";
                            flowName = "Preflight";
                            return true;
                        }

                        if (FlightData.Flags.isPhaseCompleted1 && !FlightData.Flags.isPhaseCompleted2)
                        {
                            flowId = "2";
                            flowName = "Before Start";
                            return true;
                        }

                        if (FlightData.Flags.isPhaseCompleted1 && FlightData.Flags.isPhaseCompleted2)
                        {
                            flowId = "3";
                            flowName = "Engine Start";
                            return true;
                        }
                        break;

                    case "TAXI-OUT":
                        if (!FlightData.Flags.isPhaseCompleted4 && !FlightData.Flags.isPhaseCompleted5)
                        {
                            flowId = "4";
                            flowName = "After Start";
                            return true;
                        }

                        if (FlightData.Flags.isPhaseCompleted4 && !FlightData.Flags.isPhaseCompleted5)
                        {
                            flowId = "5";
                            flowName = "Taxi";
                            return true;
                        }

                        if (FlightData.Flags.isPhaseCompleted5 && !FlightData.Flags.isPhaseCompleted6)
                        {
                            flowId = "6";
                            flowName = "Before Takeoff";
                            return true;
                        }
                        break;

                    case "TAXI-IN":
                    case "SHUTDOWN":
                        if (!FlightData.Flags.isPhaseCompleted11 && !FlightData.Flags.isPhaseCompleted12)
                        {
                            flowId = "11";
                            flowName = "After Landing";
                            return true;
                        }

                        if (FlightData.Flags.isPhaseCompleted11 && !FlightData.Flags.isPhaseCompleted12)
                        {
                            flowId = "12";
                            flowName = "Shutdown";
                            return true;
                        }
                        break;
                }

                return false;
            }
        }
    }
}
