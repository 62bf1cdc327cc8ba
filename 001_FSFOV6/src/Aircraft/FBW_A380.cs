/*
 * Drives and checks the cockpit state of a four-engine aircraft through FSUIPC L-vars, simulator
 * controls and calculator code, and builds the text of a default checklist profile for it.
 * FlowAndChecklistActions is the entry point. It dispatches on an item name and a target value:
 * with flowChk 1 it moves switches, and with flowChk 2 it only compares the current state and sets
 * the shared CheckListAndFlows._isCheckListItemSet flag when the state matches. The private
 * helpers show a countdown while waiting (WaitForAction), reselect an ECAM page (SetEcamPg) and
 * step display brightness (SetScreenBrightness), and all three block the calling thread with
 * Thread.Sleep. ProfileOptions lists the item names and values that can be chosen, and
 * WriteProfile asks yes/no questions and edits a built-in template to match the answers.
 */
using System;
using System.Threading.Tasks;
using FSUIPC;
using FSFO_V6.Classes;
using FSFO_V6.Controls;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Has only static members and keeps no state of its own; every value it reads or changes
    /// belongs to CheckListAndFlows, FlightData, MainWindow, FsuipcMgt, FlightPlan or the
    /// simulator.
    /// </summary>
    class FBW_A380
    {

        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds while showing a countdown in the
        /// alerts box, and ends early when the user bypasses it or when the simulator condition
        /// chosen by system is met. Codes 1 to 4 each watch one condition, and any other code, such
        /// as the 0 used for self tests and engine start standby, waits only for the timeout or the
        /// bypass. The last line always reports the message as completed, even on timeout, so the
        /// caller must read the state again if it needs to know the outcome.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The bare message goes out once before the loop, and every pass of the loop then
            // sends a fresh line that carries the remaining seconds in front of the message.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);

            // secs counts up while the number shown is waitTime minus secs, so a waitTime of 5
            // shows 5, 4, 3, 2 and 1. Setting waitTime to 0 makes the loop test fail only at its
            // next check, so an early exit still runs the rest of the current pass, including its
            // one-second sleep.
            for (int secs = 0; secs < waitTime; secs++)
            {
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - secs).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);
                // Only isByPassBtnPressed is cleared here, so one press ends just this wait.
                // isWaitTimeKilled is left untouched, and while it stays true every later call
                // ends after its first pass.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }

                // The system code picks the simulator condition that ends the wait early. The
                // condition is checked once per second, after the bypass test and before the
                // sleep.
                switch (system)
                {
                    // Code 1 waits for a GPU to become available, using the same availability
                    // L-var that the EXTERNAL_POWER items read.
                    case 1:
                        //External Power
                        if (FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1") > 0)
                            waitTime = 0;
                        break;
                    // Code 2 ends as soon as either external power pushbutton 1 is on or APU N
                    // exceeds 97, so it accepts whichever power source the user provides first.
                    case 2:
                        if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_EXT_PWR_1_PB_IS_ON") > 0 || FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                            waitTime = 0;

                        break;
                    // Code 3 ends only once APU N exceeds 97, the same threshold the APU items use
                    // before they switch the generator on.
                    case 3:
                        if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                            waitTime = 0;

                        break;
                    // Code 4 is the reverse of code 1 and ends once GPU availability reads exactly
                    // 0, that is, after the ground crew has disconnected it.
                    case 4:
                        if (FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1") == 0)
                            waitTime = 0;
                        break;
                }
                // One-second tick. Because it is Thread.Sleep and not an awaited delay, a
                // 300-second wait keeps the calling thread busy for about five minutes, plus the
                // time the reads and alert writes take on each pass.
                System.Threading.Thread.Sleep(1000);
            }
            // Written whether the wait ended by condition, by bypass or by timeout.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }

        /// <summary>
        /// Selects a System Display page by index. The same L-var is written twice, with -1 first,
        /// so the final write is always a change of value even when page is already the current
        /// index.
        /// </summary>
        private static void SetEcamPg(int page)
        {
            FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", -1, 1);
            FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", page, 1);
        }

        /// <summary>
        /// Adjusts one display's brightness by sending two controls with display as the parameter.
        /// The first control always goes out 25 times and the second goes out steps times, so steps
        /// alone separates the levels used by INSTRUMENT_BRIGHTNESS (6, 13, 20 or 25). Each call
        /// takes about 1250 ms + 500 ms + steps×100 ms + 1000 ms of sleeping; with steps = 20 that
        /// is 4.75 s, and six displays take about 28.5 s.
        /// </summary>
        private static void SetScreenBrightness(int display, int steps)
        {
            // Fixed count of 25 sends, 50 ms apart, whatever steps is, so every call starts the
            // second loop after the same sequence.
            for (int x = 0; x < 25; x++)
            {
                FSUIPCConnection.SendControlToFS(66895, display);
                System.Threading.Thread.Sleep(50);
            }
            // Half-second pause between the two send loops.
            System.Threading.Thread.Sleep(500);
            // steps sends, 100 ms apart. steps = 0 skips this loop, so only the fixed first loop
            // and the pauses run.
            for (int x = 0; x < steps; x++)
            {
                FSUIPCConnection.SendControlToFS(66894, display);
                System.Threading.Thread.Sleep(100);
            }
            // Pause after each display so that calls made one after another do not run their sends
            // together.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Performs or verifies one checklist item. system is the item name and value its target
        /// state, and both are compared exactly against upper-case literals, so a name or value
        /// with no matching case does nothing and leaves the shared flag unchanged. flowChk 1
        /// changes the aircraft. flowChk 2 reads the state and sets
        /// CheckListAndFlows._isCheckListItemSet to true on a match, and this method never sets it
        /// back to false. Some items set the flag whatever flowChk is, and several act for any
        /// flowChk other than 2. Blocking waits and awaited delays both happen inline, so the
        /// returned Task finishes only after the item's whole sequence.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            // Each outer case handles one item, and its inner switch on value picks the target
            // state. An unlisted value for a listed item falls out of the inner switch without
            // doing anything.
            switch (system)
            {
                #region EXTERNAL_POWER
                // Both item names share one handler, so the profile may use either name for the
                // same external power pushbuttons.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        case "OFF":
                            // The checklist reads MainWindow.extPwrOn, and the flow acts only
                            // while that value shows power on, so turning external power off when
                            // it is already off sends nothing.
                            if (flowChk == 2 && MainWindow.extPwrOn.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.extPwrOn.Value > 0)
                            {
                                // All four external power pushbuttons are released together; the
                                // checklist side looks only at the aggregate extPwrOn value.
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_1_PB_IS_ON", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_2_PB_IS_ON", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_3_PB_IS_ON", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_4_PB_IS_ON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_EXT_PWR_1_PB_IS_ON") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // status is read at this point and again after the GPU wait. The
                                // pushbuttons below are pressed only if it is above 0 by then.
                                var status = FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1");
                                if (status == 0)
                                {
                                    // The spoken request is awaited first, and then the thread
                                    // blocks for up to 300 s; system code 1 ends the wait as soon
                                    // as the GPU reports available.
                                    await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");
                                    WaitForAction(300, "PLEASE REQUEST GPU VIA THE EFB > GROUND TAB", 1);
                                    status = FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1");
                                }
                                if (status > 0)
                                {
                                    // Presses all four external power pushbuttons, in order 1 to
                                    // 4.
                                    FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_1_PB_IS_ON", 1, 1);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_2_PB_IS_ON", 1, 1);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_3_PB_IS_ON", 1, 1);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_4_PB_IS_ON", 1, 1);
                                    // The 45-second wait happens only in the PREFLIGHT segment. In
                                    // any other segment the pushbuttons are pressed without the
                                    // wait.
                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                        WaitForAction(45, "secs for Self Tests", 0);
                                }
                                // Reads pushbutton 1 back after the steps above. If it is still
                                // off, for either reason, the user is asked for APU or GPU power.
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_EXT_PWR_1_PB_IS_ON") == 0)
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    // Waits up to 360 s; system code 2 ends it once pushbutton 1
                                    // is on or APU N exceeds 97, whichever happens first.
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }
                            break;
                        case "DISCONNECTED":
                            // The checklist passes once GPU availability reads 0. The flow prompts
                            // only while the GPU is still available, so an item that is already
                            // disconnected sends nothing.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1") > 0)
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\DisConnect_G_P_U.wav", 0, "can you ask the ground crew to disconnect the G P U");
                                // Waits up to 300 s; system code 4 ends it when availability drops
                                // to 0.
                                WaitForAction(300, "PLEASE DISCONNECT GPU VIA THE EFB > GROUND TAB", 4);
                            }

                            break;
                    }
                    break;
                #endregion
                #region A_P_U
                // APU states are judged by the raw N value A32NX_APU_N_RAW: below 10 counts as off
                // for the checklist, above 90 counts as on, and the flow waits for above 97 before
                // it connects the generator.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            // The checklist uses below 10 and the flow acts only above 10, so at
                            // exactly 10 neither branch does anything.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") < 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 10)
                            {
                                // Start, master and the generator's momentary pushbutton variable
                                // are all released; the third argument to SetLvar differs between
                                // these writes.
                                FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 0, 2);
                                FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 0, 2);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 0, 2);
                            }
                            break;
                        case "ON":
                            // On a checklist pass the flag is set at N above 90, which is lower
                            // than the 97 the flow waits for, so a spooling APU can pass the check
                            // before the flow would connect the generator.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 90)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Only engines 1 and 2 are checked for combustion. If either shows
                                // combustion, the APU is started without the ECAM page change and
                                // without waiting.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // With an engine running, the switches are pressed only when N
                                    // is below 30. At 30 or above nothing is sent, and no wait or
                                    // generator control follows in this branch.
                                    if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") < 30)
                                    {
                                        FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 1, 2);
                                        FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 1, 0);
                                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 1, 5);
                                    }
                                }
                                else
                                {
                                    // Start with no engine running: show ECAM page 7, press
                                    // master, start and the generator pushbutton, then block while
                                    // the APU spools.
                                    SetEcamPg(7);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 1, 2);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 1, 0);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 1, 0);
                                    // Up to 120 s; system code 3 ends it once N exceeds 97.
                                    WaitForAction(120, "secs for APU to SPOOL", 3);
                                    if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                                    {
                                        // The APU reached N above 97, so control 66707 is sent
                                        // with 1 and the ECAM page changes to 9. The same control
                                        // with 0 is what A_P_U_GENERATOR OFF sends.
                                        FSUIPCConnection.SendControlToFS(66707, 1);
                                        SetEcamPg(9);
                                    }
                                    else
                                    {
                                        // Still at or below 97 after the first wait: the user is
                                        // asked to check the APU and the thread blocks up to 240 s
                                        // more, so the worst case is about 360 s. The generator
                                        // control is not sent on this path.
                                        await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                        WaitForAction(240, "Start APU before proceeding", 3);
                                    }
                                }
                            }
                            break;
                    }
                    break;
                #endregion
                // The checklist reads MainWindow.apuGenerator, while the flow sends control 66707
                // with 0 for OFF and with 1 for ON.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.apuGenerator.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66707, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.apuGenerator.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Sends the generator control only when N is above 97; otherwise
                                // it prompts and waits up to 240 s for the APU, and it does not
                                // send the control after that wait.
                                if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                                    FSUIPCConnection.SendControlToFS(66707, 1);
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(240, "Start APU before proceeding", 3);
                                }
                            }
                            break;
                    }
                    break;
                #region A_P_U_BLEED
                // Each direction writes the bleed pushbutton's momentary variable first and its
                // IS_ON state second; the checklist reads only the IS_ON value.
                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_AIRCOND_APUBLEED_Pressed", 0, 0);
                                FsuipcMgt.SetLvar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_AIRCOND_APUBLEED_Pressed", 1, 0);
                                FsuipcMgt.SetLvar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON", 1, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region BATTERIES
                // Covers four batteries (1, ESS, 2 and APU), each with an AUTO state variable and
                // a momentary pushbutton variable. The checklist looks only at batteries 1 and 2.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            // This is a separate if rather than an else if, but flowChk can hold
                            // only one value, so at most one of the two blocks runs.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // For each battery the AUTO state is written before its momentary
                                // pushbutton variable, working through BAT1, BAT ESS, BAT2 and BAT
                                // APU.
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 0, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_ESS_PB_IS_AUTO", 0, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BATESS_Pressed", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 0, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_APU_PB_IS_AUTO", 0, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BATAPU_Pressed", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO") > 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 1, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_ESS_PB_IS_AUTO", 1, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BATESS_Pressed", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 1, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_APU_PB_IS_AUTO", 1, 0);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BATAPU_Pressed", 1, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region FUEL_PUMPS
                // The pumps are switched by toggling a fixed list of electrical bus connections
                // through calculator code. Both values send the same toggles, and the choice of
                // whether to send them at all rests on FlightData.CurrentInfo.isFbwFuelPumpsOn,
                // which this method reads but never changes.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            // The checklist passes unconditionally for both OFF and ON; no pump
                            // state is read.
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                if (FlightData.CurrentInfo.isFbwFuelPumpsOn)
                                {
                                    //fuel pump OFF all tanks
                                    MSFSVariableServices.ExecuteCalculatorCode("2 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    // 250 ms separates each toggle, and the three 750 ms pauses
                                    // split this OFF sequence into groups: 2, 3 and 64–69; then
                                    // 70–74; then 78, 79, 76, 77 and 75; then 80 and 81.
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("3 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("64 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("65 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("66 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("67 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("68 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("69 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("70 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("71 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("72 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("73 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("74 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("78 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("79 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("76 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("77 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("75 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("80 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("81 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Same toggle list and order as OFF, sent only when the flag shows
                                // the pumps off. Here the 750 ms pauses fall after 65, 69, 74 and
                                // 75, so the grouping differs from the OFF sequence.
                                if (FlightData.CurrentInfo.isFbwFuelPumpsOn == false)
                                {
                                    MSFSVariableServices.ExecuteCalculatorCode("2 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("3 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("64 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("65 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("66 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("67 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("68 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("69 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("70 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("71 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("72 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("73 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("74 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("78 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("79 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("76 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("77 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("75 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(750);
                                    MSFSVariableServices.ExecuteCalculatorCode("80 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                    await Task.Delay(250);
                                    MSFSVariableServices.ExecuteCalculatorCode("81 1 (>K:2:ELECTRICAL_BUS_TO_CIRCUIT_CONNECTION_TOGGLE)");
                                }
                            }
                            break;
                    }

                    break;
                #endregion
                #region WING_ANTI_ICE
                // The checklist reads MainWindow.wingAntiIce. Both directions of the flow send
                // control 66337 with the same parameter 1, and only the momentary variable's value
                // and the state guard differ.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            // OFF acts only while anti-ice reads above 0, and ON acts only while
                            // it reads 0, so repeating the item does not send the control a second
                            // time.
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value > 0)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, 0);
                                FSUIPCConnection.SendControlToFS(66337, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value == 0)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 1, 0);
                                FSUIPCConnection.SendControlToFS(66337, 1);
                            }
                            break;
                        // The checklist accepts SET without reading anything. The flow picks on or
                        // off from outside temperature and precipState, and each side is guarded
                        // by the current wingAntiIce value.
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // On when the temperature is 10 °C or below and precipState is not
                                // 2. For example, 5 °C with precipState 1 turns it on, 12 °C turns
                                // it off, and 5 °C with precipState 2 also takes the off branch.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    if (MainWindow.wingAntiIce.Value == 0)
                                    {
                                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 1, 0);
                                        FSUIPCConnection.SendControlToFS(66337, 1);
                                    }
                                }
                                else
                                {
                                    if (MainWindow.wingAntiIce.Value > 0)
                                    {
                                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, 0);
                                        FSUIPCConnection.SendControlToFS(66337, 1);
                                    }
                                }
                            }
                            break;
                    }
                    break;
                #endregion
                #region ENGINE_ANTI_ICE
                // Handles four engines one after another, each with its momentary variable and its
                // own control (66488 to 66491 for engines 1 to 4, with parameter 0 or 1), and 500
                // ms between engines, so a full pass takes about 1.5 s.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            // The checklist reads the single MainWindow.engAntiIce value. Unlike
                            // WING_ANTI_ICE, the OFF and ON flows send their controls without
                            // checking the current state first.
                            if (flowChk == 2 && MainWindow.engAntiIce.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, 0);
                                FSUIPCConnection.SendControlToFS(66488, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, 0);
                                FSUIPCConnection.SendControlToFS(66489, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 0, 0);
                                FSUIPCConnection.SendControlToFS(66490, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 0, 0);
                                FSUIPCConnection.SendControlToFS(66491, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.engAntiIce.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, 0);
                                FSUIPCConnection.SendControlToFS(66488, 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, 0);
                                FSUIPCConnection.SendControlToFS(66489, 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 1, 0);
                                FSUIPCConnection.SendControlToFS(66490, 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 1, 0);
                                FSUIPCConnection.SendControlToFS(66491, 1);
                            }
                            break;
                        // SET uses the same rule as WING_ANTI_ICE SET, but it always sends all
                        // four engines either on or off, with no check of the current state.
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Example: -3 °C with precipState 0 turns all four on; 15 °C turns
                                // all four off.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, 0);
                                    FSUIPCConnection.SendControlToFS(66488, 1);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, 0);
                                    FSUIPCConnection.SendControlToFS(66489, 1);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 1, 0);
                                    FSUIPCConnection.SendControlToFS(66490, 1);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 1, 0);
                                    FSUIPCConnection.SendControlToFS(66491, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66488, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66489, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66490, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66491, 0);
                                }
                            }
                            break;
                    }
                    break;
                #endregion
                #region PROBE_HEAT
                // The checklist reads A32NX_MAN_PITOT_HEAT, and the flow writes the probes and
                // window momentary variable first and then that same variable.
                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MAN_PITOT_HEAT") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_PROBESWINDOW_Pressed", 0, 0);
                                FsuipcMgt.SetLvar("A32NX_MAN_PITOT_HEAT", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MAN_PITOT_HEAT") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_PROBESWINDOW_Pressed", 1, 0);
                                FsuipcMgt.SetLvar("A32NX_MAN_PITOT_HEAT", 1, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region SEATBELT_SIGNS
                // Reads and writes XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position with 2 for OFF, 1
                // for AUTO and 0 for ON, the variable the crew's seatbelt call and the sign status
                // use, with the same mapping as SMOKING_SIGNS.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position", 2, 1);
                            }
                            break;
                        case "ON":
                            // For ON and AUTO the flow writes only while MainWindow.seatBeltSign
                            // reads 0. OFF has no such guard.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value == 0)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position", 0, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value == 0)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position", 1, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region SMOKING_SIGNS
                // Same 0/1/2 mapping as SEATBELT_SIGNS, but none of the flow writes is guarded by
                // MainWindow.seatBeltSign.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 2, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 0, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 1, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region EMERGENCY_EXIT
                // The emergency exit switch uses 2 for OFF, 0 for ON and 1 for AUTO. A value with
                // no case here, such as ARM, does nothing.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 2, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 0, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 1, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region ADIRS_SELECTORS
                // Uses knob positions 0 for OFF, 1 for NAV and 2 for ATT. The checklist passes
                // only when all three knobs match; the flow writes knob 1, then 3, then 2.
                case "ADIRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 0, 1);
                            }
                            break;
                        case "NAV":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 1 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 1 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 1, 1);
                            }
                            break;
                        case "ATT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 2, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 2, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 2, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region CREW_OXYGEN_SUPPLY
                // The mapping is reversed: the checklist reads 1 as OFF and 0 as ON, and the flow
                // writes those values.
                case "CREW_OXYGEN_SUPPLY":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PUSH_OVHD_OXYGEN_CREW") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PUSH_OVHD_OXYGEN_CREW", 1, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PUSH_OVHD_OXYGEN_CREW") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PUSH_OVHD_OXYGEN_CREW", 0, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region X_BLEED
                // The cross-bleed knob uses 0 for SHUT, 1 for AUTO and 2 for OPEN, for both
                // reading and writing.
                case "X_BLEED":
                    switch (value)
                    {

                        case "SHUT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 0, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 1, 1);
                            }
                            break;
                        case "OPEN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 2, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region PACK_FLOW
                // Pack flow knob positions run 0 to 3, for MAN, LOW, NORM and HI.
                case "PACK_FLOW":
                    switch (value)
                    {
                        case "MAN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 0, 1);
                            }
                            break;
                        case "LOW":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 1, 1);
                            }
                            break;
                        case "NORM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 2, 1);
                            }
                            break;
                        case "HI":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 3)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 3, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region PACKS
                // The checklist requires packs 1 and 2 to match; the flow always writes both.
                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_1_PB_IS_ON") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_2_PB_IS_ON") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            // A separate if rather than an else if; because flowChk can hold only
                            // one value, the two blocks never both run.
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 0, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_1_PB_IS_ON") > 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_2_PB_IS_ON") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 1, 1);
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 1, 1);
                            }
                            break;
                        // SET passes the checklist without a read. The flow takes the packs
                        // setting from the flight plan's departure performance data.
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Any text starting with "NO" turns both packs off, and anything
                                // else turns them on. StartsWith is case-sensitive, so "no"
                                // selects ON, and a null Perf_DepPacks throws here.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 0, 1);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 0, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 1, 1);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 1, 1);
                                }
                            }
                            break;
                    }

                    break;
                #endregion
                #region HOT_AIR
                // A single hot air pushbutton, read and written through one L-var.
                case "HOT_AIR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON", 1, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region AIR_TEMPERATURE
                // Not split by flowChk. The flag is set first, and the knobs are written even on a
                // checklist pass. An unknown value still sets the flag but writes nothing.
                case "AIR_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    // The cockpit and forward zone knobs get separate values: LOW 75/50, MED
                    // 150/100, HIGH 200/300 and MAX 300/400.
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 75, 1);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 50, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 150, 1);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 100, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 200, 1);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 300, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 300, 1);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 400, 1);
                            break;
                    }

                    break;
                #endregion
                #region WIPERS
                // Wiper state is tracked only by FlightData.CurrentInfo.isFbwWiperOn, and the
                // checklist passes without a read. Both OFF and HIGH send the same pair of control
                // 67072 calls (parameters 141 and 143), and the flag decides whether to send them.
                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FlightData.CurrentInfo.isFbwWiperOn)
                            {
                                // The flag is changed before the controls are sent, so it shows
                                // the requested state even if the simulator does not follow.
                                FlightData.CurrentInfo.isFbwWiperOn = false;
                                FSUIPCConnection.SendControlToFS(67072, 141);
                                FSUIPCConnection.SendControlToFS(67072, 143);

                            }
                            break;
                        case "HIGH":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FlightData.CurrentInfo.isFbwWiperOn == false)
                            {
                                FlightData.CurrentInfo.isFbwWiperOn = true;
                                FSUIPCConnection.SendControlToFS(67072, 141);
                                FSUIPCConnection.SendControlToFS(67072, 143);
                            }

                            break;
                    }

                    break;
                #endregion
                #region SPEED_KNOB
                // The checklist always passes. PULL sends control 66094 and PUSH sends 66093, each
                // with parameter 1.
                case "SPEED_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66094, 1);
                            }
                            break;
                        case "PUSH":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66093, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ALTITUDE_KNOB
                // The checklist always passes. PULL sends 65816 and PUSH sends 65808.
                case "ALTITUDE_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65816, 1);
                            }
                            break;
                        case "PUSH":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65808, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region HEADING_KNOB
                // The checklist always passes. PULL sends 65815 and PUSH sends 65807.
                case "HEADING_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65815, 1);
                            }
                            break;
                        case "PUSH":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65807, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ALTITUDE
                // SET writes MainWindow.altitudeValue in meters multiplied by 65536. READBACK
                // reverses that to feet, speaks it, and stores it in CheckListAndFlows.readback1.
                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            // Both altitudes are parsed before the flowChk test, so SET always
                            // reads the departure and cruise fields even on a checklist pass.
                            int depAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                            int cruiseAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                            if (flowChk == 2)
                            {
                                // The checklist passes on any positive initial departure altitude;
                                // it does not compare it with what is set.
                                if (depAlt > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The departure altitude wins when it is above 999, and the cruise
                                // altitude is used only otherwise. For example, a departure
                                // altitude of 800 with a cruise altitude of 35000 selects 35000.
                                // When neither is above 999, nothing is written.
                                if (depAlt > 999)
                                    MainWindow.altitudeValue.Value = Utility.FeetToMeters(depAlt) * 65536;
                                else if (cruiseAlt > 999)
                                    MainWindow.altitudeValue.Value = Utility.FeetToMeters(cruiseAlt) * 65536;
                            }
                            break;
                        // READBACK ignores flowChk, so it speaks and stores the value on flow and
                        // checklist passes alike.
                        case "READBACK":
                            // Converts back to feet. For example, a stored 99,876,864 is 1524 ×
                            // 65536, and 1524 × 3.28084 ≈ 5000.0 ft, which is spoken as "5000".
                            var readback = (MainWindow.altitudeValue.Value * 3.28084 / 65536);
                            await SoundPlayer.PlayBackChar(readback.ToString("F0"), true);
                            // Convert.ToInt32 rounds a double to the nearest integer, with ties
                            // going to the even integer, so 4999.6 ft is stored as 5000.
                            CheckListAndFlows.readback1 = Convert.ToInt32(readback);
                            break;
                    }
                    break;
                #endregion
                #region HEADING
                // SET sends the departure runway heading to Controls_Actions.FlyByWire.SetHeading.
                // READBACK speaks the autopilot's selected heading and stores it.
                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            var depHeading = Utility.CheckStringForDouble(FlightPlan.StoredRunwayData.DepRwyHdg);
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FlightPlan.StoredRunwayData.DepRwyHdg != null)
                            {
                                // The flow runs only when DepRwyHdg is not null; the checklist
                                // passes whether or not it is null.
                                Controls_Actions.FlyByWire.SetHeading(Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg));
                            }
                            break;
                        case "READBACK":
                            // The spoken text is the heading formatted with no decimals, and
                            // readback1 takes the integer part from the cast on the next line.
                            var readback = FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_HEADING_SELECTED").ToString("F0");
                            await SoundPlayer.PlayBackChar(readback, true);
                            CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_HEADING_SELECTED");
                            break;
                    }
                    break;
                #endregion
                #region FLIGHT_DIRECTORS
                // Control 66288 is sent for both directions, and the flightDirector guard keeps it
                // from going out when the state already matches.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.flightDirector.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.flightDirector.Value > 0)
                                FSUIPCConnection.SendControlToFS(66288, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.flightDirector.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.flightDirector.Value == 0)
                                FSUIPCConnection.SendControlToFS(66288, 1);
                            break;
                    }
                    break;
                #endregion
                #region GEAR
                // UP is confirmed when acftLndgGear reads exactly 0 and DOWN when it reads above
                // 1000, so values from 1 to 1000 pass neither check. UP sends 66079 and DOWN sends
                // 66080.
                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66079, 1);
                            }
                            break;
                        case "DOWN":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value > 1000)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66080, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region AUTO_BRAKES
                // The autobrake selector uses 0 DIS, 1 BTV, 2 LO, 3 L2, 4 L3 and 5 HI. A value
                // with no case here, such as MAX, does nothing.
                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "DIS":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 0, 1);
                            break;
                        case "BTV":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 1, 1);
                            break;
                        case "LO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 2, 1);
                            break;
                        case "L2":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 3)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 3, 1);
                            break;
                        case "L3":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 4)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 4, 1);
                            break;
                        case "HI":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_SELECTED_MODE") == 5)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_SELECTED_MODE", 5, 1);
                            break;
                        // SET only passes the checklist; on a flow pass nothing is written.
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }

                    break;
                #endregion
                #region CLOCK
                // The chrono ET switch uses 1 for STOP, 0 for RUN and 2 for RESET, in both the
                // read and the write.
                case "CLOCK":
                    switch (value)
                    {
                        case "STOP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 1, 0); //Stop

                            break;
                        case "RUN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 0, 0); //Run
                            break;
                        case "RESET":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 2, 0); //Reset pos

                            break;
                    }
                    break;
                #endregion
                #region ANTI_SKID
                // Control 66720 goes out for both directions, guarded by MainWindow.antiSkid so
                // that it is sent only when the state differs.
                case "ANTI_SKID":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.antiSkid.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.antiSkid.Value > 0)
                                FSUIPCConnection.SendControlToFS(66720, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.antiSkid.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.antiSkid.Value == 0)
                                FSUIPCConnection.SendControlToFS(66720, 1);
                            break;
                    }
                    break;
                #endregion
                #region BARO_SELECTOR
                // The baro selector uses 0 for IN and 1 for HPA.
                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 0, 1);
                            break;
                        case "HPA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 1, 1);
                            break;
                    }
                    break;
                #endregion
                #region EFIS_FILTER
                // The checklist always passes. Any flowChk other than 2, not only 1, applies the
                // filter.
                case "EFIS_FILTER":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        switch (value)
                        {
                            // NONE turns off all five right-side filter buttons.
                            case "NONE":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_CSTR_BUTTON_IS_ON", 0, 0);
                                FsuipcMgt.SetLvar("A380X_EFIS_R_VORD_BUTTON_IS_ON", 0, 0);
                                FsuipcMgt.SetLvar("A380X_EFIS_R_WPT_BUTTON_IS_ON", 0, 0);
                                FsuipcMgt.SetLvar("A380X_EFIS_R_NDB_BUTTON_IS_ON", 0, 0);
                                FsuipcMgt.SetLvar("A380X_EFIS_R_ARPT_BUTTON_IS_ON", 0, 1);
                                break;
                            // Each named filter turns on only its own button and leaves the other
                            // four as they were, so filters build up until NONE clears them.
                            case "CSTR":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_CSTR_BUTTON_IS_ON", 1, 0);
                                break;
                            case "VOR":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_VORD_BUTTON_IS_ON", 1, 0);
                                break;
                            case "WPT":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_WPT_BUTTON_IS_ON", 1, 0);
                                break;
                            case "NDB":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_NDB_BUTTON_IS_ON", 1, 0);
                                break;
                            case "ARPT":
                                FsuipcMgt.SetLvar("A380X_EFIS_R_ARPT_BUTTON_IS_ON", 1, 0);
                                break;
                        }
                    }
                    break;
                #endregion
                #region EFIS_MODE
                // The checklist always passes; any other flowChk sets the right navigation display
                // mode.
                case "EFIS_MODE":
                    double mode = 0;
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        // ILS also presses the LS buttons on both sides before setting mode 0.
                        if (value == "ILS")
                        {
                            mode = 0;
                            FsuipcMgt.SetLvar("A380X_EFIS_L_LS_BUTTON_IS_ON", 1, 1);
                            FsuipcMgt.SetLvar("A380X_EFIS_R_LS_BUTTON_IS_ON", 1, 1);
                        }

                        if (value == "VOR")
                            mode = 1;
                        if (value == "NAV")
                            mode = 2;
                        if (value == "ARC")
                            mode = 3;
                        if (value == "PLN") mode = 4;
                        // Only the right-side mode L-var is written. Mapping: ILS 0, VOR 1, NAV 2,
                        // ARC 3, PLN 4; an unknown value leaves mode at 0, the same mode as ILS
                        // but without the LS buttons.
                        FsuipcMgt.SetLvar("A32NX_EFIS_R_ND_MODE", mode, 1);
                    }
                    break;
                #endregion
                #region EFIS_RANGE
                // Range steps: ZOOM 1, 10 gives 2, 20 gives 3, 40 gives 4, 80 gives 5, 160 gives
                // 6, 320 gives 7 and 640 gives 8. The default template's "40" therefore writes 4.
                case "EFIS_RANGE":
                    double range = 0;
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (value == "ZOOM")
                            range = 1;
                        if (value == "10")
                            range = 2;
                        if (value == "20")
                            range = 3;
                        if (value == "40")
                            range = 4;
                        if (value == "80")
                            range = 5;
                        if (value == "160")
                            range = 6;
                        if (value == "320")
                            range = 7;
                        if (value == "640")
                            range = 8;
                        // An unrecognised value leaves range at 0, which is written as well.
                        FsuipcMgt.SetLvar("A32NX_EFIS_R_ND_RANGE", range, 1);
                    }
                    break;
                #endregion
                #region ECAM_PAGE
                // The checklist always passes. For other flowChk values, a page name is mapped to
                // an index and selected through SetEcamPg.
                case "ECAM_PAGE":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (value != "NONE")
                        {
                            // Mapping: APU 1, BLEED 2, ELEC 3, PRESS 4, DOOR 5, FUEL 8, HYD 10,
                            // FCTL 11, CRZ 13. Names with no mapping, such as "ENGINE", stay at 0,
                            // and page 0 is selected.
                            float page = 0;
                            //ECAM PAGES
                            if (value == "APU")
                                page = 1;
                            if (value == "BLEED")
                                page = 2;
                            if (value == "ELEC")
                                page = 3;
                            if (value == "PRESS")
                                page = 4;
                            if (value == "DOOR")
                                page = 5;
                            if (value == "FUEL")
                                page = 8;
                            if (value == "HYD")
                                page = 10;
                            if (value == "FCTL")
                                page = 11;
                            if (value == "CRZ")
                                page = 13;
                            // SetEcamPg writes -1 and then the index.
                            SetEcamPg((int)page);
                        }
                        else if (value == "NONE")
                            FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", -1, 1);

                    }
                    break;
                #endregion
                #region ECAM_MEMO
                // Both values pulse the TO CONFIG button, pressing it, waiting 750 ms and
                // releasing it, on flow and checklist passes alike; the checklist then also tests
                // the aircraft state.
                case "ECAM_MEMO":
                    switch (value)
                    {
                        case "TAKEOFF_NO_BLUE":
                            if (flowChk == 2)
                            {
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 1, 0);
                                await Task.Delay(750);
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 0, 0);
                                // Takeoff passes only when spoilers are armed (exactly 1),
                                // MainWindow.seatBeltSign is above 0 and the flaps handle index is
                                // above 0.
                                if (FSUIPCConnection.ReadLVar("A32NX_SPOILERS_ARMED") == 1 && MainWindow.seatBeltSign.Value > 0 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 1, 0);
                                await Task.Delay(750);
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 0, 0);
                            }
                            break;
                        case "LANDING_NO_BLUE":
                            if (flowChk == 2)
                            {
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 1, 0);
                                await Task.Delay(750);
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 0, 0);
                                // Landing passes only when spoilers are armed (exactly 1),
                                // MainWindow.seatBeltSign is above 0, the flaps handle index is at
                                // least 2 and the gear value is above 1000, the same threshold
                                // GEAR DOWN uses.
                                if (FSUIPCConnection.ReadLVar("A32NX_SPOILERS_ARMED") == 1 && MainWindow.seatBeltSign.Value > 0
                                    && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") >= 2 && MainWindow.acftLndgGear.Value > 1000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 1, 0);
                                await Task.Delay(750);
                                FsuipcMgt.SetLvar("A32NX_BTN_TOCONFIG", 0, 0);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ECAM_STATUS
                // Both values select ECAM page 14. CHECKED does so on any flowChk and sets the
                // flag; PRESS sets the flag only on a checklist pass.
                case "ECAM_STATUS":
                    switch (value)
                    {
                        case "CHECKED":
                            SetEcamPg(14);
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "PRESS":
                            if (flowChk == 2)
                            {
                                SetEcamPg(14);
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                                SetEcamPg(14);
                            break;
                    }
                    break;
                #endregion
                #region INSTRUMENT_BRIGHTNESS
                // The flag is set before the work, on any flowChk. Each level calls
                // SetScreenBrightness for parameters 88 to 93 with the same step count: LOW 6, MED
                // 13, HIGH 20, MAX 25. HIGH therefore blocks for about 28.5 s.
                case "INSTRUMENT_BRIGHTNESS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            SetScreenBrightness(88, 6);
                            SetScreenBrightness(89, 6);
                            SetScreenBrightness(90, 6);
                            SetScreenBrightness(91, 6);
                            SetScreenBrightness(92, 6);
                            SetScreenBrightness(93, 6);
                            break;
                        case "MED":
                            SetScreenBrightness(88, 13);
                            SetScreenBrightness(89, 13);
                            SetScreenBrightness(90, 13);
                            SetScreenBrightness(91, 13);
                            SetScreenBrightness(92, 13);
                            SetScreenBrightness(93, 13);
                            break;
                        case "HIGH":
                            SetScreenBrightness(88, 20);
                            SetScreenBrightness(89, 20);
                            SetScreenBrightness(90, 20);
                            SetScreenBrightness(91, 20);
                            SetScreenBrightness(92, 20);
                            SetScreenBrightness(93, 20);
                            break;
                        case "MAX":
                            SetScreenBrightness(88, 25);
                            SetScreenBrightness(89, 25);
                            SetScreenBrightness(90, 25);
                            SetScreenBrightness(91, 25);
                            SetScreenBrightness(92, 25);
                            SetScreenBrightness(93, 25);
                            break;
                    }
                    break;
                #endregion
                #region COCKPIT_LIGHTS
                // The checklist always passes; other flowChk values send control 66911 with a
                // level of 0, 25, 50, 75 or 100.
                case "COCKPIT_LIGHTS":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        switch (value)
                        {
                            case "OFF":
                                FSUIPCConnection.SendControlToFS(66911, 0);
                                break;
                            case "LOW":
                                FSUIPCConnection.SendControlToFS(66911, 25);
                                break;
                            case "MED":
                                FSUIPCConnection.SendControlToFS(66911, 50);
                                break;
                            case "HIGH":
                                FSUIPCConnection.SendControlToFS(66911, 75);
                                break;
                            case "MAX":
                                FSUIPCConnection.SendControlToFS(66911, 100);
                                break;
                            // SET picks 25 when MainWindow.timeOfDay is 1 and 75 for any other
                            // value.
                            case "SET":
                                if (MainWindow.timeOfDay.Value == 1) //Day
                                    FSUIPCConnection.SendControlToFS(66911, 25);
                                else
                                    FSUIPCConnection.SendControlToFS(66911, 75);
                                break;
                        }
                    }

                    break;
                #endregion
                #region NAV_LIGHTS
                // The nav light L-var is 0 for OFF and 1 for ON, and control 67186 takes the same
                // 0 or 1. NAV and LOGO are handled as ON.
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_NAV_0") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67186, 0);
                            break;
                        case "NAV":
                        case "LOGO":
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_NAV_0") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67186, 1);
                            break;
                    }

                    break;
                #endregion
                #region LOGO_LIGHTS
                // The logo light L-var is 2 for OFF, 0 for ON and 1 for AUTO, while control 67233
                // takes 0 or 1.
                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LOGO_0") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67233, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LOGO_0") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67233, 1);
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LOGO_0") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // AUTO sends the same control as ON and then writes the L-var to 1
                                // to put the switch in the AUTO position.
                                FSUIPCConnection.SendControlToFS(67233, 1);
                                FsuipcMgt.SetLvar("LIGHTING_LOGO_0", 1, 1);
                            }
                            break;
                    }
                    break;
                #endregion
                #region STROBE_LIGHTS
                // Same layout as LOGO_LIGHTS: the L-var is 2 for OFF, 0 for ON and 1 for AUTO, and
                // control 66054 takes 0 or 1, with AUTO writing the L-var afterwards.
                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66054, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66054, 1);
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66054, 1);
                                FsuipcMgt.SetLvar("LIGHTING_STROBE_0", 1, 1);
                            }
                            break;
                    }

                    break;
                #endregion
                #region BEACON_LIGHTS
                // The beacon L-var is 0 for OFF and 1 for ON, and control 67185 takes the same
                // value.
                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_BEACON_0") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67185, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_BEACON_0") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67185, 1);
                            break;
                    }

                    break;
                #endregion
                #region TURNOFF_LIGHTS
                // Verified through LIGHTING_TAXI_2 (0 means off, anything above 0 means on) and
                // driven by control 67184.
                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_2") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67184, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_2") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67184, 1);
                            break;
                    }

                    break;
                #endregion
                #region LANDING_LIGHTS
                // Verified through LIGHTING_LANDING_2. OFF sends 66060 and ON sends 66059, both
                // with parameter 2.
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66060, 2);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66059, 2);
                            break;
                    }

                    break;
                #endregion
                #region NOSE_LIGHTS
                // LIGHTING_LANDING_1 holds the nose switch: 2 for OFF, 1 for TAXI and 0 for TO.
                // Which controls go out depends on the current position, and when the switch is
                // already in the target position nothing is sent.
                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // From TO (0) to OFF: the L-var is set to 2 and two controls
                                // follow, 66060 and then 67167. From TAXI (1) only 67167 is
                                // needed.
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 2, 0);
                                    FSUIPCConnection.SendControlToFS(66060, 1);
                                    FSUIPCConnection.SendControlToFS(67167, 1);
                                }
                                else if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 2, 0);
                                    FSUIPCConnection.SendControlToFS(67167, 1);
                                }
                            }
                            break;
                        case "TAXI":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // To TAXI: from OFF (2) control 67166 is sent, and from TO (0)
                                // control 66060 is sent. In both cases the L-var is written to 1
                                // first.
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 2)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 1, 0);
                                    FSUIPCConnection.SendControlToFS(67166, 1);
                                }
                                else if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 1, 0);
                                    FSUIPCConnection.SendControlToFS(66060, 1);
                                }
                            }
                            break;
                        case "TO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // From OFF or TAXI to TO, the same control 66059 is sent after the
                                // L-var is written to 0.
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 2)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66059, 1);
                                }
                                else if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 0, 0);
                                    FSUIPCConnection.SendControlToFS(66059, 1);
                                }
                            }
                            break;
                    }

                    break;
                #endregion
                #region WING_LIGHTS
                // Verified through LIGHTING_WING_0 and driven by control 67307 with 0 or 1.
                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_WING_0") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67307, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_WING_0") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67307, 1);
                            break;
                        // SET passes the checklist on any flowChk. On a flow pass,
                        // MainWindow.timeOfDay 1 turns the lights off and any other value turns
                        // them on.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1) //Day
                                {
                                    FSUIPCConnection.SendControlToFS(67307, 0);
                                }
                                else
                                {
                                    FSUIPCConnection.SendControlToFS(67307, 1);
                                }
                            }
                            break;
                    }
                    break;
                #endregion
                #region FLAPS
                // UP and DOWN send one control each and then wait 1 s; the checklist reads the
                // flaps handle index, where 0 counts as up and anything above 0 as down.
                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65595, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "DOWN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") > 0)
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
                                // At 0 °C or below, SET hands over to
                                // CrewActions.ColdWeatherOps.MonitorFlaps and awaits it; above 0
                                // °C the handle index is written directly from the departure flaps
                                // field.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0)
                                    await CrewActions.ColdWeatherOps.MonitorFlaps();
                                else
                                {
                                    FsuipcMgt.SetLvar("A32NX_FLAPS_HANDLE_INDEX", Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps), 1);
                                }
                            }
                            break;
                        // COLD_WX writes the departure flaps index on any flowChk and never sets
                        // the flag.
                        case "COLD_WX":
                            FsuipcMgt.SetLvar("A32NX_FLAPS_HANDLE_INDEX", Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps), 1);
                            break;
                    }

                    break;
                #endregion
                #region SPOILERS / SPEED_BRAKE
                // Both names share one handler. DISARM sends 66068 with 0 and ARMED sends it with
                // 1; OFF sends 66065. Arm state and spoiler position are read from separate
                // MainWindow values.
                case "SPEED_BRAKE":
                case "SPOILERS":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66068, 0);
                            break;
                        case "ARMED":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66068, 1);
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(66065, 1);
                            break;
                    }

                    break;
                #endregion
                #region PARKING_BRAKE
                // The park brake lever L-var is 0 for OFF, and any value above 0 counts as ON on a
                // checklist pass.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_PARK_BRAKE_LEVER_POS") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_PARK_BRAKE_LEVER_POS", 0, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_PARK_BRAKE_LEVER_POS") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_PARK_BRAKE_LEVER_POS", 1, 1);
                            break;
                    }

                    break;
                #endregion
                #region THROTTLES
                // The checklist reads only engine 1's throttle and splits it into contiguous
                // bands: below 500 is IDLE, 500–5999 is CLIMB, 6000–11999 is FLEX and 12000 or
                // more is TOGA, so exactly one band matches any value.
                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value < 500)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // IDLE sends four controls, one per throttle, each with parameter
                                // 1.
                                FSUIPCConnection.SendControlToFS(65967, 1);
                                FSUIPCConnection.SendControlToFS(65972, 1);
                                FSUIPCConnection.SendControlToFS(65977, 1);
                                FSUIPCConnection.SendControlToFS(65982, 1);
                            }

                            break;
                        case "CLIMB":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 500 && MainWindow.Eng1_Throttle.Value < 6000)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // CLIMB and FLEX send the same four controls, 65820 to 65823, one
                                // per throttle, with 1000 for CLIMB and 8000 for FLEX.
                                FSUIPCConnection.SendControlToFS(65820, 1000);
                                FSUIPCConnection.SendControlToFS(65821, 1000);
                                FSUIPCConnection.SendControlToFS(65822, 1000);
                                FSUIPCConnection.SendControlToFS(65823, 1000);
                            }
                            break;
                        case "FLEX":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 6000 && MainWindow.Eng1_Throttle.Value < 12000)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65820, 8000);
                                FSUIPCConnection.SendControlToFS(65821, 8000);
                                FSUIPCConnection.SendControlToFS(65822, 8000);
                                FSUIPCConnection.SendControlToFS(65823, 8000);
                            }
                            break;
                        case "TOGA":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 12000)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // TOGA sends a different set of four controls, each with parameter
                                // 1.
                                FSUIPCConnection.SendControlToFS(65963, 1);
                                FSUIPCConnection.SendControlToFS(65968, 1);
                                FSUIPCConnection.SendControlToFS(65973, 1);
                                FSUIPCConnection.SendControlToFS(65978, 1);

                            }
                            break;
                    }

                    break;
                #endregion
                #region ENGINE_MODE
                // The mode selector uses 0 for CRANK, 1 for NORM and 2 for IGN, and control 67016
                // takes the same position number as its parameter.
                case "ENGINE_MODE":
                    switch (value)
                    {
                        case "CRANK":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67016, 0);
                            break;
                        case "NORM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67016, 1);
                            break;
                        case "IGN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67016, 2);
                            break;
                        // SET only sets the flag, on any flowChk, and sends nothing.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;
                #endregion
                #region ENGINE_MASTER_1
                // Each engine master case uses control 67197 for OFF and 67198 for ON, with the
                // engine number as the parameter. The checklist passes without reading the switch.
                case "ENGINE_MASTER_1":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67197, 1);
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67198, 1);
                            break;
                        // START sets the flag on any flowChk. On a flow pass it turns the master
                        // on, calls Ground_Actions.CallEngStart with the engine number as a
                        // string, and then blocks for a 5-second standby.
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 1);
                                Ground_Actions.CallEngStart("1");
                                WaitForAction(5, "Standby", 0);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ENGINE_MASTER_2
                // Same as ENGINE_MASTER_1, with parameter 2 and "2".
                case "ENGINE_MASTER_2":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67197, 2);
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67198, 2);
                            break;
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 2);
                                Ground_Actions.CallEngStart("2");
                                WaitForAction(5, "Standby", 0);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ENGINE_MASTER_3
                // Same pattern for engine 3.
                case "ENGINE_MASTER_3":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67197, 3);
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67198, 3);
                            break;
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 3);
                                Ground_Actions.CallEngStart("3");
                                WaitForAction(5, "Standby", 0);
                            }
                            break;
                    }
                    break;
                #endregion
                #region ENGINE_MASTER_4
                // Same pattern for engine 4.
                case "ENGINE_MASTER_4":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67197, 4);
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67198, 4);
                            break;
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 4);
                                Ground_Actions.CallEngStart("4");
                                WaitForAction(5, "Standby", 0);
                            }
                            break;
                    }
                    break;
                #endregion
                #region TRANSPONDER_MODE
                // The transponder mode L-var uses 0 for STBY, 1 for AUTO and 2 for ON.
                case "TRANSPONDER_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 0, 1);
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 1, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 2, 1);
                            break;
                    }

                    break;
                #endregion
                #region TCAS_TRAFFIC
                // The TCAS traffic switch uses 0 for THRT, 1 for ALL, 2 for ABOVE and 3 for BELOW.
                case "TCAS_TRAFFIC":
                    switch (value)
                    {
                        case "THRT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 0, 1);
                            break;
                        case "ALL":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 1, 1);
                            break;
                        case "ABOVE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 2, 1);
                            break;
                        case "BELOW":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 3)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 3, 1);
                            break;
                    }

                    break;
                #endregion
                #region ALT_REPORTING
                // The ATC altitude reporting switch is 0 for OFF, and any value above 0 counts as
                // ON on a checklist pass.
                case "ALT_REPORTING":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_ATC_ALT") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_ATC_ALT", 0, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_ATC_ALT") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_ATC_ALT", 1, 1);
                            break;
                    }

                    break;

                #endregion
                #region TCAS_MODE
                // The TCAS mode switch uses 0 for STBY, 1 for TA and 2 for TA_RA.
                case "TCAS_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_POSITION") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_POSITION", 0, 1);
                            break;
                        case "TA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_POSITION") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_POSITION", 1, 1);
                            break;
                        case "TA_RA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_POSITION") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_POSITION", 2, 1);
                            break;
                    }

                    break;
                #endregion
                #region WEATHER_RADAR
                // The radar system selector has OFF in the middle: 0 is ONE, 1 is OFF and 2 is
                // TWO.
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 0, 1);
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 1, 1);
                            break;
                        case "TWO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 2, 1);
                            break;
                    }

                    break;
                #endregion
                #region WEATHER_MODE
                // The radar mode selector runs 0 to 3 for WX, WX+T, TURB and MAP.
                case "WEATHER_MODE":
                    switch (value)
                    {
                        case "WX":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Mode") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Mode", 0, 1);
                            break;
                        case "WX+T":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Mode") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Mode", 1, 1);
                            break;
                        case "TURB":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Mode") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Mode", 2, 1);
                            break;
                        case "MAP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Mode") == 3)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Mode", 3, 1);
                            break;
                    }

                    break;
                #endregion
                #region P_W_S
                // The PWS switch position is 0 for OFF and 1 for ON.
                case "P_W_S":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_RADAR_PWS_Position") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_RADAR_PWS_Position", 0, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_RADAR_PWS_Position") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_SWITCH_RADAR_PWS_Position", 1, 1);
                            break;
                    }

                    break;
                #endregion
                #region COCKPIT_DOOR
                // The door lock L-var is 0 for UNLOCKED and 1 for LOCKED.
                case "COCKPIT_DOOR":
                    switch (value)
                    {
                        case "UNLOCKED":

                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_COCKPIT_DOOR_LOCKED") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_COCKPIT_DOOR_LOCKED", 0, 1);
                            break;
                        case "LOCKED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_COCKPIT_DOOR_LOCKED") == 1)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FsuipcMgt.SetLvar("A32NX_COCKPIT_DOOR_LOCKED", 1, 1);
                            break;
                    }
                    break;
                #endregion
                #region RUDDER_TRIM
                // CHECKED sets the flag on any flowChk and sends nothing. RESET sends control
                // 67272 on a flow pass.
                case "RUDDER_TRIM":
                    switch (value)
                    {
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "RESET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPCConnection.SendControlToFS(67272, 1); //set value to 0
                            break;
                    }

                    break;
                #endregion
                #region FIRE_TEST
                // The flag is set before anything else, on any flowChk, so even a test that
                // returns early counts as done.
                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // With APU N above 90 the test is not run: a message counts down for 10 s,
                        // and then the whole method returns.
                        if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 90)
                        {
                            WaitForAction(10, "Cannot conduct fire test while APU is running", 0);
                            return;
                        }
                        // The fire test pushbutton is held for about 5 s and then released.
                        FsuipcMgt.SetLvar("A32NX_OVHD_FIRE_TEST_PB_IS_PRESSED", 1, 0);
                        WaitForAction(5, "secs until Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_OVHD_FIRE_TEST_PB_IS_PRESSED", 0, 1);
                    }
                    break;
                #endregion
                #region CARGO_SMOKE_TEST
                // The cargo test pushbutton is held for 5 s, released, and followed by a further
                // 20-second wait, about 25 s in all.
                case "CARGO_SMOKE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_CARGO", 1, 0);
                        WaitForAction(5, "secs until Cargo Smoke test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_CARGO", 0, 0);
                        WaitForAction(20, "secs until Cargo Smoke test to Complete", 0);
                    }
                    break;
                #endregion
                #region LIGHTS_TEST
                // The annunciator L-var is set to 0 for the 5-second test and then back to 1.
                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A32NX_OVHD_INTLT_ANN", 0, 0);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_OVHD_INTLT_ANN", 1, 1);
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Returns one record per line in the form Name;comma-separated values;Yes. The names and
        /// values are in mixed case, while FlowAndChecklistActions compares against upper-case
        /// literals.
        /// </summary>
        public static string ProfileOptions()
        {
            return "A_P_U;Off,On;Yes\n" +
            "A_P_U_Bleed;Off,On;Yes\n" +
            "A_P_U_Generator;Off,On;Yes\n" +
            "External_Power;Off,On;Yes\n" +
            "Ground_Power_Unit;Off,On;Yes\n" +
            "Batteries;Off,On;Yes\n" +
            "Fuel_Pumps;Off,On;Yes\n" +
            "Engine_Anti_Ice;Off,On,Set;Yes\n" +
            "Wing_Anti_Ice;Off,On,Set;Yes\n" +
            "Probe_Heat;Off,On;Yes\n" +
            "Seatbelt_Signs;Off,Auto,On;Yes\n" +
            "Smoking_Signs;Off,Auto,On;Yes\n" +
            "Emergency_Exit;Off,Auto,On;Yes\n" +
            "ADIRS_Selectors;Off,Nav,ATT;Yes\n" +
            "Crew_Oxygen_Supply;Off,On;Yes\n" +
            "X_Bleed;Shut,Auto,Open;Yes\n" +
            "Pack_Flow;Man,Low,Norm,Hi;Yes\n" +
            "Packs;Off,On,Set;Yes\n" +
            "Air_Temperature;Low,Med,High,Max;Yes\n" +
            "Wipers;Off,High;Yes\n" +
            "Speed_Knob;Pull,Push;Yes\n" +
            "Altitude_Knob;Push,Pull;Yes\n" +
            "Heading_Knob;Push,Pull;Yes\n" +
            "Altitude;Set,Readback;Yes\n" +
            "Heading;Set,Readback;Yes\n" +
            "Flight_Directors;Off,On;Yes\n" +
            "Auto_Brakes;DIS,BTV,LO,L2,L3,HI,SET;Yes\n" +
            "Clock;Stop,Run,Reset;Yes\n" +
            "Anti_Skid;Off,On;Yes\n" +
            "Baro_Selector;IN,HPA;Yes\n" +
            "EFIS_Mode;ILS,VOR,NAV,ARC,PLN;Yes\n" +
            "EFIS_Range;ZOOM,10,20,40,80,160,320,640;Yes\n" +
            "Nav_Lights;Off,Nav;Yes\n" +
            "Nose_Lights;Off,Taxi,To;Yes\n" +
            "Strobe_Lights;Off,Auto,On;Yes\n" +
            "Turnoff_Lights;Off,On;Yes\n" +
            "Landing_Lights;Off,On;Yes\n" +
            "Wing_Lights;Off,On,Set;Yes\n" +
            "Cockpit_Lights;Off,Low,Med,High,Max,Set;Yes\n" +
            "ECAM_Page;Eng,Bleed,Press,Elec,Hyd,Fuel,APU,Door,FCTL,CRZ,None;Yes\n" +
            "Gear;Up,Down;Yes\n" +
            "Flaps;Up,Down,Set;Yes\n" +
            "Spoilers;Disarm,Armed,Off;Yes\n" +
            "Speed_Brake;Disarm,Armed,Off;Yes\n" +
            "Parking_Brake;On,Off;Yes\n" +
            "Throttles;Idle,Climb,Flex,Toga;Yes\n" +
            "Engine_Mode;Crank,Norm,Ign,Set;Yes\n" +
            "Engine_Master_1;Off,On,Start;Yes\n" +
            "Engine_Master_2;Off,On,Start;Yes\n" +
            "Engine_Master_3;Off,On,Start;Yes\n" +
            "Engine_Master_4;Off,On,Start;Yes\n" +
            "Transponder_Mode;Stby,Auto,On;Yes\n" +
            "TCAS_Traffic;Thrt,All,Above,Below;Yes\n" +
            "TCAS_Mode;Stby,TA,TA_RA;Yes\n" +
            "Alt_Reporting;Off,On;Yes\n" +
            "Weather_Mode;Wx,Wx+T,Turb,Map;Yes\n" +
            "Weather_Radar;One,Off,Two;Yes\n" +
            "P_W_S;Off,On;Yes\n" +
            "Cockpit_Door;Unlocked,Locked;Yes\n" +
            "Rudder_Trim;Checked,Reset;Yes\n" +
            "Fire_Test;Test,Completed;Yes\n" +
            "Cargo_Smoke_Test;Test,Completed;Yes\n" +
            "Lights_Test;Test,Completed;Yes";
        }

        /// <summary>
        /// Asks the user a series of yes/no questions and returns a profile built from a fixed
        /// template. Entries that do not fit the answers are replaced or removed, and the result is
        /// returned as text rather than written anywhere. The answers are gathered in a fixed
        /// order; the GSX questions are asked only after a yes to ground services, and the
        /// hide-menu question only after a yes to GSX.
        /// </summary>
        public static string WriteProfile()
        {
            // A yes here turns many of the first officer's items in the template into Capt_Actions
            // entries; see the block guarded by this variable below.
            bool realisticCrew = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
            bool usingOnline = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");

            bool messageToPassengers = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool departureBriefing = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");

            // The two GSX answers start as false, so a no to ground services skips both follow-up
            // questions and keeps them false.
            bool useGroundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            bool useGSX = false;
            bool hideGsxMenu = false;
            if (useGroundServices)
            {
                useGSX = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (useGSX)
                {
                    // A yes keeps the HIDE entries.
                    hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // Starts with the header lines "type;AIRBUS;;" and "user;;;", followed by records of
            // the form group;kind;Item;VALUE, with groups 1 to 13 and 100. The kind field is 1 or
            // 2, the same values FlowAndChecklistActions takes as flowChk. Group 100 repeats part
            // of group 1, from Walk_Around to F_M_G_S, so edits to those entries are written
            // twice, once for each group number.
            string profileTemplate = "type;AIRBUS;;\nuser;;;\n1;1;GSX_Menu;HIDE\n1;1;Jetway_Connect;MSFS\n1;1;Wipers;OFF\n1;1;Gear;DOWN\n1;1;Flaps;UP\n1;1;Spoilers;OFF\n1;1;Parking_Brake;ON\n1;1;Throttles;IDLE\n1;1;Engine_Mode;NORM\n1;1;Engine_Master_1;OFF\n1;1;Engine_Master_2;OFF\n1;1;Engine_Master_3;OFF\n1;1;Engine_Master_4;OFF\n1;1;Weather_Radar;OFF\n1;1;Batteries;ON\n1;1;Standby;5\n1;1;Cockpit_Lights;SET\n1;1;Ground_Power_Unit;ON\n1;1;Instrument_Brightness;HIGH\n1;1;ADIRS_Selectors;NAV\n1;1;Crew_Oxygen_Supply;ON\n1;1;Ground_Control;ON\n1;1;Nav_Lights;LOGO\n1;1;Seatbelt_Signs;ON\n1;1;Smoking_Signs;ON\n1;1;Emergency_Exit;ARM\n1;1;Lights_Test;TEST\n1;1;Wing_Anti_Ice;OFF\n1;1;Wing_Lights;OFF\n1;1;Packs;ON\n1;1;X_Bleed;AUTO\n1;1;Pack_Flow;NORM\n1;1;Hot_Air;ON\n1;1;Air_Temperature;MED\n1;1;Fire_Test;TEST\n1;1;Cargo_Smoke_Test;TEST\n1;1;Baro_Selector;IN\n1;1;Altimeters;SET\n1;1;Anti_Skid;ON\n1;1;Alt_Reporting;ON\n1;1;TCAS_Traffic;ALL\n1;1;TCAS_Mode;STBY\n1;1;Transponder_Mode;STBY\n1;1;Catering;MSFS\n1;1;Walk_Around;LONG\n1;1;Boarding_Music;START\n1;1;Boarding;MSFS\n1;1;EFIS_Mode;ARC\n1;1;EFIS_Range;40\n1;1;Flight_Directors;ON\n1;1;Speed_Knob;PUSH\n1;1;Heading_Knob;PUSH\n1;1;Altitude;SET\n1;1;Altitude_Knob;PUSH\n1;1;Clock;RESET\n1;1;ECAM_Page;DOOR\n1;1;Departure_Briefing;READBACK\n1;1;Wait_For_System;SEATBELT_ON\n1;1;Wait_For_Checklist;ASK\n1;1;Capt_Actions;IFR CLEARANCE\n1;1;Capt_Actions;LOAD PAYLOAD\n1;1;Capt_Actions;**PRGM MCDU**\n1;2;Cockpit_Preparation;COMPLETED\n1;2;Fuel;READBACK\n1;2;Seatbelt_Signs;ON\n1;2;ADIRS_Selectors;NAV\n1;2;Altimeters;SET\n1;2;F_M_G_S;SET\n2;1;Jetway_Disconnect;MSFS\n2;1;Boarding_Music;STOP\n2;1;Loadsheet;CONFIRM\n2;1;Safety_Message;PLAY\n2;1;ECAM_Page;APU\n2;1;A_P_U;ON\n2;1;Ground_Power_Unit;OFF\n2;1;Ground_Power_Unit;DISCONNECTED\n2;1;Fuel_Pumps;ON\n2;1;Beacon_Lights;ON\n2;1;Throttles;IDLE\n2;1;Parking_Brake;ON\n2;1;Transponder_Mode;ON\n2;1;TCAS_Mode;TA_RA\n2;1;Capt_Actions;TAXI CLEARANCE\n2;1;Capt_Actions;START ACARS\n2;1;Capt_Actions;PRGM MCDU PERF\n2;1;Capt_Actions;SET TRIM\n2;1;GSX_Menu;UNHIDE\n2;1;Pushback;GSX\n2;2;Parking_Brake;ON\n2;2;Takeoff_Speeds;READBACK\n2;2;Doors;CLOSED\n2;2;Beacon_Lights;ON\n3;1;ECAM_Page;ENGINE\n3;1;A_P_U_Bleed;ON\n3;1;Engine_Mode;IGN\n3;1;Engine_Master_1;START\n3;1;Engine_Master_2;START\n3;1;Standby;60\n3;1;Engine_Master_3;START\n3;1;Engine_Master_4;START\n3;1;Standby;60\n4;1;GSX_Menu;HIDE\n4;1;Confirm_Engine_Start;MSFS\n4;1;Engine_Mode;NORM\n4;1;Wing_Anti_Ice;SET\n4;1;Engine_Anti_Ice;SET\n4;1;ECAM_Page;APU\n4;1;A_P_U;OFF\n4;1;A_P_U_Bleed;OFF\n4;1;Nose_Lights;TAXI\n4;1;Cockpit_Lights;OFF\n4;1;Spoilers;ARMED\n4;1;Rudder_Trim;RESET\n4;1;Flaps;SET\n4;1;Clock;RUN\n4;2;Anti_Ice;SET\n4;2;ECAM_Status;CHECKED\n4;2;Trim;SET\n5;1;Auto_Brakes;MAX\n5;1;Engine_Mode;NORM\n5;1;Weather_Radar;ON\n5;1;P_W_S;ON\n5;1;Flaps;SET\n5;1;ECAM_Page;FCTL\n5;2;Taxi_Checklist;READBACK\n5;2;Flight_Control_Test;CHECKED\n5;2;Flaps;SET\n5;2;Weather_Radar;ON\n5;2;Engine_Mode;SET\n5;2;ECAM_Memo;TAKEOFF_NO_BLUE\n6;1;TCAS_Mode;TA_RA\n6;1;Packs;SET\n6;1;Strobe_Lights;ON\n6;1;Turnoff_Lights;ON\n6;1;Landing_Lights;ON\n6;1;Nose_Lights;TO\n6;2;Lineup_Checklist;READBACK\n6;2;Takeoff_Runway;Confirmed\n6;2;T_Cas;SET\n6;2;Packs;SET\n6;2;Cabin_Crew;NOTIFIED\n7;1;Spoilers;DISARM\n7;1;Turnoff_Lights;OFF\n7;1;Nose_Lights;TAXI\n8;1;Auto_Brakes;SET\n8;1;Seatbelt_Signs;ON\n9;1;Auto_Brakes;SET\n9;1;Seatbelt_Signs;ON\n9;1;EFIS_Mode;ILS\n9;2;Altimeters;SET\n9;2;Seatbelt_Signs;ON\n9;2;Minimums;READBACK\n9;2;Auto_Brakes;SET\n9;2;Engine_Mode;SET\n10;1;Missed_Altitude;SET\n10;1;Spoilers;ARMED\n10;1;ECAM_Memo;LANDING_NO_BLUE\n10;2;Missed_Altitude;SET\n10;2;Spoilers;ARMED\n10;2;ECAM_Memo;LANDING_NO_BLUE\n11;1;Weather_Radar;OFF\n11;1;P_W_S;OFF\n11;1;Engine_Mode;NORM\n11;1;TCAS_Mode;STBY\n11;1;Flaps;UP\n11;1;A_P_U;ON\n11;1;Engine_Anti_Ice;OFF\n11;1;Wing_Anti_Ice;OFF\n11;1;Spoilers;OFF\n11;1;Landing_Lights;OFF\n11;1;Strobe_Lights;OFF\n11;1;Nose_Lights;TAXI\n11;2;Weather_Radar;OFF\n12;1;Parking_Brake;ON\n12;1;A_P_U_Generator;ON\n12;1;Engine_Master_1;OFF\n12;1;Engine_Master_2;OFF\n12;1;Engine_Master_3;OFF\n12;1;Engine_Master_4;OFF\n12;1;Wait_For_System;ENG_OFF\n12;1;Standby;5\n12;1;Jetway_Connect;MSFS\n12;1;Cockpit_Lights;SET\n12;1;Beacon_Lights;OFF\n12;1;Wing_Lights;OFF\n12;1;Turnoff_Lights;OFF\n12;1;Nose_Lights;OFF\n12;1;Engine_Anti_Ice;OFF\n12;1;Wing_Anti_Ice;OFF\n12;1;A_P_U_Bleed;ON\n12;1;Fuel_Pumps;OFF\n12;1;Seatbelt_Signs;OFF\n12;1;Transponder_Mode;STBY\n12;1;TCAS_Mode;STBY\n12;1;Wait_For_System;SEATBELT_OFF\n12;1;Deboarding;MSFS\n12;2;Parking_Checklist;READBACK\n12;2;Parking_Brake;ON\n12;2;Engines;OFF\n12;2;Wing_Lights;OFF\n12;2;Fuel_Pumps;OFF\n13;2;Takeoff_Runway;CHECKED\n13;2;Flaps;SET\n13;2;Takeoff_Speeds;READBACK\n13;2;Altitude;READBACK\n" +
                "100;1;Walk_Around;LONG\n100;1;Boarding_Music;START\n100;1;Boarding;MSFS\n100;1;EFIS_Mode;ARC\n100;1;EFIS_Range;40\n100;1;Flight_Directors;ON\n100;1;Speed_Knob;PUSH\n100;1;Heading_Knob;PUSH\n100;1;Altitude;SET\n100;1;Altitude_Knob;PUSH\n100;1;Clock;RESET\n100;1;ECAM_Page;DOOR\n100;1;Departure_Briefing;READBACK\n100;1;Wait_For_System;SEATBELT_ON\n100;1;Wait_For_Checklist;ASK\n100;1;Capt_Actions;IFR CLEARANCE\n100;1;Capt_Actions;LOAD PAYLOAD\n100;1;Capt_Actions;**PRGM MCDU**\n100;2;Cockpit_Preparation;COMPLETED\n100;2;Fuel;READBACK\n100;2;Seatbelt_Signs;ON\n100;2;ADIRS_Selectors;NAV\n100;2;Altimeters;SET\n100;2;F_M_G_S;SET";

            // Local function that captures profileTemplate and edits it in place.
            void RemoveLine(string line)
            {
                // The first Replace removes the entry together with its newline. The second
                // catches an entry at the very end of the text, which has no trailing newline,
                // such as the final "100;2;F_M_G_S;SET".
                profileTemplate = profileTemplate.Replace(line + "\n", "");
                profileTemplate = profileTemplate.Replace(line, "");
            }

            // string.Replace matches anywhere in the text, not whole lines, and replaces every
            // occurrence, so a key that starts with "1;1;" or "2;1;" also matches inside "11;1;"
            // or "12;1;" lines that carry the same item and value.
            if (realisticCrew) //replace operator checklist items
            {
                profileTemplate = profileTemplate.Replace("1;1;Walk_Around;LONG", "1;1;Capt_Actions;WALK AROUND");
                profileTemplate = profileTemplate.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN ON");
                profileTemplate = profileTemplate.Replace("100;1;Walk_Around;LONG", "100;1;Capt_Actions;WALK AROUND");
                profileTemplate = profileTemplate.Replace("100;2;Seatbelt_Signs;ON", "100;2;Capt_Actions;SEATBELT SIGN ON");
                profileTemplate = profileTemplate.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");
                profileTemplate = profileTemplate.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES IDLE");
                // Because of that matching, this replacement also rewrites
                // "12;1;Parking_Brake;ON", so the later "12;1;Parking_Brake;ON" replacement finds
                // nothing left and the result is the same.
                profileTemplate = profileTemplate.Replace("2;1;Parking_Brake;ON", "2;1;Capt_Actions;PARKING BRAKE ON");
                profileTemplate = profileTemplate.Replace("4;1;Engine_Mode;NORM", "4;1;Capt_Actions;ENGINE MODE NORM");
                profileTemplate = profileTemplate.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                profileTemplate = profileTemplate.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                profileTemplate = profileTemplate.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHT TAXI");
                profileTemplate = profileTemplate.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                profileTemplate = profileTemplate.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");
                profileTemplate = profileTemplate.Replace("6;1;Strobe_Lights;ON", "6;1;Capt_Actions;STROBE LIGHTS ON");
                profileTemplate = profileTemplate.Replace("6;1;Turnoff_Lights;ON", "6;1;Capt_Actions;TURNOFF LIGHTS ON");
                profileTemplate = profileTemplate.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                profileTemplate = profileTemplate.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHT TO");
                profileTemplate = profileTemplate.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");
                profileTemplate = profileTemplate.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                profileTemplate = profileTemplate.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                profileTemplate = profileTemplate.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHT TAXI");
                profileTemplate = profileTemplate.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                profileTemplate = profileTemplate.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                profileTemplate = profileTemplate.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                profileTemplate = profileTemplate.Replace("12;1;Engine_Master_3;OFF", "12;1;Capt_Actions;ENG 3 OFF");
                profileTemplate = profileTemplate.Replace("12;1;Engine_Master_4;OFF", "12;1;Capt_Actions;ENG 4 OFF");
                profileTemplate = profileTemplate.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                profileTemplate = profileTemplate.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                profileTemplate = profileTemplate.Replace("12;1;Turnoff_Lights;OFF", "12;1;Capt_Actions;TURNOFF LIGHTS OFF");
                profileTemplate = profileTemplate.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHT OFF");
                profileTemplate = profileTemplate.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }
            // Without online flying, the transponder and TCAS entries are dropped only from group
            // 2's first list; the later TCAS and transponder entries stay.
            if (!usingOnline)
            {
                RemoveLine("2;1;Transponder_Mode;ON");
                RemoveLine("2;1;TCAS_Mode;TA_RA");

            }
            // A no removes boarding music start and stop and the safety message, in both group 1
            // and group 100.
            if (!messageToPassengers)
            {
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }
            // Drops the departure briefing readback from group 1 and its copy in group 100.
            if (!departureBriefing)
            {
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("100;1;Departure_Briefing;READBACK");
            }
            // With ground services, GSX replaces the MSFS entries. Without GSX, the MSFS entries
            // stay and only the GSX-specific lines are removed.
            if (useGroundServices)
            {
                if (useGSX)
                {
                    // Eight entries switch from MSFS to GSX, including the group 100 copy of
                    // Boarding.
                    profileTemplate = profileTemplate.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    profileTemplate = profileTemplate.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    profileTemplate = profileTemplate.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    profileTemplate = profileTemplate.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    profileTemplate = profileTemplate.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    profileTemplate = profileTemplate.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    profileTemplate = profileTemplate.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    profileTemplate = profileTemplate.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                    // A no to hiding removes both HIDE entries, while "2;1;GSX_Menu;UNHIDE" stays
                    // in the profile.
                    if (!hideGsxMenu)
                    {
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }

                }
                else //using MSFS services
                {
                    // MSFS services: every GSX menu entry and the GSX pushback are removed, and
                    // the MSFS service entries stay.
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
                }

            }
            else //ground services are not being used
            {
                // With no ground services at all, every MSFS and GSX service entry is removed,
                // including jetway, catering, boarding, deboarding and engine start confirmation.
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

            // Returns the edited text; the same answers always produce the same profile.
            return profileTemplate;
        }

        struct js
        {
            public string x;
        }


    }
}
