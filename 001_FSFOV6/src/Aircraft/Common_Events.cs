/*
 * Turns one configured checklist or flow item, given as a keyword, a value and a mode number, into
 * simulator writes, state checks, spoken callouts and lines in the alerts box.
 * FlowAndChecklistActions dispatches on the keyword, and many branches block in WaitForAction,
 * which polls a numbered condition once a second until it holds, a bypass or kill flag is seen, or
 * the count runs out. Results go back through shared static state:
 * CheckListAndFlows._isCheckListItemSet marks the item satisfied, readback1 to readback3 hold
 * spoken numbers, and FlightData flags coordinate briefings and bypass. ProfileOptions returns the
 * text catalogue of keywords and values that profiles can use.
 */
using FSUIPC;
using FSFO_V6.Aircraft;
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSFO_V6.Helpers;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Every member is static, so the state these methods read and write is shared by all callers
    /// in the process.
    /// </summary>
    internal class Common_Events
    {
        public static int briefingStage = 0;

        /// <summary>
        /// Blocks the calling thread and writes a countdown to the alerts box once per second for
        /// up to waitTime seconds. It returns early when the bypass or kill flag is set, or when
        /// the condition chosen by system holds. System 0, or any number without a case, gives a
        /// plain timer. The wait uses Thread.Sleep rather than await, so an async caller holds its
        /// thread for the whole wait. A waitTime of 0 skips the loop and prints the completion line
        /// at once. Example: waitTime 3 shows 3, 2 and 1 and takes about three seconds if nothing
        /// ends it sooner.
        /// </summary>
        public static void WaitForAction(int waitTime, string msg, int system)
        {
            // The plain message is written once before the countdown starts; each tick then writes
            // a line with the remaining seconds and the bypass hint.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            for (int i = 0; i < waitTime; i++)
            {
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i).ToString() + " " + msg + "; hold Ctrl+Alt to bypass", Brushes.Orange);

                // Zeroing waitTime ends the loop after this tick, because i < waitTime then fails.
                // The bypass flag is consumed here so one press skips only one wait.
                // isWaitTimeKilled is left set, so every later wait also ends on its first tick
                // until other code clears it.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }

                // Each number pairs with a call site. 1 and 2 wait for engines shut down or
                // running, 3 and 4 for the seatbelt sign off or on, 6 for battery and 8 for
                // standby power. 12 and 13 wait for a ground power source on or off, 14 and 15 for
                // the beacon, and 16 and 17 for Doors() true or false. 5, 7, 9, 10 and 11 wait on
                // flags set by other code.
                switch (system)
                {
                    case 1:
                        if (AcftSystemStatus.Engines.Shutdown())
                        {
                            waitTime = 0;
                        }
                        break;
                    case 2:
                        if (AcftSystemStatus.Engines.Running())
                        {
                            waitTime = 0;
                        }
                        break;
                    case 3:
                        if (!AcftSystemStatus.Signs.Seatbelts())
                        {
                            waitTime = 0;
                        }
                        break;
                    case 4:
                        if (AcftSystemStatus.Signs.Seatbelts())
                        {
                            waitTime = 0;
                        }
                        break;
                    case 5:
                        if (CheckListAndFlows._isReadyForChecklist)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 6:
                        if (AcftSystemStatus.PowerPlants.Battery())
                        {
                            waitTime = 0;
                        }
                        break;
                    case 7:
                        if (FlightData.Flags.isReadyForTheBrief)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 8:
                        // Standby Power switch (active when >0)
                        if (FSUIPCConnection.ReadLVar("XMLVAR_StandbyPower_Selector") > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 9:
                        if (FlightData.Flags.isBrfQustionsAnswered)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 10:
                        if (CheckListAndFlows._isCheckListItemSet)
                        {
                            waitTime = 0;
                        }
                        break;

                    // Only the value 2 ends this wait. WAIT_FOR_CDU sets the field to 1 just
                    // before waiting, so the wait ends early only if something else changes it to
                    // 2.
                    case 11:
                        if (FlightData.CurrentInfo.isFlightPLanDownloaded == 2)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 12:
                        if (AcftSystemStatus.PowerPlants.GpuOrApu())
                        {
                            waitTime = 0;
                        }
                        break;

                    case 13:
                        if (!AcftSystemStatus.PowerPlants.GpuOrApu())
                        {
                            waitTime = 0;
                        }
                        break;

                    case 14:
                        if (AcftSystemStatus.Lights.Beacon())
                        {
                            waitTime = 0;
                        }
                        break;

                    case 15:
                        if (!AcftSystemStatus.Lights.Beacon())
                        {
                            waitTime = 0;
                        }
                        break;

                    case 16:
                        if (AcftSystemStatus.Configuration.Doors())
                        {
                            waitTime = 0;
                        }
                        break;

                    case 17:
                        if (!AcftSystemStatus.Configuration.Doors())
                        {
                            waitTime = 0;
                        }
                        break;

                }
                // The sleep also runs on the tick that ended the wait, so an early exit still
                // takes up to one more second.
                System.Threading.Thread.Sleep(1000);
            }
            // This line is printed however the loop ended (timeout, bypass or condition), so it
            // does not show which one happened.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }

        /// <summary>
        /// Carries out one checklist or flow item. system is the upper-case item keyword matched
        /// below, value picks the variant, and flowChk picks the mode. Paths with flowChk 1 act on
        /// the simulator themselves. Paths with flowChk 2 mostly inspect simulator state and set
        /// _isCheckListItemSet only when it already matches. A keyword without a case does nothing.
        /// Several branches return or finish without setting the item flag, which leaves the item
        /// unsatisfied.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk)
        {
            switch (system)
            {
                // These keywords need no action and no check: reaching them marks the item
                // satisfied at once, whatever value and flowChk are.
                case "TAKEOFF_THRUST":
                case "FUEL_CONTROL_SWITCHES":
                case "TAKEOFF_CONFIGURATION":
                case "FLIGHT_INSTRUMENTS":
                case "RUDDER_ALERON_TRIM":
                case "OXYGEN":
                case "RECALL":
                case "LIGHTS":
                case "F_M_G_S":
                case "WINDOWS":
                case "F_M_S":
                case "T_CAS":
                case "RADAR":
                case "EICAS":
                case "CABIN_CREW":
                case "ANTI_ICE":
                case "GEAR_PIN":
                case "BRIEFING":
                case "TRIM":
                case "MEMO":
                case "NAV_XFER_DISP_SWITCHES":
                case "HYDRAULIC_PANEL":
                case "RADIOS_NAV_AIDS":
                case "LANDING DATA":
                case "GROUND_EQUIPMENT":
                case "GROUND_CLEARANCE":
                case "CDU_PREFLIGHT":
                case "ELECTRICS":
                case "GROUND CONTROL EQUIPMENT":
                case "BRAKE_TEMPERATURE":
                case "CREW_ALERTING_SYSTEM":
                case "COCKPIT_PREPARATION":
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;

                // value is a number of seconds parsed by Utility.CheckStringForInt. System 0 makes
                // this a plain timer that only timeout, bypass or the kill flag can end.
                case "STANDBY":
                    CheckListAndFlows._isCheckListItemSet = true;
                    WaitForAction(Utility.CheckStringForInt(value), "Standby", 0);
                    break;

                case "WALK_AROUND":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Only mode 2 returns right after marking the item; every other mode plays the
                    // full walk-around sequence even though the item is already marked.
                    if (flowChk == 2) { return; }
                    WaitForAction(10, "First Officer is preparing for walk around", 0);
                    // WaitForAction clears a bypass press only when it sees one during a tick.
                    // Clearing it again here drops a press that arrived after the lead-in's last
                    // check, so it cannot cut the walk-around wait short.
                    FlightData.Flags.isByPassBtnPressed = false;
                    // The number picks both the text pair and the Walk_Around files. Cases 2 and 3
                    // swap in other lines, and any other number keeps the default pair while still
                    // naming its own wav files.
                    int walk_around_nbr = Utility.RandomNbrGenerated(1, 4);
                    string msgL = "Heading out for the walk around";
                    string msgR = "Walk around completed";
                    switch (walk_around_nbr)
                    {
                        case 2:
                            msgL = "I'm heading out for the aircraft checks";
                            msgR = "The aircraft looks good";
                            break;
                        case 3:
                            msgL = "I'm heading out for the aircraft checks";
                            msgR = "No issues with the aircraft";
                            break;
                    }

                    // The outbound callout is awaited before the timed wait starts, so the
                    // walk-around time counts from when that call completes.
                    await SoundPlayer.PlaySoundHelper($@"FO\Walk_Around_{walk_around_nbr}.wav", 0, msgL);

                    // --- Determine wait time ---
                    string valRaw = (value ?? string.Empty).Trim();
                    int waitSecs;

                    // Example: value " 240 " trims to 240 and waits four minutes. "medium" fails
                    // the integer parse, matches MEDIUM after upper-casing and waits 300 seconds.
                    // An empty or unknown value skips the wait, so the done callout follows
                    // straight after the outbound one.
                    if (int.TryParse(valRaw, NumberStyles.Integer, CultureInfo.InvariantCulture, out waitSecs))
                    {
                        // Case 1: numeric seconds provided
                        WaitForAction(waitSecs, "WALK AROUND", 0);
                    }
                    else
                    {
                        // Case 2: keyword provided
                        switch (valRaw.ToUpperInvariant())
                        {
                            case "SHORT": WaitForAction(150, "WALK AROUND", 0); break;
                            case "MED":
                            case "MEDIUM": WaitForAction(300, "WALK AROUND", 0); break;
                            case "LONG": WaitForAction(600, "WALK AROUND", 0); break;
                            default: break;
                        }
                    }

                    // The return callout uses the same number as the outbound one, so both wav
                    // files come from the same variant.
                    await SoundPlayer.PlaySoundHelper($@"FO\Walk_Around_Done_{walk_around_nbr}.wav", 0, msgR);
                    break;

                // Each value picks a timeout and a WaitForAction condition. Engine-off and
                // seatbelt-off waits allow 90 seconds and the others 300. An unknown value waits
                // for nothing, and the item is already marked.
                case "WAIT_FOR_SYSTEM":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "ENG_OFF":
                            WaitForAction(90, "TURN ENGINES OFF", 1);
                            break;

                        case "ENG_ON":
                            WaitForAction(300, "WAITING FOR ENGINE START", 2);
                            break;

                        case "SEATBELT_OFF":
                            WaitForAction(90, "TURN SEATBELT SIGN OFF", 3);
                            break;

                        case "SEATBELT_ON":
                            WaitForAction(300, "TURN SEATBELT SIGN ON", 4);
                            break;

                        //MSFS Systems
                        case "BATTERY":
                            WaitForAction(300, "TURN BATTERY", 6);
                            break;

                        case "STBY_PWR":
                            WaitForAction(300, "STANDBY POWER ON", 8);
                            break;

                        case "APU_OR_GPU_ON":
                            WaitForAction(300, "APU OR GPU ON", 12);
                            break;

                        case "APU_OR_GPU_OFF":
                            WaitForAction(300, "APU OR GPU OFF", 13);
                            break;

                        case "BEACON_ON":
                            WaitForAction(300, "BEACON LIGHT ON", 14);
                            break;

                        case "BEACON_OFF":
                            WaitForAction(300, "BEACON LIGHT  OFF", 15);
                            break;

                        case "DOORS_OPEN":
                            WaitForAction(300, "DOORS OPEN", 16);
                            break;

                        case "DOORS_CLOSED":
                            WaitForAction(300, "DOORS CLOSED", 17);
                            break;
                    }
                    break;

                case "WAIT_FOR_CHECKLIST":
                    // The ready flag is cleared before waiting, so only a signal that arrives
                    // after this point can end the 900-second wait through condition 5. Any value
                    // other than ASK or SILENT skips the wait.
                    CheckListAndFlows._isCheckListItemSet = true;
                    CheckListAndFlows._isCheckListOnly = false;
                    CheckListAndFlows._isReadyForChecklist = false;

                    if (value == "ASK")
                    {
                        // rnd picks both the wav file and its text. Numbers 2 and 3 have their own
                        // lines; every other number falls to the default text while still naming
                        // Checklist_Rdy with that number.
                        int rnd = Utility.RandomNbrGenerated(1, 4);
                        string brfTxt;
                        switch (rnd)
                        {
                            case 2:
                                brfTxt = "Ready to run the checklist;";
                                break;
                            case 3:
                                brfTxt = "All set for the checklist, captain";
                                break;
                            default:
                                brfTxt = "Ready for the checklist";
                                break;
                        }
                        await SoundPlayer.PlaySoundHelper($@"FO\Checklist_Rdy_{rnd}.wav", 0, $"{brfTxt}");
                        WaitForAction(900, "Ready for the checklist", 5);
                    }

                    else if (value == "SILENT")
                    {
                        WaitForAction(900, "Verbally request the checklist or Press Bypass Key", 5);
                    }

                    break;

                case "END_FLOW":
                    // Acts only in mode 1. Setting isWaitTimeKilled ends any running WaitForAction
                    // loop on its next tick. The checklist-only request is then flagged and
                    // StartChkListFlowAsync is awaited, so this call returns only after that
                    // routine completes.
                    if (flowChk != 1) { return; }
                    FlightData.CurrentInfo.isWaitTimeKilled = true;
                    FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                    await CheckListAndFlows.StartChkListFlowAsync();

                    break;

                case "WAIT_FOR_CDU":
                    // The download state is set to 1 before asking, and the 360-second wait on
                    // condition 11 ends early only when that state becomes 2. ASK adds a spoken
                    // question first; any other value waits silently. The item flag is not set
                    // here.
                    FlightData.CurrentInfo.isFlightPLanDownloaded = 1;
                    if (value == "ASK")
                    {
                        await SoundPlayer.PlaySoundHelper(@"FO\Download_FlightPlan.wav", 0, "Can you confirm the flight plan has been downloaded");
                    }
                    WaitForAction(360, "Say Yes, A-Firm, or Hold Ctrl+Alt", 11);
                    break;

                case "LVAR":
                    // value has the form NAME=NUMBER, split on '='. Example: "ABC=1" sends Lvar
                    // ABC with 1.0 through FsuipcMgt.SetLvar. A value with no '=' makes the index
                    // 1 access throw IndexOutOfRangeException, and nothing here catches it.
                    string[] varData = value.Split('=');
                    if (string.Equals(varData[0], "ROTOR_BRAKE", StringComparison.OrdinalIgnoreCase))
                    {
                        Controls_Actions.PMDG.SinglePushSwitch(Utility.CheckStringForInt(varData[1]), 1);
                        await Task.Delay(1000);
                    }
                    else
                    {
                        double valueData = Utility.CheckStringForDouble(varData[1]);
                        FsuipcMgt.SetLvar(varData[0], valueData, 1);
                    }
                    break;

                case "SIMVAR":
                    // value has the form CONTROL=PARAMETER. Both parts are parsed with
                    // Utility.CheckStringForInt and sent through SendControlToFS, then there is a
                    // one-second pause before the next item. Example: "1000=2" sends control 1000
                    // with parameter 2.
                    string[] simVarData = value.Split('=');
                    int simVar = Utility.CheckStringForInt(simVarData[0]);
                    int simVarVal = Utility.CheckStringForInt(simVarData[1]);
                    FSUIPCConnection.SendControlToFS(simVar, simVarVal);
                    await Task.Delay(1000);
                    break;

                case "PLAY_SAPI_COPILOT":
                    CheckListAndFlows._isCheckListItemSet = true;
                    var sapiCoPilot = new SoundPlayer();
                    // Both SAPI cases speak value aloud at the pilot volume. They differ only in
                    // which voice setting they pass: the copilot voice here, the pilot voice in
                    // the next case.
                    await sapiCoPilot.SAPI_PlayPilotsAsync(UsersConfigs.CurrentUserSettings.Output_SapiCoPilots, value, UsersConfigs.CurrentUserSettings.Output_PilotVolume);
                    break;

                case "PLAY_SAPI_PILOT":
                    CheckListAndFlows._isCheckListItemSet = true;
                    var sapiPilot = new SoundPlayer();
                    await sapiPilot.SAPI_PlayPilotsAsync(UsersConfigs.CurrentUserSettings.Output_SapiPilots, value, UsersConfigs.CurrentUserSettings.Output_PilotVolume);
                    break;

                case "PLAY_WAV":
                    // Passes value as the wav path. Unlike the speech cases, it does not set the
                    // item flag.
                    SoundPlayer.PlayWavFile(value);
                    break;

                case "MISSED_ALTITUDE":
                    double missAlt = Utility.CheckStringForDouble(FlightPlan.Data.Perf_ArvMissedAlt);
                    CheckListAndFlows._isCheckListItemSet = true;

                    // SET acts only in mode 1, and only when the planned missed-approach altitude
                    // parses above 999, so a missing or zero value leaves the autopilot untouched.
                    // READBACK speaks the stored string and stores its integer in readback1. The
                    // item is marked before either branch runs.
                    if (value == "SET" && missAlt > 999 && flowChk == 1)
                    {
                        CrewActions.AutoPilot.MissedAltitude();
                    }
                    else if (value == "READBACK")
                    {
                        await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvMissedAlt, true);

                        CheckListAndFlows.readback1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMissedAlt);
                    }
                    break;

                case "DOORS":
                    // Doors() is sampled once, before the switch. For CLOSED, mode 2 counts the
                    // item as met when Doors() returns false; for OPENED, when it returns true.
                    // Mode 1 instead writes 1 or 0 to MainWindow.doors. If the state does not
                    // match, mode 2 leaves the item unmarked.
                    bool isDoorClosed = AcftSystemStatus.Configuration.Doors();
                    switch (value)
                    {
                        case "CLOSED":
                            if (flowChk == 2 && !isDoorClosed)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                MainWindow.doors.Value = 1;
                            }
                            break;

                        case "OPENED":
                            if (flowChk == 2 && isDoorClosed)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                MainWindow.doors.Value = 0;
                            }
                            break;

                        case "TOGGLE_1":
                            CheckListAndFlows._isCheckListItemSet = true;
                            // Each TOGGLE_n sends the same control with n as its parameter, and
                            // TOGGLE_ALL sends it with 0. All of them mark the item regardless of
                            // mode.
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 1);
                            break;
                        case "TOGGLE_2":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 2);
                            break;
                        case "TOGGLE_3":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 3);
                            break;
                        case "TOGGLE_4":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 4);
                            break;
                        case "TOGGLE_5":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 5);
                            break;
                        case "TOGGLE_6":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 6);
                            break;
                        case "TOGGLE_ALL":
                            CheckListAndFlows._isCheckListItemSet = true;
                            FSUIPC.FSUIPCConnection.SendControlToFS(66389, 000);
                            break;
                    }
                    break;

                case "I_L_S_FREQUENCIES":

                    // SET takes the ILS frequency and heading of the departure runway when
                    // ground1_or_Air0 is 1, and of the arrival runway otherwise. READBACK speaks
                    // the current NAV1 frequency. SET marks the item before its early returns, so
                    // missing or unparsable runway data still counts as done.
                    switch (value)
                    {
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            // ILS Frequency for current runway
                            string ilsFreq = string.Empty;
                            int courseDeg = 0;
                            if (MainWindow.ground1_or_Air0.Value == 1)
                            {
                                ilsFreq = FlightPlan.StoredRunwayData.DepIlsFreq;
                                courseDeg = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                            }
                            else
                            {
                                ilsFreq = FlightPlan.StoredRunwayData.ArvIlsFreq;
                                courseDeg = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.ArvRwyHdg);
                            }

                            // Nothing to do if there’s no runway data
                            if (string.IsNullOrWhiteSpace(ilsFreq))
                                return;

                            // Parse and sanitize (“110.70”, “110,70”, whitespace, etc.)
                            var inv = CultureInfo.InvariantCulture;
                            // Commas become dots before the parse with the invariant culture, so
                            // "110,70" and " 110.70 " both give 110.70.
                            if (!double.TryParse(
                                    ilsFreq.Trim().Replace(',', '.'),
                                    NumberStyles.Float,
                                    inv,
                                    out double freqMHz))
                                return; // not a valid number

                            // Clamp to the allowed ILS band and snap to 50 kHz step
                            freqMHz = Math.Max(108.00, Math.Min(117.95, Math.Round(freqMHz / 0.05, MidpointRounding.AwayFromZero) * 0.05));

                            // Split into integer and fractional parts
                            int whole = (int)Math.Floor(freqMHz);          // e.g. 110
                            // Worked example for 109.37: 109.37 / 0.05 = 2187.4, which rounds to
                            // 2187; times 0.05 that gives 109.35, inside the band. whole is then
                            // 109 and fracCenti is 35. Values outside the band clamp to 108.00 or
                            // 117.95.
                            int fracCenti = (int)Math.Round((freqMHz - whole) * 100); // 00, 05, 10, …, 95

                            // Force fractional part onto 50-kHz grid: 95, 90, … 00
                            fracCenti = Math.Max(0, Math.Min(95, (int)(Math.Round(fracCenti / 5.0) * 5)));

                            // Nibbles for BCD 4-digit group
                            int hundreds = (whole - 100) / 10 % 10;  // 1
                            // Subtracting 100 drops the leading 1 of the MHz value, so the four
                            // BCD digits hold only the last two MHz digits and two fraction
                            // digits. For 109.35, hundreds is 0 and tens is 9.
                            int tens = (whole - 100) % 10;           // 0

                            int frac10 = fracCenti / 10 % 10;        // tenths (0-9)
                            // For 109.35, frac10 is 3 and frac1 is 5.
                            int frac1 = fracCenti % 10;              // hundredths (0 or 5)

                            // Pack into BCD
                            ushort bcd = (ushort)((hundreds << 12) | (tens << 8) | (frac10 << 4) | frac1);
                            // Both NAV values are assigned between two Process calls on the G_ILS
                            // group, with a one-second pause between NAV1 and NAV2.
                            FSUIPCConnection.Process("G_ILS");
                            MainWindow.nav1Freq.Value = bcd;
                            await Task.Delay(1000);
                            MainWindow.nav2Freq.Value = bcd;
                            FSUIPCConnection.Process("G_ILS");

                            // A course of 0 or less leaves the courses untouched. The PMDG737
                            // profile gets the left and right MCP course events. Every other
                            // profile gets the value written to the NAV1 and NAV2 course offsets,
                            // with a one-second gap between them.
                            if (courseDeg > 0)
                            {
                                if (FlightData.CurrentInfo.acftProfileLoaded == "PMDG737")
                                {
                                    FSUIPCConnection.SendControlToFS(PMDG_737_NGX_Control.EVT_MCP_CRS_L_SET, courseDeg);
                                    await Task.Delay(1000);
                                    FSUIPCConnection.SendControlToFS(PMDG_737_NGX_Control.EVT_MCP_CRS_R_SET, courseDeg);
                                }
                                else
                                {
                                    MainWindow.nav1Crse.Value = courseDeg;
                                    await Task.Delay(1000);
                                    MainWindow.nav2Crse.Value = courseDeg;
                                }
                            }
                            break;

                        case "READBACK":
                            // A NAV1 value of 0 or less returns without speaking or marking
                            // anything.
                            if (MainWindow.nav1Freq.Value <= 0)
                            {
                                return;
                            }

                            // FsFrequencyNAV turns the BCD value back into text, which is split at
                            // the dot; without a dot the fraction falls back to "00". Each side is
                            // parsed and spoken on its own and stored in readback1 and readback2.
                            // Parsing drops leading zeros, so a fraction of 05 is spoken and
                            // stored as 5.
                            FsFrequencyNAV freqConverter = new FsFrequencyNAV(MainWindow.nav1Freq.Value);
                            var parts = Convert.ToString(freqConverter).Split('.');
                            string val1 = parts.Length > 0 ? parts[0] : "0";
                            string val2 = parts.Length > 1 ? parts[1] : "00";

                            if (int.TryParse(val1, out int intVal1))
                            {
                                await SoundPlayer.PlayBackChar(intVal1.ToString("F0"), true);
                                CheckListAndFlows.readback1 = intVal1;
                            }
                            await Task.Delay(250);
                            if (int.TryParse(val2, out int intVal2))
                            {
                                await SoundPlayer.PlayBackChar(intVal2.ToString("F0"), true);
                                CheckListAndFlows.readback2 = intVal2;
                            }
                            break;
                    }
                    break;

                case "TAKEOFF_RUNWAY":
                    // The item is marked first, so the missing-coordinates return and the
                    // far-from-runway return both leave it counted as done.
                    CheckListAndFlows._isCheckListItemSet = true;
                    double distToICAO = FlightTracker.DistanceToObjectFeet(FlightPlan.StoredRunwayData.DepRwyLat, FlightPlan.StoredRunwayData.DepRwyLon);

                    if (string.IsNullOrEmpty(FlightPlan.StoredRunwayData.DepRwyLat) || string.IsNullOrEmpty(FlightPlan.StoredRunwayData.DepRwyLon))
                    {
                        return;
                    }

                    // With value CONFIRMED, the runway is read back when the aircraft is within
                    // 1500 feet of the stored departure runway point. It is spoken again through
                    // PlayBackChar when repeat readback is on and voice input is off. Beyond 1500
                    // feet, only the confirm-runway prompt plays.
                    if (value == "CONFIRMED" && distToICAO > 1500)
                    {
                        await SoundPlayer.PlaySoundHelper(@"FO\Confirm_Runway.wav", 0, "Captain, can you confirm the runway?");
                        return;
                    }
                    else if (value == "CONFIRMED" && distToICAO <= 1500)
                    {
                        await SoundPlayer.PlayBackRwy(FlightPlan.Data.FltPln_DepRwy, true);
                        if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback) && !FlightData.Flags.isVoiceActive)
                        {
                            await SoundPlayer.PlayBackChar(FlightPlan.Data.FltPln_DepRwy);
                        }
                    }

                    break;

                case "FLIGHT_PLAN":
                    // Mode 1 loads a plan but never marks the item; mode 2 marks it without
                    // loading anything.
                    switch (flowChk)
                    {
                        case 1:
                            // Picks the .pln file in Utility.downloadFolder with the newest last
                            // write time. An empty folder gives an empty string and only the NO
                            // FLIGHT PLANS FOUND line. A missing folder makes Directory.GetFiles
                            // throw DirectoryNotFoundException.
                            string lastModified = Directory.GetFiles(Utility.downloadFolder, "*.pln")
                            .OrderByDescending(fltPln => new FileInfo(fltPln).LastWriteTime)
                            .FirstOrDefault() ?? string.Empty;

                            if (!string.IsNullOrEmpty(lastModified))
                            {
                                // The path is cleared before the new one is assigned, so the
                                // offset gets two writes even when the newest file is the one
                                // loaded last time. A beep, an alert line, FmcIsProgrammed and a
                                // four-second pause follow.
                                FsuipcMgt.fltPlnPath.Value = "";
                                FsuipcMgt.fltPlnPath.Value = lastModified;
                                await SoundPlayer.PlaySystemSound("beep.wav", false);
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nFLIGHT PLAN UPLOADED", Brushes.SkyBlue);
                                Classes.Ground_Actions.GroundComms.FmcIsProgrammed();
                                await Task.Delay(TimeSpan.FromSeconds(4));
                            }
                            else
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nNO FLIGHT PLANS FOUND", Brushes.Orange);
                            }

                            break;

                        case 2:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                case "ALTIMETERS":
                    // The item is marked for every value. SET sends a control with parameter 1.
                    // READBACK speaks the current altimeter setting: in hPa when the kilograms
                    // option is on, in inHg otherwise.
                    CheckListAndFlows._isCheckListItemSet = true;

                    switch (value)
                    {
                        case "SET":
                            FSUIPC.FSUIPCConnection.SendControlToFS(65584, 1);
                            break;

                        case "READBACK":
                            // The offset is divided by 16 and the result is used as hectopascals,
                            // so a raw 16208 gives 1013.0.
                            double altPressureTxt = MainWindow.altimeterPressure.Value / 16d;

                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms))
                            {
                                // Rounded to whole hPa, so 1013.4 is spoken as 1013 and stored in
                                // readback1.
                                int hPa = (int)Math.Round(altPressureTxt);
                                await SoundPlayer.PlayBackChar(hPa.ToString(), true);
                                CheckListAndFlows.readback1 = hPa;
                            }
                            else
                            {
                                // Convert hPa to inHg using 0.029529983 multiplier
                                decimal inHg = (decimal)altPressureTxt * 0.029529983M;

                                // Ensure 2-decimal rounding BEFORE splitting
                                inHg = Math.Round(inHg + 0.00m, 2, MidpointRounding.AwayFromZero);

                                // Split into integer and fractional parts
                                int intPart = (int)decimal.Truncate(inHg);                 // e.g. 29
                                // Example: 1013 hPa times 0.029529983 is 29.9138, which rounds to
                                // 29.91. 29 and 91 are spoken and stored in readback1 and
                                // readback2. The fraction is always formatted with two digits, so
                                // 30.05 is spoken as 30 then 05.
                                int fracPart = (int)((inHg - intPart) * 100);              // e.g. 92

                                // Handle rounding that rolls over, e.g. 29.995 → 30.00
                                if (fracPart == 100)
                                {
                                    intPart += 1;
                                    fracPart = 0;
                                }

                                // Readback callouts
                                await SoundPlayer.PlayBackChar(intPart.ToString(CultureInfo.InvariantCulture), true);
                                CheckListAndFlows.readback1 = intPart;

                                // Thread.Sleep holds the thread for 100 ms between the two halves
                                // of the readback, rather than yielding as Task.Delay would.
                                Thread.Sleep(100);

                                await SoundPlayer.PlayBackChar(fracPart.ToString("00", CultureInfo.InvariantCulture), true);
                                CheckListAndFlows.readback2 = fracPart;
                            }
                            break;
                    }
                    break;

                case "ENGINES":
                    // Engine state is sampled once. In mode 2 the item is marked only when the
                    // engines already match the value. In mode 1 the engines are started or
                    // stopped only when they are not already in that state, and the item is not
                    // marked.
                    bool aircraftRunning = AcftSystemStatus.Engines.Running();
                    switch (value)
                    {
                        case "ON":
                        case "START":
                            if (flowChk == 2 & aircraftRunning)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 & !aircraftRunning)
                            {
                                // Start sends one control with parameter 1 and then calls
                                // Ground_Actions.CallEngStart with "0". The WaitForAction call
                                // with 0 seconds skips its loop and only prints its completion
                                // line.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66224, 1);
                                Classes.Ground_Actions.CallEngStart("0");
                                WaitForAction(0, "Montior Engine Start", 5);
                            }
                            break;

                        case "OFF":
                        case "STOP":
                            if (flowChk == 2 && !aircraftRunning)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 & aircraftRunning)
                            {
                                // Stop sends a different control, then pauses one second.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66531, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }

                    break;

                case "PASSENGER_SIGNS":
                    // Nothing is switched here. OFF marks the item only when Seatbelts() returns
                    // false, and ON only when it returns true, in every mode; otherwise the item
                    // stays unmarked.
                    bool isSeatbeltSignOn = AcftSystemStatus.Signs.Seatbelts();

                    switch (value)
                    {
                        case "OFF":
                            if (isSeatbeltSignOn) { break; }
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "ON":
                            if (!isSeatbeltSignOn) { break; }
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }

                    break;

                case "BRAKE_TEST":
                    // The item flag is cleared first, so it stays false unless a completion path
                    // below sets it. The guard returns with a warning when Brakes() reports true
                    // or ground speed is under 5, so the test needs the aircraft rolling with that
                    // brake released.
                    CheckListAndFlows._isCheckListItemSet = false;

                    if (AcftSystemStatus.Configuration.Brakes() || FsuipcMgt.CalculatedData.acftGrndSpd < 5)
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n \"The parking brake must be released, and ground speed must exceed 5 MPH to initiate the brake test.", Brushes.Orange);
                        return;
                    }

                    switch (value)
                    {
                        case "COMPLETED":
                        case "CHECKED":
                            // Mode 2 samples the brake values once. If both are above 8000 at that
                            // moment, the item is marked; otherwise the call returns unmarked
                            // after the prompt.
                            if (flowChk == 2)
                            {
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n Apply Brakes; hold Ctrl + Alt to skip", Brushes.Orange);
                                if (MainWindow.acftLeftBrake.Value > 8000 && MainWindow.acftRightBrake.Value > 8000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n Brake Test Completed", Brushes.PaleGreen);
                                }
                            }
                            else if (flowChk == 1)//When we auto fly, the way the sim works is we have to apply brakes right way and for 5 seconds and brakes automatically be release after that. 
                                                  //in real life that's not what happens.  Needed work around to fix the brake test so when we auto fly it can complete the test, even when test completed is check.
                            {
                                // Mode 1 drives the brakes itself: a 2-second pause, both set to
                                // 9000 (above the 8000 that mode 2 checks for), a 2-second hold,
                                // release to 0, then the item is marked. The Thread.Sleep calls
                                // hold the thread for about four seconds in total.
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n Applying Brakes; hold Ctrl + Alt to skip", Brushes.Orange);
                                Thread.Sleep(2000);
                                MainWindow.acftLeftBrake.Value = 9000;
                                MainWindow.acftRightBrake.Value = 9000;
                                Thread.Sleep(2000);
                                MainWindow.acftLeftBrake.Value = 0;
                                MainWindow.acftRightBrake.Value = 0;
                                CheckListAndFlows._isCheckListItemSet = true;
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n Brake Test Completed", Brushes.PaleGreen);
                            }
                            break;
                    }

                    break;

                case "FLIGHT_CONTROL_TEST":
                    // Once isFltControlTestComplete is set, later calls return before touching
                    // anything, so the test runs only once until that flag is cleared.
                    if (FlightData.CurrentInfo.isFltControlTestComplete) { return; }
                    CheckListAndFlows._isCheckListItemSet = false;

                    switch (value)
                    {
                        case "COMPLETED":
                        case "CHECKED":
                            if (flowChk == 2)
                            {
                                // Mode 2 zeroes the three control values, then polls with no delay
                                // between passes. It keeps going until left, right, down and up
                                // have each gone past 7500 in magnitude, or the bypass flag is
                                // set. Each direction is called out once.
                                MainWindow.acftAileronCtrl.Value = 0;
                                MainWindow.acftElevatorCtrl.Value = 0;
                                MainWindow.acftRuderCtrl.Value = 0;

                                bool leftTriggered = false;
                                bool rightTriggered = false;
                                bool elevatorDownTriggered = false;
                                bool elevatorUpTriggered = false;

                                bool leftNeutralAnnounced = false;
                                bool rightNeutralAnnounced = false;
                                bool elevatorDownNeutralAnnounced = false;
                                bool elevatorUpNeutralAnnounced = false;

                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nMove your yoke or side stick left, right, up and down; hold Ctrl + Alt to skip", Brushes.Orange);
                                // The loop stops as soon as the fourth direction is reached, so a
                                // neutral return after that last deflection is never announced.
                                while (!(leftTriggered && rightTriggered && elevatorDownTriggered && elevatorUpTriggered))
                                {
                                    // Bypass marks the item and leaves the loop but does not clear
                                    // isByPassBtnPressed. The still-set flag therefore also ends
                                    // the rudder loop below on its first pass.
                                    if (FlightData.Flags.isByPassBtnPressed)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                        break;
                                    }

                                    if (MainWindow.acftAileronCtrl.Value < -7500 && !leftTriggered)
                                    {
                                        await SoundPlayer.PlaySoundHelper(@"FO\full_Left.wav", 0, "Full Left");
                                        leftTriggered = true;
                                    }

                                    if (MainWindow.acftAileronCtrl.Value > 7500 && !rightTriggered)
                                    {
                                        await SoundPlayer.PlaySoundHelper(@"FO\full_Right.wav", 0, "Full Right");
                                        rightTriggered = true;
                                    }

                                    if (MainWindow.acftElevatorCtrl.Value < -7500 && !elevatorDownTriggered)
                                    {
                                        if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SayUpDownOnFltCtrlTest))
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\full_down.wav", 0, "Full Down");
                                        }
                                        else
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\full_Forward.wav", 0, "Full Forward");
                                        }

                                        elevatorDownTriggered = true;
                                    }

                                    if (MainWindow.acftElevatorCtrl.Value > 7500 && !elevatorUpTriggered)
                                    {
                                        if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SayUpDownOnFltCtrlTest))
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\full_up.wav", 0, "Full Up");
                                        }
                                        else
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\full_Back.wav", 0, "Full Back");
                                        }

                                        elevatorUpTriggered = true;
                                    }

                                    // Neutral check only for controls that were triggered
                                    if (Math.Abs(MainWindow.acftAileronCtrl.Value) < 250)
                                    {
                                        // Within 250 of centre, each triggered direction gets its
                                        // own neutral call once. Returning to centre after left
                                        // and again after right gives two neutral calls on one
                                        // axis.
                                        if (leftTriggered && !leftNeutralAnnounced)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");
                                            leftNeutralAnnounced = true;
                                        }
                                        if (rightTriggered && !rightNeutralAnnounced)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");
                                            rightNeutralAnnounced = true;
                                        }
                                    }

                                    if (Math.Abs(MainWindow.acftElevatorCtrl.Value) < 250)
                                    {
                                        if (elevatorDownTriggered && !elevatorDownNeutralAnnounced)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");
                                            elevatorDownNeutralAnnounced = true;
                                        }
                                        if (elevatorUpTriggered && !elevatorUpNeutralAnnounced)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");
                                            elevatorUpNeutralAnnounced = true;
                                        }
                                    }
                                }

                                // The rudder part runs only when the include-rudder option is on.
                                // It uses a wider 8000 threshold and makes one neutral call for
                                // either side.
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_IncludeRudderFltCtrlTest))
                                {
                                    // Rudder test only
                                    bool rudderLeftTriggered = false;
                                    bool rudderRightTriggered = false;
                                    bool rudderNeutralAnnounced = false;

                                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nPress rudder left and right; hold Ctrl + Alt to skip", Brushes.Orange);
                                    while (!(rudderLeftTriggered && rudderRightTriggered) || CheckListAndFlows._isCheckListItemSet)
                                    {
                                        if (FlightData.Flags.isByPassBtnPressed)
                                        {
                                            CheckListAndFlows._isCheckListItemSet = true;
                                            break;
                                        }

                                        if (MainWindow.acftRuderCtrl.Value < -8000 && !rudderLeftTriggered)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\Rudder_Full_Left.wav", 0, "Rudder Full Left");
                                            rudderLeftTriggered = true;
                                        }

                                        if (MainWindow.acftRuderCtrl.Value > 8000 && !rudderRightTriggered)
                                        {
                                            await SoundPlayer.PlaySoundHelper(@"FO\Rudder_Full_Right.wav", 0, "Rudder Full Right");
                                            rudderRightTriggered = true;
                                        }

                                        if (Math.Abs(MainWindow.acftRuderCtrl.Value) < 250)
                                        {
                                            if (!rudderNeutralAnnounced && (rudderLeftTriggered || rudderRightTriggered))
                                            {
                                                await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");
                                                rudderNeutralAnnounced = true;
                                            }
                                        }
                                    }
                                }

                                // Reached after either loop ends, whether by full movement or by
                                // bypass; both the test-complete flag and the item flag are set.
                                FlightData.CurrentInfo.isFltControlTestComplete = true;
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Left aileron
                                MainWindow.acftAileronCtrl.Value = -16000;
                                // Mode 1 moves each axis itself to plus or minus 16000 and back to
                                // 0, pairing each move with its callout. The next write happens
                                // only once the awaited callout returns. The rudder is not moved
                                // in this mode.
                                await SoundPlayer.PlaySoundHelper(@"FO\full_Left.wav", 0, "Full Left");
                                MainWindow.acftAileronCtrl.Value = 0;
                                await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");

                                // Right aileron
                                MainWindow.acftAileronCtrl.Value = 16000;
                                await SoundPlayer.PlaySoundHelper(@"FO\full_Right.wav", 0, "Full Right");
                                MainWindow.acftAileronCtrl.Value = 0;
                                await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");

                                // Elevator down
                                MainWindow.acftElevatorCtrl.Value = -16000;
                                // The up-down option changes only the wording: Full Down and Full
                                // Up instead of Full Forward and Full Back. Mode 2 makes the same
                                // choice.
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SayUpDownOnFltCtrlTest))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\full_down.wav", 0, "Full Down");
                                }
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\full_Forward.wav", 0, "Full Forward");
                                }

                                MainWindow.acftElevatorCtrl.Value = 0;
                                await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");

                                // Elevator up
                                MainWindow.acftElevatorCtrl.Value = 16000;
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SayUpDownOnFltCtrlTest))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\full_up.wav", 0, "Full Up");
                                }
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\full_Back.wav", 0, "Full Back");
                                }

                                MainWindow.acftElevatorCtrl.Value = 0;
                                await SoundPlayer.PlaySoundHelper(@"FO\neutral.wav", 0, "neutral");

                                FlightData.CurrentInfo.isFltControlTestComplete = true;
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;
                    }

                    break;

                case "LANDING_DATA":
                    // The item is marked for every value. READBACK speaks Vref and minimums only
                    // when each parses above 0, storing them in readback1 and readback2.
                    CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "READBACK")
                    {
                        if (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref) > 0)
                        {
                            await SoundPlayer.PlaySoundHelper(@"FO\V_Ref.wav", 1, "V Ref");
                            await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvVref, true);
                            CheckListAndFlows.readback1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref);
                        }

                        if (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins) > 0)
                        {
                            await SoundPlayer.PlaySoundHelper(@"FO\Minimums.wav", 1, "Minimums");
                            await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvMins, true);
                            CheckListAndFlows.readback2 = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins);
                        }
                    }

                    break;

                case "MINIMUMS":
                    // Here minimums are stored in readback1, while LANDING_DATA stores them in
                    // readback2. SET hands the work to CrewActions.Baro.Mins.
                    CheckListAndFlows._isCheckListItemSet = true;

                    switch (value)
                    {
                        case "READBACK":
                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins) > 0)
                            {
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvMins, true);
                                CheckListAndFlows.readback1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins);
                            }
                            break;

                        case "SET":
                            CrewActions.Baro.Mins();
                            break;
                    }
                    break;

                case "APPROACH_BRIEFING":
                    // The whole briefing runs inside a try block. A failure partway through ends
                    // the briefing, the exception is appended to the CHKFLOWS log without
                    // rethrowing, and the item stays marked.
                    try
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        if (value == "READBACK")
                        {
                            // Mode 1 adds a five-second pause before the briefing and a two-second
                            // pause after it.
                            if (flowChk == 1) { WaitForAction(5, "Preparing Briefing", 0); }

                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_AskIfRdyForBriefing))
                            {
                                CheckListAndFlows._isWaitingForChecklistAction = true;
                                FlightData.Flags.isWaitingforBriefingAnswer = true;
                                FlightData.Flags.isReadyForTheBrief = false;
                                int rnd = Utility.RandomNbrGenerated(1, 4);
                                await SoundPlayer.PlaySoundHelper(@"FO\Rdy_For_The_Briefing_" + rnd.ToString() + ".wav", 0, "Standing by the for the briefing");
                                WaitForAction(600, "Say ready for the briefing", 7);
                                CheckListAndFlows._isWaitingForChecklistAction = false;
                                FlightData.Flags.isWaitingforBriefingAnswer = false;
                            }

                            await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_0.wav", 1, "Approach briefing.");

                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseIcoasInBrfs))
                            {
                                if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_1.wav", 1, "We will be landing at ");
                                    await SoundPlayer.PlayBackChar(FlightPlan.Data.FltPln_ArvIcoa);
                                }

                                if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvRwy))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_2.wav", 1, "On Runway ");
                                    await SoundPlayer.PlayBackRwy(FlightPlan.Data.FltPln_ArvRwy);
                                }
                            }

                            // Wind is spoken only when both direction and speed are present.
                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_ArvWindHdg) && !string.IsNullOrEmpty(FlightPlan.Data.Perf_ArvWindSpd))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_3.wav", 1, "ATIS information is current: winds  ");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvWindHdg);
                                await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_4.wav", 1, "at ");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvWindSpd);
                            }

                            // Only ILS, RNAV and VIS produce an approach-type line; any other
                            // value, including an empty one, skips it.
                            switch (FlightPlan.Data.Perf_ApprType)
                            {
                                case "ILS":
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_6.wav", 1, "We are flying the I L S approach.");
                                    break;

                                case "RNAV":
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_15.wav", 1, "We are flying the RNAV approach.");
                                    break;

                                case "VIS":
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_7.wav", 1, "We are flying the Visual approach.");
                                    break;
                            }

                            // Course, minimums and Vref are each spoken only when their string is
                            // non-empty, in that order, followed by the fixed go-around lines.
                            if (!string.IsNullOrEmpty(FlightPlan.StoredRunwayData.ArvRwyHdg))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_8.wav", 1, "The final approach course is ");
                                await SoundPlayer.PlayBackChar(FlightPlan.StoredRunwayData.ArvRwyHdg);
                            }

                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_ArvMins))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_9.wav", 1, "The minimum altitude is  ");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvMins);
                            }

                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_ArvVref))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_10.wav", 1, "our approach speed  ");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvVref);
                            }

                            await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_11.wav", 1, "In case of a go-around, standard missed approach procedure will be followed. ");
                            await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_12.wav", 1, "Acceleration altitude is 1,500 feet, then clean up and follow ATC instructions.");
                            await SoundPlayer.PlaySoundHelper(@"Capt\Approach_Brief_13.wav", 1, "Any questions? ");

                            // Without voice input, the FO closes with a scripted reply. With voice
                            // input, isBrfQustionsAnswered is cleared and the method waits up to
                            // 180 seconds on condition 9.
                            if (!FlightData.Flags.isVoiceActive)
                            {
                                await SoundPlayer.PlaySoundHelper(@"FO\Approach_Brief_14.wav", 1, "Great. If no further questions, let’s continue the descent and stay ahead of the aircraft.");
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                FlightData.Flags.isBrfQustionsAnswered = false;
                                FlightData.Flags.isWaitingforBriefingAnswer = true;
                                WaitForAction(180, "SAY NO QUESTIONS", 9);
                                FlightData.Flags.isWaitingforBriefingAnswer = false;
                            }

                            if (flowChk == 1) { WaitForAction(2, "Ending Brief", 0); }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logs.CurrentFsfoLog.CHKFLOWS += "[APPR BRIEF]  " + ex.ToString() + Environment.NewLine;
                    }

                    break;

                case "DEPARTURE_BRIEFING":
                    // As in the approach briefing, the item is marked before the try block and a
                    // failure is logged to CHKFLOWS rather than rethrown. Only READBACK plays
                    // anything.
                    CheckListAndFlows._isCheckListItemSet = true;

                    try
                    {
                        if (value == "READBACK")
                        {
                            if (flowChk == 1) { WaitForAction(5, "Preparing Briefing", 0); }
                            // When the sync option is on, CDU V-speeds are synced before the
                            // briefing reads the stored V-speed values.
                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SyncVSpeeds))
                            {
                                CrewActions.CDU.SyncVspeeds();
                            }
                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_AskIfRdyForBriefing))
                            {
                                CheckListAndFlows._isWaitingForChecklistAction = true;
                                FlightData.Flags.isWaitingforBriefingAnswer = true;
                                FlightData.Flags.isReadyForTheBrief = false;
                                int rnd = Utility.RandomNbrGenerated(1, 4);
                                await SoundPlayer.PlaySoundHelper(@"FO\Rdy_For_The_Briefing_" + rnd.ToString() + ".wav", 0, "I'm ready for the briefing, Captain");
                                WaitForAction(600, "Say ready for the briefing", 7);
                                CheckListAndFlows._isWaitingForChecklistAction = false;
                                FlightData.Flags.isWaitingforBriefingAnswer = false;
                            }

                            await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_0.wav", 1, "This will be a standard departure brief. Any questions, feel free to interrupt");

                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseIcoasInBrfs))
                            {
                                if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_1.wav", 1, "We are departing ");
                                    await SoundPlayer.PlayBackChar(FlightPlan.Data.Fltpln_DepIcoa);
                                }

                                if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_DepRwy))
                                {
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_2.wav", 1, "On Runway ");
                                    await SoundPlayer.PlayBackRwy(FlightPlan.Data.FltPln_DepRwy);
                                }
                            }

                            string depAlt = string.Empty;
                            string arvAlt = string.Empty;
                            string updatedWav = string.Empty;

                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_DepInitAlt)) { depAlt = FlightPlan.Data.Perf_DepInitAlt; }
                            if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_Altitude)) { arvAlt = FlightPlan.Data.FltPln_Altitude; }

                            // Wav names are built from the altitude text itself, so "5000" plays
                            // Capt\Departure_Brief_5000.wav. The initial altitude is spoken only
                            // when it has more than two characters and differs from
                            // FltPln_Altitude. The clearance line needs only more than two
                            // characters.
                            if (depAlt.Length > 2 && depAlt != arvAlt)
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_3.wav", 1, "Our initial altitude is ");
                                updatedWav = $@"Departure_Brief_{depAlt}.wav";
                                await SoundPlayer.PlaySoundHelper(@"Capt\" + updatedWav, 1, depAlt + " feet");
                            }

                            if (arvAlt.Length > 2)
                            {
                                updatedWav = $@"Departure_Brief_{arvAlt}.wav";
                                await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_4.wav", 1, "We'll expect clearance to ");
                                await SoundPlayer.PlaySoundHelper(@"Capt\" + updatedWav, 1, " feet");
                            }

                            await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_5.wav", 1, "Weather at departure is ");
                            // The departure runway condition string names the wav file directly
                            // and is also used as its text.
                            await SoundPlayer.PlaySoundHelper($@"Capt\{FlightPlan.StoredRunwayData.DepRwyCondition}.wav", 1, FlightPlan.StoredRunwayData.DepRwyCondition);
                            await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_6.wav", 1, "No significant changes since dispatch.");

                            if (!string.IsNullOrEmpty(FlightPlan.StoredRunwayData.DepRwyLength) &&
                             int.TryParse(FlightPlan.StoredRunwayData.DepRwyLength, out int lenMeters))
                            {
                                // The length is rounded to the nearest 500, with halves rounded
                                // up. 2750 gives 3000 and plays Dep_Rwy_Length_3000.wav; 2600
                                // gives 2500. The text keeps the raw length. A value that fails
                                // int parsing skips the line.
                                int roundedMeters = (int)(Math.Round(lenMeters / 500.0, MidpointRounding.AwayFromZero) * 500);
                                string rwyLenWav = $"Dep_Rwy_Length_{roundedMeters}";
                                await SoundPlayer.PlaySoundHelper($@"Capt\{rwyLenWav}.wav", 1, "The Runway length is " + FlightPlan.StoredRunwayData.DepRwyLength);
                            }

                            // The flex temperature line needs only its own value. The V-speed
                            // block needs all three of V1, VR and V2 to be non-empty.
                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_DepFlexTemp))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_9.wav", 1, "using ");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepFlexTemp);
                                await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_10.wav", 1, "thrust ");
                            }

                            if (!string.IsNullOrEmpty(FlightPlan.Data.Perf_DepV1) && !string.IsNullOrEmpty(FlightPlan.Data.Perf_DepVR) && !string.IsNullOrEmpty(FlightPlan.Data.Perf_DepV2))
                            {
                                await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_11.wav", 1, "V-Speeds are ");
                                await SoundPlayer.PlaySoundHelper(@"Capt\v1.wav", 1, "V 1.");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepV1);
                                await SoundPlayer.PlaySoundHelper(@"Capt\vr.wav", 1, "V R.");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepVR);
                                await SoundPlayer.PlaySoundHelper(@"Capt\v2.wav", 1, "V 2.");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepV2);
                            }

                            // The acceleration altitude setting names its wav, so "1500" plays
                            // Capt\Acceleration_Altitude_1500.wav.
                            if (!string.IsNullOrEmpty(UsersConfigs.CurrentUserSettings.Sops_AccelerationAlt))
                            {
                                string accelAlt = UsersConfigs.CurrentUserSettings.Sops_AccelerationAlt;
                                await SoundPlayer.PlaySoundHelper($@"Capt\Acceleration_Altitude_{accelAlt}.wav", 1, "Acceleration altitude is " + UsersConfigs.CurrentUserSettings.Sops_AccelerationAlt + " feet");
                            }

                            await SoundPlayer.PlaySoundHelper(@"Capt\Departure_Brief_13.wav", 1, "In the event of an issue before V1, I will call ‘Reject, Reject’ and take control of the aircraft;If we have an engine failure after V1, we will continue the takeoff, put the gear up, and fly the standard departure profile;If we encounter any issues, I’ll fly the plane and you run the checklists;I will handle the controls until at least 1,000 feet;After that, we can discuss auto flight or hand-flying as needed;Standard callouts as per SOP. Any questions?");

                            // With voice input, the method waits up to 180 seconds on condition 9
                            // for the no-questions answer; without it, the FO gives a scripted
                            // reply. The item is marked again at the end, after mode 1's
                            // two-second pause.
                            if (FlightData.Flags.isVoiceActive)
                            {
                                FlightData.Flags.isWaitingforBriefingAnswer = true;
                                FlightData.Flags.isBrfQustionsAnswered = false;
                                WaitForAction(180, "SAY NO QUESTIONS", 9);
                                FlightData.Flags.isWaitingforBriefingAnswer = false;
                            }
                            else
                            {
                                await SoundPlayer.PlaySoundHelper(@"FO\Departure_Brief_14.wav", 0, "No questions. I’ll monitor V-speeds, call out deviations, and be ready to assist in case of any issues. Ready for departure.");
                            }

                            if (flowChk == 1) { WaitForAction(2, "Ending Brief", 0); }

                            CheckListAndFlows._isCheckListItemSet = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logs.CurrentFsfoLog.CHKFLOWS += "[DEPARTURE BRIEF]  " + ex.ToString() + Environment.NewLine;
                    }
                    break;

                case "LOADSHEET":
                    // Every value marks the item, but only CONFIRM runs the exchange. Payload data
                    // is refreshed, then ground calls and the FO answers. A gross weight above
                    // MaxGrossWeightLbs gets the overweight message; otherwise the within-limits
                    // message plays. One random number picks both the ground wav and the
                    // acknowledgement wav.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value != "CONFIRM") { break; }

                    var memManager = FSUIPCConnection.PayloadServices;
                    memManager.RefreshData();
                    int randomNumber = Utility.RandomNbrGenerated(1, 4);

                    await SoundPlayer.PlaySoundHelper(@"Grnd\Cockpit_From_Ground.wav", 3, "Cockpit from Ground");
                    await Task.Delay(1000);
                    await SoundPlayer.PlaySoundHelper(@"FO\Go_Ahead.wav", 0, "Go Ahead");
                    await Task.Delay(1000);
                    if (memManager.GrossWeightLbs > memManager.MaxGrossWeightLbs)
                    {
                        await SoundPlayer.PlaySoundHelper(@"Grnd\Overweight.wav", 3, "According to the chart, the aircraft’s current weight exceeds the maximum allowable takeoff weight.  Can you check your loadsheet and confirm?");
                        await Task.Delay(500);
                        await SoundPlayer.PlaySoundHelper(@"FO\Acknowledged" + randomNumber.ToString() + ".wav", 0, "Roger");
                        await Task.Delay(500);
                    }
                    else
                    {
                        await SoundPlayer.PlaySoundHelper(@"Grnd\Weight_And_Balance" + randomNumber.ToString() + ".wav", 3, "Weight and balance checked and confirmed within limits.");
                        await Task.Delay(500);
                        await SoundPlayer.PlaySoundHelper(@"FO\Acknowledged" + randomNumber.ToString() + ".wav", 0, "Roger");
                        await Task.Delay(500);
                    }
                    break;

                case "TAKEOFF_SPEEDS":
                    // CHECKED marks the item; READBACK does not. Each V-speed is spoken only when
                    // it parses above 50, and V1, VR and V2 go to readback1, readback2 and
                    // readback3.
                    switch (value)
                    {
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "READBACK":
                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) > 50)
                            {
                                await SoundPlayer.PlaySoundHelper(@"FO\V_1.wav", 0, "Vee 1");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepV1, true);
                                CheckListAndFlows.readback1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1);
                            }

                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) > 50)
                            {
                                await SoundPlayer.PlaySoundHelper(@"FO\V_R.wav", 0, "Vee R");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepVR, true);
                                CheckListAndFlows.readback2 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR);
                            }

                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                            {
                                await SoundPlayer.PlaySoundHelper(@"FO\V_2.wav", 0, "Vee 2");
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_DepV2, true);
                                CheckListAndFlows.readback3 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                            }
                            break;
                    }
                    break;

                case "FUEL":
                    CheckListAndFlows._isCheckListItemSet = true;
                    PayloadServices memManager_d = FSUIPCConnection.PayloadServices;
                    memManager_d.RefreshData();
                    bool isKgsOn = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);
                    double fuelOnBrd = Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Fuel);

                    switch (value)
                    {
                        case "FP":
                            // FP and LOAD load fuel only in mode 1 with a figure above 0. FP
                            // reports through Utility.InfoMessage, while LOAD writes an alert line
                            // and pauses five seconds.
                            if (fuelOnBrd > 0 && flowChk == 1)
                            {
                                string msgP = " pounds of fuel loaded; please check the loadsheet for accuracy";
                                if (isKgsOn)
                                {
                                    // Set Fuel Weight With Kilos
                                    memManager_d.LoadFuelKgs(fuelOnBrd, true);
                                    msgP = " kilograms of fuel loaded; please check the loadsheet for accuracy";
                                }
                                else
                                {
                                    // Set Fuel Weight With Pounds
                                    memManager_d.LoadFuelLbs(fuelOnBrd, true);
                                }
                                Utility.InfoMessage(fuelOnBrd.ToString("F0") + " " + msgP, "FSFO Info");
                            }
                            break;

                        case "LOAD":
                            if (fuelOnBrd > 0 && flowChk == 1)
                            {
                                string msgLoad = " pounds of fuel loaded; please check the loadsheet for accuracy";
                                if (isKgsOn)
                                {
                                    // Set Fuel Weight With Kilos
                                    memManager_d.LoadFuelKgs(fuelOnBrd, true);
                                    msgLoad = " kilograms of fuel loaded; please check the loadsheet for accuracy";
                                }
                                else
                                {
                                    // Set Fuel Weight With Pounds
                                    memManager_d.LoadFuelLbs(fuelOnBrd, true);
                                }
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + fuelOnBrd.ToString("F0") + " " + msgLoad, Brushes.PaleGreen);
                                await Task.Delay(5000);
                            }
                            break;

                        case "READBACK":
                            // The data is refreshed again and the fuel weight is truncated to a
                            // whole number before it is spoken with its unit and stored in
                            // readback1.
                            memManager_d.RefreshData();
                            int outputVal = 0;
                            if (isKgsOn)
                            {
                                outputVal = (int)memManager_d.FuelWeightKgs;
                                await SoundPlayer.PlayBackChar(outputVal.ToString(), true);
                                await SoundPlayer.PlaySoundHelper($@"FO\Kilograms.wav", 0, "Kilograms");
                            }
                            else
                            {
                                outputVal = (int)memManager_d.FuelWeightLbs;
                                await SoundPlayer.PlayBackChar(outputVal.ToString(), true);
                                await SoundPlayer.PlaySoundHelper($@"FO\Pounds.wav", 0, "Pounds");
                            }
                            CheckListAndFlows.readback1 = outputVal;
                            break;
                    }

                    break;

                case "PAYLOAD":
                    CheckListAndFlows._isCheckListItemSet = true;
                    PayloadServices memManager_p = FSUIPCConnection.PayloadServices;
                    IList<FsPayloadStation> stations = null;
                    FSUIPCConnection.PayloadServices.RefreshData();
                    stations = FSUIPCConnection.PayloadServices.PayloadStations;
                    bool isKgsOn_p = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);
                    // The plan payload is split evenly over the station count minus two. Example:
                    // 20000 over a count of 12 gives 2000 per station.
                    double payload = Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Payload) / (MainWindow.payloadStationCount.Value - 2);

                    switch (value)
                    {
                        case "FP":
                        case "LOAD":
                            if (stations != null && flowChk == 1)
                            {
                                foreach (FsPayloadStation station in stations)
                                {
                                    // LOAD writes the share to each station whose Index is above
                                    // 1. WriteChanges runs after each station, so there is one
                                    // write per loaded station.
                                    if (station.Index > 1)
                                    {
                                        if (!isKgsOn_p)
                                        {
                                            station.WeightLbs = payload;
                                            FSUIPCConnection.PayloadServices.WriteChanges();
                                        }
                                        else
                                        {
                                            station.WeightKgs = payload;
                                            FSUIPCConnection.PayloadServices.WriteChanges();
                                        }
                                    }
                                }
                            }
                            break;

                        case "READBACK":
                            // The data is refreshed and the total payload weight is truncated,
                            // spoken with its unit and stored in readback1.
                            memManager_p.RefreshData();
                            int outputValP = 0;

                            if (isKgsOn_p)
                            {
                                outputValP = (int)memManager_p.PayloadWeightKgs;
                                await SoundPlayer.PlayBackChar(outputValP.ToString(), true);
                                await SoundPlayer.PlaySoundHelper($@"FO\Kilograms.wav", 0, "Kilograms");
                            }
                            else
                            {
                                outputValP = (int)memManager_p.PayloadWeightLbs;
                                await SoundPlayer.PlayBackChar(outputValP.ToString(), true);
                                await SoundPlayer.PlaySoundHelper($@"FO\Pounds.wav", 0, "Pounds");
                            }
                            CheckListAndFlows.readback1 = outputValP;
                            break;
                    }

                    break;

                case "BOARDING":
                    // FltPln_Cargo decides the route. Starting with N, the flight attendant is
                    // called with question 0, and boarding goes on only if
                    // Intercom.answerToQuestion is 1; otherwise the call returns unmarked.
                    // Starting with Y, the item is marked and no service is called. Any other
                    // value goes straight to the service.
                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        await Intercom.FlightAttendants.FltAtt_to_FlightDeck(0);
                        if (Intercom.answerToQuestion != 1) { return; }
                    }
                    else if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase))
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }

                    switch (value)
                    {
                        case "GSX":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.GSX_Ground_Services.Boarding();
                            break;

                        case "MSFS":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.MSFS_Ground_Services.Boarding();
                            break;
                    }
                    break;

                case "DEBOARDING":
                    // N-prefixed flights ask with question 2. Unlike boarding, a Y prefix gets no
                    // special handling, and the chosen service is still called.
                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        await Intercom.FlightAttendants.FltAtt_to_FlightDeck(2);
                        if (Intercom.answerToQuestion != 1) { return; }
                    }

                    switch (value)
                    {
                        case "GSX":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.GSX_Ground_Services.Deboarding();
                            break;

                        case "MSFS":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.MSFS_Ground_Services.Deboarding();
                            break;
                    }
                    break;

                case "PUSHBACK":
                    // GSX calls the push-back service; MSFS only marks the item. Other values do
                    // nothing.
                    switch (value)
                    {
                        case "GSX":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.GSX_Ground_Services.PushBack();
                            break;

                        case "MSFS":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                case "JETWAY_CONNECT":
                    switch (value)
                    {
                        case "GSX":
                            // if falt is checklist only or at the ready
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("FSDT_GSX_JETWAY") == 5)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                Classes.AcftServices.GSX_Ground_Services.Jetway_Connect(true);
                            }
                            break;

                        case "MSFS":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.MSFS_Ground_Services.Jetway_Connect(true);
                            break;
                    }

                    break;

                case "JETWAY_DISCONNECT":
                    switch (value)
                    {
                        case "GSX":
                            // if falt is checklist only or at the ready
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("FSDT_GSX_JETWAY") != 5)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                Classes.AcftServices.GSX_Ground_Services.Jetway_DisConnect(true);
                            }
                            break;

                        case "MSFS":
                            CheckListAndFlows._isCheckListItemSet = true;
                            Classes.AcftServices.MSFS_Ground_Services.Jetway_DisConnect(true);
                            break;
                    }

                    break;

                case "GSX_MENU":
                    // HIDE passes 1 and UNHIDE passes 0 to RomoteMenu; the item is never marked.
                    switch (value)
                    {
                        case "HIDE":
                            Classes.AcftServices.GSX_Ground_Services.RomoteMenu(1);
                            break;
                        case "UNHIDE":
                            Classes.AcftServices.GSX_Ground_Services.RomoteMenu(0);
                            break;
                    }
                    break;

                case "FUELING":
                    // FUELING, G_P_U_CART and GSX_SVCS only call the services and never mark the
                    // item; GSX_SVCS passes value through unchanged.
                    switch (value)
                    {
                        case "GSX":
                            Classes.AcftServices.GSX_Ground_Services.ReFueling();
                            break;

                        case "MSFS":
                            Classes.AcftServices.MSFS_Ground_Services.ReFueling();
                            break;
                    }
                    break;

                case "G_P_U_CART":
                    switch (value)
                    {
                        case "MSFS":
                            Classes.AcftServices.MSFS_Ground_Services.GrndPwrUnit();
                            break;

                        case "GSX":
                            Classes.AcftServices.GSX_Ground_Services.GrndPwrUnit();
                            break;
                    }
                    break;

                case "GSX_SVCS":
                    Classes.AcftServices.GSX_Ground_Services.AdditionalServices(value);
                    break;

                case "CATERING":
                    // Catering runs only for flights whose FltPln_Cargo starts with N, and only
                    // then is the item marked. Any other value is reported as a cargo flight and
                    // leaves the item unmarked.
                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        switch (value)
                        {
                            case "GSX":
                                Classes.AcftServices.GSX_Ground_Services.Catering();
                                break;

                            case "MSFS":
                                Classes.AcftServices.MSFS_Ground_Services.Catering();
                                break;
                        }
                    }
                    else
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nCARGO FLIGHT - NO CATERING AVAILABLE", Brushes.Orange);
                    }
                    break;

                case "CONFIRM_ENGINE_START":
                    // Engine state is sampled once. Under GSX, mode 2 marks the item when the
                    // engines run and never calls the service. Under MSFS, mode 2 with engines
                    // stopped falls through to ConfirmEngStart, as the other modes do.
                    bool isEngRunningGSX = AcftSystemStatus.Engines.Running();

                    switch (value)
                    {
                        case "GSX":
                            if (flowChk == 2)
                            {
                                if (isEngRunningGSX)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            {
                                Classes.AcftServices.GSX_Ground_Services.ConfirmEngStart();
                            }
                            break;

                        case "MSFS":
                            if (flowChk == 2 && isEngRunningGSX)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                Classes.AcftServices.MSFS_Ground_Services.ConfirmEngStart();
                            }
                            break;
                    }

                    break;

                case "BOARDING_MUSIC":
                    // Music start and stop are skipped for Y-prefixed flights and never mark the
                    // item.
                    if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase)) { return; }
                    switch (value)
                    {
                        case "START":
                            SoundPlayer.StartBoardingMusic();
                            break;

                        case "STOP":
                            SoundPlayer.StopBoardingMusic();
                            break;
                    }
                    break;

                case "SAFETY_MESSAGE":
                    // Every value marks the item, but the safety message plays only for PLAY on an
                    // N-prefixed flight.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "PLAY" && FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                    {
                        SoundPlayer.StartSafetyMessage();
                    }
                    break;

                case "RADIO_TUNE":
                    // value names the station to tune, as listed in ProfileOptions. RADIO_TUNE and
                    // RADIO_STBY differ only in the third argument to SetRadio: false here, true
                    // for standby.
                    CheckListAndFlows._isCheckListItemSet = true;
                    CrewActions.Radios.SetRadio(value, false, false);
                    break;

                case "RADIO_STBY":
                    CheckListAndFlows._isCheckListItemSet = true;
                    CrewActions.Radios.SetRadio(value, false, true);
                    break;
            }
        }

        /// <summary>
        /// Returns the keyword catalogue as newline-separated records, each with three
        /// semicolon-separated fields: the keyword, its comma-separated values, and Yes or No.
        /// </summary>
        public static string ProfileOptions()
        {
            // Enumerable.Range(1, 600) yields 1 through 600. Joining with " ," gives "1 ,2 ,3", so
            // when split on commas every value but the last carries a trailing space.
            string options = string.Join(" ,", Enumerable.Range(1, 600));
            // The Standby record takes its value list from options, and the returned string ends
            // with a newline.
            return @"T_Cas;Set,Checked;No
Cabin_Crew;Notified;No
Trim;Set;No
Cockpit_Preparation;Completed;No
F_M_G_S;Set,Checked;No
F_M_S;Set,Checked;No
Anti_Ice;Set,Checked;No
Recall;Checked;No
Gear_Pin;Removed,In;No
Windows;Closed,Open;No
CDU_Preflight;Completed;No
Takeoff_Thrust;Set,Checked;No
Ground_Equipment;Clear,Removed;No
Fuel_Control_Switches;Run,Cutoff;No
Nav_Xfer_Disp_Switches;Norm_Auto;No
Rudder_Aleron_Trim;Free_Zero;No
Radios_Nav_Aids;Checked,Set;No
Electrics;Checked,Set;No
Memo;Checked,Set;No
Ground_Clearance;Received;No
Crew_Alerting_System;Checked;No
Brake_Temperature;Checked;No
Takeoff_Configuration;Checked;No
Radar;On,Off;No
EICAS;Checked;No
Lights;Checked,Set,On,Off;No
Hydraulic_Panel;Checked,Set;No
LVAR;See Advanced Instructions;No
SIMVAR;See Advanced Instructions;No
Play_Sapi_Copilot;Enter Speech After Adding;Yes
Play_Sapi_Pilot;Enter Speech After Adding;Yes
Play_Wav;Enter Full Path Name to Wav file;Yes
Misc_Text;Enter Text After Adding;No
Capt_Actions;Enter Text After Adding;No
Flight_Plan;Upload;Yes
Altimeters;Set,Readback;Yes
Minimums;Checked,Set,Readback;Yes
Landing_Data;Checked,Set,Readback;Yes
Missed_Altitude;Set,Checked,Readback;Yes
Fuel;Checked,Readback,Load;Yes
Payload;Checked,Readback,Load;Yes
Doors;Opened,Closed,Toggle_1,Toggle_2,Toggle_3,Toggle_4,Toggle_5,Toggle_6,Toggle_All;Yes
Engines;Off,On,Start,Stop;Yes
Boarding_Music;Start,Stop;No
Safety_Message;Play,Completed;No
Jetway_Connect;GSX,MSFS;Yes
Jetway_Disconnect;GSX,MSFS;Yes
Catering;GSX,MSFS;Yes
Confirm_Engine_Start;GSX,MSFS;Yes
Loadsheet;Checked,Confirm;Yes
GSX_Menu;Hide,Unhide;Yes
Boarding;GSX,MSFS;Yes
Deboarding;GSX,MSFS;Yes
Pushback;GSX,MSFS;Yes
Fueling;GSX,MSFS;Yes
G_P_U_Cart;GSX,MSFS;Yes
GSX_SVCS;GPU,DEICE,Laboratory,Water;Yes
Radio_Tune;TWR,CTR,DEP,APR,GRND,CLR,UNICOM,CTAF,ATIS,WX;Yes
Radio_Stby;TWR,CTR,DEP,APR,GRND,CLR,UNICOM,CTAF,ATIS,WX;Yes
Approach_Briefing;Completed,Readback;Yes
Departure_Briefing;Completed,Readback;Yes
Takeoff_Speeds;Completed,Readback;Yes
Flight_Control_Test;Checked,Completed;Yes
Brake_Test;Checked,Completed;Yes
Takeoff_Runway;Checked,Confirmed;Yes
I_L_S_Frequencies;Set,Readback;Yes
Passenger_Signs;On,Off;Yes
Wait_For_System;ENG_OFF,ENG_ON,SEATBELT_OFF,SEATBELT_ON,APU_OR_GPU_ON,APU_OR_GPU_OFF,BEACON_ON,BEACON_OFF,DOORS_OPEN,DOORS_CLOSED;Yes
End_Flow;End;Yes
Wait_For_Checklist;Ask,Silent;Yes
Wait_For_CDU;Ask,Silent;Yes
Walk_Around;SHORT,MED,LONG;Yes
Standby;" + options + ";Yes\n";
        }
    }
}
