/*
 * Drives a turboprop's cockpit in the simulator for a virtual first officer, and publishes the
 * items and default flows that first officer can run. FlowAndChecklistActions takes a system name,
 * a target value and a mode. Mode 1 writes L:vars or sends FS controls to move a switch. Mode 2
 * reads the simulator and sets the shared CheckListAndFlows._isCheckListItemSet flag only when the
 * switch already matches. Longer steps call WaitForAction, which holds the calling thread for a
 * per-second countdown in the alerts box that ends early on the bypass key or a watched simulator
 * condition. ProfileOptions returns the item and value catalogue as text, and WriteProfile asks
 * the user a few yes/no questions and trims a built-in flow profile to match the answers.
 */
using System;
using System.Windows.Media;
using FSFO_V6.Controls;
using FSUIPC;
using FSFO_V6.Classes;
using System.Threading.Tasks;
using System.Windows.Threading;
using static FSFO_V6.Classes.CrewActions;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Every member is static, so the class keeps no instance state. Everything it reads or changes
    /// lives in the simulator or in static fields of CheckListAndFlows, FlightData, FsuipcMgt and
    /// MainWindow, which other code can change between calls.
    /// </summary>
    class MSFS_ATR
    {

        #region WAIT FOR ACTION
        /// <summary>
        /// Counts down waitTime seconds, one pass per second, and prints the remaining count with
        /// msg on each pass. It stops early when the bypass flag or
        /// FlightData.CurrentInfo.isWaitTimeKilled is set, or when the condition picked by system
        /// is met. System 0, or any number outside 1 to 5, watches nothing, so only the bypass or
        /// the timeout ends it. The loop uses Thread.Sleep instead of await, so the caller's thread
        /// is held for the whole wait; the async caller does not yield while it runs.
        /// </summary>
        static private void WaitForAction(int waitTime, string msg, int system)
        {
            // The plain msg line is written before the loop, so the box shows what is being
            // awaited even when waitTime is zero or negative and the loop body never runs.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            // Every early exit works by setting waitTime to 0 inside the loop. The current pass
            // still finishes, including its one-second sleep, and then the test i < waitTime
            // fails. Example: waitTime 180 with the GPU light already on leaves after one pass,
            // about one second.
            for (int i = 0; i < waitTime; i++)
            {
                // Shows waitTime - i, so waitTime 3 prints 3, 2, 1. After an early exit, the last
                // count on screen is the one printed at the start of the pass that found the
                // condition.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + ((waitTime - i).ToString()) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
                // Either flag cuts the wait short. Only the bypass flag is cleared below;
                // isWaitTimeKilled is left as it is, so while it stays set, every later
                // WaitForAction also ends after a single pass.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    // Clearing the flag uses up one key press, so one press skips the current wait
                    // and not the next wait in the same flow.
                    FlightData.Flags.isByPassBtnPressed = false;
                }
                // Picks the early-exit condition for this wait. The condition is read again on
                // every pass, so a change in the simulator is seen within about a second.
                switch (system)
                {
                    // Any positive reading of the external power availability light ends the wait,
                    // not only exactly 1.
                    case 1:
                        //Wait for GPU
                        if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR_AVAIL_LT") > 0)
                            waitTime = 0;
                        break;
                    // Engine 2 combustion, not an electrical reading, ends the hotel-mode wait.
                    // The test is the same as case 5, kept under its own number for the
                    // GPU-failure prompt.
                    case 2:
                        //Wait for hotel mode start
                        if (MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    // Counterpart of case 1: the wait ends only when the availability light reads
                    // exactly 0.
                    case 3:
                        //Wait for GPU disconnect
                        if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR_AVAIL_LT") == 0)
                            waitTime = 0;
                        break;
                    // Used by the LEFT_AUTO condition-lever step; the wait ends once
                    // MainWindow.eng1CombustionFlag turns positive.
                    case 4:
                        if (MainWindow.eng1CombustionFlag.Value > 0)
                            waitTime = 0;
                        break;
                    // Engine 2 counterpart of case 4, used by the RIGHT_AUTO step.
                    case 5:
                        if (MainWindow.eng2CombustionFlag.Value > 0)
                            waitTime = 0;
                        break;
                }
                // One second per pass makes waitTime a count of seconds. The sleep also runs on
                // the pass that found the condition, so an early exit still costs up to one more
                // second.
                System.Threading.Thread.Sleep(1000);
            }
            // Printed in green however the loop ended (timeout, bypass or watched condition), so
            // the message does not show which one it was.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }
        #endregion

        #region FLOW AND CHECK LIST ACTIONS
        /// <summary>
        /// Dispatches on the system name and value, both compared exactly against upper-case
        /// strings; an unknown system or value does nothing and leaves the checklist flag
        /// untouched. flowChk 1 performs the action and flowChk 2 checks it, setting
        /// CheckListAndFlows._isCheckListItemSet to true when the simulator already shows the
        /// target. Other flowChk values pass through most cases with no effect. The method only
        /// ever sets that flag to true, never false, so a result read afterwards reflects this call
        /// only if the flag was cleared before it.
        /// </summary>
        public async static Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            #region DECLARATIONS
            // Holds the value read back by the HEADING and ALTITUDE READBACK cases, so it can be
            // both spoken and stored in CheckListAndFlows.readback1.
            int readback;
#endregion

            // Most cases follow one pattern. In check mode an L:var or MainWindow value is
            // compared with the number for the target position; in flow mode that number is
            // written through FsuipcMgt.SetLvar or an FS control is sent. The numbers follow each
            // switch's own layout and are not always 0 for off: wipers, emergency exits and
            // weather radar count downward.
            switch (system)
            {
                #region ELECTRICS
                // A two-position switch: the OFF check needs exactly 0, the ON check accepts any
                // positive value, and flow mode writes 0 or 1 without reading first.
                case "BATTERIES":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_BAT_SWITCH") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELEC_BAT_SWITCH", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_BAT_SWITCH") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ELEC_BAT_SWITCH", 1, 1);
                                    // The 45-second wait watches nothing (system 0), so only the
                                    // bypass key or the full timeout ends it; the battery flow
                                    // takes 45 seconds unless skipped.
                                    WaitForAction(45, "For Aircraft to Power Up", 0);
                                }
                                break;

                        }
                        break;
                    }
                // Both labels share one body, so EXTERNAL_POWER and GROUND_POWER_UNIT items behave
                // the same in every mode.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // OFF is judged on the external power switch L:var itself. ON
                                    // and DISCONNECTED below read the I_OH_ELEC_EXT_PWR indicator
                                    // L:vars instead.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELEC_DC_EXTPWR", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // The ON check passes on any positive I_OH_ELEC_EXT_PWR_L,
                                    // whatever the MSATR_ELEC_DC_EXTPWR switch that the flow
                                    // writes currently reads.
                                    if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // The ON flow runs three separate steps in order, each reading
                                    // the simulator again. First it asks for the GPU if the
                                    // availability light is off. Then it switches external power
                                    // on if the light reads exactly 1. Finally it asks for hotel
                                    // mode if the DC load is still under 10. Example: the light is
                                    // 0, the pilot connects after 40 s, the switch is set and 15 s
                                    // pass, and the load reads 30, so no hotel-mode prompt
                                    // follows.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR_AVAIL_LT") == 0)
                                    {
                                        // The spoken request is awaited before the countdown
                                        // starts, so the voice prompt comes before the on-screen
                                        // timer.
                                        await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");
                                        // Waits up to 180 s with system 1, ending as soon as the
                                        // availability light turns positive.
                                        WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > AIRCRAFT SCREEN", 1);
                                    }
                                    // Tests for exactly 1. If the request above timed out with the
                                    // light still off, this step is skipped and the load test
                                    // below decides what happens next.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR_AVAIL_LT") == 1)
                                    {
                                        FsuipcMgt.SetLvar("MSATR_ELEC_DC_EXTPWR", 1, 1);
                                        // A fixed 15 s (system 0) separates switching external
                                        // power on from the DC load reading below.
                                        WaitForAction(15, "secs for power up", 0);
                                    }
                                    // Runs even when neither step above did anything, so any DC
                                    // load under 10 leads to the hotel-mode request, including
                                    // when the GPU was never connected.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_LOAD") < 10)
                                    {
                                        await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start Hotel Mode");
                                        // Waits up to six minutes and ends early on engine 2
                                        // combustion (system 2), so starting hotel mode, not a
                                        // later GPU connection, is what ends this wait before the
                                        // timeout.
                                        WaitForAction(360, "PLEASE START HOTEL MODE OR GPU", 2);
                                    }
                                }
                                break;
                            // In check mode DISCONNECTED passes when I_OH_ELEC_EXT_PWR_U reads 0.
                            // In flow mode it only asks the crew and never writes a switch itself.
                            case "DISCONNECTED":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_U") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Asks only while the availability light is still on. If the
                                    // GPU is already gone, nothing is said and no time is spent.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR_AVAIL_LT") > 0)
                                    {
                                        await SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav", 0, "can you ask the ground crew to disconnect the G P U");
                                        // System 3 ends the wait once the availability light reads
                                        // exactly 0; otherwise it runs the full 180 s.
                                        WaitForAction(180, "PLEASE DISCONNECT GPU VIA EFB > AIRCRAFT SCREEN", 3);
                                    }
                                }
                                break;
                        }
                        break;
                    }
                case "PROBE_HEAT":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // All three probes (captain, standby and first officer) have
                                    // to read 0; one probe left on keeps the item from passing.
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_CPT") == 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_STBY") == 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_FO") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Flow mode writes each probe without reading it first, so
                                    // probes already in place are written again with the same
                                    // value.
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_CPT", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_STBY", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_FO", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_CPT") > 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_STBY") > 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_PROBES_FO") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_CPT", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_STBY", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROBES_FO", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "WINDOW_HEAT":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Both windshield sides must agree for the check to pass; one
                                    // side off is enough to keep the flag unset.
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_WSHLD_LEFT") == 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_WSHLD_RIGHT") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_WSHLD_LEFT", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_WSHLD_RIGHT", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_WSHLD_LEFT") > 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_WSHLD_RIGHT") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_WSHLD_LEFT", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_WSHLD_RIGHT", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "WIPERS":
                    {
                        // The wiper selector counts downward: OFF is 2, SLOW is 1 and FAST is 0,
                        // so OFF is the only position here whose value is not 0. Both wipers must
                        // show the same position for a check to pass.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_CPT") == 2 && FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_FO") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_CPT", 2, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_FO", 2, 1);
                                }
                                break;
                            case "SLOW":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_CPT") == 1 && FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_FO") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_CPT", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_FO", 1, 1);
                                }
                                break;
                            case "FAST":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_CPT") == 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_WIPER_FO") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_CPT", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_WIPER_FO", 0, 1);
                                }
                                break;
                        }
                        break;
                    }
                // Both checks and both flows use the MSATR_ACWF_GEN1 and GEN2 pair that
                // AC_WILD_GENERATORS also uses, so a flow on either item moves the same two L:vars.
                case "DC_GENERATORS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN1") == 0 && FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN2") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN1", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN2", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN1") > 0 && FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN2") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN1", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN2", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                // Uses the same two L:vars as the DC_GENERATORS flow, so setting either item also
                // satisfies this item's ON check.
                case "AC_WILD_GENERATORS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN1") == 0 && FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN2") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN1", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN2", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN1") > 0 && FSUIPCConnection.ReadLVar("MSATR_ACWF_GEN2") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN1", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ACWF_GEN2", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region HYDRAULICS
                case "HYDRAULIC_BLUE_PUMP":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_BLUE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_BLUE", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // The ON check uses != 0, so any non-zero reading counts as
                                    // on, while OFF needs exactly 0.
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_BLUE") != 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_BLUE", 1, 1);
                                break;
                        }
                        break;
                    }
                case "HYDRAULIC_AUX_PUMP":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_AUX") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_AUX", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_AUX") != 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_AUX", 1, 1);
                                break;
                            // A momentary push. Check mode sets the flag without reading anything,
                            // so this value cannot fail a checklist. Flow mode writes 1 through
                            // SetLvarNoValueTest every time it runs.
                            case "PUSH_GRND_CTRL":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_HYDR_AUX_PUMP_GNDCTL", 1, 2);
                                break;
                        }
                        break;
                    }
                case "HYDRAULIC_GREEN_PUMP":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Same rules as the blue pump: exactly 0 for OFF and any
                                    // non-zero value for ON.
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_GREEN") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_GREEN", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_HYDR_GREEN") != 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_HYDR_GREEN", 1, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region LIFE SUPPORT
                // The ON check accepts any non-zero value, like the hydraulic pumps; the OFF check
                // needs exactly 0.
                case "OXYGEN_MAIN_SUPPLY":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_OXY_MAIN") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_OXY_MAIN", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_OXY_MAIN") != 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_OXY_MAIN", 1, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region ENGINES
                case "ENGINE_MODE":
                    {
                        // A rotary selector numbered 0 to 4 in the order OFF, CRANK, START_A,
                        // START_B, START_A_B; each check needs the exact number.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_MODE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 0, 1);
                                break;
                            case "CRANK":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_MODE") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 1, 1);
                                break;
                            case "START_A":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_MODE") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 2, 1);
                                break;
                            case "START_B":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_MODE") == 3)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 3, 1);
                                break;
                            case "START_A_B":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_MODE") == 4)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 4, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region CABIN
                case "SEATBELT_SIGNS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // OFF needs exactly 0 and ON any positive value; flow mode
                                    // writes 0 or 1.
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_SEAT_BELTS", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_SEAT_BELTS", 1, 1);
                                break;
                        }
                        break;
                    }
                case "DEVICE_SIGN":
                case "DEVICE_SIGNS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_NO_DEVICE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_NO_DEVICE", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // ON needs exactly 1 here, unlike SEATBELT_SIGNS, which
                                    // accepts any positive value.
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_NO_DEVICE") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_NO_DEVICE", 1, 1);
                                break;
                        }
                        break;
                    }
                case "EMERGENCY_EXIT":
                    {
                        // The emergency exit light switch counts downward: OFF is 2, ARM is 1 and
                        // ON is 0.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_EMER_EXIT_LTS") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_EMER_EXIT_LTS", 2, 1);
                                break;
                            case "ARM":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_EMER_EXIT_LTS") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_EMER_EXIT_LTS", 1, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CABS_EMER_EXIT_LTS") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CABS_EMER_EXIT_LTS", 0, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region EN ICE PROTECTION
                case "ANTI_DE_ICING":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // The OFF and ON flows write four L:vars (both engines, frame
                                    // and side windows), but the checks read only engine 1 and the
                                    // frame, so the other two do not affect the result.
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_ENG1_DEICE") == 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_FRAME_DEICE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_ENG1_DEICE", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_ENG2_DEICE", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_FRAME_DEICE", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_SIDE_WND", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_ENG1_DEICE") > 0 && FSUIPCConnection.ReadLVar("MSATR_AICE_FRAME_DEICE") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_AICE_ENG1_DEICE", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_ENG2_DEICE", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_FRAME_DEICE", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_AICE_SIDE_WND", 1, 1);
                                }
                                break;
                            // SET has no single target position, so check mode sets the flag
                            // without reading anything.
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    // Turns all four on when the outside air is 10 °C or colder
                                    // and MainWindow.precipState is not 2, and all four off
                                    // otherwise. Example: 4 °C with precipState 0 turns them on; 4
                                    // °C with precipState 2, or 12 °C with any precipState, turns
                                    // them off.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                    {
                                        FsuipcMgt.SetLvar("MSATR_AICE_ENG1_DEICE", 1, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_ENG2_DEICE", 1, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_FRAME_DEICE", 1, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_SIDE_WND", 1, 1);
                                    }
                                    else
                                    {
                                        FsuipcMgt.SetLvar("MSATR_AICE_ENG1_DEICE", 0, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_ENG2_DEICE", 0, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_FRAME_DEICE", 0, 1);
                                        FsuipcMgt.SetLvar("MSATR_AICE_SIDE_WND", 0, 1);
                                    }

                                }
                                break;
                        }
                        break;
                    }
                case "ICE_MODE_SEL":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_PROP_AICE_MODE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROP_AICE_MODE", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_AICE_PROP_AICE_MODE") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_AICE_PROP_AICE_MODE", 1, 1);
                                break;
                            // As with ANTI_DE_ICING, SET passes in check mode without a reading
                            // and picks its target from temperature in flow mode.
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    // On at or below -10 °C, off above it: an outside temperature
                                    // of -10 writes 1 and -9 writes 0. Precipitation plays no part
                                    // here.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= -10)
                                        FsuipcMgt.SetLvar("MSATR_AICE_PROP_AICE_MODE", 1, 1);
                                    else
                                        FsuipcMgt.SetLvar("MSATR_AICE_PROP_AICE_MODE", 0, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "AIR_TEMPERATURE":
                    {
                        // The flag is set first and flowChk is never tested, so in check mode this
                        // item both passes and writes the knobs. An unknown value still passes
                        // with no write.
                        CheckListAndFlows._isCheckListItemSet = true;
                        switch (value)
                        {
                            case "LOW":
                                // Both temperature knobs get the same figure: 25, 50, 75 or 100
                                // for LOW, MED, HIGH and MAX.
                                FsuipcMgt.SetLvar("MSATR_AIRC_COMPT_TEMP_KNOB", 25, 1);
                                FsuipcMgt.SetLvar("MSATR_AIRC_CABIN_TEMP_KNOB", 25, 1);
                                break;
                            case "MED":
                                FsuipcMgt.SetLvar("MSATR_AIRC_COMPT_TEMP_KNOB", 50, 1);
                                FsuipcMgt.SetLvar("MSATR_AIRC_CABIN_TEMP_KNOB", 50, 1);
                                break;
                            case "HIGH":
                                FsuipcMgt.SetLvar("MSATR_AIRC_COMPT_TEMP_KNOB", 75, 1);
                                FsuipcMgt.SetLvar("MSATR_AIRC_CABIN_TEMP_KNOB", 75, 1);
                                break;
                            case "MAX":
                                FsuipcMgt.SetLvar("MSATR_AIRC_COMPT_TEMP_KNOB", 100, 1);
                                FsuipcMgt.SetLvar("MSATR_AIRC_CABIN_TEMP_KNOB", 100, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region FUEL
                //FUEL
                case "FUEL_PUMPS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Both pumps must match, exactly 0 for OFF and positive for
                                    // ON. The flow writes pump 1 and pump 2 with different third
                                    // arguments, passed as given to FsuipcMgt.SetLvar.
                                    if (FSUIPCConnection.ReadLVar("MSATR_FUEL_PUMP1") == 0 && FSUIPCConnection.ReadLVar("MSATR_FUEL_PUMP2") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_FUEL_PUMP1", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_FUEL_PUMP2", 0, 0);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FUEL_PUMP1") > 0 && FSUIPCConnection.ReadLVar("MSATR_FUEL_PUMP2") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_FUEL_PUMP1", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_FUEL_PUMP2", 1, 0);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region ANTI-SKID NOSEWHEEL STEERING TRU BLEED AIR
                case "ENGINE_1_STARTER":
                    {
                        // The starter is a push button, so OFF and ON both write 1 and the starter
                        // light MSATR_ENGS_START1_ON_LT decides whether to press. OFF presses only
                        // when the light is not 0, and ON only when it is not 1. Running either
                        // one when the starter is already in place leaves the button alone.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_START1_ON_LT") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_ENGS_START1_ON_LT") != 0)
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_ENGS_START1", 1, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_START1_ON_LT") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_ENGS_START1_ON_LT") != 1)
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_ENGS_START1", 1, 1);
                                break;
                        }
                        break;
                    }
                case "ENGINE_2_STARTER":
                    {
                        // The same light-guarded press as engine 1, for engine 2's starter. Here
                        // the write goes through FsuipcMgt.SetLvar rather than SetLvarNoValueTest.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_START2_ON_LT") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_ENGS_START2_ON_LT") != 0)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_START2", 1, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_START2_ON_LT") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_ENGS_START2_ON_LT") != 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_START2", 1, 1);
                                break;
                        }
                        break;
                    }
                case "PROPELLER_BRAKE":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // OFF needs exactly 0 and ON any positive value; flow mode
                                    // writes 0 or 1 to the prop brake L:var.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_PROP_BRK") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_PROP_BRK", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_PROP_BRK") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENGS_PROP_BRK", 1, 1);
                                break;
                        }
                        break;
                    }
                case "BLEED_VALVES":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Both engine bleeds must agree: both 0 for OFF, both positive
                                    // for ON.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ABLD_ENG1_BLEED") == 0 && FSUIPCConnection.ReadLVar("MSATR_ABLD_ENG2_BLEED") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ABLD_ENG1_BLEED", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ABLD_ENG2_BLEED", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ABLD_ENG1_BLEED") > 0 && FSUIPCConnection.ReadLVar("MSATR_ABLD_ENG2_BLEED") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ABLD_ENG1_BLEED", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ABLD_ENG2_BLEED", 1, 1);
                                }
                                break;
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    // Reads the departure packs setting from the flight plan. A
                                    // value beginning with NO turns both bleeds off; anything
                                    // else, including an empty string, turns both on. StartsWith
                                    // is case-sensitive, so a lower-case no turns them on, and a
                                    // null Perf_DepPacks throws a NullReferenceException.
                                    if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                    {
                                        FsuipcMgt.SetLvar("MSATR_ABLD_ENG1_BLEED", 0, 1);
                                        FsuipcMgt.SetLvar("MSATR_ABLD_ENG2_BLEED", 0, 1);
                                    }
                                    else
                                    {
                                        FsuipcMgt.SetLvar("MSATR_ABLD_ENG1_BLEED", 1, 1);
                                        FsuipcMgt.SetLvar("MSATR_ABLD_ENG2_BLEED", 1, 1);
                                    }
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region LIGHTS GEAR SANDY LANDGS ANTISKIDmod WINGLTS PASX SIGNS BLEED AIR
                case "GEAR":
                    {
                        // Gear position comes from MainWindow.acftLndgGear. UP passes only at
                        // exactly 0 and DOWN only above 100, so a gear between the two passes
                        // neither. Flow mode sends FS control 65700 with parameter 0 for UP and 1
                        // for DOWN.
                        switch (value)
                        {
                            case "UP":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.acftLndgGear.Value == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FSUIPCConnection.SendControlToFS(65700, 0);
                                break;
                            case "DOWN":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.acftLndgGear.Value > 100)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FSUIPCConnection.SendControlToFS(65700, 1);
                                break;
                        }
                        break;
                    }
                case "ANTI_SKID":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_GEAR_ASKID") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_GEAR_ASKID", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // The ON check needs exactly 1; the OFF check needs exactly 0.
                                    if (FSUIPCConnection.ReadLVar("MSATR_GEAR_ASKID") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_GEAR_ASKID", 1, 1);
                                break;
                        }
                        break;
                    }

                case "T_R_U":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_TRU") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELEC_TRU", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // OFF needs exactly 0 and ON any positive value on
                                    // MSATR_ELEC_TRU.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELEC_TRU") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELEC_TRU", 1, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region FADEC PEC
                case "ENGINE_ELEC_CONTROL":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Both engine electronic controls must match: both exactly 0
                                    // for OFF, both exactly 1 for ON.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_EEC1") == 0 && FSUIPCConnection.ReadLVar("MSATR_ENG_EEC2") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_EEC1", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ENG_EEC2", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_EEC1") == 1 && FSUIPCConnection.ReadLVar("MSATR_ENG_EEC2") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_EEC1", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ENG_EEC2", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "PROP_ELEC_CONTROL":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Same pairing rule as the engine controls, applied to the two
                                    // propeller control L:vars.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PEC1") == 0 && FSUIPCConnection.ReadLVar("MSATR_ENG_PEC2") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_PEC1", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PEC2", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PEC1") == 1 && FSUIPCConnection.ReadLVar("MSATR_ENG_PEC2") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_PEC1", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PEC2", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "POWER_MANAGEMENT":
                    {
                        // The checks read only MSATR_ENG_PWRMGT_1, while the flows write both
                        // L:vars. TO, MCT, CLB and CRZ map to 0 to 3, so setting engine 1 alone is
                        // enough to pass a check.
                        switch (value)
                        {
                            case "TO":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PWRMGT_1") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // The first write of each pair uses the two-argument SetLvar
                                    // form and the second the three-argument form.
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_1", 0);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_2", 0, 1);
                                }
                                break;
                            case "MCT":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PWRMGT_1") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_1", 1);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_2", 1, 1);
                                }
                                break;
                            case "CLB":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PWRMGT_1") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_1", 2);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_2", 2, 1);
                                }
                                break;
                            case "CRZ":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_PWRMGT_1") == 3)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_1", 3);
                                    FsuipcMgt.SetLvar("MSATR_ENG_PWRMGT_2", 3, 1);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region MISC EPWR SRCSEL NW STEERING FDAP YD FMAHDG FMAALT FMAVS TERRALT ALTSEL
                case "SOURCE_SELECTOR":
                    {
                        switch (value)
                        {
                            case "MAN":
                                if (flowChk == 2)
                                {
                                    // The source selector has two positions: MAN is 0 and FMS is
                                    // 1, each needing the exact value.
                                    if (FSUIPCConnection.ReadLVar("MSATR_CPRS_SRCSEL") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CPRS_SRCSEL", 0, 1);
                                break;
                            case "FMS":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CPRS_SRCSEL") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CPRS_SRCSEL", 1, 1);
                                break;
                        }
                        break;
                    }
                case "NOSE_WHEEL_STEERING":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // OFF needs 0 and ON exactly 1. Flow mode uses the
                                    // two-argument SetLvar form.
                                    if (FSUIPCConnection.ReadLVar("MSATR_NW_STEERING") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_NW_STEERING", 0);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_NW_STEERING") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_NW_STEERING", 1);
                                break;
                        }
                        break;
                    }
                case "FLIGHT_DIRECTORS":
                    {
                        // Flow mode uses the status L:vars MSATR_FGCP_STAT_FD1 and FD2 to decide
                        // whether to write the FD button L:vars, so a director already in the
                        // wanted state is not pressed. Check mode reads only the FD1 status.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD1") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD1") != 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_FD1", 1, 1);
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD2") != 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_FD2", 1, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD1") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD1") != 1)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_FD1", 1, 1);
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_FD2") != 1)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_FD2", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "YAW_DAMPER":
                    {
                        // Same guarded press as the flight directors: MSATR_FGCP_STAT_YD decides
                        // whether to write 1 to MSATR_FGCP_YD. ON presses only when the status is
                        // not 1, OFF only when it is not 0.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_YD") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_YD") != 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_YD", 1, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_YD") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_YD") != 1)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_YD", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "HEADING":
                    {
                        // SET, ON and OFF act only for flowChk 1 or 2. READBACK ignores flowChk
                        // and never sets the checklist flag.
                        switch (value)
                        {
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    // Utility.CheckStringForInt turns the stored departure runway
                                    // heading text into an int, which goes straight into
                                    // MSATR_SEL_HDG; a stored heading of "275" selects 275.
                                    int tmpReadBackVal = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_SEL_HDG", tmpReadBackVal, 1);
                                }
                                break;
                            // MSATR_FGCP_HDG gets 1 for both ON and OFF, and the heading-select
                            // status decides when. ON presses only while the status is 0, OFF only
                            // while it is positive.
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") == 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_HDG", 1, 0);
                                }
                                break;
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_HDG", 1, 0);
                                }
                                break;
                            // Reads the selected heading, speaks it with SoundPlayer.PlayBackChar
                            // and stores it in CheckListAndFlows.readback1, whatever flowChk is.
                            case "READBACK":
                                // Convert.ToInt32 on the double from ReadLVar rounds to the
                                // nearest integer, with halves going to the even neighbour: 244.5
                                // gives 244 and 245.5 gives 246.
                                readback = Convert.ToInt32(FSUIPCConnection.ReadLVar("MSATR_SEL_HDG"));
                                await SoundPlayer.PlayBackChar(readback.ToString(), true);
                                CheckListAndFlows.readback1 = readback;
                                break;
                        }
                        break;
                    }
                case "ALTITUDE":
                    {
                        switch (value)
                        {
                            // Check mode passes SET without a reading. Flow mode turns the
                            // altitude dial to a target taken from the flight plan.
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    int depInitAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                    int fltPlnAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                    // The departure initial altitude wins when it is above 999.
                                    // Otherwise the flight plan cruise altitude is used if above
                                    // 999, and if neither is, nothing is dialled. Example: an
                                    // initial altitude of 800 with a plan altitude of 17000 dials
                                    // 17000.
                                    if (depInitAlt > 999)
                                        Controls_Actions.SpinDial(depInitAlt, "MSATR_FGCP_SELALT", "MSATR_FGCP_ALTSEL_DELTA", 400);

                                    else if (fltPlnAlt > 999)
                                        Controls_Actions.SpinDial(fltPlnAlt, "MSATR_FGCP_SELALT", "MSATR_FGCP_ALTSEL_DELTA", 400);

                                }
                                break;
                            case "ON":
                                // The mode and state tests share one condition. In check mode with
                                // the light off, the else-if is tried and fails on flowChk, so
                                // nothing happens and the flag stays as it was.
                                if (flowChk == 2 && FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_ALT") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_ALT") == 0)
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_ALT", 1, 0);
                                break;
                            case "OFF":
                                // Mirror of ON: check passes on a status of 0, and flow presses
                                // MSATR_FGCP_ALT only while the status is positive.
                                if (flowChk == 2 && FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_ALT") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1 && FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_ALT") > 0)
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_FGCP_ALT", 1, 0);
                                break;
                            case "READBACK":
                                // Same read, round, speak and store steps as the heading readback,
                                // here for MSATR_FGCP_SELALT.
                                readback = Convert.ToInt32(FSUIPCConnection.ReadLVar("MSATR_FGCP_SELALT"));
                                await SoundPlayer.PlayBackChar(readback.ToString(), true);
                                CheckListAndFlows.readback1 = readback;
                                break;
                        }
                        break;
                    }
                #endregion
                #region SYSTEMS CHECKS
                // The test items set the flag first, so in check mode any value passes, COMPLETED
                // included. Only the value TEST runs the sequence, and it runs whatever flowChk
                // is.
                case "OXYGEN_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Writes 1 and then 0 to the same mask test L:var, with different third
                        // arguments for the two writes.
                        FsuipcMgt.SetLvar("MSATR_OXYMASK_TEST_2", 1, 4);
                        FsuipcMgt.SetLvar("MSATR_OXYMASK_TEST_2", 0, 1);
                    }
                    break;
                case "ANTI_SKID_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Holds the anti-skid test L:var at 1 for a fixed 6 s, so the crew can
                        // read the advisory, and then writes 0.
                        FsuipcMgt.SetLvar("MSATR_GEAR_ASKID_TEST", 1);
                        WaitForAction(6, "CHECK ADVISORY", 0);
                        FsuipcMgt.SetLvar("MSATR_GEAR_ASKID_TEST", 0, 1);
                    }
                    break;
                case "FUEL_SYSTEM_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Runs a fixed sequence of about 8 s unless bypassed: pump 1 on, 2 s,
                        // MSATR_FUEL_XFEED to 1, 4 s, MSATR_FUEL_XFEED to 0, pump 2 on, 2 s. Both
                        // pumps are left at 1 afterwards.
                        FsuipcMgt.SetLvar("MSATR_FUEL_PUMP1", 1, 1);
                        WaitForAction(2, "CHECK FEED LO PR", 0);
                        FsuipcMgt.SetLvar("MSATR_FUEL_XFEED", 1, 1);
                        WaitForAction(4, "CHECK FUEL PANEL", 0);
                        FsuipcMgt.SetLvar("MSATR_FUEL_XFEED", 0, 1);
                        FsuipcMgt.SetLvar("MSATR_FUEL_PUMP2", 1, 1);
                        WaitForAction(2, "CHECK FEED LO PR", 0);
                    }
                    break;
                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Both branches test engine 2's combustion flag, so exactly one runs when
                        // it reads 0 or 1 and neither runs for any other value.
                        if (MainWindow.eng2CombustionFlag.Value == 1)
                        {
                            FsuipcMgt.SetLvar("MSATR_FIRE_SQUIB_TEST_1", 1, 1);
                            WaitForAction(5, "CHECK AGENT LIGHTS", 0);
                            // After the 5 s squib check, the fault L:var is stepped through 2, 1,
                            // 0 and back to 1, one write after another with no waits between them.
                            FsuipcMgt.SetLvar("MSATR_FIRE_SQUIB_TEST_1", 0, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_1", 2, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_1", 1, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_1", 0, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_1", 1);
                        }
                        if (MainWindow.eng2CombustionFlag.Value == 0)
                        {
                            // A fixed 4 s notice comes before the same squib and fault sequence,
                            // here on the _2 L:vars.
                            WaitForAction(4, "STANDBY FOR ENG 2 FIRE TESTS", 0);
                            FsuipcMgt.SetLvar("MSATR_FIRE_SQUIB_TEST_2", 1, 1);
                            WaitForAction(5, "CHECK AGENT LIGHTS", 0);
                            FsuipcMgt.SetLvar("MSATR_FIRE_SQUIB_TEST_2", 0, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_2", 2, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_2", 1, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_2", 0, 2);
                            FsuipcMgt.SetLvar("MSATR_FIRE_FIRE_FAULT_2", 1, 1);
                        }

                    }
                    break;
                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Drives the annunciator L:var to 0 for 5 s and then to 2. Two is the
                        // value INSTRUMENT_BRIGHTNESS uses for LOW and MED, so the test replaces
                        // an earlier HIGH or MAX annunciator setting.
                        FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 0, 0);
                        WaitForAction(5, "CHECK LIGHTS", 0);
                        FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 2, 1);
                    }
                    break;
                case "ATPCS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Steps the ATPCS knob through 1, 0, 2, 3, 4 and 2, with waits of 5, 6, 5
                        // and 6 s between them, about 22 s in all unless bypassed. The knob ends
                        // at 2.
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 1, 0);
                        WaitForAction(5, "CHECK 60% TORQUE", 0);
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 0, 0);
                        WaitForAction(6, "CHECK ADVISORY", 0);
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 2, 4);
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 3, 0);
                        WaitForAction(5, "CHECK 60% TORQUE", 0);
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 4, 0);
                        WaitForAction(6, "CHECK ADVISORY", 0);
                        FsuipcMgt.SetLvar("MSATR_ATPCS_TEST_KNOB", 2, 2);
                    }
                    break;
                case "ICE_PROTECTION_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Holds the ice test L:var at 1 for a fixed 8 s and then writes 0.
                        FsuipcMgt.SetLvar("MSATR_ICE_TEST", 1, 0);
                        WaitForAction(8, "CHECK ADVISORY", 0);
                        FsuipcMgt.SetLvar("MSATR_ICE_TEST", 0, 1);
                    }
                    break;
                case "APM_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Same 8 s hold-and-release as the ice test, on MSATR_ENG_APM_TEST.
                        FsuipcMgt.SetLvar("MSATR_ENG_APM_TEST", 1, 0);
                        WaitForAction(8, "CHECK ADVISORY", 0);
                        FsuipcMgt.SetLvar("MSATR_ENG_APM_TEST", 0, 1);
                    }
                    break;
                case "TAKEOFF_CONFIG_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Holds the takeoff config L:var at 1 for 5 s and then writes 0.
                        FsuipcMgt.SetLvar("MSATR_ENG_TO_CONFIG", 1, 0);
                        WaitForAction(5, "TAKEOFF CONFIG TEST", 0);
                        FsuipcMgt.SetLvar("MSATR_ENG_TO_CONFIG", 0, 0);
                    }
                    break;
                #endregion
                #region FLAPS SPOILERS BRAKES
                case "FLAPS":
                    {
                        // Flap state comes from MainWindow.acftFlapHandleIndex: UP passes at index
                        // 0 and DOWN at any index above 0. Flow mode sends FS control 65595 for UP
                        // and 65603 for DOWN.
                        switch (value)
                        {
                            case "UP":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.acftFlapHandleIndex.Value == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65595, 0);
                                    // await Task.Delay pauses this item for a second without
                                    // holding the thread, unlike WaitForAction's Thread.Sleep.
                                    await Task.Delay(1000);
                                }
                                break;
                            case "DOWN":
                                // The mode and state tests share one condition. In check mode with
                                // flaps at 0, the else-if fails on flowChk, so nothing is sent.
                                if (flowChk == 2 && MainWindow.acftFlapHandleIndex.Value > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65603, 0);
                                    await Task.Delay(1000);
                                }
                                break;
                            case "SET":
                                if (flowChk == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                else if (flowChk == 1)
                                {
                                    // When the outside air is 0 °C or colder and the user's
                                    // GenOpts_ColdWxOps setting reads true, flap setting is handed
                                    // to ColdWeatherOps.MonitorFlaps and awaited; otherwise the
                                    // flight plan departure flaps are selected at once.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                        await ColdWeatherOps.MonitorFlaps();
                                    else
                                    {
                                        // Only 0, 15 and 30 degrees are mapped, to controls 65595,
                                        // 65597 and 65599. Any other figure, such as 10, sends
                                        // nothing. Example: Perf_DepFlaps "15" sends 65597 with
                                        // parameter 1.
                                        int depFlapsDegrees = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                        if (depFlapsDegrees == 0)
                                            FSUIPCConnection.SendControlToFS(65595, 0);
                                        else if (depFlapsDegrees == 15)
                                            FSUIPCConnection.SendControlToFS(65597, 1);
                                        else if (depFlapsDegrees == 30)
                                            FSUIPCConnection.SendControlToFS(65599, 1);
                                    }
                                }
                                break;
                            case "COLD_WX":
                                {
                                    // The same flap mapping as SET, without the temperature test.
                                    // COLD_WX acts in every mode and never sets the checklist
                                    // flag.
                                    int depFlapsDegrees = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                    if (depFlapsDegrees == 0)
                                        FSUIPCConnection.SendControlToFS(65595, 0);
                                    else if (depFlapsDegrees == 15)
                                        FSUIPCConnection.SendControlToFS(65597, 1);
                                    else if (depFlapsDegrees == 30)
                                        FSUIPCConnection.SendControlToFS(65599, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "PARKING_BRAKE":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // OFF needs exactly 0 and ON any positive value on
                                    // MSATR_PARK_EMER_BRK.
                                    if (FSUIPCConnection.ReadLVar("MSATR_PARK_EMER_BRK") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_PARK_EMER_BRK", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_PARK_EMER_BRK") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_PARK_EMER_BRK", 1, 1);
                                break;
                        }
                        break;
                    }
                case "GUST_LOCK":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // The gust lock uses the same two-position rule as the parking
                                    // brake: exactly 0 for OFF, positive for ON.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_GUSTLOCK") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENG_GUSTLOCK", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENG_GUSTLOCK") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ENG_GUSTLOCK", 1, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region THROTTLE
                case "POWER_LEVERS":
                    {
                        switch (value)
                        {
                            case "IDLE":
                                if (flowChk == 2)
                                {
                                    // Both throttles must read below 100 for IDLE; 50 and 80 pass,
                                    // while 50 and 120 do not.
                                    if (MainWindow.Eng1_Throttle.Value < 100 && MainWindow.Eng2_Throttle.Value < 100)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Sends FS control 65967 for engine 1 and 65972 for engine 2,
                                    // each with parameter 1, then waits a second.
                                    FSUIPCConnection.SendControlToFS(65967, 1);
                                    FSUIPCConnection.SendControlToFS(65972, 1);
                                    await Task.Delay(1000);
                                }
                                break;
                            case "MAX":
                                if (flowChk == 2)
                                {
                                    // Both throttles must read above 16000 for MAX; MAX is sent as
                                    // controls 65963 and 65968.
                                    if (MainWindow.Eng1_Throttle.Value > 16000 && MainWindow.Eng2_Throttle.Value > 16000)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65963, 1);
                                    FSUIPCConnection.SendControlToFS(65968, 1);
                                    await Task.Delay(1000);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region CondL XPNDR WXRADAR
                case "CONDITION_LEVERS":
                    {
                        switch (value)
                        {
                            case "SHUTOFF":
                                if (flowChk == 2)
                                {
                                    // Condition lever positions are SHUTOFF 0, FTR 1, AUTO 2 and
                                    // OVRD 3, and both levers must show the same value to pass.
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 0 && FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Lever 1 is written with the two-argument SetLvar form and
                                    // lever 2 with the three-argument form.
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 0);
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 0, 1);
                                }
                                break;
                            case "FTR":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 1 && FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 1);
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 1, 1);
                                }
                                break;
                            case "AUTO":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 2 && FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 2);
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 2, 1);
                                }
                                break;
                            case "OVRD":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 3 && FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 3)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 3);
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 3, 1);
                                }
                                break;
                            case "RIGHT_FTR":
                                if (flowChk != 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 1, 1);
                                break;
                            case "RIGHT_AUTO":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION2_POS") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Starts engine 2 in three steps:
                                    // Ground_Actions.CallEngStart("2") first, then the lever to
                                    // AUTO (2), then up to 60 s waiting for engine 2 combustion
                                    // (system 5), then a fixed 5 s. Example: combustion after 25 s
                                    // makes the step take about 31 s.
                                    Ground_Actions.CallEngStart("2");
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 2, 1);
                                    WaitForAction(60, "Wait For Engine Start", 5);
                                    WaitForAction(5, "Montior Engine", 0);
                                }
                                break;
                            case "LEFT_FTR":
                                if (flowChk != 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 1, 1);
                                break;
                            case "LEFT_AUTO":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_CONDITION1_POS") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    // Engine 1 counterpart of RIGHT_AUTO, waiting on engine 1
                                    // combustion (system 4).
                                    Ground_Actions.CallEngStart("1");
                                    FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 2, 1);
                                    WaitForAction(60, "Wait For Engine Start", 4);
                                    WaitForAction(5, "Montior Engine", 0);
                                }
                                break;
                        }
                        break;
                    }
                case "TRANSPONDER":
                    {
                        // Uses MainWindow.transponderState instead of an L:var, with OFF, STBY,
                        // TEST, ON, ALT and GROUND as 0 to 5. Flow mode writes only when the value
                        // differs and then waits a second, so a transponder already in place costs
                        // no delay.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 0)
                                {
                                    // The new mode is assigned to
                                    // MainWindow.transponderState.Value; no FSUIPC call is made in
                                    // this method for the change.
                                    MainWindow.transponderState.Value = 0;
                                    await Task.Delay(1000);
                                }
                                break;
                            case "STBY":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 1)
                                {
                                    MainWindow.transponderState.Value = 1;
                                    await Task.Delay(1000);
                                }
                                break;
                            case "TEST":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 2)
                                {
                                    MainWindow.transponderState.Value = (byte)2;
                                    await Task.Delay(1000);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 3)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 3)
                                {
                                    MainWindow.transponderState.Value = (byte)3;
                                    await Task.Delay(1000);
                                }
                                break;
                            case "ALT":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 4)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 4)
                                {
                                    MainWindow.transponderState.Value = (byte)4;
                                    await Task.Delay(1000);
                                }
                                break;
                            case "GROUND":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.transponderState.Value == 5)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.transponderState.Value != 5)
                                {
                                    MainWindow.transponderState.Value = (byte)5;
                                    await Task.Delay(1000);
                                }
                                break;
                        }
                        break;
                    }
                case "WEATHER_RADAR":
                    {
                        // The radar mode selector counts downward: OFF is 4, STBY 3, WX 2, GMAP 1
                        // and TEST 0.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_WXR_MODE") == 4)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_WXR_MODE", 4, 1);
                                break;
                            case "STBY":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_WXR_MODE") == 3)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_WXR_MODE", 3, 1);
                                break;
                            case "WX":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_WXR_MODE") == 2)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_WXR_MODE", 2, 1);
                                break;
                            case "GMAP":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_WXR_MODE") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_WXR_MODE", 1, 1);
                                break;
                            case "TEST":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_WXR_MODE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_WXR_MODE", 0, 1);
                                break;
                        }
                        break;
                    }
                #endregion
                #region LIGHTS
                case "NAV_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_NAV") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_NAV", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    // ON needs exactly 1 here and in the other exterior light
                                    // switches below, while OFF needs exactly 0.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_NAV") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_NAV", 1, 1);
                                break;
                        }
                        break;
                    }
                case "STROBE_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_STROBE") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_STROBE") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 1, 1);
                                break;
                        }
                        break;
                    }
                case "BEACON_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_BEACON") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_BEACON", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_BEACON") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_BEACON", 1, 1);
                                break;
                        }
                        break;
                    }
                case "STORM_LIGHTS":
                    {
                        // STORM_LIGHTS uses the two-argument SetLvar form for every write.
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ILTS_STORM") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ILTS_STORM", 0);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ILTS_STORM") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ILTS_STORM", 1);
                                break;
                            case "SET":
                                // Unlike WING_LIGHTS and LOGO_LIGHTS, SET writes in any mode.
                                // Storm lights go on whenever MainWindow.timeOfDay is not 1 and
                                // off when it is 1.
                                CheckListAndFlows._isCheckListItemSet = true;
                                if (MainWindow.timeOfDay.Value != 1)
                                    FsuipcMgt.SetLvar("MSATR_ILTS_STORM", 1);
                                else
                                    FsuipcMgt.SetLvar("MSATR_ILTS_STORM", 0);
                                break;
                        }
                        break;
                    }
                case "LANDING_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // Both landing lights must read 0 for OFF and exactly 1 for
                                    // ON.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_LEFT") == 0 && FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_RIGHT") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 0, 1);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_LEFT") == 1 && FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_RIGHT") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                case "TAXI_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    // The taxi and takeoff light L:var follows the plain 0 and 1
                                    // rule.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_TAXI_TO") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_TAXI_TO", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_TAXI_TO") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_TAXI_TO", 1, 1);
                                break;
                        }
                        break;
                    }
                case "WING_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_WING") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_WING", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_WING") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_WING", 1, 1);
                                break;
                            case "SET":
                                CheckListAndFlows._isCheckListItemSet = true;
                                // SET passes in any mode, but writes only for flowChk 1. Wing
                                // lights go on whenever MainWindow.timeOfDay is not 1.
                                if (flowChk == 1)
                                {
                                    if (MainWindow.timeOfDay.Value != 1)
                                        FsuipcMgt.SetLvar("MSATR_ELTS_WING", 1);
                                    else
                                        FsuipcMgt.SetLvar("MSATR_ELTS_WING", 0);
                                }
                                break;
                        }
                        break;
                    }
                case "LOGO_LIGHTS":
                    {
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_LOGO") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LOGO", 0, 1);
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("MSATR_ELTS_LOGO") == 1)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                    FsuipcMgt.SetLvar("MSATR_ELTS_LOGO", 1, 1);
                                break;
                            case "SET":
                                CheckListAndFlows._isCheckListItemSet = true;
                                // Same rule as the wing lights: the flag is always set, and
                                // flowChk 1 turns the logo lights on unless MainWindow.timeOfDay
                                // is 1.
                                if (flowChk == 1)
                                {
                                    if (MainWindow.timeOfDay.Value != 1)
                                        FsuipcMgt.SetLvar("MSATR_ELTS_LOGO", 1);
                                    else
                                        FsuipcMgt.SetLvar("MSATR_ELTS_LOGO", 0);
                                }
                                break;
                        }
                        break;
                    }
                case "FLOOD_LIGHTS":
                    // Passes in any mode and sets the flood knob to 25, 50, 75 or 100 for LOW to
                    // MAX whatever flowChk is.
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("MSATR_ILTS_FLOOD_KNOB", 25, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("MSATR_ILTS_FLOOD_KNOB", 50, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("MSATR_ILTS_FLOOD_KNOB", 75, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("MSATR_ILTS_FLOOD_KNOB", 100, 1);
                            break;
                    }
                    break;
                case "INSTRUMENT_BRIGHTNESS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Passes in any mode. The annunciator L:var gets 2 for LOW and MED and 1 for
                    // HIGH and MAX, and both panel knobs get 1, 3, 4 or 5.
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 2, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_MIP_PED_KNOB", 1, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_OVHD_KNOB", 1, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 2, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_MIP_PED_KNOB", 3, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_OVHD_KNOB", 3, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 1, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_MIP_PED_KNOB", 4, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_OVHD_KNOB", 4, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("MSATR_ITLS_ANNLT", 1, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_MIP_PED_KNOB", 5, 1);
                            FsuipcMgt.SetLvar("MSATR_ILTS_OVHD_KNOB", 5, 1);
                            break;
                    }
                    break;

                #endregion
                case "LANDING_ELEVATION":
                    // Passes in any mode without reading or writing the simulator.
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;
                #region Security
                case "DOORS":
                    {
                        switch (value)
                        {
                            case "CLOSED":

                                if (flowChk == 2)
                                {
                                    // CLOSED needs both the passenger and cargo doors at 0. Flow
                                    // mode writes both.
                                    if (FSUIPCConnection.ReadLVar("MSATR_DOOR_PAX") == 0 && FSUIPCConnection.ReadLVar("MSATR_DOOR_CARGO") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_DOOR_PAX", 0, 1);
                                    FsuipcMgt.SetLvar("MSATR_DOOR_CARGO", 0, 1);
                                }
                                break;
                            case "OPEN":
                                if (flowChk == 2)
                                {
                                    // The OPEN check reads only the passenger door, while the flow
                                    // opens both doors.
                                    if (FSUIPCConnection.ReadLVar("MSATR_DOOR_PAX") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("MSATR_DOOR_PAX", 1, 1);
                                    FsuipcMgt.SetLvar("MSATR_DOOR_CARGO", 1, 1);
                                }
                                break;
                        }
                        break;
                    }
                // Check mode always passes. Any other flowChk, not only 1, runs the hotel-mode
                // action.
                case "HOTEL_MODE":
                    //EFB Action
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else
                    {
                        switch (value)
                        {
                            case "OFF":
                                // Both condition levers go to 0 (the SHUTOFF position used above),
                                // the prop brake L:var to 0 and the wing lights off.
                                FsuipcMgt.SetLvar("MSATR_CONDITION1_POS", 0, 0);
                                FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 0, 0);
                                FsuipcMgt.SetLvar("MSATR_ENGS_PROP_BRK", 0, 2);
                                FsuipcMgt.SetLvar("MSATR_ELTS_WING", 0, 1);
                                break;
                            case "START":
                                // Runs only while engine 2 shows no combustion. Otherwise a 10 s
                                // notice says the engine is already running, and nothing is
                                // written.
                                if (MainWindow.eng2CombustionFlag.Value == 0)
                                {
                                    //do the stuff to start to second engine.
                                    FsuipcMgt.SetLvar("MSATR_ELTS_WING", 1, 2);
                                    // The sequence is wing lights on, auxiliary pump ground
                                    // control pushed, prop brake pressed, fuel pump 2 on, and the
                                    // engine mode selector at 4 (START_A_B).
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_HYDR_AUX_PUMP_GNDCTL", 1, 2);
                                    FsuipcMgt.SetLvarNoValueTest("MSATR_ENGS_PROP_BRK", 1, 2);
                                    FsuipcMgt.SetLvar("MSATR_FUEL_PUMP2", 1, 2);
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 4, 2);
                                    // Presses the engine 2 starter only when its light reads 0, so
                                    // a starter already on is not pressed off.
                                    if (FSUIPCConnection.ReadLVar("MSATR_ENGS_START2_ON_LT") == 0)
                                        FsuipcMgt.SetLvarNoValueTest("MSATR_ENGS_START2", 1, 1);
                                    // A fixed 15 s comes before the condition lever goes to 1
                                    // (FTR).
                                    WaitForAction(15, "FOR NP TO RISE TO 10%", 0);
                                    FsuipcMgt.SetLvar("MSATR_CONDITION2_POS", 1, 2);
                                    // A fixed 45 s comes before the engine mode selector returns
                                    // to OFF, so this start takes about a minute unless bypassed.
                                    // No combustion test ends it early.
                                    WaitForAction(45, "FOR ENG 2 TO START", 0);
                                    FsuipcMgt.SetLvar("MSATR_ENGS_MODE", 0, 2);
                                }
                                else
                                {
                                    //throw up a message saying all is already up and running
                                    WaitForAction(10, "Eng 2 is already running!", 0);
                                }
                                break;
                            case "SHUTDOWN":
                                // Writes the engine 2 starter L:var without reading its light
                                // first, waits a fixed 25 s, then writes 1 to the prop brake
                                // L:var.
                                FsuipcMgt.SetLvar("MSATR_ENGS_START2", 1, 2);
                                WaitForAction(25, "FOR NP TO REACH 10%", 0);
                                FsuipcMgt.SetLvar("MSATR_ENGS_PROP_BRK", 1, 2);
                                break;
                        }
                    }
                    break;
                #endregion
            }
        }
        #endregion
        /// <summary>
        /// Each line is a name, a comma-separated list of values, and a final Yes or No, separated
        /// by semicolons and joined with \n, with no newline after the last entry. Names and values
        /// here are mixed case, while FlowAndChecklistActions compares upper-case strings exactly.
        /// None of the $ strings has a placeholder, so each piece is a plain constant.
        /// </summary>
        public static string ProfileOptions()
        {
            return $"Batteries;Off,On;Yes\n" +
                $"External_Power;Off,On,Disconnect;Yes\n" +
                $"Ground_Power_Unit;Off,On,Disconnect;Yes\n" +
                $"Probe_Heat;Off,On;Yes\n" +
                $"Window_Heat;Off,On;Yes\n" +
                $"Wipers;Timer,Off,Slow,Fast;Yes\n" +
                $"DC_Generators;Off,On;Yes\n" +
                $"AC_Wild_Generators;Off,On;Yes\n" +
                $"Hydraulic_Blue_Pump;Off,On;Yes\n" +
                $"Hydraulic_Aux_Pump;Off,On,Push_Grnd_Ctrl;Yes\n" +
                $"Hydraulic_Green_Pump;Off,On;Yes\n" +
                $"Oxygen_Main_Supply;Off,On;Yes\n" +
                $"Engine_Mode;Off,Crank,Start_A,Start_B,Start_A_B;Yes\n" +
                $"Seatbelt_Signs;Off,On;Yes\n" +
                $"Device_Signs;Off,On;Yes\n" +
                $"Emergency_Exit;Off,Arm,On;Yes\n" +
                $"Anti_De_Icing;Off,On,Set;Yes\n" +
                $"Ice_Mode_Sel;Off,On,Set;Yes\n" +
                $"Air_Temperature;Low,Med,High,Max;Yes\n" +
                $"Fuel_Pumps;Off,On;Yes\n" +
                $"Engine_1_Starter;Off,On;Yes\n" +
                $"Engine_2_Starter;Off,On;Yes\n" +
                $"Propeller_Brake;Off,On;Yes\n" +
                $"Bleed_Valves;Off,On,Set;Yes\n" +
                $"Gear;Up,Down;Yes\n" +
                $"Anti_Skid;Off,On;Yes\n" +
                $"T_R_U;Off,On;Yes\n" +
                $"Engine_Elec_Control;Off,On;Yes\n" +
                $"Prop_Elec_Control;Off,On;Yes\n" +
                $"Power_Management;TO,MCT,CLB,CRZ;Yes\n" +
                $"Source_Selector;MAN,FMS;Yes\n" +
                $"Nose_Wheel_Steering;Off,On;Yes\n" +
                $"Flight_Directors;Off,On;Yes\n" +
                $"Yaw_Damper;Off,On;Yes\n" +
                $"Altitude;Set,Readback;Yes\n" +
                $"Heading;Set,Readback;Yes\n" +
                $"Oxygen_Test;Test,Completed;Yes\n" +
                $"Anti_Skid_Test;Test,Completed;Yes\n" +
                $"Fuel_System_Test;Test,Completed;Yes\n" +
                $"Fire_Test;Test,Completed;Yes\n" +
                $"Lights_Test;Test,Completed;Yes\n" +
                $"ATPCS_Test;Test,Completed;Yes\n" +
                $"Ice_Protection_Test;Test,Completed;Yes\n" +
                $"Takeoff_Config_Test;Test,Completed;Yes\n" +
                $"Flaps;Up,Down,Set;Yes\n" +
                $"Parking_Brake;On,Off;Yes\n" +
                $"Gust_Lock;On,Off;Yes\n" +
                $"Power_Levers;Idle,Max;Yes\n" +
                $"Condition_Levers;Shutoff,FTR,AUTO,OVRD,Right_FTR,Right_Auto,Left_FTR,Left_Auto;Yes\n" +
                $"Transponder;Off,STBY,Test,On,Alt,Ground;Yes\n" +
                $"Weather_Radar;Off,STBY,WX,GMAP,Test;Yes\n" +
                $"Nav_Lights;Off,On;Yes\n" +
                $"Strobe_Lights;Off,On;Yes\n" +
                $"Beacon_Lights;Off,On;Yes\n" +
                $"Landing_Lights;Off,On;Yes\n" +
                $"Taxi_Lights;Off,On;Yes\n" +
                $"Logo_Lights;Off,On,Set;Yes\n" +
                $"Storm_Lights;Off,On,Set;Yes\n" +
                $"Wing_Lights;Off,On,Set;Yes\n" +
                $"Flood_Lights;Low,Med,High,Max;Yes\n" +
                $"Instrument_Brightness;Low,Med,High,Max;Yes\n" +
                $"Landing_Elevation;Set,Checked;No\n" +
                $"Hotel_Mode;Off,Start,Shutdown;No\n" +
                $"Doors;Closed,Open;Yes";
        }

        /// <summary>
        /// Asks up to seven yes/no questions through Utility.YesorNoMessage and builds the full
        /// default profile as text. It then removes or rewrites single lines with string.Replace
        /// according to the answers, and returns the edited text. Each line reads
        /// group;mode;item;value, where the mode field is 1 or 2, the same two values
        /// FlowAndChecklistActions takes as flowChk.
        /// </summary>
        public static string WriteProfile()
        {
            // All five main questions are asked before the profile text is built, in this fixed
            // order; their answers only drive the Replace calls after the template.
            bool loadFuelPayload = Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload via MSFS Payload Manager?", "FSFO Confirm");
            bool xpndr = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
            bool playSafetyBoardingMusic = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool playDepArrBriefings = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool useGroundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");

            // Both start false, so when ground services are declined the two GSX questions are
            // never asked and the GSX branch below cannot run.
            bool GSX = false;
            bool hideGSX = false;
            if (useGroundServices)
            {
                // Asked only after ground services were accepted; the hide question is asked only
                // when GSX is chosen.
                GSX = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (GSX)
                {
                    hideGSX = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // Every entry ends with \n except the last one. Each removal below includes that \n in
            // its pattern, so a whole line and its separator disappear and no blank line is left.
            // The leading group number is part of every pattern, so a group 1 edit does not touch
            // the repeated group 100 lines, which get their own Replace calls.
            string list = $"type;BOEING;;\n" +
                $"user;;;\n" +
                $"1;1;GSX_Menu;HIDE\n" +
                $"1;1;Jetway_Connect;MSFS\n" +
                $"1;1;Doors;OPEN\n" +
                $"1;1;Parking_Brake;ON\n" +
                $"1;1;Power_Levers;IDLE\n" +
                $"1;1;Gust_Lock;ON\n" +
                $"1;1;Condition_Levers;IDLE\n" +
                $"1;1;Flaps;UP\n" +
                $"1;1;Weather_Radar;OFF\n" +
                $"1;1;Engine_Elec_Control;ON\n" +
                $"1;1;Wipers;OFF\n" +
                $"1;1;Ground_Power_Unit;ON\n" +
                $"1;1;Batteries;ON\n" +
                $"1;1;Instrument_Brightness;HIGH\n" +
                $"1;1;Storm_Lights;SET\n" +
                $"1;1;Nav_Lights;ON\n" +
                $"1;1;Logo_Lights;SET\n" +
                $"1;1;DC_Generators;ON\n" +
                $"1;1;Probe_Heat;ON\n" +
                $"1;1;Window_Heat;ON\n" +
                $"1;1;AC_Wild_Generators;ON\n" +
                $"1;1;Hydraulic_Blue_Pump;ON\n" +
                $"1;1;Hydraulic_Aux_Pump;ON\n" +
                $"1;1;Hydraulic_Green_Pump;ON\n" +
                $"1;1;Oxygen_Main_Supply;ON\n" +
                $"1;1;Fuel_System_Test;TEST\n" +
                $"1;1;Fire_Test;TEST\n" +
                $"1;1;Engine_Mode;OFF\n" +
                $"1;1;Seatbelt_Signs;ON\n" +
                $"1;1;Device_Signs;ON\n" +
                $"1;1;Emergency_Exit;ARM\n" +
                $"1;1;Anti_De_Icing;OFF\n" +
                $"1;1;Ice_Mode_Sel;SET\n" +
                $"1;1;Lights_Test;TEST\n" +
                $"1;1;Air_Temperature;MED\n" +
                $"1;1;ATPCS_Test;TEST\n" +
                $"1;1;Ice_Protection_Test;TEST\n" +
                $"1;1;APM_Test;TEST\n" +
                $"1;1;Oxygen_Test;TEST\n" +
                $"1;1;Prop_Elec_Control;ON\n" +
                $"1;1;Power_Management;TO\n" +
                $"1;1;Source_Selector;FMS\n" +
                $"1;1;Nose_Wheel_Steering;OFF\n" +
                $"1;1;Transponder;STBY\n" +
                $"1;1;Catering;MSFS\n" +
                $"1;1;Fuel;LOAD\n" +
                $"1;1;Payload;LOAD\n" +
                $"1;1;Walk_Around;SHORT\n" +
                $"1;1;Boarding_Music;START\n" +
                $"1;1;Boarding;MSFS\n" +
                $"1;1;Altimeters;SET\n" +
                $"1;1;Flight_Directors;ON\n" +
                $"1;1;Altitude;SET\n" +
                $"1;1;Departure_Briefing;READBACK\n" +
                $"1;1;Wait_For_System;SEATBELT_ON\n" +
                $"1;1;Wait_For_Checklist;ASK\n" +
                $"1;1;Capt_Actions;IFR CLEARANCE\n" +
                $"1;1;Capt_Actions;**PROGRAM FMS**\n" +
                $"1;2;Parking_Brake;ON\n" +
                $"1;2;Altimeters;READBACK\n" +
                $"1;2;Landing_Elevation;SET\n" +
                $"1;2;CDU_Preflight;SET\n" +
                $"1;2;Fuel;READBACK\n" +
                $"1;2;Power_Management;TO\n" +
                $"1;2;Departure_Briefing;COMPLETED\n" +
                $"2;1;Jetway_Disconnect;MSFS\n" +
                $"2;1;Boarding_Music;STOP\n" +
                $"2;1;Safety_Message;PLAY\n" +
                $"2;1;Loadsheet;CONFIRM\n" +
                $"2;1;HOTEL_MODE;START\n" +
                $"2;1;Ground_Power_Unit;OFF\n" +
                $"2;1;Ground_Power_Unit;DISCONNECTED\n" +
                $"2;1;Beacon_Lights;ON\n" +
                $"2;1;Fuel_Pumps;ON\n" +
                $"2;1;Transponder;ON\n" +
                $"2;1;Capt_Actions;SET TARGET SPEED\n" +
                $"2;1;Capt_Actions;SET TRIM\n" +
                $"2;1;Capt_Actions;TAXI CLEARANCE\n" +
                $"2;1;Capt_Actions;START ACARS\n" +
                $"2;1;GSX_Menu;UNHIDE\n" +
                $"2;1;Pushback;GSX\n" +
                $"2;2;Takeoff_Speeds;READBACK\n" +
                $"2;2;Trim;Set\n" +
                $"2;2;Doors;CLOSED\n" +
                $"2;2;Seatbelt_Signs;ON\n" +
                $"2;2;Beacon_Lights;ON\n" +
                $"3;1;Engine_Mode;START_A\n" +
                $"3;1;Engine_1_Starter;ON\n" +
                $"3;1;Standby;15\n" +
                $"3;1;Condition_Levers;LEFT_AUTO\n" +
                $"3;1;Standby;20\n" +
                $"3;1;Propeller_Brake;OFF\n" +
                $"3;1;Standby;5\n" +
                $"3;1;Condition_Levers;RIGHT_AUTO\n" +
                $"3;1;Standby;30\n" +
                $"4;1;GSX_Menu;HIDE\n" +
                $"4;1;Confirm_Engine_Start;MSFS\n" +
                $"4;1;Anti_Skid_Test;Test\n" +
                $"4;1;Anti_Skid;ON\n" +
                $"4;1;Flaps;SET\n" +
                $"4;1;T_R_U;ON\n" +
                $"4;1;Taxi_Lights;ON\n" +
                $"4;1;Storm_Lights;OFF\n" +
                $"4;1;Nose_Wheel_Steering;ON\n" +
                $"4;2;Recall;CHECKED\n" +
                $"4;2;Propeller_Brake;OFF\n" +
                $"4;2;Condition_Levers;AUTO\n" +
                $"4;2;Anti_Ice;SET\n" +
                $"4;2;T_R_U;ON\n" +
                $"4;2;Anti_Skid_Test;Completed\n" +
                $"4;2;Flaps;Set\n" +
                $"4;2;Nose_Wheel_Steering;ON\n" +
                $"5;1;Takeoff_Config_Test;TEST\n" +
                $"5;1;Gust_Lock;OFF\n" +
                $"5;1;Weather_Radar;STBY\n" +
                $"5;2;Taxi_Lights;ON\n" +
                $"5;2;Brake_Test;CHECKED\n" +
                $"5;2;Heading;READBACK\n" +
                $"5;2;Altitude;READBACK\n" +
                $"6;1;Bleed_Valves;SET\n" +
                $"6;1;Strobe_Lights;ON\n" +
                $"6;1;Landing_Lights;ON\n" +
                $"6;1;Weather_Radar;ON\n" +
                $"6;1;Capt_Actions;CHECK XPNDR\n" +
                $"6;2;Gust_Lock;OFF\n" +
                $"6;2;Flight_Control_Test;CHECKED\n" +
                $"6;2;Transponder;ON\n" +
                $"6;2;Cabin_Crew;NOTIFIED\n" +
                $"6;2;Bleed_Valves;SET\n" +
                $"6;2;Landing_Lights;ON\n" +
                $"6;2;Flight_Directors;ON\n" +
                $"7;1;Bleed_Valves;ON\n" +
                $"7;1;Yaw_Damper;ON\n" +
                $"7;1;Power_Management;CLB\n" +
                $"7;2;Gear;UP\n" +
                $"7;2;Flaps;UP\n" +
                $"7;2;Bleed_Valves;ON\n" +
                $"7;2;Power_Management;CLB\n" +
                $"8;1;I_L_S_Frequencies;SET\n" +
                $"8;1;Approach_Briefing;READBACK\n" +
                $"8;2;Recall;CHECKED\n" +
                $"8;2;Landing_Elevation;CHECKED\n" +
                $"8;2;F_M_S;SET\n" +
                $"8;2;Minimums;READBACK\n" +
                $"9;1;Seatbelt_Signs;ON\n" +
                $"9;1;Altimeters;READBACK\n" +
                $"9;2;Seatbelt_Signs;ON\n" +
                $"9;2;Landing_Lights;ON\n" +
                $"9;2;Altimeters;READBACK\n" +
                $"10;1;Power_Management;TO\n" +
                $"10;2;Cabin_Crew;NOTIFIED\n" +
                $"10;2;Gear;DOWN\n" +
                $"10;2;Flaps;DOWN\n" +
                $"10;2;Power_Management;TO\n" +
                $"10;2;Anti_Ice;SET\n" +
                $"10;2;Lights;SET\n" +
                $"11;1;Weather_Radar;OFF\n" +
                $"11;1;Gust_Lock;OFF\n" +
                $"11;1;Flaps;UP\n" +
                $"11;1;Landing_Lights;OFF\n" +
                $"11;1;Strobe_Lights;OFF\n" +
                $"11;1;Taxi_Lights;ON\n" +
                $"11;1;Anti_De_Icing;OFF\n" +
                $"11;1;Probe_Heat;OFF\n" +
                $"11;1;T_R_U;OFF\n" +
                $"11;1;Transponder;STBY\n" +
                $"11;2;Weather_Radar;OFF\n" +
                $"11;2;Gust_Lock;OFF\n" +
                $"11;2;Flaps;UP\n" +
                $"11;2;Landing_Lights;OFF\n" +
                $"11;2;Strobe_Lights;OFF\n" +
                $"11;2;Taxi_Lights;ON\n" +
                $"11;2;Anti_De_Icing;OFF\n" +
                $"11;2;Probe_Heat;OFF\n" +
                $"11;2;T_R_U;OFF\n" +
                $"12;1;Parking_Brake;ON\n" +
                $"12;1;Taxi_Lights;OFF\n" +
                $"12;1;Condition_Levers;LEFT_FTR\n" +
                $"12;1;Transponder;STBY\n" +
                $"12;1;Seatbelt_Signs;OFF\n" +
                $"12;1;Wait_For_System;SEATBELT_OFF\n" +
                $"12;1;Jetway_Connect;MSFS\n" +
                $"12;1;Standby;10\n" +
                $"12;1;Doors;OPEN\n" +
                $"12;1;Deboarding;MSFS\n" +
                $"12;2;Parking_Brake;ON\n" +
                $"12;2;Taxi_Lights;OFF\n" +
                $"12;2;Transponder;STBY\n" +
                $"12;2;Seatbelt_Signs;OFF\n" +
                $"13;2;Takeoff_Runway;CHECKED\n" +
                $"13;2;Flaps;SET\n" +
                $"13;2;Takeoff_Speeds;READBACK\n" +
                $"13;2;Altitude;READBACK\n" +
                $"100;1;Parking_Brake;ON\n" +
                $"100;1;Power_Levers;IDLE\n" +
                $"100;1;Gust_Lock;ON\n" +
                $"100;1;Condition_Levers;IDLE\n" +
                $"100;1;Flaps;UP\n" +
                $"100;1;Weather_Radar;OFF\n" +
                $"100;1;Engine_Elec_Control;ON\n" +
                $"100;1;Probe_Heat;ON\n" +
                $"100;1;Window_Heat;ON\n" +
                $"100;1;AC_Wild_Generators;ON\n" +
                $"100;1;Hydraulic_Blue_Pump;ON\n" +
                $"100;1;Hydraulic_Aux_Pump;ON\n" +
                $"100;1;Hydraulic_Green_Pump;ON\n" +
                $"100;1;Oxygen_Main_Supply;ON\n" +
                $"100;1;Engine_Mode;OFF\n" +
                $"100;1;Emergency_Exit;ARM\n" +
                $"100;1;Anti_De_Icing;OFF\n" +
                $"100;1;Ice_Mode_Sel;SET\n" +
                $"100;1;Air_Temperature;MED\n" +
                $"100;1;Prop_Elec_Control;ON\n" +
                $"100;1;Power_Management;TO\n" +
                $"100;1;Source_Selector;FMS\n" +
                $"100;1;Nose_Wheel_Steering;OFF\n" +
                $"100;1;Transponder;STBY\n" +
                $"100;1;Fuel;LOAD\n" +
                $"100;1;Payload;LOAD\n" +
                $"100;1;Walk_Around;SHORT\n" +
                $"100;1;Boarding_Music;START\n" +
                $"100;1;Boarding;MSFS\n" +
                $"100;1;Altimeters;SET\n" +
                $"100;1;Flight_Directors;ON\n" +
                $"100;1;Altitude;SET\n" +
                $"100;1;Departure_Briefing;READBACK\n" +
                $"100;1;Wait_For_System;SEATBELT_ON\n" +
                $"100;1;Wait_For_Checklist;ASK\n" +
                $"100;1;Capt_Actions;IFR CLEARANCE\n" +
                $"100;1;Capt_Actions;**PROGRAM FMS**\n" +
                $"100;2;Parking_Brake;ON\n" +
                $"100;2;Altimeters;READBACK\n" +
                $"100;2;Landing_Elevation;SET\n" +
                $"100;2;CDU_Preflight;SET\n" +
                $"100;2;Fuel;READBACK\n" +
                $"100;2;Power_Management;TO\n" +
                $"100;2;Departure_Briefing;COMPLETED";

            // Without copilot loading, the group 1 and group 100 fuel and payload steps become
            // Capt_Actions prompts reading LOAD FUEL and LOAD PAYLOAD. The 1;2 Fuel READBACK check
            // stays as it is.
            if (!loadFuelPayload)
            {
                list = list.Replace("1;1;Fuel;LOAD\n", "1;1;Capt_Actions;LOAD FUEL\n");
                list = list.Replace("1;1;Payload;LOAD\n", "1;1;Capt_Actions;LOAD PAYLOAD\n");
                list = list.Replace("100;1;Fuel;LOAD\n", "100;1;Capt_Actions;LOAD FUEL\n");
                list = list.Replace("100;1;Payload;LOAD\n", "100;1;Capt_Actions;LOAD PAYLOAD\n");
            }
            // Keeps exactly one transponder-ON step. Yes removes the group 6 checklist entry and
            // keeps the group 2 flow action; no does the reverse.
            if (xpndr)
            {
                list = list.Replace("6;2;Transponder;ON\n", "");
            }
            else
            {
                list = list.Replace("2;1;Transponder;ON\n", "");
            }
            // Removes the four boarding music and safety message lines from groups 1, 100 and 2.
            if (!playSafetyBoardingMusic)
            {
                list = list.Replace("1;1;Boarding_Music;START\n", "");
                list = list.Replace("100;1;Boarding_Music;START\n", "");
                list = list.Replace("2;1;Safety_Message;PLAY\n", "");
                list = list.Replace("2;1;Boarding_Music;STOP\n", "");
            }
            // Removes the departure briefing readbacks in groups 1 and 100 and the approach
            // briefing in group 8. The 1;2 Departure_Briefing COMPLETED check stays.
            if (!playDepArrBriefings)
            {
                list = list.Replace("1;1;Departure_Briefing;READBACK\n", "");
                list = list.Replace("8;1;Approach_Briefing;READBACK\n", "");
                list = list.Replace("100;1;Departure_Briefing;READBACK\n", "");
            }
            // Three outcomes: GSX ground services, ground services without GSX, or no ground
            // services at all. Each outcome removes a different set of lines.
            if (useGroundServices)
            {
                //use GSX
                if (GSX)
                {
                    // These patterns have no \n, so only the value token changes within the line;
                    // for example "1;1;Catering;MSFS" becomes "1;1;Catering;GSX" and keeps its
                    // place in the list.
                    list = list.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    list = list.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    list = list.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    list = list.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    list = list.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    list = list.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    list = list.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                    // When the GSX menu should stay visible, all three GSX_Menu lines (groups 1, 2
                    // and 4) are removed, and the GSX pushback line stays.
                    if (!hideGSX)
                    {
                        list = list.Replace("1;1;GSX_Menu;HIDE\n", "");
                        list = list.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                        list = list.Replace("4;1;GSX_Menu;HIDE\n", "");
                    }

                }
                //don't use GSX
                else
                {
                    // Ground services without GSX: the menu lines and the GSX pushback are
                    // removed, and the MSFS jetway, catering, boarding and deboarding steps stay.
                    list = list.Replace("1;1;GSX_Menu;HIDE\n", "");
                    list = list.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    list = list.Replace("4;1;GSX_Menu;HIDE\n", "");
                    list = list.Replace("2;1;Pushback;GSX\n", "");
                }
            }
            //don't use list GND services
            else
            {
                // No ground services at all: besides the GSX menu and pushback lines, every MSFS
                // jetway, catering, boarding and deboarding line is removed, leaving no ground
                // service steps in any group.
                list = list.Replace("1;1;GSX_Menu;HIDE\n", "");
                list = list.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                list = list.Replace("4;1;GSX_Menu;HIDE\n", "");
                list = list.Replace("2;1;Pushback;GSX\n", "");
                list = list.Replace("1;1;Jetway_Connect;MSFS\n", "");
                list = list.Replace("2;1;Jetway_Disconnect;MSFS\n", "");
                list = list.Replace("12;1;Jetway_Connect;MSFS\n", "");
                list = list.Replace("1;1;Catering;MSFS\n", "");
                list = list.Replace("1;1;Boarding;MSFS\n", "");
                list = list.Replace("100;1;Boarding;MSFS\n", "");
                list = list.Replace("12;1;Deboarding;MSFS\n", "");
            }
            // Returns the edited text; the first two header lines are never touched by the edits.
            return list;
        }
    }
}
