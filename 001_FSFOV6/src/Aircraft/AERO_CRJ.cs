using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using static FSFO_V6.Classes.Controls_Actions.Aerosoft;
using static FSFO_V6.Classes.Controls_Actions;
using static FSFO_V6.Classes.Ground_Actions.GroundComms;
using static FSFO_V6.Classes.CrewActions.ColdWeatherOps;
using static FSFO_V6.Classes.CrewActions;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds only static members and no fields, so every call works on shared state owned by other
    /// classes, and two calls running at once see and change the same simulator variables and the
    /// same checklist flag.
    /// </summary>
    class AERO_CRJ
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds, one Thread.Sleep(1000) per pass,
        /// while showing a countdown in the alerts box. The system code picks the live condition
        /// that ends the wait early: 1 GPU available, 2 GPU available or APU running, 3 GPU no
        /// longer available, 4 APU running, 5 both IRS knobs at 1, 6 or 7 engine 1 or 2 N2 above
        /// 20; code 0 or any other number has no condition, so the full time runs unless bypassed.
        /// Because it is synchronous, an async caller that reaches it holds its thread for the
        /// whole wait.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The plain message is posted once before the loop, so the box names what is awaited
            // even when waitTime is 0 or the first pass ends the wait.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            // The bound is re-read on every pass, so setting waitTime to 0 inside the body ends
            // the loop after that pass: waited++ makes waited at least 1, which fails waited < 0.
            // Example: waitTime 180 with the GPU appearing during the twelfth pass; waitTime
            // becomes 0, that pass still sleeps one second, and the loop exits after about twelve
            // seconds.
            for (int waited = 0; waited < waitTime; waited++)
            {
                // Remaining seconds are waitTime minus waited, so a 10-second wait counts 10 down
                // to 1; once waitTime has been forced to 0 no further line is written because the
                // loop has ended.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - waited) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
                // The bypass flag is cleared after use so a single key press ends only this wait;
                // isWaitTimeKilled is read but not reset here, so while it stays true every wait
                // ends after its first pass.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }
                // Each condition reads the simulator afresh on every pass rather than a value
                // captured before the loop, so a change made by the pilot during the countdown is
                // seen within about a second.
                switch (system)
                {
                    case 1:
                        // Any positive GPU_AVAIL counts as available; this code is used while
                        // asking the ground crew to connect the unit.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") > 0) { waitTime = 0; }
                        break;
                    case 2:
                        // Either power source ends this wait, so a pilot who answers the
                        // failed-GPU prompt by starting the APU, or who gets the GPU to connect
                        // after all, releases it the same way.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") > 0 || MainWindow.apuActiveFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 3:
                        // The reverse of code 1: the wait ends only when GPU_AVAIL reads exactly
                        // 0, after the request to remove the unit.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") == 0) { waitTime = 0; }
                        break;
                    case 4:
                        // Reads the same MainWindow.apuActiveFlag that the A_P_U cases test, so
                        // the wait and the later generator decision agree on whether the APU is
                        // up.
                        if (MainWindow.apuActiveFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 5:
                        // Both knobs must read exactly 1, the value the IRS_SELECTORS NAV case
                        // writes, so this code waits for both sides to be in that position; one
                        // side alone does not end it.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_IRS1_KNOB") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_IRS2_KNOB") == 1) { waitTime = 0; }
                        break;
                    case 6:
                        // Codes 6 and 7 compare the raw MainWindow value with 20, the threshold
                        // named in the ENG1_START and ENG2_START messages; only the named engine
                        // is checked.
                        if (MainWindow.eng1N2.Value > 20) { waitTime = 0; }
                        break;
                    case 7:
                        if (MainWindow.eng2N2.Value > 20) { waitTime = 0; }
                        break;
                    default:
                        break;
                }
                // The one-second sleep sets the time unit: waitTime counts passes, not wall-clock
                // seconds, so any slowness in the reads above lengthens each pass and the total.
                Thread.Sleep(1000);
            }
            // Completed is printed however the loop ended, by condition, bypass, kill flag or
            // timeout, so the message does not mean the awaited condition was met.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }

        /// <summary>
        /// Single dispatcher for one profile item: system names the control and value the target
        /// setting, both matched case-sensitively against uppercase labels. flowChk 1 performs the
        /// action; flowChk 2 only reads the control and sets CheckListAndFlows._isCheckListItemSet
        /// to true when it matches. The method never sets the flag to false, so the caller has to
        /// clear it before each item. An unknown system or value does nothing and leaves the flag
        /// untouched. Some items ignore flowChk, such as the tests, WARNINGS and the trims, which
        /// act and pass on every call.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            switch (system)
            {
                case "BATTERY":
                    switch (value)
                    {
                        case "OFF":
                            // In each value, the flowChk 1 branch writes and breaks, so the read
                            // below only matters for flowChk 2; a write never sets the flag
                            // itself, only a later checklist read does.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_BATTMASTER", 0); break; }
                            // OFF passes only on an exact 0, while ON passes on any positive
                            // reading, so a switch in any nonzero position counts as on.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_BATTMASTER") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_BATTMASTER", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_BATTMASTER") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "D_C_SERVICE":
                    switch (value)
                    {
                        case "OFF":
                            // Same pattern as the battery: 0 for OFF, 1 for ON, and a checklist
                            // pass on exact 0 or on any positive value.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_DCSERVICE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_DCSERVICE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_DCSERVICE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_DCSERVICE") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                // Both names share one case through an or-pattern, so EXTERNAL_POWER and
                // GROUND_POWER_UNIT items behave identically, including the prompts and the long
                // waits.
                case "EXTERNAL_POWER" or "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        case "REMOVED":
                            // The checklist read comes first and breaks on success; a failing read
                            // falls through to the flow test, which then does nothing because
                            // flowChk is 2, so the flag stays unset.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            // Only asks for removal when the GPU is still available; code 3 then
                            // waits up to 180 seconds for GPU_AVAIL to reach 0, and a unit already
                            // gone skips both the voice request and the wait.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") > 0)
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav", 0, "Can you ask the ground crew to disconnect the G P U");
                                // The wait blocks this call, so the item does not finish, and the
                                // next profile item does not start, until the GPU is gone, the
                                // bypass key is used or 180 seconds pass.
                                WaitForAction(180, "Remove GPU via EFB > AIRCRAFT > GRND PWR CART", 3);
                            }
                            break;
                        case "OFF":
                            // OFF writes only the GPU switch; it does not ask the ground crew to
                            // disconnect anything, which REMOVED does.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_GPU", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // The three ifs below are not exclusive and each reads the variables
                            // afresh, so they chain: with the GPU missing, ask and wait up to 180
                            // s for it (code 1); if it is now available, switch it on and wait a
                            // fixed 10 s; if it still is not in use, ask for the APU and wait up
                            // to 360 s for either source (code 2). Example: a GPU already
                            // available that connects at once gives only the switch write and the
                            // ten-second wait.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") == 0)
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "Can you ask the ground crew to connect the G P U");
                                WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > AIRCRAFT > GRND PWR CART", 1);
                            }
                            // Reached after the connection request whether or not it succeeded;
                            // when the GPU is still unavailable this block is skipped and only the
                            // GPU_INUSE test below runs.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") > 0)
                            {
                                FsuipcMgt.SetLvar("ASCRJ_ELEC_GPU", 1);
                                // Code 0 has no exit condition, so this always runs the full ten
                                // seconds unless bypassed, giving the GPU_INUSE read below time to
                                // change.
                                WaitForAction(10, "secs for GPU to come online", 0);
                            }
                            // Also reached when the GPU never became available, so a connection
                            // request that timed out ends here too whenever GPU_INUSE reads 0.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_INUSE") == 0)
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                // This break leaves the ON case and skips the checklist read
                                // below, which only matters for flowChk 2 anyway.
                                break;
                            }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            // APU generator switch: 0 for OFF, 1 for ON; the A_P_U ON flow writes
                            // 1 to the same variable once the APU is up.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_APUGEN", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_APUGEN") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_APUGEN", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_APUGEN") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "A_P_U":
                    switch (value)
                    {
                        case "ON":
                            // The checklist read does not break, but the flowChk 1 block that
                            // follows cannot run in the same call, so the two modes stay separate.
                            if (flowChk == 2 && MainWindow.apuActiveFlag.Value > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            if (flowChk == 1)
                            {
                                // With either engine showing combustion the APU is started and its
                                // generator switched on at once, without waiting for it to spool;
                                // the guarded path below is used only when both engines read no
                                // combustion.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // When APU_DOOR_POS reads 0, PWR/FUEL is set and a fixed
                                    // six-second wait runs before the start; with a nonzero door
                                    // position the start is written straight away.
                                    if (FSUIPCConnection.ReadLVar("APU_DOOR_POS") == 0) { FsuipcMgt.SetLvar("ASCRJ_APU_PWRFUEL", 1); WaitForAction(6, "APU PWR FUEL", 0); }
                                    // The start and generator writes follow immediately, so the
                                    // generator switch is on before the APU has had any time to
                                    // come up in this branch.
                                    FsuipcMgt.SetLvar("ASCRJ_APU_STARTSTOP", 1, 2);
                                    FsuipcMgt.SetLvar("ASCRJ_ELEC_APUGEN", 1);
                                    break;
                                }
                                // Runs only if the APU is not already running; an active APU with
                                // both engines off falls through to the final break with nothing
                                // done, not even the generator switch.
                                if (MainWindow.apuActiveFlag.Value == 0)
                                {
                                    if (FSUIPCConnection.ReadLVar("APU_DOOR_POS") == 0) { FsuipcMgt.SetLvar("ASCRJ_APU_PWRFUEL", 1); WaitForAction(6, "APU PWR FUEL", 0); }
                                    FsuipcMgt.SetLvar("ASCRJ_APU_STARTSTOP", 1);
                                    // Code 4 ends as soon as apuActiveFlag turns positive, so a
                                    // quick spool cuts the 120 seconds short and the generator
                                    // test on the next line sees the new state.
                                    WaitForAction(120, "secs for APU to SPOOL", 4);
                                    // When the APU still is not active after the first wait, the
                                    // pilot is prompted and given up to 240 more seconds, but the
                                    // generator is not switched on in that path even if the APU
                                    // comes up during the second wait.
                                    if (MainWindow.apuActiveFlag.Value > 0) { FsuipcMgt.SetLvar("ASCRJ_ELEC_APUGEN", 1); break; }
                                    else { await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U"); WaitForAction(240, "Start APU before proceeding", 4); break; }
                                }
                            }
                            break;

                        case "SET":
                            // SET is an acknowledgement only: it passes on any flowChk without
                            // reading or moving anything on the APU.
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "OFF":
                            // The checklist read breaks on success; a failing read falls through
                            // to the flow test, which needs flowChk 1 and so does nothing.
                            if (flowChk == 2 && MainWindow.apuActiveFlag.Value == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            // The stop write is repeated twice in the loop and only while
                            // apuActiveFlag is positive, so an APU already off is left alone.
                            if (flowChk == 1 && MainWindow.apuActiveFlag.Value > 0) { for (int i = 0; i < 2; i++) { FsuipcMgt.SetLvar("ASCRJ_APU_STARTSTOP", 0, 1); if (FSUIPCConnection.ReadLVar("APU_DOOR_POS") > 0) { FsuipcMgt.SetLvar("ASCRJ_APU_PWRFUEL", 0); } } }
                            break;
                    }
                    break;

                case "ENGINE_START_SWITCHES":
                    switch (value)
                    {
                        case "OFF":
                            // Left and right are written one after another; the checklist needs
                            // both at 0 for OFF, or both positive for ON, so one lagging side
                            // fails the item.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ENGS_START_L_ON", 0, 1); FsuipcMgt.SetLvar("ASCRJ_ENGS_START_R_ON", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ENGS_START_L_ON") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_ENGS_START_R_ON") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ENGS_START_L_ON", 1, 1); FsuipcMgt.SetLvar("ASCRJ_ENGS_START_R_ON", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ENGS_START_L_ON") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_ENGS_START_R_ON") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "START_1":
                            // START_1 and START_2 act regardless of flowChk and never set the
                            // flag: each sets its side's long-press variable, then hands off to
                            // Ground_Actions.CallEngStart with the engine number as a string.
                            FsuipcMgt.SetLvar("ASCRJ_ENGS_START_L_LONG", 1); Ground_Actions.CallEngStart("1"); break;
                        case "START_2":
                            FsuipcMgt.SetLvar("ASCRJ_ENGS_START_R_LONG", 1); Ground_Actions.CallEngStart("2"); break;
                    }
                    break;

                case "ISOLATION_VALVE":
                    switch (value)
                    {
                        case "CLOSED":
                            // The isolation valve uses 1 for CLOSED and 0 for OPEN, and both
                            // checks compare exactly against those numbers.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIR_BLEED_SOURCE_ISOL", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIR_BLEED_SOURCE_ISOL") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OPEN":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIR_BLEED_SOURCE_ISOL", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIR_BLEED_SOURCE_ISOL") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "FUEL_FLOW":
                    switch (value)
                    {
                        case "AUTO":
                            // AUTO clears the crossflow override to 0 and MANUAL sets it to 1; the
                            // MANUAL check accepts any positive reading, AUTO only exact 0.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_FUEL_XFLOW_OVRD", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_XFLOW_OVRD") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "MANUAL":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_FUEL_XFLOW_OVRD", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_XFLOW_OVRD") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "LANDING_ELEVATION":
                    // The checklist passes without reading the pressurisation panel, and a flow
                    // value other than SET does nothing.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    if (value == "SET")
                    {
                        // Arrival ground altitude from the flight plan is rounded up to the next
                        // multiple of 20 before spinning the dial: 1234 gives ceil(61.7) = 62, so
                        // 1240, while 1240 stays 1240. A value of 0 or below, including a negative
                        // field elevation such as -15, takes the else branch and sets 0.
                        int customLandingElevation = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvGroundAlt);
                        if (customLandingElevation > 0)
                        {
                            // Dividing by 20.0 keeps the division in double; an integer division
                            // would cut 1234 / 20 to 61 and lose the rounding up to 1240.
                            SpinDial((int)Math.Ceiling(customLandingElevation / 20.0) * 20, "ASCRJ_PRESS_LDG_ELEV_INFO", "ASCRJ_PRESS_LDG_ELEV_DELTA", 750);
                        }
                        else
                        {
                            SpinDial(0, "ASCRJ_PRESS_LDG_ELEV_INFO", "ASCRJ_PRESS_LDG_ELEV_DELTA", 750);
                        }
                    }
                    break;

                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            // Both fuel pumps go to the same position, left then right; the
                            // checklist needs both at 0 for OFF or both positive for ON.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_FUEL_PUMP_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_FUEL_PUMP_R", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_PUMP_L") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_PUMP_R") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_FUEL_PUMP_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_FUEL_PUMP_R", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_PUMP_L") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_FUEL_PUMP_R") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "GENERATORS":
                    switch (value)
                    {
                        case "OFF":
                            // AUTO writes 1 to both engine generators; the checklist passes on any
                            // positive reading for AUTO, and only on exact 0 for OFF.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_GEN1", 0, 1); FsuipcMgt.SetLvar("ASCRJ_ELEC_GEN2", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GEN1") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GEN2") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_ELEC_GEN1", 1, 1); FsuipcMgt.SetLvar("ASCRJ_ELEC_GEN2", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GEN1") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GEN2") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "HYDRAULIC_PUMPS":
                    switch (value)
                    {
                        case "ON":
                            // The four hydraulic selectors are written as a set, each value giving
                            // a fixed position per pump; 3A is written here but left out of the
                            // checklist reads, which look only at pumps 1, 3B and 2.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_1", 0, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3A", 1, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3B", 0, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_2", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_1") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_3B") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_2") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_1", 1, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3A", 0, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3B", 1, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_2", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_1") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_3B") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_2") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            // AUTO writes 2 to pumps 1, 3B and 2 and leaves 3A untouched, so 3A
                            // keeps whatever an earlier item last wrote to it.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_1", 2, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3B", 2, 1); FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_2", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_1") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_3B") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_2") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET passes on any flowChk without moving any pump, so a checklist
                            // line can acknowledge the pumps without a fixed target.
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                case "HYDRAULIC_PUMP_3A":
                    switch (value)
                    {
                        case "ON":
                            // Lets a profile set pump 3A on its own, apart from the other three,
                            // with exact 1 and 0 checks.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3A", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_3A") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_HYDR_PUMP_3A", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_HYDR_PUMP_3A") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "BLEED_VALVES":
                    switch (value)
                    {
                        case "CLOSED":
                            // Three bleed positions map to 0, 1 and 2, and each check is exact, so
                            // each value passes only in its own position.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIR_BLEED_VALVES", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIR_BLEED_VALVES") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIR_BLEED_VALVES", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIR_BLEED_VALVES") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "MANUAL":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIR_BLEED_VALVES", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIR_BLEED_VALVES") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "ON":
                            // Sign switches use 0 for ON, 1 for OFF and 2 for AUTO; each check
                            // tests the same number the flow writes, so a round trip through one
                            // value always agrees.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_SEAT_BELTS", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_SEAT_BELTS", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_SEAT_BELTS", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "ON":
                            // Same three-position mapping as the seatbelt signs: 0 ON, 1 OFF, 2
                            // AUTO.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_NO_SMOKING", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_NO_SMOKING") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_NO_SMOKING", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_NO_SMOKING") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_NO_SMOKING", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_NO_SMOKING") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            // Both packs go to the same state; the checklist needs both at 0 for
                            // OFF or both positive for ON.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_R", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_PACK_L") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_PACK_R") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_R", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_PACK_L") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_PACK_R") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET passes the checklist at once; the flow reads Perf_DepPacks and
                            // turns both packs off when the string starts with NO, such as NO or
                            // NONE, and on for any other text. StartsWith is case-sensitive, so a
                            // lowercase no turns them on.
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1)
                            {
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_L", 0, 1);
                                    FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_R", 0);
                                    break;
                                }
                                FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_L", 1, 1);
                                FsuipcMgt.SetLvar("ASCRJ_AIRC_PACK_R", 1);
                            }
                            break;
                    }
                    break;

                case "RECIRCULATION_FANS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIRC_RECIRC_FAN", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_RECIRC_FAN") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AIRC_RECIRC_FAN", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AIRC_RECIRC_FAN") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "AIR_TEMPERATURE":
                    // The checklist passes unconditionally; any other flowChk, not only 1, writes
                    // the temperature setting.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    // Starts at 0, so a value outside the four listed names writes 0 to both
                    // temperature controllers.
                    int value1 = 0;
                    if (value == "LOW") { value1 = 25; }
                    else if (value == "MED") { value1 = 50; }
                    else if (value == "HIGH") { value1 = 75; }
                    else if (value == "MAX") { value1 = 100; }
                    // Cabin and cockpit controllers always receive the same number in this item.
                    FsuipcMgt.SetLvar("ASCRJ_AIRC_TEMPCTRL_CABIN", value1, 1); FsuipcMgt.SetLvar("ASCRJ_AIRC_TEMPCTRL_CKPT", value1);
                    break;

                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            // Window heat has positions 0, 1 and 2 written to both sides, and each
                            // check needs both sides equal to the target.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_R", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_L") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_R") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "LOW":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_R", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_L") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_R") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "HIGH":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_L", 2, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_WSHLD_R", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_L") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WSHLD_R") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            // Probe heat: both sides written together; ON passes on any positive
                            // reading, OFF only on exact 0 on both sides.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_PHEAT_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_PHEAT_R", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_PHEAT_L") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_PHEAT_R") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_PHEAT_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_PHEAT_R", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_PHEAT_L") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_PHEAT_R") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "ARM":
                            // The emergency light switch uses 0 for ARM, 1 for OFF and 2 for ON,
                            // each checked exactly.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_EMER_LTS", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_EMER_LTS") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_EMER_LTS", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_EMER_LTS") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_EMER_LTS", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_EMER_LTS") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            // Cowl anti-ice for both engines is written together; the checklist
                            // needs both sides to agree.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_COWL_L") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_COWL_R") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_COWL_L") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_COWL_R") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // The checklist passes unconditionally; the flow turns both cowl
                            // valves on when the outside temperature is 10 °C or less and
                            // MainWindow.precipState is not 2, and off otherwise. Example: 5 °C
                            // with precipState 1 gives on; 5 °C with precipState 2 gives off; 12
                            // °C gives off whatever the state. The limit is inclusive, so exactly
                            // 10 °C turns them on.
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1)
                            {
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 1, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 1); break;
                                }
                                FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 0, 1); FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 0); break;
                            }
                            break;
                    }
                    break;

                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WING") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_AICE_WING") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // Uses the same temperature and precipState test as ENGINE_ANTI_ICE
                            // SET, so both SET items give the same answer when run under the same
                            // conditions.
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1)
                            {
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 1); break;
                                }
                                FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 0); break;
                            }
                            break;
                    }
                    break;

                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            // Gear lever 0 is UP and 1 is DOWN; each check is exact.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_GEAR_GEAR_LEVER", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_GEAR_GEAR_LEVER") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DOWN":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_GEAR_GEAR_LEVER", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_GEAR_GEAR_LEVER") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "NOSE_WHEEL_STEERING":
                    switch (value)
                    {
                        case "OFF":
                            // Nose wheel steering: 0 OFF and 1 ARMED, each checked exactly.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_NW_STEER", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_NW_STEER") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARMED":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_NW_STEER", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_NW_STEER") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "WIPERS":
                    switch (value)
                    {
                        case "PARK":
                            // Wipers take positions 0 to 3 on both sides, and each check demands
                            // both sides at exactly the target.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_WIPER", 0, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_WIPER", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_WIPER") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_WIPER") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "INT":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_WIPER", 1, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_WIPER", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_WIPER") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_WIPER") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SLOW":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_WIPER", 2, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_WIPER", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_WIPER") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_WIPER") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "FAST":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_LSP_WIPER", 3, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_WIPER", 3); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_LSP_WIPER") == 3 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_WIPER") == 3) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "WARNINGS":
                    // The flag is set before acting and for every value, so WARNINGS always
                    // passes; only CLEAR writes master caution then master warning, and does so on
                    // any flowChk.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "CLEAR") {
                        FsuipcMgt.SetLvar("ASCRJ_MASTER_CAUT", 1, 1);
                        FsuipcMgt.SetLvar("ASCRJ_MASTER_WARN", 1);
                    }
                    break;

                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF and ON make the same writes of 1 to both flight director
                            // controls through SetLvarNoValueTest, and neither reads the current
                            // state first; the checklist passes without a read.
                            if (flowChk == 1) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_FD1", 1, 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_FD2", 1); break; }
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_FD1", 1, 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_FD2", 1); break; }
                            break;
                    }
                    break;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            // Spins the heading dial to the departure runway heading parsed from
                            // the stored runway data; the checklist does not compare the result.
                            if (flowChk == 1) { SpinDial(Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg), "ASCRJ_FCP_HDG_INFO", "ASCRJ_FCP_HDG_CHANGE", 361); break; }
                            break;
                        case "ON":
                            // ON and OFF read the heading mode LED and press HDG only when the LED
                            // shows the other state, so a mode already in the target state is not
                            // pressed again.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") > 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") == 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_HDG", 1); }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") > 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_HDG", 1); break; }
                            break;
                        case "READBACK":
                            // READBACK reads the displayed selector value, speaks it, and stores
                            // it in CheckListAndFlows.readback1; Convert.ToInt32 on a double
                            // rounds to the nearest integer with halves going to even. It runs on
                            // any flowChk and never sets the item flag.
                            int value2 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_INFO"));
                            await SoundPlayer.PlayBackChar(value2.ToString(), true);
                            CheckListAndFlows.readback1 = value2;
                            break;
                    }
                    break;

                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1)
                            {
                                // A parsed V2 of 50 or less leaves the speed dial alone; 138, for
                                // example, spins the dial to 138.
                                int speed = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                                if (speed > 50) { SpinDial(speed, "ASCRJ_FCP_SPEED_INFO", "ASCRJ_FCP_SPEED_CHANGE", 350); break; }
                            }
                            break;
                        case "ON":
                            // Same LED-guarded press as HEADING ON, using the speed mode LED and
                            // button.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED") > 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED") == 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_SPEED", 1); }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED") > 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_SPEED", 1); break; }
                            break;
                        case "READBACK":
                            int value2 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_INFO"));
                            await SoundPlayer.PlayBackChar(value2.ToString(), true);
                            CheckListAndFlows.readback1 = value2;
                            break;
                    }
                    break;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1)
                            {
                                // Initial climb altitude from the performance data wins over
                                // cruise altitude, and each must exceed 999 to be used. Example:
                                // init 5000 and cruise 35000 gives 5000; init 0 and cruise 35000
                                // gives 35000; both 999 or less leaves the dial as it was.
                                int initAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                int cruiseAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                if (initAlt > 999) { SpinDial(initAlt, "ASCRJ_FCP_ALT_INFO", "ASCRJ_FCP_ALT_CHANGE", 400); break; }
                                if (cruiseAlt > 999) { SpinDial(cruiseAlt, "ASCRJ_FCP_ALT_INFO", "ASCRJ_FCP_ALT_CHANGE", 400); break; }
                            }
                            break;
                        case "ON":
                            // Same LED-guarded press as HEADING ON, using the altitude mode LED
                            // and button.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_ALT_LED") > 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_ALT_LED") == 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_ALT", 1); }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_ALT_LED") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("ASCRJ_FCP_ALT_LED") > 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FCP_ALT", 1); break; }
                            break;
                        case "READBACK":
                            int value2 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ASCRJ_FCP_ALT_INFO"));
                            await SoundPlayer.PlayBackChar(value2.ToString(), true);
                            CheckListAndFlows.readback1 = value2;
                            break;
                    }
                    break;

                case "TRANSPONDER":
                    switch (value)
                    {
                        case "SET":
                            // SET passes on any flowChk and writes nothing.
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "OFF":
                            // The ATC selector uses 1 for OFF; ON writes 0, and its check accepts
                            // any value other than 1, so every other selector position also
                            // passes.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_XPDR_ATC_SEL", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_XPDR_ATC_SEL") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_XPDR_ATC_SEL", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_XPDR_ATC_SEL") != 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "SPOILER_SWITCH":
                    switch (value)
                    {
                        case "MAN":
                            // Spoiler mode is 0 DISARM, 1 AUTO, 2 MAN, with exact checks.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_SPLR_MODE", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_SPLR_MODE") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "AUTO":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_SPLR_MODE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_SPLR_MODE") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DISARM":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_SPLR_MODE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_SPLR_MODE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "THRUST_REVERSERS":
                    switch (value)
                    {
                        case "OFF":
                            // Both reversers go to the same mode; ARMED passes on any positive
                            // reading on both, OFF only on exact 0 on both.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_REV1_MODE", 0, 1); FsuipcMgt.SetLvar("ASCRJ_TQ_REV2_MODE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_REV1_MODE") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_REV2_MODE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARMED":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_REV1_MODE", 1, 1); FsuipcMgt.SetLvar("ASCRJ_TQ_REV2_MODE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_REV1_MODE") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_REV2_MODE") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "YAW_DAMPER":
                    switch (value)
                    {
                        case "OFF":
                            // Both yaw dampers are written together, and the checklist needs them
                            // to agree.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_YD1", 0, 1); FsuipcMgt.SetLvar("ASCRJ_YD2", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_YD1") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_YD2") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_YD1", 1, 1); FsuipcMgt.SetLvar("ASCRJ_YD2", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_YD1") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_YD2") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "STAB_TRIM":
                    // The flag is set first and both writes run on every call, checklist runs
                    // included; the value argument is not read, so OFF and ARMED do the same
                    // thing.
                    CheckListAndFlows._isCheckListItemSet = true;
                    FsuipcMgt.SetLvarNoValueTest("ASCRJ_STAB_TRIM_CH2", 1, 1);
                    FsuipcMgt.SetLvarNoValueTest("ASCRJ_STAB_TRIM_CH2_TRIGGER", 1);
                    break;

                case "MACH_TRIM":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Writes 1 and then 0 to the same variable whatever value or flowChk is
                    // passed; the item always passes.
                    FsuipcMgt.SetLvarNoValueTest("ASCRJ_MACH_TRIM", 1, 2);
                    FsuipcMgt.SetLvarNoValueTest("ASCRJ_MACH_TRIM", 0);
                    break;

                case "ANTI_SKID":
                    switch (value)
                    {
                        case "OFF":
                            // Anti-skid arm: 0 OFF and 1 ARMED; the ANTI_SKID_TEST item below
                            // leaves this variable at 0, so an ARMED item after it re-arms.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_GEAR_ANTISKID_ARM", 0, 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_GEAR_ANTISKID_ARM") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ARMED":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_GEAR_ANTISKID_ARM", 1, 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_GEAR_ANTISKID_ARM") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            // UP and DOWN send the simulator's FLAPS_UP or FLAPS_DOWN control and
                            // return from the method; the checklist for UP needs ASCRJ_FLAPS_SET
                            // at 0 and for DOWN any positive value.
                            if (flowChk == 1) { FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0); return; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "DOWN":
                            if (flowChk == 1) { FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0); return; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            // Any flowChk other than 1 or 2 stops here, before the cold-weather
                            // test or the flap write.
                            if (flowChk != 1) { break; }
                            // Cold-weather operations take over when the outside temperature is 0
                            // °C or less and the user setting GenOpts_ColdWxOps reads true:
                            // MonitorFlaps is awaited instead of setting flaps now. COLD_WX below
                            // applies the same flap mapping with no temperature or flowChk test.
                            if (flowChk == 1 && FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                            {
                                await MonitorFlaps();
                                break;
                            }
                            // Departure flap degrees map to flap lever indices: 1 to 1, 8 to 2, 20
                            // to 3, and anything else, including a blank field or 45, to 2.
                            // Example: Perf_DepFlaps 20 writes 3.
                            int setValue = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            switch (setValue)
                            {
                                case 1:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 1);
                                    break;
                                case 8:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2);
                                    break;
                                case 20:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 3);
                                    break;
                                default: FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2); break;
                            }
                            break;

                        case "COLD_WX":
                            // Same mapping as SET, but it runs for any flowChk and never sets the
                            // flag.
                            int setValue1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            switch (setValue1)
                            {
                                case 1:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 1);
                                    break;
                                case 8:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2);
                                    break;
                                case 20:
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 3);
                                    break;
                                default: 
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2); 
                                    break;
                            }
                            break;
                    }
                    break;

                case "THRUST_LEVERS":
                    switch (value)
                    {
                        case "OFF" or "CUTOFF":
                            // Lever positions are raw numbers: 500 for OFF or CUTOFF, 400 IDLE,
                            // 130 CLIMB, 100 TOGA, 70 MAX. Checks need exact equality on both
                            // levers, so a lever moved by hand to any other number fails the item.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 500); FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 500); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_1_POS") == 500 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_2_POS") == 500) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "IDLE":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 400); FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 400); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_1_POS") == 400 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_2_POS") == 400) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "CLIMB":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 130); FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 130); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_1_POS") == 130 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_2_POS") == 130) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TOGA":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 100); FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 100); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_1_POS") == 100 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_2_POS") == 100) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "MAX":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 70); FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 70); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_1_POS") == 70 && FSUIPCConnection.ReadLVar("ASCRJ_TQ_THROTTLE_2_POS") == 70) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ENG1_START":
                            // Waits up to 90 s for engine 1 N2 above 20 (code 6), then writes 400,
                            // the IDLE position, to lever 1; the lever moves even if the wait
                            // timed out or was bypassed. The item ignores flowChk and never sets
                            // the flag.
                            WaitForAction(90, "secs for Eng 1 to reach 20% N2", 6);
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 400);
                            break;
                        case "ENG2_START":
                            // Engine 2 counterpart, using code 7 and lever 2.
                            WaitForAction(90, "secs for Eng 2 to reach 20% N2", 7);
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 400);
                            break;
                    }
                    break;

                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "FULL":
                            if (flowChk == 1) { FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_ON, 1); break; }
                            // The checklist reads ASCRJ_SPOILER_SET and needs exactly 100 for FULL
                            // and exactly 0 for OFF.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_SPOILER_SET") == 100) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "OFF":
                            if (flowChk == 1) { FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_OFF, 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_SPOILER_SET") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            // Parking brake: 0 OFF and 1 ON; ON passes on any positive reading.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_PARK_BRAKE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_PARK_BRAKE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_PARK_BRAKE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_PARK_BRAKE") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "EICAS_PAGE":
                    // The checklist passes; otherwise the value is appended to ASCRJ_ECAM_ to name
                    // the page button, so FUEL gives ASCRJ_ECAM_FUEL and the value must match the
                    // variable suffix exactly.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    FsuipcMgt.SetLvarNoValueTest("ASCRJ_ECAM_" + value, 1);
                    break;

                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "OFF":
                            // Both radar units get the same mode, 0 OFF, 1 TEST, 2 MAP, 3 WX, and
                            // the check demands both equal.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WXR1_MODE", 0, 2); FsuipcMgt.SetLvar("ASCRJ_WXR2_MODE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WXR1_MODE") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_WXR2_MODE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "TEST":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WXR1_MODE", 1, 2); FsuipcMgt.SetLvar("ASCRJ_WXR2_MODE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WXR1_MODE") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_WXR2_MODE") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "MAP":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WXR1_MODE", 2, 2); FsuipcMgt.SetLvar("ASCRJ_WXR2_MODE", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WXR1_MODE") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WXR2_MODE") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "WX":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WXR1_MODE", 3, 2); FsuipcMgt.SetLvar("ASCRJ_WXR2_MODE", 3); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WXR1_MODE") == 3 && FSUIPCConnection.ReadLVar("ASCRJ_WXR2_MODE") == 3) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "IRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_IRS1_KNOB", 0, 1); FsuipcMgt.SetLvar("ASCRJ_IRS2_KNOB", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_IRS1_KNOB") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_IRS2_KNOB") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "NAV":
                            // NAV writes 1 to both knobs, the value WaitForAction code 5 and the
                            // POS_INIT check look for.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_IRS1_KNOB", 1, 1); FsuipcMgt.SetLvar("ASCRJ_IRS2_KNOB", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_IRS1_KNOB") == 1 && FSUIPCConnection.ReadLVar("ASCRJ_IRS2_KNOB") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ATT":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_IRS1_KNOB", 2, 1); FsuipcMgt.SetLvar("ASCRJ_IRS2_KNOB", 2); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_IRS1_KNOB") == 2 && FSUIPCConnection.ReadLVar("ASCRJ_IRS2_KNOB") == 2) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "DOME_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_INTL_DOME", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_INTL_DOME") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_INTL_DOME", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_INTL_DOME") == 1) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // SET passes immediately and then writes the dome light on every call,
                            // checklist runs included: timeOfDay 1 gives 0, any other value 1.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1) { FsuipcMgt.SetLvar("ASCRJ_INTL_DOME", 0); break; }
                            FsuipcMgt.SetLvar("ASCRJ_INTL_DOME", 1);
                            break;
                    }
                    break;

                case "INSTRUMENT_BRIGHTNESS":
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    // Starts at 0, so a value outside the listed names sets every panel to 0;
                    // checklist runs pass without reading any panel.
                    int value3 = 0;
                    if (value == "LOW") { value3 = 25; }
                    else if (value == "MED") { value3 = 50; }
                    else if (value == "HIGH") { value3 = 75; }
                    else if (value == "MAX") { value3 = 100; }
                    // The overhead panel is written straight through FSUIPCConnection.WriteLVar,
                    // the other panels through FsuipcMgt.SetLvar, all with the same level.
                    FSUIPCConnection.WriteLVar("ASCRJ_INTL_OVHD", value3);
                    FsuipcMgt.SetLvar("ASCRJ_LSP_DSPL", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_LSP_INTEG", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_LSP_FLOOD", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_INTL_DSPL_BRT", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_INTL_INTEG_BRT", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_INTL_FLOOD_BRT", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_RSP_DSPL", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_RSP_INTEG", value3, 1);
                    FsuipcMgt.SetLvar("ASCRJ_RSP_FLOOD", value3);
                    break;

                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_NAV", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_NAV") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_NAV", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_NAV") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_LOGO", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_LOGO") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_LOGO", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_LOGO") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // Logo SET passes first and moves the light only for flowChk 1, unlike
                            // DOME_LIGHTS SET, which writes on every call.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_LOGO", 0); break; }
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_LOGO", 1);
                            }
                            break;
                    }
                    break;

                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_WING") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_WING") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // Same timeOfDay rule as the logo lights: 1 gives off, any other
                                // value on.
                                if (MainWindow.timeOfDay.Value == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 0); break; }
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 1);
                            }
                            break;
                    }
                    break;

                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_BEACON", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_BEACON") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // Beacon: 0 OFF, 1 ON, with ON passing on any positive reading.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_BEACON", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_BEACON") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "TAXI_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_TAXI", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_TAXI") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // Taxi light: 0 OFF, 1 ON, with ON passing on any positive reading.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_TAXI", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_TAXI") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_STROBE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            // Strobes: 0 OFF, 1 ON, with ON passing on any positive reading.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_EXTL_STROBE") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // All three landing lights switch together and the checklist needs all
                            // three; NOSE_LIGHTS below controls the nose light alone.
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 0); FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 0); FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_LEFT") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_NOSE") == 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_RIGHT") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 1); FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 1); FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_LEFT") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_NOSE") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_RIGHT") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                    }
                    break;

                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 0); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_NOSE") == 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "ON":
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 1); break; }
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_NOSE") > 0) { CheckListAndFlows._isCheckListItemSet = true; }
                            break;
                        case "SET":
                            // Nose light SET passes at once and, for flowChk 1, follows the same
                            // timeOfDay rule as the logo and wing lights.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1) { FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 0); break; }
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 1);
                            }
                            break;
                    }
                    break;

                // Test Flows

                case "TCAS_TEST":
                    // Every test item sets the flag first and passes for any value; its sequence
                    // runs only when value is TEST, so a Completed item just acknowledges. TCAS
                    // presses two line-select keys and then waits a fixed ten seconds.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_RTU2_LSK3R", 1, 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_RTU2_LSK3L", 1); WaitForAction(10, "Monitor TCAS TEST", 0); }
                    break;

                case "ANTI_SKID_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Writes 0, then 1, then 0 to the anti-skid arm variable with four-second
                    // waits between, leaving it at 0; the default profile follows this test with
                    // an ANTI_SKID ARMED item.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_ANTISKID_ARM", 0); WaitForAction(4, "Monitor EICAS FOR ANTI-SKID TEST", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_ANTISKID_ARM", 1); WaitForAction(4, "Monitor EICAS FOR ANTI-SKID TEST", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_ANTISKID_ARM", 0); }
                    break;

                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Holds both fire-test variables at 1 for a fixed five seconds, then writes
                    // both back to 0.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_FIRE_TEST", 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_FIRE_TEST_LONG", 1); WaitForAction(5, "Monitor EICAS FOR FIRE SYS OK", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_FIRE_TEST", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_FIRE_TEST_LONG", 0); }
                    break;

                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Writes lamp-test positions 0, then 1 and 2 in quick succession, then 1 at
                    // the end, with four-second waits between; the last write leaves the selector
                    // at 1.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_ENG_LAMPTEST", 0); WaitForAction(4, "secs for Internal Lights Test to Complete", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_ENG_LAMPTEST", 1, 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_ENG_LAMPTEST", 2); WaitForAction(4, "secs for Internal Lights Test to Complete", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_ENG_LAMPTEST", 1); }
                    break;

                case "STALL_WARNING_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Holds the stall test at 1 for five seconds and then writes it back to 0.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_GSC_STALL", 1); WaitForAction(5, "secs to complete stall test", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GSC_STALL", 0); }
                    break;

                case "MLG_OVERHEAT_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Runs two tests one after the other: the MLG test variable held four seconds,
                    // then anti-skid arm written 0 and the test-fail variable held four seconds;
                    // each held variable is written back to 0.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_MLG_TEST", 1); WaitForAction(4, "secs to complete overheat test", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_MLG_TEST", 0, 1); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_ANTISKID_ARM", 0, 2); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_TEST_FAIL_TEST", 1); WaitForAction(4, "secs to complete gear overheat test", 0); FsuipcMgt.SetLvarNoValueTest("ASCRJ_GEAR_TEST_FAIL_TEST", 0); }
                    break;

                case "OXYGEN_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // Presses the long oxygen test button and waits a fixed five seconds for the
                    // pressure reading.
                    if (value == "TEST") { FsuipcMgt.SetLvarNoValueTest("ASCRJ_OXYC_TEST_LONG_BTN", 1); WaitForAction(5, "secs until to check PSI", 0); }
                    break;

                case "F_M_C":
                    // All F_M_C actions pass the checklist at once; flow steps run for any other
                    // flowChk.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    switch (value)
                    {
                        case "POS_INIT":
                            // The wait runs only when neither knob reads 1; code 5 then holds up
                            // to 600 s until both do, and a wait that times out still continues
                            // into the key presses.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_IRS1_KNOB") != 1 && FSUIPCConnection.ReadLVar("ASCRJ_IRS2_KNOB") != 1) { WaitForAction(600, "SET IRU TO NAV", 5); }
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_INDEX");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK1L");
                            Controls_Actions.Aerosoft.ClearCdu();
                            // Fixed five-second pause between the first page presses and the
                            // departure airport entry, with no exit condition.
                            WaitForAction(5, "secs to check nav data", 0);
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK6R");
                            // The 1.5-second delays are awaited rather than slept, so the thread
                            // is released while the unit draws its page before and after the
                            // departure airport code is typed.
                            await Task.Delay(1500);
                            Controls_Actions.Aerosoft.EnterCduKey(FlightPlan.Data.Fltpln_DepIcoa);
                            await Task.Delay(1500);
                            // The three line-select presses follow with no delay between them, so
                            // they reach the unit back to back.
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK2L");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK2R");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK5R");
                            break;
                        case "LOAD":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_INDEX");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_FPLN");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_EXEC");
                            Controls_Actions.Aerosoft.ClearCdu();
                            // After the INDEX, FPLN and EXEC presses and a clear, the ground side
                            // is told the unit is programmed without any read of what the unit
                            // shows.
                            Ground_Actions.GroundComms.FmcIsProgrammed();
                            break;
                        case "PERF":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_PERF");
                            await Task.Delay(1500);
                            // Outside temperature is typed in °C when GenOpts_Kilograms reads true
                            // and in °F otherwise, so the temperature unit follows the weight unit
                            // setting. Example: 15 °C gives 15 * 9 / 5 + 32 = 59; -3.5 °C gives
                            // 25.7, which F0 rounds to 26.
                            double getTemp = FsuipcMgt.CalculatedData.outSideTempC;
                            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms))
                            {
                                getTemp = getTemp * 9 / 5 + 32;
                            }
                            Controls_Actions.Aerosoft.EnterCduKey(getTemp.ToString("F0"));
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK4L");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_EXEC");
                            // A further 1.5-second delay after EXEC comes before the scratchpad is
                            // cleared.
                            await Task.Delay(1500);
                            Controls_Actions.Aerosoft.ClearCdu();
                            break;
                    }
                    break;

                case "F_M_C_PAGE":
                    // Page changes pass the checklist at once; PERF reaches its page through INDEX
                    // then LSK5R rather than a single page key.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    switch (value)
                    {
                        case "FPLN":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_FPLN"); break;
                        case "PROG":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_PROG"); break;
                        case "LEGS":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LEGS"); break;
                        case "PERF":
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_INDEX");
                            Controls_Actions.Aerosoft.CduBtnPress("ASCRJ_MCDU2_LSK5R");
                            break;
                    }
                    break;

                case "CHOCKS":
                    switch (value)
                    {
                        case "REMOVED":
                            // SET writes 1 for the wheel blocks and REMOVED writes 0; the
                            // checklist read comes first and breaks on success.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WHEEL_BLOCKS") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WHEEL_BLOCKS", 0); break; }
                            break;
                        case "SET":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_WHEEL_BLOCKS") > 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_WHEEL_BLOCKS", 1); break; }
                            break;
                    }
                    break;

                case "EFIS_RANGE":
                    // Range starts at 40, so a value outside the list spins to 40; the listed
                    // strings are turned into the numbers passed to SpinDial.
                    int range = 40;
                    // The checklist passes here, after range has been given its default but before
                    // any dial is touched.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    if (value == "5") { range = 0; }
                    else if (value == "10") { range = 10; }
                    else if (value == "20") { range = 20; }
                    else if (value == "40") { range = 40; }
                    else if (value == "80") { range = 80; }
                    else if (value == "160") { range = 160; }
                    else if (value == "320") { range = 320; }
                    else if (value == "640") { range = 640; }
                    Controls_Actions.SpinDial(range, "ASCRJ_RSP_RANGE_INFO", "ASCRJ_RSP_RANGE_CHANGE", 10);
                    break;

                case "EFIS_MODE":
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    // Format starts at 2, the MAP index, so an unlisted value gives MAP; HSI to WX
                    // map to 0 to 5 in list order.
                    int format = 2;
                    if (value == "HSI") { format = 0; }
                    else if (value == "NAV") { format = 1; }
                    else if (value == "MAP") { format = 2; }
                    else if (value == "PLN") { format = 3; }
                    else if (value == "TCAS") { format = 4; }
                    else if (value == "WX") { format = 5; }
                    Controls_Actions.SpinDial(format, "ASCRJ_RSP_FORMAT_INFO", "ASCRJ_RSP_FORMAT_CHANGE", 6);
                    break;

                case "RADAR":
                    switch (value)
                    {
                        case "OFF":
                            // The checklist reads only ASCRJ_RSP_RDR, passing at 0 for OFF and on
                            // any positive reading for SET or ON.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_RDR") == 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_RSP_TERR", 1, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_RDR", 0); break; }
                            break;
                        case "SET" or "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ASCRJ_RSP_RDR") > 0) { CheckListAndFlows._isCheckListItemSet = true; break; }
                            if (flowChk == 1) { FsuipcMgt.SetLvar("ASCRJ_RSP_TERR", 1, 1); FsuipcMgt.SetLvar("ASCRJ_RSP_RDR", 1); break; }
                            break;
                    }
                    break;

                case "H_G_S":
                    // Both runway entries pass the checklist at once; a flow value other than APR
                    // or DEP does nothing.
                    if (flowChk == 2) { CheckListAndFlows._isCheckListItemSet = true; break; }
                    switch (value)
                    {
                        case "APR":
                            // Returns from the whole method when both arrival runway length and
                            // altitude parse to 0; when only one is 0 the entry still runs with
                            // the stored strings.
                            if (Utility.CheckStringForInt(FlightPlan.StoredRunwayData.ArvRwyLength) == 0 && Utility.CheckStringForInt(FlightPlan.StoredRunwayData.ArvRwyAlt) == 0) { return; }
                            // The RWY key is pressed only when its LED reads 0, so it is not
                            // pressed again when the LED is already lit.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_HUD_RWY_LED") == 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_RWY", 1, 1); }
                            // Six CLR presses spaced 250 ms apart come before the length is typed,
                            // and five before the altitude, each delay awaited.
                            for (int i = 0; i < 6; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_CLR", 1); await Task.Delay(250); }
                            // The length is passed to EnterHgsKey as the stored string, not the
                            // parsed number used for the guard above.
                            Controls_Actions.Aerosoft.EnterHgsKey(FlightPlan.StoredRunwayData.ArvRwyLength);
                            await Task.Delay(1000);
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1, 1);
                            // Two RWY presses, 250 ms apart, come between the length and the
                            // altitude entries.
                            for (int i = 0; i < 2; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_RWY", 1); await Task.Delay(250); }
                            for (int i = 0; i < 5; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_CLR", 1); await Task.Delay(250); }
                            Controls_Actions.Aerosoft.EnterHgsKey(FlightPlan.StoredRunwayData.ArvRwyAlt);
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1, 1);
                            // The altitude is followed by two ENTER writes with no delay between
                            // them.
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1);
                            break;
                        case "DEP":
                            // DEP repeats the APR sequence with the departure runway's length and
                            // altitude, including the same early return when both parse to 0.
                            if (Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyLength) == 0 && Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyAlt) == 0) { return; }
                            if (FSUIPCConnection.ReadLVar("ASCRJ_HUD_RWY_LED") == 0) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_RWY", 1, 1); }
                            for (int i = 0; i < 6; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_CLR", 1); await Task.Delay(250); }
                            Controls_Actions.Aerosoft.EnterHgsKey(FlightPlan.StoredRunwayData.DepRwyLength);
                            await Task.Delay(1000);
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1, 1);
                            for (int i = 0; i < 2; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_RWY", 1); await Task.Delay(250); }
                            for (int i = 0; i < 5; i++) { FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_CLR", 1); await Task.Delay(250); }
                            Controls_Actions.Aerosoft.EnterHgsKey(FlightPlan.StoredRunwayData.DepRwyAlt);
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1, 1);
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_ENTER", 1);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns one newline-separated record per item, in the form Name;value,value,...;Yes,
        /// listing values that FlowAndChecklistActions accepts for that name. Names and values are
        /// mixed case here while the dispatcher matches uppercase. The string is built fresh on
        /// each call and holds no state.
        /// </summary>
        public static string ProfileOptions()
        {
            // Each record's first field is the item, the second a comma-separated list of values,
            // and the third the same Yes on every line.
            var setOptionsString = ("Battery;Off,On;Yes" + "\n" + "External_Power;Off,On,Removed;Yes" + "\n" + "Ground_Power_Unit;Off,On,Removed;Yes" + "\n" + "A_P_U;Off,On,Set;Yes" + "\n" + "A_P_U_Generator;Off,On;Yes" + "\n" + "Generators;Off,Auto;Yes" + "\n" + "D_C_Service;Off,On;Yes" + "\n" + "Engine_Start_Switches;Off,On,Start_1,Start_2;Yes" + "\n" + "Isolation_Valve;Closed,Open;Yes" + "\n" + "Fuel_Flow;Manual,Auto;Yes" + "\n" + "Landing_Elevation;Checked,Set;Yes" + "\n" + "Fuel_Pumps;Off,On;Yes" + "\n" + "Hydraulic_Pumps;Off,On,Auto;Yes" + "\n" + "Hydraulic_Pump_3A;Off,On;Yes" + "\n" + "Bleed_Valves;Closed,Auto,Manual;Yes" + "\n" + "Seatbelt_Signs;Off,On,Auto;Yes" + "\n" + "Smoking_Signs;Off,On,Auto;Yes" + "\n" + "Packs;Off,On,Set;Yes" + "\n" + "Recirculation_Fans;Off,Auto;Yes" + "\n" + "Air_Temperature;Low,Med,High,Max;Yes" + "\n" + "Window_Heat;Off,Low,High;Yes" + "\n" + "Probe_Heat;Off,On;Yes" + "\n" + "Emergency_Exit;Arm,On,Off;Yes" + "\n" + "Engine_Anti_Ice;Off,On,Set;Yes" + "\n" + "Wing_Anti_Ice;Off,On,Set;Yes" + "\n" + "Gear;Up,Down;Yes" + "\n" + "Nose_Wheel_Steering;Off,Armed;Yes" + "\n" + "Wipers;Park,Int,Slow,Fast;Yes" + "\n" + "Warnings;Clear,Checked;Yes" + "\n" + "Flight_Directors;Off,On;Yes" + "\n" + "Altitude;Set,On,Off,Readback;Yes" + "\n" + "Heading;Set,On,Off,Readback;Yes" + "\n" + "Airspeed;Set,On,Off,Readback;Yes" + "\n" + "Transponder;Off,On;Yes" + "\n" + "Spoiler_Switch;Man,Auto,Disarm;Yes" + "\n" + "Thrust_Reversers;Off,Armed;Yes" + "\n" + "Yaw_Damper;Off,Armed;Yes" + "\n" + "Stab_Trim;Off,Armed;Yes" + "\n" + "Mach_Trim;Off,Armed;Yes" + "\n" + "Anti_Skid;Off,Armed;Yes" + "\n" + "Flaps;Up,Down,Set;Yes" + "\n" + "Thrust_Levers;Cutoff,Off,Idle,Climb,Toga,Max,Eng1_Start,Eng2_Start;Yes" + "\n" + "Speed_Brake;Off,Full;Yes" + "\n" + "Parking_Brake;Off,On;Yes" + "\n" + "Eicas_Page;PRI,STAT,ECS,HYD,ELEC,FUEL,FCTL,AICE,DOORS,CAS;Yes" + "\n" + "Weather_Radar;Off,Test,Map,Wx;Yes" + "\n" + "IRS_Selectors;Off,Nav,Att;Yes" + "\n" + "Dome_Lights;Off,On,Set;Yes" + "\n" + "Instrument_Brightness;Low,Med,High,Max;Yes" + "\n" + "Nav_Lights;Off,On;Yes" + "\n" + "Landing_Lights;Off,On;Yes" + "\n" + "Taxi_Lights;Off,On;Yes" + "\n" + "Wing_Lights;Off,On,Set;Yes" + "\n" + "Logo_Lights;Off,On,Set;Yes" + "\n" + "Strobe_Lights;Off,On;Yes" + "\n" + "Beacon_Lights;Off,On;Yes" + "\n" + "TCAS_Test;Test,Completed;Yes" + "\n" + "Fire_Test;Test,Completed;Yes" + "\n" + "Oxygen_Test;Test,Completed;Yes" + "\n" + "Lights_Test;Test,Completed;Yes" + "\n" + "Stall_Warning_Test;Test,Completed;Yes" + "\n" + "MLG_Overheat_Test;Test,Completed;Yes" + "\n" + "Anti_Skid_Test;Test,Completed;Yes" + "\n" + "F_M_C;Pos_Init,Load,Perf;Yes" + "\n" + "F_M_C_Page;FPLN,PROG,LEGS,PERF;Yes" + "\n" + "Chocks;Removed,Set;Yes" + "\n" + "EFIS_Range;10,20,40,80,160,320,640;Yes" + "\n" + "EFIS_Mode;HSI,NAV,MAP,PLN,TCAS,WX;Yes" + "\n" + "Radar;Off,On,Set;Yes" + "\n" + "H_G_S;DEP,APR,Set;Yes");
            return setOptionsString;
        }

        /// <summary>
        /// Builds a default profile from a fixed template and the pilot's answers: up to seven
        /// yes/no dialogs through Utility.YesorNoMessage, then text replacements and line removals
        /// on the template, returning the edited text. The two ground-service follow-ups are asked
        /// only after a yes, and every edit below depends only on these answers.
        /// </summary>
        public static string WriteProfile()
        {
            // A yes here turns selected first-officer actions into Capt_Actions records further
            // down; a no keeps the template's automated actions.
            bool realisticCrew = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
            bool transponderSet = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
            bool safetyMessage = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool briefings = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool useGroundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            // Both default to false, and hideGsx can only be true when gsx is, because its
            // question is asked only after a yes to gsx.
            bool gsx = false; bool hideGsx = false;
            if (useGroundServices)
            {
                gsx = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (gsx) { hideGsx = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm"); }
            }

            // After two header lines, each record reads phase;mode;item;value, where mode 1 or 2
            // matches the flowChk values the dispatcher takes. Item names are mixed case and
            // include items that FlowAndChecklistActions does not switch on, such as Standby,
            // Capt_Actions and Wait_For_System. Phase 100 repeats part of phase 1. Records are
            // separated by \n and the last has no trailing newline, which RemoveLine handles.
            string profile = "type;BOEING;;\nuser;;;\n1;1;GSX_Menu;HIDE\n1;1;Jetway_Connect;MSFS\n1;1;Nose_Wheel_Steering;Off\n1;1;Hydraulic_Pumps;Off\n1;1;Gear;UP\n1;1;Wipers;PARK\n1;1;Speed_Brake;OFF\n1;1;Thrust_Levers;CUTOFF\n1;1;Flaps;UP\n1;1;Weather_Radar;Off\n1;1;Parking_Brake;ON\n1;1;Battery;ON\n1;1;D_C_Service;ON\n1;1;Dome_Lights;SET\n1;1;Instrument_Brightness;HIGH\n1;1;EICAS_PAGE;STAT\n1;1;Oxygen_Test;TEST\n1;1;Fire_Test;TEST\n1;1;Ground_Power_Unit;ON\n1;1;Standby;20\n1;1;Warnings;CLEAR\n1;1;Hydraulic_Pump_3A;ON\n1;1;Nav_Lights;ON\n1;1;Logo_Lights;SET\n1;1;Seatbelt_Signs;ON\n1;1;Smoking_Signs;ON\n1;1;IRS_Selectors;NAV\n1;1;F_M_C;POS_INIT\n1;1;Wait_For_CDU;ASK\n1;1;F_M_C;LOAD\n1;1;F_M_C_Page;FPLN\n1;1;Walk_Around;SHORT\n1;1;Boarding_Music;START\n1;1;Boarding;MSFS\n1;1;F_M_C;PERF\n1;1;Landing_Elevation;SET\n1;1;Packs;ON\n1;1;Recirculation_Fans;ON\n1;1;Air_Temperature;MED\n1;1;Window_Heat;LOW\n1;1;Probe_Heat;OFF\n1;1;Emergency_Exit;ARM\n1;1;EFIS_Mode;PLN\n1;1;EFIS_Range;160\n1;1;Altimeters;SET\n1;1;Flight_Directors;ON\n1;1;Airspeed;SET\n1;1;Heading;SET\n1;1;Altitude;SET\n1;1;Lights_Test;TEST\n1;1;Stall_Warning_Test;TEST\n1;1;MLG_Overheat_Test;TEST\n1;1;Anti_Skid_Test;TEST\n1;1;Anti_Skid;ARMED\n1;1;Spoiler_Switch;AUTO\n1;1;Thrust_Reversers;ARMED\n1;1;TCAS_Test;TEST\n1;1;Yaw_Damper;ON\n1;1;Transponder;OFF\n1;1;Stab_Trim;ARMED\n1;1;Mach_Trim;ARMED\n1;1;Warnings;CLEAR\n1;1;F_M_C_Page;FPLN\n1;1;Departure_Briefing;READBACK\n1;1;Wait_For_System;SEATBELT_ON\n1;1;Wait_For_Checklist;ASK\n1;1;Capt_Actions;IFR CLEARANCE\n1;2;Passenger_Signs;ON\n1;2;Landing_Elevation;SET\n1;2;F_M_C;SET\n1;2;IRS_Selectors;NAV\n1;2;Radios_Nav_Aids;SET\n1;2;Departure_Briefing;COMPLETED\n2;1;Jetway_Disconnect;MSFS\n2;1;Boarding_Music;STOP\n2;1;Loadsheet;CONFIRM\n2;1;Safety_Message;PLAY\n2;1;A_P_U;ON\n2;1;Fuel_Pumps;ON\n2;1;Hydraulic_Pumps;SET\n2;1;Packs;OFF\n2;1;Recirculation_Fans;OFF\n2;1;Beacon_Lights;ON\n2;1;Ground_Power_Unit;REMOVED\n2;1;Chocks;REMOVED\n2;1;Transponder;ON\n2;1;Capt_Actions;TAXI CLEARANCE\n2;1;Capt_Actions;START ACARS\n2;1;GSX_Menu;UNHIDE\n2;1;Pushback;GSX\n2;2;A_P_U;ON\n2;2;Electrics;CHECKED\n2;2;Takeoff_Speeds;READBACK\n2;2;Doors;CLOSED\n2;2;Beacon_Lights;ON\n2;2;Fuel;READBACK\n2;2;Hydraulic_Pumps;ON\n2;2;Parking_Brake;ON\n3;1;EICAS_PAGE;FUEL\n3;1;Engine_Start_Switches;START_2\n3;1;Standby;4\n3;1;Thrust_Levers;ENG2_START\n3;1;Standby;15\n3;1;Engine_Start_Switches;START_1\n3;1;Standby;4\n3;1;Thrust_Levers;ENG1_START\n3;1;Standby;45\n3;1;EICAS_PAGE;STAT\n4;1;GSX_Menu;HIDE\n4;1;Confirm_Engine_Start;MSFS\n4;1;Generators;AUTO\n4;1;Bleed_Valves;AUTO\n4;1;A_P_U;OFF\n4;1;Packs;ON\n4;1;Recirculation_Fans;ON\n4;1;Probe_Heat;ON\n4;1;Wing_Anti_Ice;SET\n4;1;Engine_Anti_Ice;SET\n4;1;Nose_Wheel_Steering;ARMED\n4;1;Capt_Actions;SET TRIM\n4;2;Generators;AUTO\n4;2;Electrics;CHECKED\n4;2;Bleed_Valves;AUTO\n4;2;Packs;ON\n4;2;A_P_U;OFF\n4;2;Anti_Ice;SET\n4;2;Nose_Wheel_Steering;ARMED\n5;1;Wing_Lights;SET\n5;1;Taxi_Lights;ON\n5;1;Flaps;SET\n5;1;F_M_C_Page;FPLN\n5;1;EFIS_Mode;MAP\n5;1;EFIS_Range;80\n5;1;EICAS_Page;FCTL\n5;1;Dome_Lights;OFF\n5;2;Flaps;Set\n5;2;Flight_Control_Test;CHECKED\n5;2;Trim;SET\n5;2;Thrust_Reversers;ARMED\n5;2;Flight_Instruments;CHECKED\n5;2;Brake_Temperature;CHECKED\n6;1;Packs;SET\n6;1;Fuel_Flow;MANUAL\n6;1;Landing_Lights;ON\n6;1;Strobe_Lights;ON\n6;1;Radar;ON\n6;1;EICAS_Page;CAS\n6;1;Weather_Radar;WX\n6;1;Transponder;ON\n6;2;Landing_Lights;ON\n6;2;Strobe_Lights;ON\n6;2;Fuel_Flow;MANUAL\n6;2;Cabin_Crew;NOTIFIED\n6;2;Transponder;ON\n6;2;Radar;ON\n6;2;Crew_Alerting_System;CHECKED\n7;1;Packs;ON\n7;1;Fuel_Flow;AUTO\n7;1;Thrust_Reversers;OFF\n7;1;EICAS_Page;CAS\n7;2;Fuel_Flow;AUTO\n7;2;A_P_U;SET\n7;2;Thrust_Reversers;OFF\n7;2;Crew_Alerting_System;CHECKED\n8;1;Seatbelt_Signs;ON\n8;1;F_M_C_Page;PERF\n8;1;I_L_S_Frequencies;SET\n8;1;H_G_S;APR\n8;1;Approach_Briefing;READBACK\n8;2;Landing_Elevation;SET\n8;2;Fuel;READBACK\n8;2;T_CAS;SET\n8;2;Radar;ON\n8;2;Crew_Alerting_System;CHECKED\n8;2;Landing_Data;READBACK\n8;2;Approach_Briefing;COMPLETED\n9;1;EFIS_Mode;HSI\n9;1;EFIS_Range;20\n9;1;Altimeters;SET\n9;2;Altimeters;SET\n10;1;Thrust_Reversers;ARMED\n10;2;Cabin_Crew;NOTIFIED\n10;2;Seatbelt_Signs;ON\n10;2;Thrust_Reversers;ARMED\n10;2;Gear;DOWN\n10;2;Flaps;SET\n11;1;Landing_Lights;OFF\n11;1;Strobe_Lights;OFF\n11;1;Taxi_Lights;ON\n11;1;A_P_U;ON\n11;1;Probe_Heat;OFF\n11;1;Engine_Anti_Ice;OFF\n11;1;Wing_Anti_Ice;OFF\n11;1;Flight_Directors;ON\n11;1;Flaps;UP\n11;1;Speed_Brake;OFF\n11;1;Weather_Radar;OFF\n11;1;Radar;OFF\n11;1;Transponder;OFF\n11;2;A_P_U;SET\n11;2;Transponder;SET\n11;2;Flaps;UP\n11;2;Lights;SET\n11;2;Probe_Heat;OFF\n12;1;Parking_Brake;ON\n12;1;A_P_U_Generator;ON\n12;1;Thrust_Levers;CUTOFF\n12;1;Wait_For_System;ENG_OFF\n12;1;Standby;5\n12;1;Jetway_Connect;MSFS\n12;1;Dome_Lights;SET\n12;1;Fuel_Pumps;OFF\n12;1;Hydraulic_Pumps;OFF\n12;1;Hydraulic_Pump_3A;ON\n12;1;Window_Heat;OFF\n12;1;Taxi_Lights;OFF\n12;1;Logo_Lights;OFF\n12;1;Beacon_Lights;ON\n12;1;Wing_Lights;OFF\n12;1;Seatbelt_Signs;OFF\n12;1;Nose_Wheel_Steering;OFF\n12;1;Transponder;OFF\n12;1;Wait_For_System;SEATBELT_OFF\n12;1;Deboarding;MSFS\n12;2;Parking_Brake;ON\n12;2;Seatbelt_Signs;OFF\n12;2;Thrust_Levers;CUTOFF\n12;2;Anti_Ice;SET\n12;2;Fuel_Pumps;OFF\n12;2;Beacon_Lights;ON\n12;2;Nose_Wheel_Steering;OFF\n13;2;Takeoff_Runway;CHECKED\n13;2;Flaps;SET\n13;2;Takeoff_Speeds;READBACK\n13;2;Altitude;READBACK\n100;1;Wait_For_CDU;ASK\n100;1;F_M_C;LOAD\n100;1;F_M_C_Page;FPLN\n100;1;Walk_Around;SHORT\n100;1;Boarding_Music;START\n100;1;Boarding;MSFS\n100;1;F_M_C;PERF\n100;1;Landing_Elevation;SET\n100;1;Packs;ON\n100;1;Recirculation_Fans;ON\n100;1;Air_Temperature;MED\n100;1;Seatbelt_Signs;ON\n100;1;EFIS_Mode;PLN\n100;1;EFIS_Range;160\n100;1;Altimeters;SET\n100;1;Flight_Directors;ON\n100;1;Airspeed;SET\n100;1;Heading;SET\n100;1;Altitude;SET\n100;1;Spoiler_Switch;AUTO\n100;1;Thrust_Reversers;ARMED\n100;1;Yaw_Damper;ON\n100;1;Stab_Trim;ARMED\n100;1;Mach_Trim;ARMED\n100;1;Warnings;CLEAR\n100;1;F_M_C_Page;FPLN\n100;1;Departure_Briefing;READBACK\n100;1;Wait_For_System;SEATBELT_ON\n100;1;Wait_For_Checklist;ASK\n100;1;Capt_Actions;IFR CLEARANCE\n100;2;Passenger_Signs;ON\n100;2;Landing_Elevation;SET\n100;2;F_M_C;SET\n100;2;IRS_Selectors;NAV\n100;2;Radios_Nav_Aids;SET\n100;2;Departure_Briefing;COMPLETED";

            // Realistic crew coordination turns selected first-officer actions into Capt_Actions
            // records whose value is a free-text instruction.
            if (realisticCrew)
            {
                // Replace matches substrings anywhere, not whole lines, so a key for phase 1, 2 or
                // 3 can also hit the same record in phase 11, 12 or 13: 1;1;Flight_Directors;ON
                // also rewrites 11;1;Flight_Directors;ON, leaving nothing for the explicit 11;1
                // replacement further down to change. Any new key needs checking against records
                // in those later phases that end with the same text.
                profile = profile.Replace("1;1;Nose_Wheel_Steering;Off", "1;1;Capt_Actions;NOSE WHEEL STRG OFF");
                profile = profile.Replace("1;1;F_M_C;POS_INIT", "1;1;Capt_Actions;SET FMC INIT POSN");
                profile = profile.Replace("1;1;Wait_For_CDU;ASK", "1;1;Capt_Actions;SET RTE VIA EFB");
                profile = profile.Replace("1;1;F_M_C;LOAD", "1;1;Capt_Actions;PRGM FMC RTE");
                profile = profile.Replace("1;1;Flight_Directors;ON", "1;1;Capt_Actions;FLT DIRECTORS ON");
                profile = profile.Replace("1;1;Airspeed;SET", "1;1;Capt_Actions;SET AIRSPEED");
                profile = profile.Replace("1;1;Heading;SET", "1;1;Capt_Actions;SET HEADING");
                profile = profile.Replace("1;1;Altitude;SET", "1;1;Capt_Actions;SET ALTITUDE");
                profile = profile.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGNS ON");
                // Phase 100 records start with 100;, whose 0 before ;1; keeps the phase 1 keys
                // above from matching them, so phase 100 needs its own replacements.
                profile = profile.Replace("100;1;Wait_For_CDU;ASK", "100;1;Capt_Actions;SET RTE VIA EFB");
                profile = profile.Replace("100;1;F_M_C;LOAD", "100;1;Capt_Actions;PRGM FMC RTE");
                profile = profile.Replace("100;1;Flight_Directors;ON", "100;1;Capt_Actions;FLT DIRECTORS ON");
                profile = profile.Replace("100;1;Airspeed;SET", "100;1;Capt_Actions;SET AIRSPEED");
                profile = profile.Replace("100;1;Heading;SET", "100;1;Capt_Actions;SET HEADING");
                profile = profile.Replace("100;1;Altitude;SET", "100;1;Capt_Actions;SET ALTITUDE");
                profile = profile.Replace("100;1;Seatbelt_Signs;ON", "100;1;Capt_Actions;SEATBELT SIGNS ON");
                // Later phases keep their own replacements so each rewritten step carries its own
                // instruction text.
                profile = profile.Replace("4;1;Nose_Wheel_Steering;ARMED", "4;1;Capt_Actions;NOSE WHEEL STRG ARMED");
                profile = profile.Replace("7;1;Thrust_Reversers;OFF", "7;1;Capt_Actions;THRUST REVERSERS OFF");
                profile = profile.Replace("10;1;Thrust_Reversers;ARMED", "10;1;Capt_Actions;THRUST REVERSERS ARMED");
                profile = profile.Replace("11;1;Flight_Directors;ON", "11;1;Capt_Actions;FLT DIRECTORS ON");
                profile = profile.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;SPEED BRAKE OFF");
                profile = profile.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                profile = profile.Replace("12;1;Thrust_Levers;CUTOFF", "12;1;Capt_Actions;THRUST LEVERS CUTOFF");
                profile = profile.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGNS OFF");
                profile = profile.Replace("12;1;Nose_Wheel_Steering;OFF", "12;1;Capt_Actions;NOSE WHEEL STRG OFF");
            }

            // Removes a record with its newline first, then without one, so the template's last
            // record, which has no trailing newline, also goes; in that case the newline before it
            // is left behind as a trailing \n. Like the replacements, it matches substrings, so a
            // phase 1 to 3 key also removes the same record in phase 11 to 13.
            void RemoveLine(string line)
            {
                profile = profile.Replace(line + "\n", "");
                profile = profile.Replace(line, "");
            }

            // Exactly one transponder record goes: without the online option the phase 2 ON step
            // is removed, and with it the phase 11 OFF step is removed instead.
            if (!transponderSet) { RemoveLine("2;1;Transponder;ON"); }
            else { RemoveLine("11;1;Transponder;OFF"); }
            // Without briefings all six briefing records go, flow and checklist, in phases 1, 8
            // and 100; the last of them is the template's final record, so this is where
            // RemoveLine's second Replace is needed.
            if (!briefings)
            {
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("1;2;Departure_Briefing;COMPLETED");
                RemoveLine("8;1;Approach_Briefing;READBACK");
                RemoveLine("8;2;Approach_Briefing;COMPLETED");
                RemoveLine("100;1;Departure_Briefing;READBACK");
                RemoveLine("100;2;Departure_Briefing;COMPLETED");
            }
            // Without the safety message, both music starts, the music stop and the safety message
            // record are removed together, so no start is left without its stop.
            if (!safetyMessage)
            {
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }
            if (useGroundServices)
            {
                if (gsx)
                {
                    // Provider tags are swapped one record at a time, so a new template record
                    // with the default tag needs its own replacement here to follow the pilot's
                    // choice.
                    profile = profile.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    profile = profile.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    profile = profile.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    profile = profile.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    profile = profile.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    profile = profile.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    profile = profile.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    profile = profile.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                    // Keeping the menu visible removes all three hide and unhide records, while
                    // the pushback record stays.
                    if (!hideGsx)
                    {
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("2;1;GSX_Menu;UNHIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }
                }
                else
                {
                    // Ground services without the alternate provider keep the default-tagged
                    // records but drop the three menu records and the pushback record tied to that
                    // provider.
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
                }
            }
            else
            {
                // Without ground services every provider-dependent record goes, including the
                // jetway, boarding, engine-start confirmation and deboarding steps in phases 1, 2,
                // 4, 12 and 100.
                RemoveLine("1;1;GSX_Menu;HIDE");
                RemoveLine("1;1;Jetway_Connect;MSFS");
                RemoveLine("1;1;Catering;MSFS");
                RemoveLine("1;1;Boarding;MSFS");
                RemoveLine("100;1;Boarding;MSFS");
                RemoveLine("2;1;Jetway_Disconnect;MSFS");
                RemoveLine("2;1;GSX_Menu;UNHIDE");
                RemoveLine("2;1;Pushback;GSX");
                RemoveLine("4;1;GSX_Menu;HIDE");
                RemoveLine("4;1;Confirm_Engine_Start;MSFS");
                RemoveLine("12;1;Jetway_Connect;MSFS");
                RemoveLine("12;1;Deboarding;MSFS");
            }

            // The returned text still begins with both header lines, and any trailing newline left
            // by RemoveLine is returned as it is.
            return profile;
        }
    }
}
