/*
 * Drives one airliner's cockpit through FSUIPC local variables (LVars) and simulator controls.
 * FlowAndChecklistActions is the entry point. It switches on an upper-case system name and a
 * value; with flowChk 1 it writes the matching switches, and with flowChk 2 it reads cockpit state
 * and sets the shared flag CheckListAndFlows._isCheckListItemSet to true only when that state
 * matches. Long steps call WaitForAction, which blocks the calling thread with a per-second
 * countdown in the alerts box and can end early on a bypass or on a condition tied to one system.
 * ProfileOptions and WriteProfile return semicolon-separated text: the first lists each item with
 * its accepted values, and the second builds a sectioned flow profile from yes/no answers and
 * trims it with RemoveLine.
 */
using System;
using System.Threading.Tasks;


namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Has only static members and keeps no state of its own. Everything it reads or writes lives
    /// in other classes (FlightData, CheckListAndFlows, MainWindow, FsuipcMgt) or in the simulator,
    /// so calls from different places all share the same flags and LVars.
    /// </summary>
    class INI_A350
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds, one Thread.Sleep(1000) per pass.
        /// The system number picks an early-exit test. An early exit works by setting waitTime to
        /// 0, which fails the loop test on the next pass, so the current second is still slept. For
        /// example, waitTime 120 with system 1 and APU N1 first reading 98 on the pass where x is
        /// 29 ends after about 30 seconds instead of 120. A system of 0, or any number without a
        /// case, has no exit test, so only the bypass or the kill flag shortens that wait.
        /// </summary>
        private static void WaitForAction(int waitTime, String msg, int system)
        {
            // The header line is written once, in orange, before any countdown line, so the alerts
            // box shows the bare message even when the loop ends on its first pass.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);
            
            // x runs from 0 upward against a bound that can drop to 0 inside the body. Lowering
            // waitTime is the only way out before the count runs down, because there is no break.
            for (int x = 0; x < waitTime; x++)
            {
            // The number shown is the seconds left, counted down from the full time. With waitTime
            // 35 the lines read 35, 34 and so on down to 1. The message follows the number, so
            // callers word msg to read after a count, such as "secs for Self Tests".
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime-x) + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);




                // Tested on every pass before the system condition. The bypass flag is cleared
                // here, so one press ends only the current wait. isWaitTimeKilled is not cleared,
                // so while it stays true every later wait ends after its first second.
                if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0; Classes.FlightData.Flags.isByPassBtnPressed = false;
                }

                // Each condition reads live simulator values once per second. Meeting it only
                // zeroes waitTime, so the countdown line for this pass has already been printed
                // and the one-second sleep below still runs.
                switch (system)
                {
                    case 1:   //watiting on apu spool before starting generator
                        // The N1 threshold of 97 matches the one FlowAndChecklistActions tests
                        // right after this wait before it switches the APU generator on. An APU
                        // that spools up during the wait therefore passes that test as well.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") > 97) { waitTime = 0; }
                        break;

                    case 2:   //waiting on generator to turn on as a result of switch. (fadec resetting issue)
                        // Ends on either APU N1 above 97 or the external A line reporting online,
                        // whichever comes first.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") > 97 || FSUIPC.FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") > 0) { waitTime = 0; }
                        break;

                    case 3:   //waiting on engine 1 combustion
                        // Reads a flag kept on MainWindow rather than an LVar. Any value above 0
                        // ends the wait, which engine start uses before its separate EGT
                        // monitoring wait.
                        if (MainWindow.eng1CombustionFlag.Value > 0) { waitTime = 0; }
                        break;

                    case 4:   //waiting on engine 2 combustion
                        if (MainWindow.eng2CombustionFlag.Value > 0) { waitTime = 0; }
                        break;

                    case 5:   
                        // Cases 5 to 8 each watch one battery and end once that battery reads
                        // above 25. Case 11 below needs all four above 25 at the same time.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_1_VOLTAGE") > 25) { waitTime = 0; }
                        break;

                    case 6:   
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_2_VOLTAGE") > 25) { waitTime = 0; }
                        break;

                    case 7:   
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER1_VOLTAGE") > 25) { waitTime = 0; }
                        break;

                    case 8:   
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER2_VOLTAGE") > 25) { waitTime = 0; }
                        break;

                    case 9:   
                        // Both hydraulic reservoirs must read above 34. SYSTEM_CHECKS starts this
                        // wait when either reads under 35, so for whole-number levels the wait
                        // ends exactly when that trigger would stop firing. A level of 34 keeps it
                        // waiting, and 35 on both ends it.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_HYD_1_RSV_LEVEL") > 34 && FSUIPC.FSUIPCConnection.ReadLVar("INI_HYD_2_RSV_LEVEL") > 34) { waitTime = 0; }
                        break;

                    case 10:   
                        // Uses the same pairing as the hydraulic case. SYSTEM_CHECKS starts this
                        // wait when either engine's oil quantity is under 15, and the wait ends
                        // once both read above 14.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG1_OIL_QUANTITY") > 14 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG2_OIL_QUANTITY") > 14) { waitTime = 0; }
                        break;


                    case 11:
                        // All four battery voltages must exceed 25 together. BATTERY_TEST uses
                        // this case after asking for a battery replacement, so one low battery
                        // keeps the whole wait running.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_1_VOLTAGE") > 25 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_2_VOLTAGE") > 25 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER1_VOLTAGE") > 25 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER2_VOLTAGE") > 25) { waitTime = 0; }
                        break;
                }
                // The one-second sleep sets the pace of both the countdown and the polling. It
                // runs even on the pass that met the exit condition.
                System.Threading.Thread.Sleep(1000);
            }
            // Printed in green whatever ended the loop: the time running out, a bypass, the kill
            // flag or the system condition. The word "Completed" therefore reports only that the
            // wait finished.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);

        }

        /// <summary>
        /// Sets display brightness by counting button presses instead of writing a level. It first
        /// presses decrease 20 times, so that value increase presses then start from the floor
        /// those 20 steps reach. The result then depends on value and not on the earlier
        /// brightness. Each press waits 300 ms, so value 15 takes (20 + 15) × 0.3 = 10.5 seconds
        /// and blocks the caller for that long.
        /// </summary>
        public static void SetScreenBrightNess(int value)
        {
            //clear out first
            for (int loop=0;loop<20;loop++)
            {
                // The decrease control is pressed through SetLvarNoValueTest, so each call counts
                // as one press even though 1 is written every time.
                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_CKPT_LT_DU_MASTER_BRT_DEC", 1, 0);
                // The 300 ms gap spaces the repeated writes of the same value so each one can
                // register as its own press.
                System.Threading.Thread.Sleep(300);
            }
            
            //then set
            for (int loop = 0; loop < value; loop++)
            {
                // value is the number of increase steps counted up from that floor.
                // INSTRUMENT_BRIGHTNESS passes 5, 10, 15 or 20 for LOW through MAX, and a value of
                // 0 or less leaves the display at the floor.
                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_CKPT_LT_DU_MASTER_BRT_INC", 1, 0);
                System.Threading.Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Turns a page name into the number written to INI_ECAM_ACTIVE_PAGE. "CLR" is handled
        /// apart from the others because it is a button push, not a page number.
        /// </summary>
        private static void SetEcamPage(String value)
        {
            // Returns straight after the push, so a clear never also writes the active page
            // variable.
            if (value == "CLR") { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("PUSH_ECAM_CLR", 1, 1); return; }
            // Stays 0 when no name below matches. Because the comparisons are exact and
            // case-sensitive, a name such as "Door" or "STATUS" writes 0 to the page variable.
            int value2 = 0;
            
            // Names map to 1 through 12 in the order listed, for example "HYD" to 2 and "DOOR" to
            // 11. "F-CTL" keeps its hyphen and "EL_DC" its underscore, so callers must pass them
            // exactly like that.
            if (value == "ENG") { value2 = 1; }
            else if (value == "HYD") { value2 = 2; }
            else if (value == "EL_DC") { value2 = 3; }
            else if (value == "EL_AC") { value2 = 4; }
            else if (value == "BLEED") { value2 = 5; }
            else if (value == "COND") { value2 = 6; }
            else if (value == "PRESS") { value2 = 7; }
            else if (value == "FUEL") { value2 = 8; }
            else if (value == "APU") { value2 = 9; }
            else if (value == "F-CTL") { value2 = 10; }
            else if (value == "DOOR") { value2 = 11; }
            else if (value == "WHEEL") { value2 = 12; }

            // Writes the page number through SetLvar, unlike the CLR push above, which uses
            // SetLvarNoValueTest.
            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ECAM_ACTIVE_PAGE", value2, 1);
        }

        /// <summary>
        /// Runs or checks one flow item. system and value must arrive upper-case to match the
        /// labels. flowChk 1 writes the cockpit state, and flowChk 2 reads it back and sets
        /// CheckListAndFlows._isCheckListItemSet to true on a match. The flag is only ever set to
        /// true here, so a false result depends on it being false before the call. Some items set
        /// the flag for any flowChk, and a few write switches for any flowChk. An async method runs
        /// synchronously until its first await that does not complete at once, so branches that
        /// only call WaitForAction keep the caller blocked for the whole wait.
        /// </summary>
        public async static Task FlowAndChecklistActions(String system, String value, int flowChk = 1)
        {

            // An unmatched system name falls out of the switch without writing anything or
            // touching the flag.
            switch (system)
            {
                #region Ground Power                
                // Two item names share one handler, so the profile can use either name for the
                // same external power actions.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    // Each value below is written through SetLvar, except that ON also writes GPU
                    // availability first.
                    switch (value)
                    {
                        case "OFF":
                            // OFF takes both external lines offline but leaves GPU availability as
                            // it is; DISCONNECTED clears availability. The check does not read the
                            // line variables that the flow writes. It passes only when
                            // INI_ELEC_AC_ESS_SHED_BUS_IS_POWERED reads 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_EXT_A_ONLINE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_EXT_B_ONLINE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ELEC_AC_ESS_SHED_BUS_IS_POWERED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // GPU availability is written before the two external lines are
                            // brought online, B and then A. The check passes once the ESS shed bus
                            // reports any power above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GPU_AVAIL", 1, 5); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_EXT_B_ONLINE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_EXT_A_ONLINE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ELEC_AC_ESS_SHED_BUS_IS_POWERED") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DISCONNECTED":
                            // Clearing availability is its own value, so a profile runs OFF first
                            // and DISCONNECTED second, as section 2 of WriteProfile does.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GPU_AVAIL", 0, 2); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GPU_AVAIL") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region HEATING


                // Only the first probe and window heat variable is written and read, for both OFF
                // and AUTO.
                case ("PROBE_WINDOW_HEAT"):
                    switch (value)
                    {
                        case "OFF":
                            // The check passes for OFF only at exactly 0, and for AUTO at any
                            // value above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_PROBE_WINDOW_HEAT1_STATE", 0, 1);  } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_PROBE_WINDOW_HEAT1_STATE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_PROBE_WINDOW_HEAT1_STATE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_PROBE_WINDOW_HEAT1_STATE") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region APU & GENERATORS & CABIN PRESSURE


                // Covers the APU master switch and start sequence. The generator and bleed are
                // separate items.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            // The flow writes the master switch only when N1 is above 10, so an
                            // APU that has already stopped is left alone. The check passes below
                            // 50 N1, so an APU that is still spooling down already counts as off.
                            // For example, N1 at 40 passes.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") > 10) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") < 50) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // The flow path depends on engine state. With engines running it only
                            // starts the APU. With engines stopped it starts the APU, waits for
                            // spool-up and then moves the electrical load onto the APU generator.
                            if (flowChk == 1)
                            {
                                //if engines running, do not touch the start button.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // With an engine lit, the APU is started only when N1 is under
                                    // 10, so a running APU is never sent a second start. No wait
                                    // and no generator switch follow on this path.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") < 10) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 1, 5); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 1); }
                                }
                                else //Engines not running and APU not running
                                {
                                    // Master switch and start button are written back to back. The
                                    // wait that follows polls N1 through system 1, so it can end
                                    // well before its 120-second limit.
                                    FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 1, 2); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 0);

                                    //wait for apu.
                                    WaitForAction(120, "secs for APU to SPOOL", 1);

                                    // Tested once, right after the wait. If the APU was bypassed
                                    // or timed out below 97 N1, the generator is not switched on
                                    // and the prompt below runs instead.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") > 97)
                                    {
                                        // The APU generator is switched on before the external A
                                        // line is taken offline, so there is no gap between the
                                        // two sources.
                                        FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_APU_GEN_SWITCH", 1, 4); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_EXT_A_ONLINE", 0, 1);
                                    }
                                    else
                                    {
                                        // The spoken prompt is awaited before the second, longer
                                        // wait. That wait uses the same N1 condition, but this
                                        // branch does not switch the generator on after it.
                                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                        // Gives up to 240 seconds for a manual APU start. The code
                                        // stops after this wait whatever N1 reaches.
                                        WaitForAction(240, "Start APU before proceeding", 1);
                                    }
                                }
                            }
                            else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_APU_N1") > 97) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            // The check for ON needs N1 above 97, the same threshold the flow
                            // waits for.
                            break;

                    }
                    break;


                //##Generators##
                case ("A_P_U_GENERATOR"): //Generators
                    // A plain on/off item: the flow writes INI_GEN_APU_GEN_SWITCH, and the check
                    // reads that same variable back.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_APU_GEN_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GEN_APU_GEN_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEN_APU_GEN_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GEN_APU_GEN_SWITCH") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region PNEUMATIC
                // APU bleed is written and read back through the same variable, INI_AIR_BLEED_APU.
                case ("A_P_U_BLEED"): //Bleed From APU
                    switch (value)
                    {
                        case "OFF":
                            // The check passes for OFF only at exactly 0, and for ON at any value
                            // above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_BLEED_APU", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_BLEED_APU") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_BLEED_APU", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_BLEED_APU") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region ELECTRICAL
                //##batteries##
                case "BATTERIES": //All must be in so no need to select individually
                    // All four batteries are handled together, and the check needs every one of
                    // them to match.
                    switch (value)
                    {
                        case "OFF":
                            // The flow switches the batteries off in the order 1, EMER1, EMER2, 2.
                            // The check passes only when all four switches read 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_1_SWITCH", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER1_SWITCH", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER2_SWITCH", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_2_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_1_SWITCH") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER1_SWITCH") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER2_SWITCH") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_2_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // After the four switches come on, the flow waits 35 seconds with
                            // system 0. Only the bypass or the kill flag shortens that wait. The
                            // check needs all four switches above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_1_SWITCH", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER1_SWITCH", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER2_SWITCH", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_2_SWITCH", 1, 1); WaitForAction(35, "secs for Self Tests", 0); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_1_SWITCH") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER1_SWITCH") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER2_SWITCH") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_2_SWITCH") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region NAVIGATION
                //##Navigation##
                case "ADIRS_SELECTORS":
                    // The three ADIRS selectors are driven together, with 0 for OFF, 1 for NAV and
                    // 2 for ATT.
                    switch (value)
                    {
                        case "OFF":
                            // Every check in this item compares all three units against the exact
                            // selector value. One unit left in another position fails the item.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS1_STATE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS2_STATE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS3_STATE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "NAV":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS1_STATE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS2_STATE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS3_STATE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ATT":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS1_STATE", 2, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS2_STATE", 2, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IRS3_STATE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region EVAC
                case "EVAC":
                    switch (value)
                    {
                        case "CAPT":
                            // CAPT writes 0 and PURS writes 1. The PURS check accepts any value
                            // above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_EVAC_SELECTOR_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_EVAC_SELECTOR_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "PURS":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_EVAC_SELECTOR_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_EVAC_SELECTOR_SWITCH") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                #endregion
                #region AIR CONDITIONING

                case ("ENGINE_ANTI_ICE"):
                    switch (value)
                    {
                        case "OFF":
                            // The flow writes both engine anti-ice switches, but the checks for
                            // OFF and ON read only the first engine's variable.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG_ANTI_ICE1_STATE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG_ANTI_ICE1_STATE") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET chooses from weather: outside temperature of 10 °C or below with
                            // precipState not equal to 2 turns both engines' anti-ice on, and
                            // anything else turns it off. For example, 5 °C with precipState 0
                            // gives on, and 12 °C gives off. The check for SET passes without
                            // reading anything.
                            if (flowChk == 1)
                            {
                                //if cold, then switch on.
                                if (Classes.FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 1, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 0, 1); }

                            }
                            else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("WING_ANTI_ICE"):
                    switch (value)
                    {
                        case "OFF":
                            // Only the first wing anti-ice variable is written and read.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE1_STATE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // ON passes 0 as the last SetLvar argument here, while OFF passes 1.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 1, 0); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE1_STATE") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // Uses the same cold-and-precipitation rule as ENGINE_ANTI_ICE SET.
                            // Here the last SetLvar argument is 0 for both the on and the off
                            // result. The check for SET passes without reading anything.
                            if (flowChk == 1)
                            {
                                //if cold, then switch on.
                                if (Classes.FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 1, 0);  } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 0, 0); }

                            }
                            else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region FUEL
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF and ON write all six pumps, outer, inner and center on each
                            // side. The checks read only the two outer pumps, so those two decide
                            // the item.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OUTER_TANK_LEFT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_INNER_TANK_LEFT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CENTER_TANK_LEFT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CENTER_TANK_RIGHT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_INNER_TANK_RIGHT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OUTER_TANK_RIGHT", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_OUTER_TANK_LEFT") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_OUTER_TANK_RIGHT") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OUTER_TANK_LEFT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_INNER_TANK_LEFT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CENTER_TANK_LEFT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CENTER_TANK_RIGHT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_INNER_TANK_RIGHT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OUTER_TANK_RIGHT", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_OUTER_TANK_LEFT") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_OUTER_TANK_RIGHT") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion

                #region OXYGEN
                case "CREW_OXYGEN_SUPPLY":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CREW_SUPPLY", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CREW_SUPPLY") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CREW_SUPPLY", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CREW_SUPPLY") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion
                #region COCKPIT PREP
                //##cockpit prep##
                case "X_BLEED":
                    switch (value)
                    {
                        case "CLOSE":
                            // CLOSE, AUTO and OPEN write 0, 1 and 2. Each check compares against
                            // that exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_X_BLEED", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_X_BLEED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_X_BLEED", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_X_BLEED") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OPEN":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_X_BLEED", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_X_BLEED") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("PACKS"):
                    switch (value)
                    {
                        case "OFF":
                            // Both packs are written, and the check needs both packs to match.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK1_BUTTON", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK2_BUTTON", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_PACK1_BUTTON") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_PACK2_BUTTON") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK1_BUTTON", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK2_BUTTON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_PACK1_BUTTON") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_PACK2_BUTTON") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET follows the departure performance data. A Perf_DepPacks value
                            // starting with "NO" turns both packs off, and any other value turns
                            // them on. StartsWith is case-sensitive, so "no" turns them on. The
                            // check for SET always passes.
                            if (flowChk == 1)
                            {
                                //if hot, then switch off.
                                if (Classes.FlightPlan.Data.Perf_DepPacks.StartsWith("NO")) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK1_BUTTON", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK2_BUTTON", 0, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK1_BUTTON", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_PACK2_BUTTON", 1, 1); }

                            }
                            else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "AIR_FLOW":
                    switch (value)
                    {
                        case "MAN":
                            // MAN, LOW, NORM and HI write 0 to 3, and each check compares against
                            // that exact mode.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_FLOW_MODE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_FLOW_MODE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "LOW":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_FLOW_MODE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_FLOW_MODE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "NORM":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_FLOW_MODE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_FLOW_MODE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "HI":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_FLOW_MODE", 3, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_FLOW_MODE") == 3) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("AIR_TEMPERATURE"):
                    // The flag is set before the value switch. So this item passes for any
                    // flowChk, and the knob writes below run for flowChk 2 as well.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            // Both cabin knobs receive the same value: 25, 50, 75 or 100 for LOW,
                            // MED, HIGH and MAX. An unmatched value writes nothing but leaves the
                            // flag set.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB1", 25, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB2", 25, 1);
                            break;
                        case "MED":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB1", 50, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB2", 50, 1);
                            break;
                        case "HIGH":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB1", 75, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB2", 75, 1);
                            break;
                        case "MAX":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB1", 100, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB2", 100, 1);
                            break;
                    }
                    break;

                case ("CARGO_TEMPERATURE"):
                    // Works like AIR_TEMPERATURE, but writes knobs 3 and 4, both set to the same
                    // 25, 50, 75 or 100.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB3", 25, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB4", 25, 1);
                            break;
                        case "MED":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB3", 50, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB4", 50, 1);
                            break;
                        case "HIGH":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB3", 75, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB4", 75, 1);
                            break;
                        case "MAX":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB3", 100, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_TEMP_KNOB4", 100, 1);
                            break;
                    }
                    break;


                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            // Wiper positions depend on the simulator flag. With isMSFS2020 set,
                            // OFF, SLOW and FAST are 0, 1 and 2; otherwise they are 3, 4 and 5.
                            // For example, SLOW outside MSFS 2020 writes 4 to both wipers, and the
                            // check needs both to read 4.
                            if (flowChk == 1) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 0, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 3, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 3, 1); } } else if (flowChk == 2) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } } else if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 3 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 3) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } }
                            break;
                        case "SLOW":
                            // Uses the same split as OFF: 1 for both wipers with isMSFS2020 set,
                            // and 4 without it.
                            if (flowChk == 1) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 1, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 4, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 4, 1); } } else if (flowChk == 2) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } } else if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 4 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 4) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } }
                            break;
                        case "FAST":
                            // FAST is 2 with isMSFS2020 set and 5 without it. The check needs both
                            // wipers at that value.
                            if (flowChk == 1) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 2, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 2, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 5, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 5, 1); } } else if (flowChk == 2) { if (FSFO_V6.Classes.FlightData.CurrentInfo.isMSFS2020) { if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } } else if (FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_LEFT") == 5 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WIPER_SWITCH_RIGHT") == 5) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } }
                            break;
                    }
                    break;
                #endregion
                #region CABIN PREP
                case ("GROUND_CONTROL"):
                    switch (value)
                    {
                        case "OFF":
                            // A plain on/off item on INI_GND_CTL. The ON check accepts any value
                            // above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GND_CTL", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GND_CTL") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GND_CTL", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GND_CTL") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("SEATBELT_SIGNS"):
                    switch (value)
                    {
                        case "OFF":
                            // This sign runs in reverse order: OFF is 2, AUTO is 1 and ON is 0.
                            // TAKEOFF_CONFIG_TEST relies on the same encoding when it treats
                            // anything other than 2 as not off.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("SMOKING_SIGNS"):

                    switch (value)
                    {
                        case "OFF":
                            // Uses the same reversed encoding as the seatbelt signs: OFF 2, AUTO
                            // 1, ON 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("NO_MOBILE_SIGNS"):
                    switch (value)
                    {
                        case "OFF":
                            // The no-mobile sign follows the same reversed scale: OFF 2, AUTO 1,
                            // ON 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SIGNS_NO_MOBILE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SIGNS_NO_MOBILE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SIGNS_NO_MOBILE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SIGNS_NO_MOBILE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_SIGNS_NO_MOBILE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SIGNS_NO_MOBILE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("EMERGENCY_EXIT"): //EX_SIGNS in MSFS2020

                    switch (value)
                    {
                        case "OFF":
                            // OFF is 2, ARM is 1 and ON is 0, and each check compares against that
                            // exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARM":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion

                #region GEAR,BREAKS,WINDBREAK
                case ("GEAR"):
                    switch (value)
                    {
                        case "UP":
                            // UP writes 0 to the gear handle and DOWN writes 1. The DOWN check
                            // accepts any value above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEAR_HANDLE_STATUS", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GEAR_HANDLE_STATUS") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DOWN":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_GEAR_HANDLE_STATUS", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_GEAR_HANDLE_STATUS") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("AUTO_BRAKES"):
                    switch (value)
                    {
                        case "OFF":
                            // INI_AUTOBRAKE_ARMED_CMD is written with 1 whichever state is wanted.
                            // The flow sends it for OFF only while the autobrake reads armed, so a
                            // disarmed autobrake gets no command. The OFF check needs the armed
                            // variable to read 0.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_ARMED") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AUTOBRAKE_ARMED_CMD", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_ARMED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "BTV":
                        case "RTO":
                        case "ARMED":
                            // BTV, RTO and ARMED share one path. Each sends the command only when
                            // the autobrake reads not armed, so none of them picks a mode. Their
                            // check passes without reading anything.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_ARMED") == 0) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AUTOBRAKE_ARMED_CMD", 1, 1); } else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("BRAKE_FAN"):
                    switch (value)
                    {
                        case "OFF":
                            // A plain on/off item on INI_BRAKE_FAN_ON. The ON check accepts any
                            // value above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BRAKE_FAN_ON", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BRAKE_FAN_ON") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BRAKE_FAN_ON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_BRAKE_FAN_ON") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion

                #region AVIONICS START
                case "AIR_DATA":
                    switch (value)
                    {
                        case "CAPT":
                            // CAPT, AUTO and FO write 0, 1 and 2, and each check compares against
                            // that exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_DATA_STATE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_DATA_STATE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_DATA_STATE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_DATA_STATE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "FO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AIR_DATA_STATE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIR_DATA_STATE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case "FMS_SELECTOR":
                    switch (value)
                    {
                        case "ON_2":
                            // ON_2 is 0, NORM is 1 and ON_1 is 2. This is the reverse of the order
                            // the names might suggest, so the encoding must stay as written.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FMS_SELECTOR", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FMS_SELECTOR") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "NORM":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FMS_SELECTOR", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FMS_SELECTOR") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON_1":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FMS_SELECTOR", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FMS_SELECTOR") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case "ANTI_SKID":
                    switch (value)
                    {
                        case "OFF":
                            // A plain on/off item on INI_ANTISKID_SWITCH. The ON check accepts any
                            // value above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ANTISKID_SWITCH", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ANTISKID_SWITCH") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ANTISKID_SWITCH", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ANTISKID_SWITCH") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case "CAPTAINS_CHRONO":
                    // Set before the inner switch, so the item always passes. The flowChk 2 branch
                    // below sets the same flag again.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (flowChk)
                    {
                        // flowChk 1 presses the captain's chrono button. value is not read, so
                        // "Set" is the only option the profile offers.
                        case 1: FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CPT_CHRONO_BUTTON", 1, 1); break;
                        case 2: FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                    }
                    break;

                case "FIRST_OFFICERS_CHRONO":
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (flowChk)
                    {
                        case 1: FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FO_CHRONO_BUTTON", 1, 1); break;
                        case 2: FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                    }
                    break;

                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            // Both units are decided by the captain's reading of
                            // XMLVAR_Baro_Selector_HPA_1, where above 0 means hPa. IN sends the
                            // captain's and first officer's unit commands only while that reads
                            // hPa, so a selector already on inches is not toggled back.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CPT_BARO_UNIT_CMD", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FO_BARO_UNIT_CMD", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;

                        case "HPA":
                            // HPA sends the same two commands only while the captain's selector
                            // reads 0. Each command flips the unit, so it is sent only when a
                            // change is needed.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CPT_BARO_UNIT_CMD", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FO_BARO_UNIT_CMD", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                #endregion
                #region EFIS

                //EFIS
                case "EFIS_FILTER":
                    // There is no read-back for filters. flowChk 2 always passes, and any other
                    // flowChk value presses the selected button.
                    if (flowChk == 2)
                    {
                        FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else
                    {
                        switch (value)
                        {
                            case "CSTR":
                                // Each filter is a press through SetLvarNoValueTest, so a second
                                // run of the same filter sends another press, whatever state the
                                // button is already in.
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_FO_CSTR_BUTTON", 1, 1);
                                break;
                            case "VOR":
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_FO_VOR_BUTTON", 1, 1);
                                break;
                            case "NDB":
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_FO_NDB_BUTTON", 1, 1);
                                break;
                            case "ARPT":
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_FO_ARPT_BUTTON", 1, 1);
                                break;
                            case "WX":
                                // The WX, TERR and TRAF filters use the BSK_2, BSK_3 and BSK_4
                                // variables, not buttons named after the filter.
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_BSK_2_FO", 1, 1);
                                break;
                            case "TERR":
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_BSK_3_FO", 1, 1);
                                break;
                            case "TRAF":
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_EFIS_BSK_4_FO", 1, 1);
                                break;

                        }
                    }
                    break;

                case ("EFIS_MODE"):
                    // Switch sections share one scope in C#, so this variable and eventToSend1
                    // below need different names. Any value not listed keeps 0, which selects the
                    // same mode position as LS.
                    double eventToSend = 0;
                    if (flowChk == 2)
                    {
                        FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    else if (value == "LS")
                    {
                        // LS also writes INI_LS_FO before the mode switch is set to 0. The other
                        // modes write only the mode switch.
                        eventToSend = 0; FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LS_FO", 1, 1);
                    }
                    else if (value == "VOR") { eventToSend = 1; }
                    else if (value == "NAV") { eventToSend = 2; }
                    else if (value == "ARC") { eventToSend = 3; }
                    else if (value == "PLN") { eventToSend = 4; }
                    // Written for every flowChk other than 2: VOR 1, NAV 2, ARC 3 and PLN 4.
                    FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MAP_MODE_FO_SWITCH", eventToSend, 1);
                    break;

                case ("EFIS_RANGE"):
                    // Range labels map to switch positions starting at 5: "10" gives 5, "40" gives
                    // 7 and "640" gives 11. Any other label leaves 0 and writes it.
                    double eventToSend1 = 0;
                    if (flowChk == 2)
                    {
                        FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    else if (value == "10") { eventToSend1 = 5; }
                    else if (value == "20") { eventToSend1 = 6; }
                    else if (value == "40") { eventToSend1 = 7; }
                    else if (value == "80") { eventToSend1 = 8; }
                    else if (value == "160") { eventToSend1 = 9; }
                    else if (value == "320") { eventToSend1 = 10; }
                    else if (value == "640") { eventToSend1 = 11; }
                    // Written only for flowChk values other than 2, because the flowChk 2 branch
                    // breaks out of the switch first.
                    FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MAP_RANGE_FO_SWITCH", eventToSend1, 1);
                    break;
                #endregion

                #region LIGHTS
                case ("COCKPIT_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            // The dome light is a level, not a switch. The check treats 5 or below
                            // as off and above 5 as on, so a slightly dimmed dome still counts as
                            // off.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_DOME", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CKPT_LT_DOME") <= 5) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_DOME", 100, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CKPT_LT_DOME") > 5) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET passes for any flowChk, and it writes the dome light for flowChk
                            // 2 as well.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                            // MainWindow.timeOfDay decides the dome level: any value other than 1
                            // writes 0, and exactly 1 writes 100.
                            if (MainWindow.timeOfDay.Value != 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_DOME", 0, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_DOME", 100, 1); }
                            break;
                    }
                    break;
                case ("FLOOD_LIGHTS"):
                    // The flag is set first, so every flood light value passes and writes for any
                    // flowChk.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 25, 1);
                            break;
                        case "MED":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 50, 1);
                            break;
                        case "HIGH":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 75, 1);
                            break;
                        case "MAX":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 100, 1);
                            break;
                        case "SET":
                            // Uses the same time-of-day rule as the dome light. Any value other
                            // than 1 turns the flood light off, and exactly 1 sets it to 25.
                            if (MainWindow.timeOfDay.Value != 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 0, 1); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_FLOOD", 25, 1); }
                            break;
                    }
                    break;
                //control the screen brightness
                case ("INSTRUMENT_BRIGHTNESS"):
                    // Always passes. The brightness presses below also run for flowChk 2, which
                    // takes up to 12 seconds on MAX.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    // INI_CKPT_LT_DU_MASTER_INHIBI is written with 1 before any brightness step.
                    FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_LT_DU_MASTER_INHIBI", 1, 1);

                    //reset down then up.
                    switch (value)
                    {
                        case "LOW":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_INTEG_BRT", 25, 1);
                            // Each level sets the FCU integral brightness to 25, 50, 75 or 100,
                            // then steps the display brightness up 5, 10, 15 or 20 presses from
                            // the floor. LOW therefore blocks for (20 + 5) × 0.3 = 7.5 seconds.
                            SetScreenBrightNess(5);
                            break;
                        case "MED":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_INTEG_BRT", 50, 1);
                            SetScreenBrightNess(10);
                            break;
                        case "HIGH":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_INTEG_BRT", 75, 1);
                            SetScreenBrightNess(15);
                            break;
                        case "MAX":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_INTEG_BRT", 100, 1);
                            SetScreenBrightNess(20);
                            break;
                    }
                    break;


                case ("NAV_LIGHTS"):

                    switch (value)
                    {
                        case "ONE":
                            // ONE is 0, TWO is 1 and OFF is 2, so OFF sits at the top of this
                            // scale.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NAV", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NAV") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TWO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NAV", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NAV") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NAV", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NAV") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("STROBE_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            // OFF is 2, AUTO is 1 and ON is 0, the same reversed order as the
                            // cabin signs.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_STROBE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_STROBE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_STROBE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("LOGO_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_LOGO", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_LOGO") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_LOGO", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_LOGO") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_LOGO", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_LOGO") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("BEACON_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            // A plain on/off item. Both checks compare against the exact value, 0
                            // or 1.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_BEACON", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_BEACON") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_BEACON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_BEACON") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("LANDING_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            // OFF writes 0 and ON writes 1, and each check needs that exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_LANDING") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_LANDING") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("NOSE_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            // OFF is 2, TAXI is 1 and TO is 0. Each check compares against that
                            // exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NOSE", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NOSE") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TAXI":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NOSE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NOSE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_NOSE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_NOSE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("WING_LIGHTS"):

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_WING", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_WING") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_WING", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_LIGHTS_WING") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET passes before anything is read, whatever flowChk is.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                            // The wing light follows timeOfDay. Any value other than 1 turns it
                            // on, and exactly 1 turns it off. Both writes pass 0 as the last
                            // SetLvar argument.
                            if (flowChk == 1) { if (MainWindow.timeOfDay.Value != 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_WING", 1, 0); } else { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_LIGHTS_WING", 0, 0); } }
                            break;
                    }
                    break;
                #endregion
                #region AUTOFLIGHT 

                case ("AUTOPILOT"):
                    switch (value)
                    {
                        case "ON"://the check on was causing too many problems with the always on option for ap1.
                            // The check passes when either autopilot reads engaged. The flow
                            // writes AP1's button through SetLvar without first reading whether
                            // AP1 is engaged.
                            if (flowChk == 2 && (FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") > 0 || FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AP1_BUTTON", 1, 1); }
                            break;
                        case "OFF":
                            // Each engaged autopilot gets one button press through
                            // SetLvarNoValueTest. Disengaged ones are skipped so that a press does
                            // not engage them. The check needs both to read 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1) { if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1); } if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1); } }
                            break;
                        case "AP1_ON":
                            // These four values each handle a single autopilot. The button is
                            // pressed only when that autopilot's state differs from the one asked
                            // for, so running the item twice does not flip it back.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") == 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1); }
                            break;
                        case "AP1_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1); }
                            break;
                        case "AP2_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") == 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1); }
                            break;
                        case "AP2_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ap2_on") > 0) { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1); }
                            break;
                    }
                    break;

                case ("VELOCITY_VECTOR"):
                    switch (value)
                    {
                        case "OFF":
                            // Both velocity vector sides are written, and the check needs both
                            // sides to match.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_VV_LEFT", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_VV_RIGHT", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_VV_LEFT") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_VV_RIGHT") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_VV_LEFT", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_VV_RIGHT", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_VV_LEFT") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_VV_RIGHT") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("SPEED_KNOB"):
                    //AP STATE for management vs selected
                    switch (value)
                    {
                        case "PULL": //Selected
                            // PULL presses the selected-speed button and PUSH presses the managed
                            // one. Both checks read INI_managed_speed, where 0 means selected.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_SELECTED_SPEED_BUTTON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_managed_speed") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "PUSH": //Managed
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_MANAGED_SPEED_BUTTON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_managed_speed") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("ALTITUDE_KNOB"):
                    //Open Climb / Expedite than selected Altitude
                    switch (value)
                    {
                        case "PULL": //Selected
                            // The altitude knob has separate pull and push commands. Both checks
                            // read INI_FCU_ALTITUDE_MODE_COMMAND, where 0 means pulled.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PULL_COMMAND", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FCU_ALTITUDE_MODE_COMMAND") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "PUSH": //Managed
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PUSH_COMMAND", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FCU_ALTITUDE_MODE_COMMAND") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("HEADING_KNOB"):

                    switch (value)
                    {
                        case "PULL": //Selected
                            // The heading knob is checked through INI_FCU_HDG_VS_COMMAND, where 0
                            // passes PULL and any value above 0 passes PUSH.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_SELECTED_HEADING_BUTTON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FCU_HDG_VS_COMMAND") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "PUSH": //Managed
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FCU_MANAGED_HEADING_BUTTON ", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FCU_HDG_VS_COMMAND") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("AIRSPEED"):
                    switch (value)
                    {
                        case "SET":
                            // The departure V2 is parsed from the flight plan text with
                            // CheckStringForInt before flowChk is looked at, so the parse runs on
                            // both paths.
                            int readback1 = Classes.Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepV2);
                            // A speed is set only when the parsed V2 is above 0. The check does
                            // not compare against V2; it passes once the speed dial reads above
                            // 100.
                            if (flowChk == 1) { if (readback1 > 0) { Classes.Controls_Actions.IniBuilds.SetSpeed(readback1); } } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AIRSPEED_DIAL") > 100) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "READBACK":
                            // The dial is read once, and that single reading is used for both the
                            // spoken value and the stored one.
                            double speedDial = FSUIPC.FSUIPCConnection.ReadLVar("INI_AIRSPEED_DIAL");

                            // Formatted with "F0", so the spoken digits have no decimal part.
                            // Speech is awaited before the number is stored.
                            await FSFO_V6.Classes.SoundPlayer.PlayBackChar(speedDial.ToString("F0"), true);
                            // The cast to int drops any fraction. CheckListAndFlows.readback1 then
                            // holds the last dial value spoken.
                            FSFO_V6.Classes.CheckListAndFlows.readback1 = (int)speedDial;
                            break;
                    }
                    break;

                case ("ALTITUDE"):
                    switch (value)
                    {
                        case "SET":
                            // The initial altitude from the performance data is preferred. The
                            // flight plan cruise altitude is used only when the first value does
                            // not parse above 999.
                            int readback1 = Classes.Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepInitAlt);
                            int readback2 = Classes.Utility.CheckStringForInt(Classes.FlightPlan.Data.FltPln_Altitude);
                            // For example, an initial altitude of "5000" sets 5000, while an
                            // unparsed initial altitude with a flight plan altitude of "35000"
                            // sets 35000. If both are 999 or less, nothing is set. The check
                            // passes once the altitude dial reads above 999.
                            if (flowChk == 1) { if (readback1 > 999) { Classes.Controls_Actions.IniBuilds.SetA350Altitude(readback1); } else if (readback2 > 999) { Classes.Controls_Actions.IniBuilds.SetA350Altitude(readback2); } } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_ALTITUDE_DIAL") > 999) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "READBACK":
                            // Works like the airspeed read-back: the dial is read once, spoken
                            // with no decimals and stored as an int in readback1.
                            double altitudeDial = FSUIPC.FSUIPCConnection.ReadLVar("INI_ALTITUDE_DIAL");

                            await FSFO_V6.Classes.SoundPlayer.PlayBackChar(altitudeDial.ToString("F0"), true);
                            FSFO_V6.Classes.CheckListAndFlows.readback1 = (int)altitudeDial;
                            break;
                    }
                    break;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // The runway heading is parsed before its null test. The SetHeading
                            // call runs only when DepRwyHdg is not null, and the check for SET
                            // always passes.
                            int readback1 = Classes.Utility.CheckStringForInt(Classes.FlightPlan.StoredRunwayData.DepRwyHdg);
                            if (flowChk == 1) { if (Classes.FlightPlan.StoredRunwayData.DepRwyHdg != null) { Classes.Controls_Actions.IniBuilds.SetHeading(readback1); } } else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "READBACK":
                            await FSFO_V6.Classes.SoundPlayer.PlayBackChar(FSUIPC.FSUIPCConnection.ReadLVar("INI_HEADING_DIAL").ToString("F0"), true);
                            // The dial is read a second time for the stored value, separately from
                            // the read that was spoken. A change between the two reads would make
                            // them differ.
                            FSFO_V6.Classes.CheckListAndFlows.readback1 = (int)FSUIPC.FSUIPCConnection.ReadLVar("INI_HEADING_DIAL");
                            break;
                    }
                    break;

                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            // A plain on/off item on INI_FD_ON. The ON check accepts any value
                            // above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FD_ON", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FD_ON") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FD_ON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FD_ON") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("AUTO_THROTTLE"):
                    switch (value)
                    {
                        case "OFF":
                            // OFF writes 0 and ARMED writes 1 to INI_AUTOTHROTTLE_ARMED. The ARMED
                            // check accepts any value above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AUTOTHROTTLE_ARMED", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOTHROTTLE_ARMED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARMED":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_AUTOTHROTTLE_ARMED", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOTHROTTLE_ARMED") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("FLAPS"):
                    switch (value)
                    {
                        case "UP":
                            // Flaps use simulator controls, not LVars. Each UP or DOWN press is
                            // followed by a one-second delay. The checks read the flap handle
                            // index, where 0 means up.
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_UP, 0); await Task.Delay(1000); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DOWN":
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_DOWN, 0); await Task.Delay(1000); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            if (flowChk == 1)
                            {
                                // The cold weather path runs only when outside temperature is 0 °C
                                // or below and the user's cold-weather option parses as true. It
                                // awaits ColdWeatherOps.MonitorFlaps and skips the direct setting
                                // below.
                                if (FSFO_V6.Classes.FsuipcMgt.CalculatedData.outSideTempC <= 0 && Classes.Utility.CheckStringForBool(Classes.UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps)) { await Classes.CrewActions.ColdWeatherOps.MonitorFlaps(); }
                                else
                                {
                                    // The departure flap setting is parsed from the performance
                                    // data. Only 1, 2 or 3 sends a flaps control; any other result
                                    // leaves the flaps as they are.
                                    int readback1 = Classes.Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepFlaps);
                                    if (readback1 == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_1, 1); }
                                    else if (readback1 == 2) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_2, 1); }
                                    else if (readback1 == 3) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_3, 1); }


                                }
                            }
                            else if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "COLD_WX":
                            // COLD_WX applies the same 1-to-3 mapping as SET, but without testing
                            // flowChk or temperature, and it never sets the flag.
                            int coldWxFlaps = Classes.Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepFlaps);
                            if (coldWxFlaps == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_1, 1); }
                            else if (coldWxFlaps == 2) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_2, 1); }
                            else if (coldWxFlaps == 3) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_3, 1); }
                            break;
                    }
                    break;
                #endregion

                #region GROUND SPOILERS
                case ("SPOILERS"):
                case ("SPEED_BRAKE"):
                    switch (value)
                    {
                        case "DISARM":
                            // DISARM and ARMED send SPOILERS_ARM_SET with 0 or 1. Their checks
                            // read INI_SPOILERS_ARMED.
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.SPOILERS_ARM_SET, 0); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARMED":
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.SPOILERS_ARM_SET, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            // OFF uses a separate control, and its check reads the spoiler
                            // position kept on MainWindow rather than the armed variable.
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.SPOILERS_OFF, 1); } else if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("PARKING_BRAKE"):
                    switch (value)
                    {
                        case "OFF":
                            // The parking brake control is sent by number with 0 for OFF and 1 for
                            // ON, and only when MainWindow's brake state differs. A one-second
                            // delay follows each send.
                            if (flowChk == 1 && MainWindow.acftParkingBrake.Value > 0)
                            { FSUIPC.FSUIPCConnection.SendControlToFS(67271, 0); await Task.Delay(1000); }
                            else if (flowChk == 2 && MainWindow.acftParkingBrake.Value == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // ON sends the control only while the brake reads 0. The check passes
                            // at any brake value above 0.
                            if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0) { FSUIPC.FSUIPCConnection.SendControlToFS(67271, 1); await Task.Delay(1000); } else if (flowChk == 2 && MainWindow.acftParkingBrake.Value > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion

                #region ENGINES

                case ("THROTTLES"):
                    switch (value)
                    {
                        case "IDLE":
                            // IDLE sends a cut control to each throttle. The check needs both
                            // throttle animation positions at exactly 0.
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_CUT, 1); FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_CUT, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TOGA":
                            // TOGA sends full-throttle controls. The check needs both animation
                            // positions at exactly 100, so a lever resting just short of 100
                            // fails.
                            if (flowChk == 1) { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_FULL, 1); FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_FULL, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 100 && FSUIPC.FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 100) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;


                case ("ENGINE_MODE"):
                    switch (value)
                    {
                        case ("CRANK"):
                            // CRANK, NORM and IGN write 0, 1 and 2 to the ignition knob. Each
                            // check compares against that exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case ("NORM"):
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case ("IGN"):
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case ("SET"):
                            // SET writes nothing and passes for any flowChk.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                case ("ENGINE_MASTER_1"):
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO1_HANDLE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO1_HANDLE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "START":
                            // START passes up front for any flowChk. Only flowChk 1 moves the
                            // master and runs the start.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 1, 1);
                                // The master lever is set before CallEngStart is called. After
                                // that come two blocking waits: up to 45 seconds for combustion on
                                // engine 1 (system 3), then a fixed 45 seconds of EGT monitoring
                                // that only the bypass or kill flag shortens. Together that is up
                                // to about 90 seconds.
                                Classes.Ground_Actions.CallEngStart("1");
                                WaitForAction(45, "Wait For Engine Start", 3);
                                WaitForAction(45, "Montior EGT", 0);
                            }
                            break;


                    }
                    break;

                case ("ENGINE_MASTER_2"):
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO2_HANDLE") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO2_HANDLE") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "START":
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // Engine 2 uses the same sequence with system 4. WriteProfile's
                                // engine start section starts engine 2 before engine 1.
                                FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 1, 1);
                                Classes.Ground_Actions.CallEngStart("2");
                                WaitForAction(45, "Wait For Engine Start", 4);
                                WaitForAction(45, "Montior EGT", 0);
                            }
                            break;
                    }
                    break;
                #endregion


                #region PUBLIC ADDRESS 
                case ("PUBLIC_ADDRESS"):
                    switch (value)
                    {
                        case "ON":
                            // ON writes receive selector 9 on both radio management panels. The
                            // check reads only the first panel.
                            if (flowChk == 1)
                            { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_RECEIVE_SEL", 1, 1); }
                            else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_RMP1_9_RECEIVE_SEL") > 0)
                            { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            // OFF clears selector 9 on both panels. Its check passes when
                            // INI_RMP2_PA_CHANNEL reads 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_RECEIVE_SEL", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_RMP2_PA_CHANNEL") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;


                case "PUBLIC_ADDRESS_CAPT":
                    switch (value)
                    {
                        case "ON":
                            // The captain-only variant writes only the first panel's selector 9.
                            // Its OFF check reads the same INI_RMP2_PA_CHANNEL as the two-panel
                            // item.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_RECEIVE_SEL", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_RMP1_9_RECEIVE_SEL") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_RECEIVE_SEL", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_RMP2_PA_CHANNEL") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case "PUBLIC_ADDRESS_VOL":
                    // The flag is set first, so every volume value passes and writes for any
                    // flowChk. Both panels' channel 9 volume are set to 25, 50, 75 or 100.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_VOLUME", 25, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_VOLUME", 25, 1);
                            break;
                        case "MED":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_VOLUME", 50, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_VOLUME", 50, 1);
                            break;
                        case "HIGH":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_VOLUME", 75, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_VOLUME", 75, 1);
                            break;
                        case "MAX":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_9_VOLUME", 100, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_9_VOLUME", 100, 1);
                            break;
                    }
                    break;

                #endregion

                #region ACAS
                case ("TCAS_MODE"):
                    switch (value)
                    {
                        case "STBY":
                            // STBY, TA and TA_RA write 1, 2 and 3 to INI_tcas_mode_pedestal. 0 is
                            // never written.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TA":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TA_RA":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 3, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 3) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                case ("TCAS_TRAFFIC"):
                    switch (value)
                    {
                        case "NORM":
                            // NORM, ABV and BLW write 1, 2 and 3 to INI_tcas_mode, and each check
                            // compares against that exact value.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ABV":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "BLW":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_tcas_mode", 3, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_tcas_mode") == 3) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }

                    break;
                #endregion

                #region WEATHER RADAR
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ON":
                            // Power and system selection are separate variables. ON and OFF drive
                            // INI_WXR_ON, while ONE and TWO write 1 or 2 to INI_WXR_SYS.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WXR_ON", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WXR_ON") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ONE":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WXR_SYS", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WXR_SYS") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WXR_ON", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WXR_ON") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TWO":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_WXR_SYS", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_WXR_SYS") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;
                #endregion

                case ("COCKPIT_DOOR"):
                    switch (value)
                    {
                        case "UNLOCKED":
                            // UNLOCKED is 2, NORM is 1 and LOCKED is 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_DOOR", 2, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "NORM":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_DOOR", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 1) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "LOCKED":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CKPT_DOOR", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;


                #region mcdu and the rest
                case ("RUDDER_TRIM"):
                    switch (value)
                    {
                        case "CHECKED":
                            // CHECKED passes without reading or writing anything.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                        case "RESET":
                            // flowChk 2 passes RESET without reading the trim. flowChk 1 writes
                            // RUDDER_TRIM_RESET_REQ.
                            if (flowChk == 2)
                            {
                                FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                            }
                            else if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("RUDDER_TRIM_RESET_REQ", 1, 0); }
                            break;
                    }
                    break;

                case ("RADIO_PANEL"):
                    switch (value)
                    {
                        case "CHECKED":
                            // CHECKED passes for any flowChk. SET and OFF below pass on flowChk 2
                            // without reading the panels.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                        case "SET":
                            // SET turns on receive selectors 1, 2, 8 and 11 on both panels, and
                            // OFF clears the same eight. Both run only for flowChk 1.
                            if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break; }
                            else if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_1_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_2_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_8_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_11_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_1_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_2_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_8_RECEIVE_SEL", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_11_RECEIVE_SEL", 1, 1); }
                            break;
                        case "OFF":
                            if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break; }
                            else if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_1_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_2_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_8_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP1_11_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_1_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_2_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_8_RECEIVE_SEL", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_RMP2_11_RECEIVE_SEL", 0, 1); }
                            break;
                    }
                    break;
                case ("M_C_D_U_PAGE"):
                    // The MCDU page is never read back, so flowChk 2 always passes.
                    if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break; }
                    else
                    {
                        // Stays 0 for any page name not listed, and that 0 is still written to
                        // INI_FMC_PAGE2.
                        int eventValue = 0;
                        switch (value)
                        {
                            case "FMS": eventValue = 4; break;
                            case "ATC": eventValue = 46; break;
                            case "SURV": eventValue = 60; break;
                            case "CHK": eventValue = 58; break;
                            case "FCU": eventValue = 67; break;
                        }
                        // Written for every flowChk other than 2. FMS, ATC, SURV, CHK and FCU map
                        // to the fixed event numbers above.
                        FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FMC_PAGE2", eventValue, 1);
                    }
                    break;
                #endregion
                #region PRE-DEP TESTS

                case "C_V_R_TEST":
                    // The test items below set the flag before their switch, so they pass for any
                    // flowChk, and a TEST value runs the test for flowChk 2 as well.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "TEST":
                            // The test variable is raised, held for a five-second countdown, then
                            // cleared. The raise and the clear pass different last arguments, 0
                            // and 1.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CVR_TEST ", 1, 0);

                            WaitForAction(5, "secs until CVR test is completed", 0);

                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CVR_TEST ", 0, 1);
                            break;
                    }
                    break;



                case "OXYGEN_TEST":
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "TEST":

                            // The hatch is opened and the blinker written before the wait. After
                            // the wait the blinker is written again and the hatch closed, so the
                            // hatch is always left shut.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OXYTEST_HATCH_FO ", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OXYTEST_BLINKER_FO ", 1, 0);
                            WaitForAction(5, "secs until Oxygen Test is completed", 0);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OXYTEST_BLINKER_FO ", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_OXYTEST_HATCH_FO ", 0, 1);
                            break;
                    }
                    break;

                case "FIRE_TEST":
                    // Raises INI_FIRE_TEST for a five-second countdown and then clears it. The
                    // bypass key cuts only the countdown and still clears the test.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "TEST":
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FIRE_TEST", 1, 0);

                            WaitForAction(5, "secs until Fire Test to Complete", 0);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FIRE_TEST", 0, 1);
                            break;
                    }
                    break;

                case "LIGHTS_TEST":
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "TEST":
                            // The annunciator switch goes to 0 for the test and back to 1
                            // afterwards, so 1 is the position it is left in.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 0, 0);

                            WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 1, 1);
                            break;
                    }
                    break;
                case "BATTERY_TEST":
                    // Shows the DC electrical page, switches all four batteries off, then steps
                    // the voltage selector through 3, 2, 0 and 1. If any battery reads under 26
                    // volts, it asks for a replacement and waits. The batteries are switched back
                    // on at the end in either case.
                    FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "TEST":
                            // The five-second pause comes before anything is switched, so the
                            // prompt shows before the batteries go off.
                            WaitForAction(5, "Checking Battery Voltage, Standby", 0);
                            SetEcamPage("EL_DC");
                            // Batteries go off in the order 2, EMER2, EMER1, 1, the reverse of the
                            // order they are turned back on below.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_2_SWITCH", 0, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER2_SWITCH", 0, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER1_SWITCH", 0, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_1_SWITCH", 0, 1);
                            // Each step of the voltage selector passes 3 as the last SetLvar
                            // argument. The sequence ends on position 1.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATT_VOLTAGE_SELECTOR", 3, 3);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATT_VOLTAGE_SELECTOR", 2, 3);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATT_VOLTAGE_SELECTOR", 0, 3);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATT_VOLTAGE_SELECTOR", 1, 3);

                            //RECALL BATTERY AND WAIT FOR USER TO Repalce Battery
                            if (FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_1_VOLTAGE") < 26 || FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_2_VOLTAGE") < 26 || FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER1_VOLTAGE") < 26 || FSUIPC.FSUIPCConnection.ReadLVar("INI_BATTERY_EMER2_VOLTAGE") < 26)
                            {
                                // The voltages are read with all four battery switches still off.
                                // The spoken request is awaited before the wait starts.
                                await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_Battery.wav", 0, "Can you ask the ground crew to replace the batteries.");
                                // System 11 ends this wait only when all four voltages read above
                                // 25 together, or when the user bypasses it after up to 120
                                // seconds.
                                WaitForAction(120, "Replace Batteries via EFB > Maintenance > Replace All Batteries", 11);

                            }

                            // Batteries come back on in the order 1, EMER1, EMER2, 2, the same
                            // order the BATTERIES ON flow uses, whatever the voltage result.
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_1_SWITCH", 1, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER1_SWITCH", 1, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_EMER2_SWITCH", 1, 1);
                            FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_BATTERY_2_SWITCH", 1, 1);



                            break;
                    }
                    break;


                case "SYSTEM_CHECKS":
                    // The checks run only for flowChk values other than 2. flowChk 2 passes
                    // without reading anything, so a flow must run first for the steps below to
                    // happen.
                    if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break; }
                    else
                    {
                        //Cabin Pressure
                        SetEcamPage("DOOR");
                        // The DOOR page shows for a fixed five seconds, which only the bypass or
                        // kill flag shortens.
                        WaitForAction(5, "Checking OXY PSI", 0);

                        //Hdydraulics
                        SetEcamPage("HYD");
                        // The hydraulic page shows for a fixed 10 seconds before the reservoirs
                        // are read, so the test below uses values read after that pause.
                        WaitForAction(10, "Checking HYD PSI", 0);

                        // A reservoir under 35 on either side triggers the service request. System
                        // 9 then waits for both sides to read above 34.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_HYD_1_RSV_LEVEL") < 35 || FSUIPC.FSUIPCConnection.ReadLVar("INI_HYD_2_RSV_LEVEL") < 35)
                        {
                            // The spoken request is awaited before the 120-second service wait.
                            await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_Hyd.wav", 0, "Can you ask the ground crew to service the hydraulics.");

                            WaitForAction(120, "Service Hydraulics via EFB > Maintenance > Service Hydraulics ", 9);

                        }


                        //Engines
                        SetEcamPage("ENG");

                        //Service Engines
                        FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FADEC1_GND_POWER_STATE", 1, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FADEC2_GND_POWER_STATE", 1, 1); WaitForAction(10, "Checking OIL QT", 0);
                        // FADEC ground power is switched on for both engines before the 10-second
                        // wait and the oil reading. Either engine under 15 triggers the service
                        // request and a wait on system 10.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG1_OIL_QUANTITY") < 15 || FSUIPC.FSUIPCConnection.ReadLVar("INI_ENG2_OIL_QUANTITY") < 15)
                        {
                            await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_Oil.wav", 0, "Can you ask the ground crew to service the engines.");
                            WaitForAction(120, "Service Engines via EFB > Maintenance > Service Engines ", 10);

                        }
                        // FADEC ground power is switched back off whether or not oil service was
                        // requested. The ECAM returns to the DOOR page, where this check started.
                        FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FADEC1_GND_POWER_STATE", 0, 1); FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_FADEC2_GND_POWER_STATE", 0, 1);
                        SetEcamPage("DOOR");

                    }
                    break;

                // The configuration check runs before value or flowChk is looked at. It needs
                // spoilers armed, seatbelt signs not at 2 (OFF in this encoding), flap handle
                // above 0 and autobrake armed, all at the same moment.
                case "TAKEOFF_CONFIG_TEST":
                    //added take off config check to checks
                    if (FSUIPC.FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") != 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_ARMED") > 0)
                    { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; } //This checks all conditions needed				
                    // The ECAM takeoff config button is pushed after the check, so the push cannot
                    // change the result of this call.
                    if (value == "TEST") { FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("PUSH_ECAM_TOCONFIG", 1, 1); }
                    break;

                #endregion

                case ("CHOCKS"):
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED writes 0 and SET writes 1. The SET check accepts any value
                            // above 0.
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CHOCKS_ENABLED", 0, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") == 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            if (flowChk == 1) { FSFO_V6.Classes.FsuipcMgt.SetLvar("INI_CHOCKS_ENABLED", 1, 1); } else if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") > 0) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case ("ECAM_PAGE"):
                    // value goes straight to SetEcamPage on flowChk 1, so "CLR" triggers a clear
                    // push there. Names SetEcamPage does not list write page 0.
                    if (flowChk == 2) { FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; }
                    else if (flowChk == 1) { SetEcamPage(value); }
                    break;

                case ("ECAM_STATUS"):
                    switch (value)
                    {
                        case "CHECKED":
                            // CHECKED passes without reading anything.
                            FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                        case "PRESS":
                            // PRESS pushes the status button and passes for any flowChk, so
                            // flowChk 2 also sends a push.
                            FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("PUSH_ECAM_STS", 1, 1); FSFO_V6.Classes.CheckListAndFlows._isCheckListItemSet = true; break;
                    }
                    break;

            }
        }

        //Flow Profile

        public static String ProfileOptions()
        {
            //Checklists
            String options = 
            "External_Power;Off,On,Removed;Yes\n" +
            "Ground_Power_Unit;Off,On,Disconnected;Yes\n" +
            "A_P_U;Off,On;Yes\n" +
            "A_P_U_Generator;Off,On;Yes\n" +
            "A_P_U_Bleed;Off,On;Yes\n" +
            "Batteries;Off,On;Yes\n" +
            "ADIRS_Selectors;Off,Nav,ATT;Yes\n" +
            "Engine_Anti_Ice;Off,On,Set;Yes\n" +
            "Wing_Anti_Ice;Off,On,Set;Yes\n" +
            "Crew_Oxygen_Supply;Off,On;Yes\n" +
            "X_Bleed;Close,Auto,Open;Yes\n" +
            "Packs;Off,On,Set;Yes\n" +
            "Air_Flow;Man,Low,Norm,Hi;Yes\n" +
            "Evac;CAPT,PURS;Yes\n" +
            "Air_Temperature;Low,Med,High,Max;Yes\n" +
            "Cargo_Temperature;Low,Med,High,Max;Yes\n" +
            "Wipers;Off,Slow,Fast;Yes\n" +
            "Ground_Control;Off,On;Yes\n" +
            "Seatbelt_Signs;Off,Auto,On;Yes\n" +
            "Velocity_Vector;Off,On;Yes\n" +
            "Smoking_Signs;Off,Auto,On;Yes\n" +
            "No_Mobile_Signs;Off,Auto,On;Yes\n" +
            "Emergency_Exit;Off,Arm,On;Yes\n" +
            "Gear;Up,Down;Yes\n" +
            "Auto_Brakes;Off,RTO,BTV,Armed;Yes\n" +
            "Brake_Fan;Off,On;Yes\n" +
            "Air_Data;Capt,Auto,FO;Yes\n" +
            "Fuel_Pumps;Off,On;Yes\n" +
            "FMS_Selector;ON_2,Norm,ON_1;Yes\n" +
            "Anti_Skid;Off,On;Yes\n" +
            "Captains_Chrono;Set;Yes\n" +
            "First_Officers_Chrono;Set;Yes\n" +
            "Baro_Selector;IN,HPA;Yes\n" +
            "Public_Address;Off,On,Set;Yes\n" +
            "Public_Address_Capt;Off,On,Set;Yes\n" +
            "Public_Address_Vol;Low,Med,High,Max;Yes\n" +
            "EFIS_Filter;CSTR,VOR,WX,TERR,TRAF,NDB,ARPT;Yes\n" +
            "EFIS_Mode;LS,VOR,NAV,ARC,PLN;Yes\n" +
            "EFIS_Range;10,20,40,80,160,320,640;Yes\n" +
            "Cockpit_Lights;Off,On,Set;Yes\n" +
            "Flood_Lights;Low,Med,High,Max;Yes\n" +
            "Instrument_Brightness;Low,Med,High,Max;Yes\n" +
            "Nav_Lights;Off,One,Two;Yes\n" +
            "Strobe_Lights;Off,Auto,On;Yes\n" +
            "Logo_Lights;Off,Auto,On;Yes\n" +
            "Beacon_Lights;Off,On;Yes\n" +
            "Landing_Lights;Off,On;Yes\n" +
            "Nose_Lights;Off,Taxi,TO;Yes\n" +
            "Wing_Lights;Off,On,Set;Yes\n" +
            "Speed_Knob;Pull,Push;Yes\n" +
            "Altitude_Knob;Push,Pull;Yes\n" +
            "Heading_Knob;Push,Pull;Yes\n" +
            "Altitude;Set,Readback;Yes\n" +
            "Heading;Set,Readback;Yes\n" +
            "Airspeed;Set,Readback;Yes\n" +
            "Flight_Directors;Off,On;Yes\n" +
            "AutoPilot;Off,On,AP1_ON,AP1_OFF,AP2_ON,AP2_OFF;Yes\n" +
            "Auto_Throttle;Off,Armed;Yes\n" +
            "Flaps;Up,Down,Set;Yes\n" +
            "Spoilers;Disarm,Armed,Off;Yes\n" +
            "Speed_Brake;Disarm,Armed,Off;Yes\n" +
            "Parking_Brake;On,Off;Yes\n" +
            "Throttles;Idle,Toga;Yes\n" +
            "Engine_Mode;Crank,Norm,Ign,Set;Yes\n" +
            "Engine_Master_1;Off,On,Start;Yes\n" +
            "Engine_Master_2;Off,On,Start;Yes\n" +
            "TCAS_Mode;Stby,TA,TA_RA;Yes\n" +
            "TCAS_Traffic;Norm,Abv,Blw;Yes\n" +
            "Weather_Radar;One,Off,Two,On;Yes\n" +
            "Cockpit_Door;Unlocked,Norm,Locked;Yes\n" +
            "Rudder_Trim;Checked,Reset;Yes\n" +
            "Radio_Panel;Checked,Set,Off;Yes\n" +
            "M_C_D_U_Page;FMS,ATC,SURV,CHK,FCU;Yes\n" +
            "C_V_R_Test;Test,Completed;Yes\n" +
            "Fire_Test;Test,Completed;Yes\n" +
            "Lights_Test;Test,Completed;Yes\n" +
            "Battery_Test;Test,Completed;Yes\n" +
            "Oxygen_Test;Test,Completed;Yes\n" +
            "System_Checks;Checked,Completed;Yes\n" +
            "Takeoff_Config_Test;Test,Completed;Yes\n" +
            "Chocks;Set,Removed;Yes\n" +
            "Probe_Window_Heat;Off,Auto;Yes\n" +
            "ECAM_Page;Eng,Hyd,EL_DC,EL_AC,Bleed,Cond,Press,Fuel,APU,F-CTL,Door,Wheel;Yes\n" +
            "ECAM_Status;Checked,Press;Yes";

            // Each line is item;values;Yes, and the values are comma-separated in mixed case. The
            // last line has no trailing newline, so a reader splitting on "\n" gets no empty final
            // entry.
            return options;
        }
        /// <summary>
        /// Builds the default profile text, asks four or more yes/no questions and then edits the
        /// text. Realistic crew coordination turns selected flow items into Capt_Actions entries.
        /// Declining briefings or safety and boarding removes those lines through RemoveLine. The
        /// ground services answers either switch MSFS entries to GSX or remove them. The text is
        /// returned as one string.
        /// </summary>
        public static String WriteProfile()
        {
            // Every question is asked before any editing starts, so the answers cannot depend on
            // the profile text.
            bool useRealisticCrew = Classes.Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform." , "FSFO Confirm");
            bool useSafetyAndBoarding = Classes.Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool useBriefings = Classes.Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool useGroundServices = Classes.Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            // GSX and hideGSXMenu default to false. They are asked only when ground services are
            // wanted, and the menu question only when GSX is chosen.
            bool GSX = false;
            bool hideGSXMenu = false;
            if (useGroundServices)
            {
                GSX = Classes.Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (GSX)
                {
                    hideGSXMenu = Classes.Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // After two header lines, each entry is section;kind;item;value. Sections run 1 to 13,
            // plus 100 for the continuation block. Kind is 1 or 2, the same two values
            // FlowAndChecklistActions takes as flowChk.
            String profileText =
            "type;AIRBUS;;\n" +
            "user;;;\n" +
            //Initial Clean
            "1;1;GSX_Menu;HIDE\n" +
            "1;1;Jetway_Connect;MSFS\n" +
            "1;1;Engine_Master_1;OFF\n" +
            "1;1;Engine_Master_2;OFF\n" +
            "1;1;Engine_Mode;NORM\n" +
            "1;1;Throttles;IDLE\n" +
            "1;1;Parking_Brake;ON\n" +
            "1;1;Spoilers;OFF\n" +
            "1;1;Flaps;UP\n" +
            "1;1;Gear;DOWN\n" +
            "1;1;Wipers;OFF\n" +
            //Main Power
            "1;1;Batteries;ON\n" +
            "1;1;Ground_Power_Unit;ON\n" +
            "1;1;Cockpit_Lights;SET\n" +
            "1;1;Flood_Lights;SET\n" +
            "1;1;Battery_Test;TEST\n" +
            "1;1;Doors;FWD_L\n" +
            "1;1;Instrument_Brightness;HIGH\n" +
            //Crew Oxygen            
            "1;1;Crew_Oxygen_Supply;ON\n" +
            //IRS                    
            "1;1;Ground_Control;ON\n" +
            "1;1;ADIRS_Selectors;NA\n" +
            //Cockpit Preparation
            "1;1;Strobe_Lights;AUTO\n" +
            "1;1;Beacon_Lights;OFF\n" +
            "1;1;Nav_Lights;ONE\n" +
            "1;1;Logo_Lights;AUTO\n" +
            "1;1;Wing_Lights;OFF\n" +
            "1;1;Seatbelt_Signs;ON\n" +
            "1;1;Smoking_Signs;AUTO\n" +
            "1;1;No_Mobile_Signs;AUTO\n" +
            "1;1;Emergency_Exit;ARM\n" +
            "1;1;Lights_Test;TEST\n" +
            "1;1;Fire_Test;TEST\n" +
            "1;1;Oxygen_Test;TEST\n" +
            //Energy
            "1;1;A_P_U;ON\n" +
            "1;1;A_P_U_Bleed;ON\n" +
            "1;1;X_Bleed;AUTO\n" +
            "1;1;Air_Flow;NORM\n" +
            "1;1;Air_Temperature;MED\n" +
            "1;1;Fuel_Pumps;ON\n" +
            "1;1;Cargo_Temperature;MED\n" +
            "1;1;C_V_R_Test;TEST\n" +
            //Navigation
            "1;1;Air_Data;AUTO\n" +
            "1;1;FMS_Selector;NORM\n" +
            "1;1;Anti_Skid;ON\n" +
            "1;1;Radio_Panel;SET\n" +
            //Cabin Preparation
            "1;1;Cockpit_Door;NORM\n" +
            "1;1;System_Checks;CHECKED\n" +
            "1;1;Catering;MSFS\n" +
            "1;1;Walk_Around;LONG\n" +
            "1;1;Boarding_Music;START\n" +
            "1;1;Boarding;MSFS\n" +
            "1;1;Baro_Selector;IN\n" +
            "1;1;Altimeters;SET\n" +
            "1;1;EFIS_Mode;ARC\n" +
            "1;1;EFIS_Range;40\n" +
            "1;1;Speed_Knob;PUSH\n" +
            "1;1;Heading_Knob;PUSH\n" +
            "1;1;Flight_Directors;ON\n" +
            "1;1;Altitude;SET\n" +
            "1;1;Altitude_Knob;PUSH\n" +
            "1;1;ECAM_Page;DOOR\n" +
            "1;1;M_C_D_U_Page;CHK\n" +
            "1;1;Departure_Briefing;READBACK\n" +
            "1;1;Wait_For_System;SEATBELT_ON\n" +
            "1;1;Wait_For_Checklist;ASK\n" +
            //Departure Clearance
            "1;1;Capt_Actions;IFR CLEARANCE\n" + 
            "1;1;Capt_Actions;**PRGM MCDU**\n" +
            //pre-push
            "1;2;Gear_Pin;REMOVED\n" +
            "1;2;Fuel;READBACK\n" +
            "1;2;Seatbelt_Signs;ON\n" +
            "1;2;Altimeters;READBACK\n" +

            //Departure Preparation
            "2;1;Jetway_Disconnect;MSFS\n" +
            "2;1;Boarding_Music;STOP\n" +            
            "2;1;Loadsheet;CONFIRM\n" +
            "2;1;Safety_Message;PLAY\n" +
            "2;1;Payload;CONFIRM\n" +
            "2;1;Ground_Power_Unit;OFF\n" +
            "2;1;Ground_Power_Unit;DISCONNECTED\n" +
            "2;1;Beacon_Lights;ON\n" +
            "2;1;Throttles;IDLE\n" +
            "2;1;Parking_Brake;ON\n" +
            "2;1;Chocks;REMOVED\n" +
            "2;1;Slides;ARMED\n" +
            "2;1;M_C_D_U_Page;CHK\n" +
            "2;1;Capt_Actions;TAXI CLEARANCE\n" +
            "2;1;Capt_Actions;START ACARS\n" +
            "2;1;Capt_Actions;SET XPNDR\n" +
            "2;1;GSX_Menu;UNHIDE\n" +
            "2;1;Pushback;GSX\n" +
            //pre-push
            "2;2;Parking_Brake;ON\n" +
            "2;2;Takeoff_Speeds;READBACK\n" +
            "2;2;Slides;ARMED\n" +
            "2;2;Beacon_Lights;ON\n" +
            "2;2;Memo;CHECKED\n" +

            //Engine Start
            "3;1;A_P_U_Bleed;ON\n" +
            "3;1;Engine_Mode;IGN\n" +
            "3;1;Standby;12\n" +
            "3;1;Engine_Master_2;START\n" +
            "3;1;Engine_Master_1;START\n" +

            //Taxi
            "4;1;GSX_Menu;HIDE\n" +
            "4;1;Confirm_Engine_Start;MSFS\n" +
            "4;1;Engine_Mode;NORM\n" +
            "4;1;A_P_U_Bleed;OFF\n" +
            "4;1;Wing_Anti_Ice;SET\n" +
            "4;1;Engine_Anti_Ice;SET\n" +
            "4;1;A_P_U;OFF\n" +
            "4;1;Nose_Lights;TAXI\n" +
            "4;1;Spoilers;ARMED\n" +
            "4;1;Rudder_Trim;RESET\n" +
            "4;1;Flaps;SET\n" +
            "4;1;ECAM_Status;PRESS\n" +
            "4;1;Cockpit_Lights;OFF\n" +
            //Set Trim and Taxi Clearance
            "4;1;Capt_Actions;SET TRIM\n" +
            "4;1;Capt_Actions;GET TAXI CLEARANCE\n" +
            "4;2;Anti_Ice;SET\n" +
            "4;2;Flight_Control_Test;CHECKED\n" +
            "4;2;Trim;SET\n" +
            "4;2;Ground_Clearance;RECEIVED\n" +


            //Before Takeoff            
            "5;1;Auto_Brakes;RTO\n" +
            "5;1;Takeoff_Config_Test;TEST\n" +
            "5;2;Flaps;SET\n" +
            "5;2;Radar;ON\n" +
            "5;2;Seatbelt_Signs;ON\n" +
            "5;2;Spoilers;ARMED\n" +
            "5;2;Flaps;SET\n" +
            "5;2;Auto_Brakes;RTO\n" +
            "5;2;Takeoff_Config_Test;COMPLETED\n" +


            //Climb
            "6;1;Packs;SET\n" +
            "6;1;Landing_Lights;ON\n" +
            "6;1;Nose_Lights;TO\n" +
            "6;1;ECAM_Page;STATUS\n" +
            "6;2;Cabin_Crew;NOTIFIED\n" +
            "6;2;Takeoff_Runway;Confirmed\n" +
            "6;2;Packs;SET\n" +


            //Cruise
            "7;1;Spoilers;DISARM\n" +
            "7;1;Nose_Lights;TAXI\n" +


            //Descent & Approach
            "8;1;Auto_Brakes;BTV\n" +
            "8;1;Seatbelt_Signs;ON\n" +
            "8;1;Approach_Briefing;READBACK\n" +


            //Minimums
            "9;1;EFIS_Mode;LS\n" +
            "9;1;EFIS_Range;20\n" +
            "9;2;Altimeters;READBACK\n" +
            "9;2;Seatbelt_Signs;ON\n" +
            "9;2;Minimums;READBACK\n" +
            "9;2;Auto_Brakes;BTV\n" +
            "9;2;Engine_Mode;SET\n" +


            //Go Around 
            "10;1;Missed_Altitude;SET\n" +
            "10;1;Spoilers;ARMED\n" +
            "10;1;ECAM_Memo;LANDING_NO_BLUE\n" +
            "10;2;Seatbelt_Signs;ON\n" +
            "10;2;Gear;DOWN\n" +
            "10;2;Speed_Brake;ARMED\n" +
            "10;2;Flaps;SET\n" +


            //Landing
            "11;1;Weather_Radar;OFF\n" +
            "11;1;Flaps;UP\n" +
            "11;1;A_P_U;ON\n" +
            "11;1;Engine_Anti_Ice;OFF\n" +
            "11;1;Wing_Anti_Ice;OFF\n" +
            "11;1;Spoilers;OFF\n" +
            "11;1;Landing_Lights;OFF\n" +
            "11;1;Strobe_Lights;OFF\n" +
            "11;1;Nose_Lights;TAXI\n" +


            //Parking
            "12;1;Parking_Brake;ON\n" +
            "12;1;A_P_U_Generator;ON\n" +
            "12;1;A_P_U_Bleed;ON\n" +
            "12;1;Engine_Master_1;OFF\n" +
            "12;1;Engine_Master_2;OFF\n" +
            "12;1;Wait_For_System;ENG_OFF\n" +
            "12;1;Standby;5\n" +
            "12;1;Chocks;SET\n" +
            "12;1;Jetway_Connect;MSFS\n" +
            "12;1;Cockpit_Lights;SET\n" +
            "12;1;Beacon_Lights;OFF\n" +
            "12;1;Wing_Lights;OFF\n" +
            "12;1;Nose_Lights;OFF\n" +
            "12;1;Engine_Anti_Ice;OFF\n" +
            "12;1;Wing_Anti_Ice;OFF\n" +
            "12;1;Fuel_Pumps;OFF\n" +
            "12;1;Seatbelt_Signs;OFF\n" +
            "12;1;TCAS_Mode;STBY\n" +
            "12;1;Wait_For_System;SEATBELT_OFF\n" +
            "12;1;Deboarding;MSFS\n" +
            //Arrival Checklist - Required Before doors are opened by user.
            "12;1;Capt_Actions;SET XPNDR\n" +
            "12;2;Parking_Brake;ON\n" +
            "12;2;Engines;OFF\n" +
            "12;2;Wing_Lights;OFF\n" +
            "12;2;Fuel_Pumps;OFF\n" +            


            "13;2;Takeoff_Runway;CHECKED\n" +
            "13;2;Flaps;SET\n" +
            "13;2;Takeoff_Speeds;READBACK\n" +
            "13;2;Altitude;READBACK\n" +



            //CONTINUATION PROFILE - USES CURRENT ULTIMATE PROFILE BUT ONLY THAT SECTION 
            "100;1;Walk_Around;LONG\n" +
            "100;1;Boarding_Music;START\n" +
            "100;1;Boarding;MSFS\n" +
            "100;1;Baro_Selector;IN\n" +
            "100;1;Altimeters;SET\n" +
            "100;1;EFIS_Mode;ARC\n" +
            "100;1;EFIS_Range;40\n" +
            "100;1;Speed_Knob;PUSH\n" +
            "100;1;Heading_Knob;PUSH\n" +
            "100;1;Flight_Directors;ON\n" +
            "100;1;Altitude;SET\n" +
            "100;1;Altitude_Knob;PUSH\n" +
            "100;1;ECAM_Page;DOOR\n" +
            "100;1;M_C_D_U_Page;CHK\n" +
            "100;1;Departure_Briefing;READBACK\n" +
            "100;1;Wait_For_System;SEATBELT_ON\n" +
            "100;1;Wait_For_Checklist;ASK\n" +
            //Departure Clearance
            "100;1;Capt_Actions;IFR CLEARANCE\n" +
            "100;1;Capt_Actions;**PRGM MCDU**\n" +
            //pre-push
            "100;2;Gear_Pin;REMOVED\n" +
            "100;2;Fuel;READBACK\n" +
            "100;2;Seatbelt_Signs;ON\n" +
            "100;2;Altimeters;READBACK";



            // Turns any Windows line endings into bare "\n", so the whole-line removals in
            // RemoveLine, which look for the line followed by "\n", match every line but the last.
            profileText = profileText.Replace("\r\n", "\n");

            // Each Replace is a plain substring match over the whole text, and it changes every
            // occurrence. For example, "2;1;Parking_Brake;ON" also matches inside
            // "12;1;Parking_Brake;ON" and gives the same result that the section 12 replacement
            // does.
            if (useRealisticCrew)
            {
                // The walk-around becomes a captain's action in both section 1 and the
                // continuation section, so the two blocks stay alike.
                profileText = profileText.Replace("1;1;Walk_Around;LONG", "1;1;Capt_Actions;WALK AROUND");
                // Only the section 1 flow entry changes. The kind 2 seatbelt entries for
                // checklists stay as they are.
                profileText = profileText.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN ON");
                profileText = profileText.Replace("100;1;Walk_Around;LONG", "100;1;Capt_Actions;WALK AROUND");

                profileText = profileText.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");
                profileText = profileText.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES IDLE");
                profileText = profileText.Replace("2;1;Parking_Brake;ON", "2;1;Capt_Actions;PARKING BRAKE ON");

                // In section 4, the engine mode, anti-ice, nose light and APU items become
                // captain's actions, and their values become readable phrases.
                profileText = profileText.Replace("4;1;Engine_Mode;NORM", "4;1;Capt_Actions;ENGINE MODE NORM");
                profileText = profileText.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE SET");
                profileText = profileText.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE SET");
                profileText = profileText.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHTS TAXI");
                profileText = profileText.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                profileText = profileText.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");

                profileText = profileText.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                profileText = profileText.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHTS TO");

                profileText = profileText.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");
                profileText = profileText.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                profileText = profileText.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                profileText = profileText.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHTS TAXI");

                // In parking, the brake, engine masters, external lights and seatbelt sign become
                // captain's actions. Fuel pumps, chocks and the other section 12 items stay as
                // flow items.
                profileText = profileText.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                profileText = profileText.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                profileText = profileText.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                profileText = profileText.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                profileText = profileText.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                profileText = profileText.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                profileText = profileText.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            // Without briefings, the departure briefing is removed from section 1 and from the
            // continuation block, and the approach briefing from section 8.
            if(!useBriefings)
            {
                RemoveLine(ref profileText, "1;1;Departure_Briefing;READBACK");
                RemoveLine(ref profileText, "8;1;Approach_Briefing;READBACK");
                RemoveLine(ref profileText, "100;1;Departure_Briefing;READBACK");
            }

            // Removes both Boarding_Music START lines, the section 2 STOP line and the safety
            // message. These removals do not touch Boarding itself.
            if(!useSafetyAndBoarding)
            {
                RemoveLine(ref profileText, "1;1;Boarding_Music;START");
                RemoveLine(ref profileText, "100;1;Boarding_Music;START");
                RemoveLine(ref profileText, "2;1;Safety_Message;PLAY");
                RemoveLine(ref profileText, "2;1;Boarding_Music;STOP");                    
            }

            // Three outcomes. With GSX, the MSFS service entries change to GSX and the menu hide
            // lines are kept only if hiding was chosen. With MSFS services, the GSX menu and
            // pushback lines are removed. With no ground services, every service line is removed.
            if (useGroundServices)
            {
                if(GSX)
                {
                    // Each service entry swaps its MSFS value for GSX, including the continuation
                    // boarding and the arrival jetway and deboarding. The GSX pushback line is
                    // already present.
                    profileText = profileText.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    profileText = profileText.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    profileText = profileText.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    profileText = profileText.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    profileText = profileText.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    profileText = profileText.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    profileText = profileText.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    profileText = profileText.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                    // When the menu is not to be hidden, both HIDE lines are removed. The section
                    // 2 UNHIDE line stays.
                    if (!hideGSXMenu)
                    {
                        RemoveLine(ref profileText, "1;1;GSX_Menu;HIDE");                        
                        RemoveLine(ref profileText, "4;1;GSX_Menu;HIDE");
                    }                    
                }
                else
                {
                    // MSFS services keep their jetway, catering, boarding and deboarding lines.
                    // Only the GSX menu lines and GSX pushback are removed.
                    RemoveLine(ref profileText, "1;1;GSX_Menu;HIDE");
                    RemoveLine(ref profileText, "2;1;GSX_Menu;UNHIDE");
                    RemoveLine(ref profileText, "2;1;Pushback;GSX");
                    RemoveLine(ref profileText, "4;1;GSX_Menu;HIDE");
                }
            }
            else
            {
                // With no ground services, all service lines are removed, among them the section 4
                // engine start confirmation and both jetway connections.
                RemoveLine(ref profileText, "1;1;GSX_Menu;HIDE");
                RemoveLine(ref profileText, "1;1;Jetway_Connect;MSFS");
                RemoveLine(ref profileText, "1;1;Catering;MSFS");
                RemoveLine(ref profileText, "1;1;Boarding;MSFS");
                RemoveLine(ref profileText, "100;1;Boarding;MSFS");
                RemoveLine(ref profileText, "2;1;Jetway_Disconnect;MSFS");
                RemoveLine(ref profileText, "2;1;GSX_Menu;UNHIDE");
                RemoveLine(ref profileText, "2;1;Pushback;GSX");
                RemoveLine(ref profileText, "4;1;GSX_Menu;HIDE");
                RemoveLine(ref profileText, "4;1;Confirm_Engine_Start;MSFS");
                RemoveLine(ref profileText, "12;1;Jetway_Connect;MSFS");
                RemoveLine(ref profileText, "12;1;Deboarding;MSFS");
            }

            // The text keeps its two header lines. Lines removed by RemoveLine leave no blank
            // lines, except where the removed line was the last one.
            return profileText;

        }
        /// <summary>
        /// Removes every copy of line from s, changing the caller's string through ref.
        /// </summary>
        internal static void RemoveLine(ref String s, String line)
        {
            // Matching line plus its newline first removes whole lines without leaving a blank
            // line behind.
            s = s.Replace(line + "\n", "");
            // The second pass catches a copy with no newline after it, which happens only for the
            // final line. For example, removing "100;2;Altimeters;READBACK" leaves the newline of
            // the line before it at the end of the text. Being a substring match, it also removes
            // the text from inside any longer line that contains it.
            s = s.Replace(line, "");
        }
    }
}
