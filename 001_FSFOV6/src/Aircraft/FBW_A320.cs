/*
 * Runs the cockpit side of the A320 flows and checklists. Each item arrives as a system label, a
 * target value and a mode. Mode 1 changes the cockpit by writing FSUIPC local variables and H
 * variables and by sending simulator controls. Mode 2 only reads state and sets
 * CheckListAndFlows._isCheckListItemSet when it matches. Items that depend on slow systems or on
 * the user block in a one-second polling countdown, which ends early when a watched condition
 * holds or the bypass is used. ProfileOptions lists the item vocabulary, and WriteProfile turns
 * the user's answers into the default flow profile text.
 */
using System;
using System.Threading.Tasks;
using FSUIPC;
using FSFO_V6.Classes;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds no fields of its own. Everything it remembers between calls is written to
    /// CheckListAndFlows, FlightData or MainWindow, so items run one after another see each other's
    /// effects only through those shared members and through the simulator itself.
    /// </summary>
    internal class FBW_A320
    {
        /// <summary>
        /// The third argument of FsuipcMgt.SetLvar, named by the kind of write: the pause that
        /// follows a write that changed the variable. The same writes in FBW_A380 pass these
        /// numbers.
        /// </summary>
        private static class Write
        {
            public const int LVARONLY = 0, FSUIPC = 1, ChangeMonitor = 2, Momentary = 5;
        }

        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds, polling once a second, and is the
        /// only wait used by the items in this class. msg goes to the alerts box in orange, the
        /// countdown repeats it each second, and a green "Completed" line closes it however the
        /// wait ended. system picks the condition: 0, or any number without a case, never ends
        /// early, while 1 to 8 each watch one cockpit state.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // Writes the prompt once before the countdown starts, so it appears even when waitTime
            // is 0 and the loop body never runs.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);

            // waitTime doubles as the stop signal: setting it to 0 inside the body ends the loop
            // at the next test, because i is never below 0. Example: WaitForAction(120, ..., 3)
            // shows 120, 119 and so on; if the APU passes 97 on the thirtieth pass, waitTime
            // becomes 0, the body sleeps once more and the loop exits after about 30 seconds.
            for (var i = 0; i < waitTime; i++)
            {
                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);
                // The bypass flag is cleared here so one press does not also cut short the next
                // wait. isWaitTimeKilled is only read, so while it stays true every later wait
                // ends after its first second. Even after a bypass, the condition switch and the
                // one-second sleep below still run once more.
                if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    Classes.FlightData.Flags.isByPassBtnPressed = false;
                }

                // Each case only ever sets waitTime to 0 and none raises it, so a condition that
                // is already true on the first pass ends the wait after one second and one
                // countdown line.
                switch (system)
                {
                    //EXT PWR is On 
                    case 1:
                        // Cases 1, 4 and 5 test values already held in MainWindow members. The
                        // other cases call ReadLVar on every pass, so each second of those waits
                        // makes fresh FSUIPC reads.
                        if (MainWindow.extPwrAvail.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    // Powered or APU N > 97
                    case 2:
                        // Ends the wait when either source is ready: DC bus 1 powered or APU N
                        // above 97. The same wait therefore serves whichever of GPU or APU the
                        // user provides.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_ELEC_DC_1_BUS_IS_POWERED") > 0 || FSUIPC.FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                        {
                            waitTime = 0;
                        }
                        break;
                    // APU N > 97
                    case 3:
                        if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                        {
                            waitTime = 0;
                        }
                        break;
                    // eng1 on
                    case 4:
                        if (MainWindow.eng1CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    // eng2 on
                    case 5:
                        if (MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    // ADIRU NAV
                    case 6:
                        // All three IR knobs must read exactly 1, the value the ADIRS_SELECTORS
                        // NAV case writes and checks. A single knob on any other position keeps
                        // the countdown running.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 1 &&
                             FSUIPC.FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 1 &&
                             FSUIPC.FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 1)
                        {
                            waitTime = 0;
                        }
                        break;
                    // Wheel chocks removed
                    case 7:
                        // Cases 7 and 8 watch the same chock variable in opposite directions: 7
                        // ends when it reads 0, and 8 ends when it reads above 0.
                        if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_MODEL_WHEELCHOCKS_ENABLED") == 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    //Wheel chocks added
                    case 8:
                        if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_MODEL_WHEELCHOCKS_ENABLED") > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                }

                // The sleep comes after the checks, so each pass costs about one second plus the
                // time its FSUIPC reads and alert writes take.
                System.Threading.Thread.Sleep(1000);
            }

            // Printed on every exit, so "Completed" does not say whether timeout, bypass or the
            // condition ended the wait. Callers that need to know re-read the simulator
            // afterwards, as the APU ON path does with N.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                 "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }

        /// <summary>
        /// Selects a lower ECAM page by index through the page variable. FlowAndChecklistActions
        /// reaches it through the ECAM_PAGE label mapping (0 ENG to 12 CRZ) and also calls it
        /// directly with 3, 6, 8 and 11.
        /// </summary>
        private static void SetEcamPg(int page)
        {
            // Writing -1 first makes the second write a change of value even when the requested
            // page is already shown. Passing -1 as page writes -1 twice.
            FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", -1, Write.FSUIPC);
            FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", page, Write.FSUIPC);
        }

        /// <summary>
        /// Steps one display's brightness with two simulator controls. It sends control 66895 25
        /// times at 50 ms, pauses 500 ms, then sends control 66894 steps times at 100 ms, all with
        /// display as the parameter. Callers pass display from 88 to 93 and steps of 6, 13, 20 or
        /// 25, so steps never exceeds the 25 first-stage sends. Blocking time is 3.35 s for
        /// steps = 6 (1250 + 500 + 600 + 1000 ms) and 5.25 s for steps = 25.
        /// </summary>
        private static void SetScreenBrightness(int display, int steps)
        {
            for (int i = 0; i < 25; i++)
            {
                FSUIPCConnection.SendControlToFS(66895, display);
                System.Threading.Thread.Sleep(50);
            }

            System.Threading.Thread.Sleep(500);

            // Sends the second control steps times; steps = 0 would skip this loop and leave only
            // the first stage and the pauses.
            for (int i = 0; i < steps; i++)
            {
                FSUIPCConnection.SendControlToFS(66894, display);
                System.Threading.Thread.Sleep(100);
            }

            // Closing 1 s pause before returning. With six calls per INSTRUMENT_BRIGHTNESS item,
            // the fixed pauses alone add 9 s: six of 500 ms plus six of 1000 ms.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Runs or verifies one flow or checklist item. system and value are compared exactly and
        /// case-sensitively with upper-case labels, and an unknown label does nothing. flowChk 1
        /// acts on the cockpit; flowChk 2 reads state and sets
        /// CheckListAndFlows._isCheckListItemSet to true on a match. The method never sets the flag
        /// to false, so it must already be false before a check for a failed check to be seen. Some
        /// items set it for any flowChk, and the READBACK values run whatever flowChk is.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            // Most cases share one shape: "if flowChk is 2 and the state matches, set the flag;
            // else if flowChk is 1, act". With flowChk 2 and a non-matching state both tests fail,
            // so nothing happens and the flag keeps its prior value. The waits inside are
            // synchronous, so one item can hold the thread for minutes; EXTERNAL_POWER ON can take
            // up to 660 s (300 then 360).
            switch (system)
            {
                // EXTERNAL_POWER and GROUND_POWER_UNIT share one body, so both item names drive
                // the same EXT PWR pushbutton variable.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        case "OFF":
                            // Verification reads the pushbutton variable, not whether power is
                            // available, so OFF passes once the button reads 0 whatever the power
                            // source is doing.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_EXT_PWR_PB_IS_ON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_PB_IS_ON", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_EXT_PWR_PB_IS_ON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Power availability is read here and again after the GPU wait.
                                // The pushbutton step below branches on this reading, while the
                                // APU fallback makes a fresh DC bus read.
                                var extpwr = FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1");

                                // if there is no power then ask the copilot
                                if (extpwr == 0)
                                {
                                    // The voice prompt's task is awaited before the 300 s wait on
                                    // system 1 starts. That wait ends early once
                                    // MainWindow.extPwrAvail reads above 0.
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");
                                    WaitForAction(300, "PLEASE REQUEST GPU VIA THE EFB > GROUND TAB", 1);
                                    extpwr = FSUIPCConnection.ReadLVar("A32NX_EXT_PWR_AVAIL:1");
                                }

                                // power is connected. Switch it on and wait for the self test to complete.
                                if (extpwr > 0)
                                {
                                    // Runs only when the latest reading showed power available. The
                                    // 45 s self-test countdown then runs only while flightSegment
                                    // is exactly PREFLIGHT, so in later segments the button is
                                    // switched on without a pause.
                                    FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_EXT_PWR_PB_IS_ON", 1, Write.LVARONLY);

                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                    {
                                        WaitForAction(45, "secs for Self Tests", 0);
                                    }
                                }

                                // if no power, start APU
                                if (FSUIPCConnection.ReadLVar("A32NX_ELEC_DC_1_BUS_IS_POWERED") == 0)
                                {
                                    // Falls back to the APU when DC bus 1 is still unpowered after
                                    // the steps above. The 360 s wait uses system 2, which ends on
                                    // either a powered bus or APU N above 97.
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }

                            break;
                    }
                    break;

                // APU thresholds on A32NX_APU_N_RAW: OFF verifies below 10, ON verifies above 90,
                // the ground start waits for above 97, and the engine-running start acts only
                // below 30.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            // Both OFF tests are strict. With N exactly 10, neither the check
                            // (below 10) nor the shutdown (above 10) fires. A flow with N at or
                            // below 10 does nothing, because the APU already counts as down.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") < 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 10)
                            {
                                // Releases start, then master, then the APU generator momentary
                                // button, all through Write.ChangeMonitor.
                                FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 0, Write.ChangeMonitor);
                                FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 0, Write.ChangeMonitor);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 0, Write.ChangeMonitor);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 90)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // When either engine already reports combustion, the APU is
                                // started without changing the ECAM page and without waiting, and
                                // only if N is below 30. With N at 30 or more this path writes
                                // nothing.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") < 30)
                                    {
                                        FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 1, Write.ChangeMonitor);
                                        FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 1, Write.LVARONLY);
                                        // The generator button is written with Write.Momentary
                                        // here and with Write.LVARONLY on the ground path below.
                                        // Otherwise both paths write the same three variables in
                                        // the same order.
                                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 1, Write.Momentary);
                                    }
                                }
                                else
                                {
                                    // Show the APU ECAM page
                                    SetEcamPg(6);
                                    // Ground path: page 6 (APU) is shown first, then master and
                                    // start are set, then the 120 s wait on system 3 runs until N
                                    // passes 97.
                                    FsuipcMgt.SetLvar("A32NX_OVHD_APU_MASTER_SW_PB_IS_ON", 1, Write.ChangeMonitor);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_APU_START_PB_IS_ON", 1, Write.LVARONLY);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_APUGEN_Pressed", 1, Write.LVARONLY);
                                    WaitForAction(120, "secs for APU to SPOOL", 3);

                                    // N is re-read because WaitForAction does not report why it
                                    // ended. Only above 97 is control 66707 sent with 1 and page 8
                                    // (DOOR in the ECAM_PAGE mapping) shown.
                                    if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                                    {
                                        // Control 66707 with parameter 1 is the same send that
                                        // A_P_U_GENERATOR ON uses; that item sends it with 0 for
                                        // OFF.
                                        FSUIPCConnection.SendControlToFS(66707, 1);
                                        SetEcamPg(8);
                                    }
                                    else
                                    {
                                        // If N is still at or below 97 after 120 s, a voice prompt
                                        // plays and a second wait of up to 240 s runs on the same
                                        // condition, so the item can block for about six minutes
                                        // in total.
                                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                        WaitForAction(240, "Start APU before proceeding", 3);
                                    }
                                }
                            }

                            break;
                    }
                    break;

                // Verification reads the MainWindow.apuGenerator value rather than an LVar. The
                // flow sends control 66707 directly, with 0 for OFF and 1 for ON.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.apuGenerator.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66707, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && MainWindow.apuGenerator.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // ON sends the generator control only when APU N is above 97.
                                // Below that it prompts and runs the same 240 s APU wait that the
                                // A_P_U ON item uses.
                                if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") > 97)
                                {
                                    FSUIPCConnection.SendControlToFS(66707, 1);
                                }
                                else
                                {
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(240, "Start APU before proceeding", 3);
                                }
                            }

                            break;
                    }
                    break;

                // Checks read only A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON. Flows also write the
                // momentary press variable with Write.LVARONLY, just before the pushbutton state,
                // in both directions.
                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_AIRCOND_APUBLEED_Pressed", 0, Write.LVARONLY);
                                FsuipcMgt.SetLvar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_AIRCOND_APUBLEED_Pressed", 1, Write.LVARONLY);
                                FsuipcMgt.SetLvar("A32NX_OVHD_PNEU_APU_BLEED_PB_IS_ON", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Both batteries must agree. OFF passes only when both AUTO variables read 0 and
                // ON only when both read above 0, so one battery in the wrong state fails either
                // check.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Battery 1 is written completely (AUTO state, then press
                                // variable) before battery 2. BATTERY_TEST writes them in the same
                                // per-battery order.
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 0, Write.LVARONLY);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 0, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 0, Write.LVARONLY);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO") > 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 1, Write.LVARONLY);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 1, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 1, Write.LVARONLY);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // FUEL_PUMPS verification sets the flag without reading any pump state, so a pump
                // checklist item always passes with flowChk 2.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Six sends spaced by 500 ms, so the flow takes about 2.5 s:
                                // control 67193 with 2, 3, 5 and 6, then 67197 with 9 and 10. ON
                                // uses 67194 and 67198 with the same parameters. 67197 and 67198
                                // are also the controls ENGINE_MASTER_1 and ENGINE_MASTER_2 send,
                                // with parameters 1 and 2.
                                FSUIPCConnection.SendControlToFS(67193, 2);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67193, 3);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67193, 5);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67193, 6);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67197, 9);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67197, 10);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67194, 2);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67194, 3);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67194, 5);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67194, 6);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67198, 9);
                                await Task.Delay(500);
                                FSUIPCConnection.SendControlToFS(67198, 10);
                            }
                            break;
                    }
                    break;

                // Verification reads the MainWindow.engAntiIce value. The flow writes each
                // engine's momentary button and sends that engine's control (66488 for 1, 66489
                // for 2), with 500 ms between the engines.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.engAntiIce.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66488, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66489, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && MainWindow.engAntiIce.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66488, 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66489, 1);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET chooses from the weather: anti-ice goes on when outSideTempC
                                // is 10 or less and precipState is not 2, and off otherwise.
                                // Example: 8 °C with precipState 1 turns both on, while 8 °C with
                                // precipState 2, or 11 °C with any precipState, turns both off.
                                // SET verification passes without a reading.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, Write.LVARONLY);
                                    FSUIPCConnection.SendControlToFS(66488, 1);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, Write.LVARONLY);
                                    FSUIPCConnection.SendControlToFS(66489, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, Write.LVARONLY);
                                    FSUIPCConnection.SendControlToFS(66488, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, Write.LVARONLY);
                                    FSUIPCConnection.SendControlToFS(66489, 0);
                                }
                            }
                            break;
                    }
                    break;

                // Both directions send control 66337 with parameter 1, so it acts as a toggle. The
                // wingAntiIce guards on the flow branches keep a press from flipping a switch that
                // is already in the wanted state.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value > 0)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66337, 1);
                            }
                            break;
                        case "ON":
                            // ON verification needs wingAntiIce above 0, and the ON flow presses
                            // only when it reads 0.
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value > 0)
                            {
                                if (MainWindow.wingAntiIce.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value == 0)
                            { //Switch On
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 1, Write.LVARONLY);
                                FSUIPCConnection.SendControlToFS(66337, 1);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET uses the ENGINE_ANTI_ICE SET weather rule (10 °C or colder
                                // and precipState not 2) and presses only when the current state
                                // differs. At 15 °C with wing anti-ice already off, no control is
                                // sent.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    if (MainWindow.wingAntiIce.Value == 0)
                                    {
                                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 1, Write.LVARONLY);
                                        FSUIPCConnection.SendControlToFS(66337, 1);
                                    }
                                }
                                else if (MainWindow.wingAntiIce.Value > 0)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, Write.LVARONLY);
                                    FSUIPCConnection.SendControlToFS(66337, 1);
                                }
                            }
                            break;
                    }
                    break;

                // Probe heat is driven through A32NX_MAN_PITOT_HEAT: OFF means 0, and any value
                // above 0 passes ON.
                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MAN_PITOT_HEAT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_PROBESWINDOW_Pressed", 0, Write.LVARONLY);
                                FsuipcMgt.SetLvar("A32NX_MAN_PITOT_HEAT", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MAN_PITOT_HEAT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                // This break leaves the inner switch after a passed check. With
                                // flowChk 2 and the heat off, control falls to the flowChk test
                                // below, which fails, so nothing is written.
                                break;
                            }

                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_PROBESWINDOW_Pressed", 1, Write.LVARONLY);
                                FsuipcMgt.SetLvar("A32NX_MAN_PITOT_HEAT", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Seatbelt signs use the MainWindow.seatBeltSign value and one control, 66719 with
                // parameter 1, for both directions. Each flow branch sends only when the sign is
                // in the other state.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.seatBeltSign.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(66719, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && MainWindow.seatBeltSign.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(66719, 1);
                            }
                            break;
                    }
                    break;

                // No-smoking switch positions as used here: 0 ON, 1 AUTO, 2 OFF. Checks compare
                // exact values, so any other position passes none of them.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 2) // OFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 2, Write.FSUIPC); // OFF
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 0) // ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 0, Write.FSUIPC); // ON
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position") == 1) // AUTO
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_Position", 1, Write.FSUIPC); // AUTO
                            }
                            break;
                    }
                    break;

                // The emergency exit light switch uses the same numbering as the no-smoking
                // switch: 0 ON, 1 ARM, 2 OFF.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 2, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 0, Write.FSUIPC);
                            }
                            break;

                        case "ARM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_EMEREXIT_Position", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // ADIRS values are 0 OFF, 1 NAV and 2 ATT, and a check needs all three IR knobs to
                // agree. NAV is also what WaitForAction system 6 and M_C_D_U INIT_A wait for.
                case "ADIRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 0 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 0 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Writes go in the order IR 1, IR 3, IR 2 for all three positions,
                                // while the checks read the knobs as 1, 2, 3.
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 0, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 0, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 0, Write.FSUIPC);
                            }
                            break;

                        case "NAV":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 1 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 1 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 1, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 1, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 1, Write.FSUIPC);
                            }
                            break;

                        case "ATT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") == 2 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") == 2 &&
                                     FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB", 2, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB", 2, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;



                // Recorder ground control: OFF means 0, any value above 0 passes ON, and the ON
                // flow writes 1.
                case "GROUND_CONTROL":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_RCDR_GROUND_CONTROL_ON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_RCDR_GROUND_CONTROL_ON", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_RCDR_GROUND_CONTROL_ON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_RCDR_GROUND_CONTROL_ON", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // The oxygen variable is inverted relative to the item: OFF checks for and writes
                // 1, and ON checks for and writes 0.
                case "CREW_OXYGEN_SUPPLY":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PUSH_OVHD_OXYGEN_CREW") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PUSH_OVHD_OXYGEN_CREW", 1, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PUSH_OVHD_OXYGEN_CREW") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PUSH_OVHD_OXYGEN_CREW", 0, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Crossbleed knob positions: 0 SHUT, 1 AUTO, 2 OPEN, each checked by exact value.
                case "X_BLEED":
                    switch (value)
                    {
                        case "SHUT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 0, Write.FSUIPC);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 1, Write.FSUIPC);
                            }
                            break;

                        case "OPEN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_XBLEED_Position", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Pack flow knob positions: 0 LOW, 1 NORM, 2 HI, each checked by exact value.
                case "PACK_FLOW":
                    {
                        switch (value)
                        {
                            case "LOW":
                                if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 0, Write.FSUIPC);
                                }
                                break;

                            case "NORM":
                                if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 1, Write.FSUIPC);
                                }
                                break;

                            case "HI":
                                if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A32NX_KNOB_OVHD_AIRCOND_PACKFLOW_Position", 2, Write.FSUIPC);
                                }
                                break;
                        }
                    }
                    break;

                // Both pack pushbuttons must agree for OFF or ON to pass, while SET passes without
                // a reading.
                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_1_PB_IS_ON") == 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_2_PB_IS_ON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 0, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_1_PB_IS_ON") > 0 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_PACK_2_PB_IS_ON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 1, Write.FSUIPC);
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 1, Write.FSUIPC);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET follows the departure performance data. A Perf_DepPacks
                                // string starting with NO (case-sensitive) turns both packs off,
                                // and any other text turns them on. Example: "NO" turns them off,
                                // while "no", "OFF" or an empty string turns them on.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 0, Write.FSUIPC);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 0, Write.FSUIPC);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_1_PB_IS_ON", 1, Write.FSUIPC);
                                    FsuipcMgt.SetLvar("A32NX_OVHD_COND_PACK_2_PB_IS_ON", 1, Write.FSUIPC);
                                }
                            }
                            break;
                    }
                    break;

                // Hot air pushbutton: OFF means 0, any value above 0 passes ON, and the ON flow
                // writes 1.
                case "HOT_AIR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_OVHD_COND_HOT_AIR_PB_IS_ON", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Sets the flag before acting and ignores flowChk, so a checklist pass also turns
                // the knobs. The cockpit and forward knobs get LOW 75/50, MED 150/100, HIGH
                // 200/300 and MAX 300/400. An unknown value leaves the knobs alone but still
                // passes.
                case "AIR_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 75, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 50, Write.FSUIPC);
                            break;

                        case "MED":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 150, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 100, Write.FSUIPC);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 200, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 300, Write.FSUIPC);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_CKPT_SELECTOR_KNOB", 300, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_OVHD_COND_FWD_SELECTOR_KNOB", 400, Write.FSUIPC);
                            break;
                    }
                    break;

                // Wiper state comes from the app's own FlightData.CurrentInfo.isFbwWiperOn rather
                // than from a simulator read. Verification for OFF and HIGH passes without any
                // reading.
                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FlightData.CurrentInfo.isFbwWiperOn)
                            {
                                // The flag is flipped before the sends. OFF and HIGH send the
                                // identical pair (67072 with 141, then 143), so the direction
                                // depends only on the flag guard, not on the parameters.
                                FlightData.CurrentInfo.isFbwWiperOn = false;
                                FSUIPCConnection.SendControlToFS(67072, 141);
                                FSUIPCConnection.SendControlToFS(67072, 143);
                            }
                            break;

                        case "HIGH":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && !FlightData.CurrentInfo.isFbwWiperOn)
                            {
                                FlightData.CurrentInfo.isFbwWiperOn = true;
                                FSUIPCConnection.SendControlToFS(67072, 141);
                                FSUIPCConnection.SendControlToFS(67072, 143);
                            }
                            break;
                    }
                    break;

                // The speed, altitude and heading knobs pass verification without a reading. PULL
                // and PUSH each send their own control with parameter 1: speed 66094/66093,
                // altitude 65816/65808, heading 65815/65807.
                case "SPEED_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66094, 1);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66093, 1);
                            }
                            break;
                    }
                    break;

                case "ALTITUDE_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65816, 1);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65808, 1);
                            }
                            break;
                    }
                    break;

                case "HEADING_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65815, 1);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65807, 1);
                            }
                            break;
                    }
                    break;

                // Altitude targets come from flight plan strings parsed with
                // Utility.CheckStringForInt, and are used only by SET.
                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            {
                                var depInitAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                var cruiseAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                                if (flowChk == 2)
                                {
                                    // SET verification only checks that the plan holds an initial
                                    // departure altitude above 0; it does not compare that
                                    // altitude with what the FCU shows.
                                    if (depInitAlt > 0)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                    }
                                }
                                else if (flowChk == 1)
                                {
                                    // The flow prefers the initial departure altitude and falls
                                    // back to cruise, each only when above 999 ft; if both are 999
                                    // or less, nothing is written. Example: Perf_DepInitAlt 5000
                                    // with cruise 35000 selects 5000.
                                    if (depInitAlt > 999)
                                    {
                                        // Stores the FeetToMeters result times 65536 in
                                        // MainWindow.altitudeValue.Value. If FeetToMeters gives
                                        // 1524 for 5000 ft, the stored value is 1524 × 65536 =
                                        // 99,876,864.
                                        MainWindow.altitudeValue.Value = Utility.FeetToMeters(depInitAlt) * 65536;
                                    }
                                    else if (cruiseAlt > 999)
                                    {
                                        MainWindow.altitudeValue.Value = Utility.FeetToMeters(cruiseAlt) * 65536;
                                    }
                                }
                            }
                            break;

                        case "READBACK":
                            {
                                // Reverses the SET encoding: value × 3.28084 / 65536 gives feet.
                                // 99,876,864 × 3.28084 / 65536 ≈ 5000.0002, spoken as 5000 with F0
                                // formatting.
                                double altitude = MainWindow.altitudeValue.Value * 3.28084 / 65536;
                                await Classes.SoundPlayer.PlayBackChar(altitude.ToString("F0"), true);
                                // READBACK runs for any flowChk and never sets the flag. It stores
                                // the rounded altitude in CheckListAndFlows.readback1;
                                // Convert.ToInt32 rounds half to even, so 4999.5 becomes 5000.
                                CheckListAndFlows.readback1 = Convert.ToInt32(altitude);
                            }
                            break;
                    }
                    break;

                // HEADING SET verification passes without a reading. The flow needs a non-null
                // DepRwyHdg and passes its integer value to FlyByWire.SetHeading.
                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            Utility.CheckStringForDouble(FlightPlan.StoredRunwayData.DepRwyHdg);
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FlightPlan.StoredRunwayData.DepRwyHdg != null)
                            {
                                Classes.Controls_Actions.FlyByWire.SetHeading(Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg));
                            }
                            break;

                        case "READBACK":
                            // READBACK reads the selected-heading LVar, speaks it without decimals
                            // and stores it in readback1. Like ALTITUDE READBACK, it ignores
                            // flowChk and leaves the flag alone.
                            await Classes.SoundPlayer.PlayBackChar(FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_HEADING_SELECTED").ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_HEADING_SELECTED");
                            break;
                    }
                    break;

                // Flight directors use the MainWindow.flightDirector value and control 66288 with
                // parameter 1 in both directions. Each flow branch sends only from the opposite
                // state.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (MainWindow.flightDirector.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1 && MainWindow.flightDirector.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(66288, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (MainWindow.flightDirector.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1 && MainWindow.flightDirector.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(66288, 1);
                            }
                            break;
                    }
                    break;

                // Gear checks use MainWindow.acftLndgGear: UP needs exactly 0 and DOWN needs above
                // 1000, so values from 1 to 1000 pass neither. Flows send 66079 for UP and 66080
                // for DOWN without looking at the current state.
                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66079, 1);
                            }
                            break;

                        case "DOWN":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value > 1000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66080, 1);
                            }
                            break;
                    }
                    break;

                // Autobrake modes are numbered 1 LOW, 2 MED and 3 MAX, both for the values checked
                // and for the values written.
                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "LOW":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_ARMED_MODE_SET") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_ARMED_MODE_SET", 1, Write.FSUIPC);
                            }
                            break;

                        case "MED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_ARMED_MODE_SET") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_ARMED_MODE_SET", 2, Write.FSUIPC);
                            }
                            break;

                        case "MAX":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_AUTOBRAKES_ARMED_MODE_SET") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_ARMED_MODE_SET", 3, Write.FSUIPC);
                            }
                            break;

                        // SET passes verification without a reading and, as a flow, writes 2, the
                        // same value MED writes.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_AUTOBRAKES_ARMED_MODE_SET", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Chrono ET switch positions: 0 RUN, 1 STOP, 2 RESET, all written with
                // Write.LVARONLY.
                case "CLOCK":
                    switch (value)
                    {
                        case "STOP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 1, Write.LVARONLY);
                            }
                            break;

                        case "RUN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 0, Write.LVARONLY);
                            }
                            break;

                        case "RESET":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A32NX_CHRONO_ET_SWITCH_POS") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_CHRONO_ET_SWITCH_POS", 2, Write.LVARONLY);
                            }
                            break;
                    }
                    break;

                // Anti-skid uses control 66720 with parameter 1 in both directions, guarded by the
                // MainWindow.antiSkid value.
                case "ANTI_SKID":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.antiSkid.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.antiSkid.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(66720, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && MainWindow.antiSkid.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.antiSkid.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(66720, 1);
                            }
                            break;
                    }
                    break;

                // Baro unit selector 1: 0 is IN and 1 is HPA.
                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 0, Write.FSUIPC);
                            }
                            break;

                        case "HPA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // EFIS_FILTER has no flow action; only a verification does anything, and it sets
                // the flag.
                case "EFIS_FILTER":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    break;

                // Verification sets the flag and leaves before the mapping. A flow maps the label
                // to a mode number and writes it to the right-side EFIS mode variable.
                case "EFIS_MODE":
                    {
                        double efisMode = 0;
                        if (flowChk == 2)
                        {
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        }

                        // Labels map ILS 0, VOR 1, NAV 2, ARC 3, PLN 4. efisMode starts at 0, so
                        // any other label writes 0, the same value as ILS.
                        if (value == "ILS") efisMode = 0;
                        if (value == "VOR") efisMode = 1;
                        if (value == "NAV") efisMode = 2;
                        if (value == "ARC") efisMode = 3;
                        if (value == "PLN") efisMode = 4;

                        FsuipcMgt.SetLvar("A32NX_FCU_EFIS_R_EFIS_MODE", efisMode, Write.FSUIPC);
                    }
                    break;

                case "EFIS_RANGE":
                    {
                        double efisRange = 0;
                        if (flowChk == 2)
                        {
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        }

                        // Ranges map 20 to 1, 40 to 2, 80 to 3, 160 to 4 and 320 to 5. efisRange
                        // starts at 0, so any other label writes 0. Example: the default profile's
                        // EFIS_Range 40 writes 2.
                        if (value == "20") efisRange = 1;
                        if (value == "40") efisRange = 2;
                        if (value == "80") efisRange = 3;
                        if (value == "160") efisRange = 4;
                        if (value == "320") efisRange = 5;

                        FsuipcMgt.SetLvar("A32NX_FCU_EFIS_R_EFIS_RANGE", efisRange, Write.FSUIPC);
                    }
                    break;

                // Verification sets the flag and leaves at once. For a flow, NONE writes -1
                // directly, and any other label goes through SetEcamPg.
                case "ECAM_PAGE":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    if (value != "NONE")
                    {
                        int ecamPage = -1;
                        // ecamPage starts at -1, so an unrecognised label ends in SetEcamPg(-1),
                        // which writes -1 twice, the same result as NONE.
                        if (value == "ENG") ecamPage = 0;
                        else if (value == "BLEED") ecamPage = 1;
                        else if (value == "PRESS") ecamPage = 2;
                        else if (value == "ELEC") ecamPage = 3;
                        else if (value == "HYD") ecamPage = 4;
                        else if (value == "FUEL") ecamPage = 5;
                        else if (value == "APU") ecamPage = 6;
                        else if (value == "COND") ecamPage = 7;
                        else if (value == "DOOR") ecamPage = 8;
                        else if (value == "WHEEL") ecamPage = 9;
                        else if (value == "FCTL") ecamPage = 10;
                        else if (value == "STS") ecamPage = 11;
                        else if (value == "CRZ") ecamPage = 12;

                        SetEcamPg(ecamPage);
                    }
                    else
                    {
                        FsuipcMgt.SetLvar("A32NX_ECAM_SD_CURRENT_PAGE_INDEX", -1, Write.FSUIPC);
                    }
                    break;

                // Memo checks ignore flowChk and never act; they set the flag in either mode when
                // their conditions hold.
                case "ECAM_MEMO":
                    switch (value)
                    {
                        case "TAKEOFF_NO_BLUE":
                            // The takeoff memo passes when A32NX_SPOILERS_ARMED reads exactly 1,
                            // the MainWindow seatbelt value is above 0 and the flap handle index
                            // is above 0. Flap index 0 fails it.
                            if (FSUIPCConnection.ReadLVar("A32NX_SPOILERS_ARMED") == 1 && MainWindow.seatBeltSign.Value > 0 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;

                        case "LANDING_NO_BLUE":
                            // The landing memo passes with A32NX_SPOILERS_ARMED at exactly 1,
                            // MainWindow.seatBeltSign above 0, the flaps handle index at 2 or more,
                            // and a gear value above 1000, the same threshold GEAR DOWN checks.
                            if (FSUIPCConnection.ReadLVar("A32NX_SPOILERS_ARMED") == 1 && MainWindow.seatBeltSign.Value > 0 &&
                                FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") >= 2 && MainWindow.acftLndgGear.Value > 1000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;
                    }
                    break;

                // CHECKED shows page 11 (STS in the ECAM_PAGE mapping) and passes for any flowChk.
                // PRESS shows the page in either mode but passes only with flowChk 2.
                case "ECAM_STATUS":
                    switch (value)
                    {
                        case "CHECKED":
                            SetEcamPg(11);
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "PRESS":
                            if (flowChk == 2)
                            {
                                SetEcamPg(11);
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                SetEcamPg(11);
                            }
                            break;
                    }
                    break;

                // The UP and DOWN flows each send their control with 0 and then wait 1 s. Checks
                // use A32NX_FLAPS_HANDLE_INDEX: 0 for UP and above 0 for DOWN.
                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65595, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case "DOWN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65603, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET hands over to ColdWeatherOps.MonitorFlaps when outSideTempC
                                // is 0 or lower and the GenOpts_ColdWxOps setting parses as true;
                                // otherwise the handle index is written straight from
                                // Perf_DepFlaps. Example: at -3 °C with the option on, the
                                // cold-weather routine runs, while at -3 °C with the option off,
                                // or at 5 °C, the planned setting is written at once.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    await Classes.CrewActions.ColdWeatherOps.MonitorFlaps();
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("A32NX_FLAPS_HANDLE_INDEX", Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps), Write.FSUIPC);
                                }
                            }
                            break;

                        // COLD_WX writes the planned flap index for any flowChk and never sets the
                        // flag.
                        case "COLD_WX":
                            FsuipcMgt.SetLvar("A32NX_FLAPS_HANDLE_INDEX", Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps), Write.FSUIPC);
                            break;
                    }
                    break;

                // Spoiler arming uses control 66068, with 0 to disarm and 1 to arm, checked
                // against acftSpoilerArmed. OFF sends 66065 and checks that acftSpoilerPosn is 0.
                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66068, 0);
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66068, 1);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66065, 1);
                            }
                            break;
                    }
                    break;

                // Park brake lever: OFF means 0, any value above 0 passes ON, and the ON flow
                // writes 1.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_PARK_BRAKE_LEVER_POS") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_PARK_BRAKE_LEVER_POS", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_PARK_BRAKE_LEVER_POS") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_PARK_BRAKE_LEVER_POS", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Throttle checks look only at engine 1 and use bands of its value: below 500
                // IDLE, 500 to 5999 CLIMB, 6000 to 11999 FLEX, 12000 and up TOGA. Every value
                // passes exactly one of the four.
                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value < 500)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // IDLE and TOGA each send a pair of controls with parameter 1
                                // (65967/65972 and 65963/65968).
                                FSUIPCConnection.SendControlToFS(65967, 1);
                                FSUIPCConnection.SendControlToFS(65972, 1);
                            }
                            break;

                        case "CLIMB":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 500 && MainWindow.Eng1_Throttle.Value < 6000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // CLIMB sends 1000 and FLEX sends 8000 through the same pair of
                                // controls. 1000 lies inside the 500 to 5999 CLIMB band and 8000
                                // inside the 6000 to 11999 FLEX band.
                                FSUIPCConnection.SendControlToFS(65820, 1000);
                                FSUIPCConnection.SendControlToFS(65821, 1000);
                            }
                            break;

                        case "FLEX":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 6000 && MainWindow.Eng1_Throttle.Value < 12000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65820, 8000);
                                FSUIPCConnection.SendControlToFS(65821, 8000);
                            }
                            break;

                        case "TOGA":
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value >= 12000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65963, 1);
                                FSUIPCConnection.SendControlToFS(65968, 1);
                            }
                            break;
                    }
                    break;

                // Engine mode selector: 0 CRANK, 1 NORM, 2 IGN. Checks read XMLVAR_ENG_MODE_SEL,
                // and flows send control 67016 with the position as its parameter. SET passes for
                // any flowChk, with no reading and no action.
                case "ENGINE_MODE":
                    switch (value)
                    {
                        case "CRANK":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67016, 0);
                            }
                            break;

                        case "NORM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67016, 1);
                            }
                            break;

                        case "IGN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_ENG_MODE_SEL") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67016, 2);
                            }
                            break;

                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // OFF and ON pass verification without a reading. Flows send 67197 for OFF or
                // 67198 for ON with parameter 1, the same controls FUEL_PUMPS sends with other
                // parameters.
                case "ENGINE_MASTER_1":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67197, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 1);
                            }
                            break;

                        // START sets the flag first, for any flowChk; only a flow sends anything.
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // Order: master on through 67198, then Ground_Actions.CallEngStart
                                // with the engine number as a string, then two WaitForAction
                                // calls. The first has system 4 and a count of 0; the second is a
                                // 5 s countdown with no condition.
                                FSUIPCConnection.SendControlToFS(67198, 1);
                                Classes.Ground_Actions.CallEngStart("1");
                                WaitForAction(0, "Wait For Engine Start", 4);
                                WaitForAction(5, "Montior Engine", 0);
                            }
                            break;
                    }
                    break;

                // Engine 2 follows ENGINE_MASTER_1 with parameter 2, CallEngStart with "2", and
                // system 5 in its first WaitForAction.
                case "ENGINE_MASTER_2":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67197, 2);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 2);
                            }
                            break;

                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67198, 2);
                                Classes.Ground_Actions.CallEngStart("2");
                                WaitForAction(0, "Wait For Engine Start", 5);
                                WaitForAction(5, "Montior Engine", 0);
                            }
                            break;
                    }
                    break;

                // Transponder mode: 0 STBY, 1 AUTO, 2 ON, each checked by exact value.
                case "TRANSPONDER_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 0, Write.FSUIPC);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 1, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_TRANSPONDER_MODE") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_TRANSPONDER_MODE", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // TCAS traffic switch: 0 THRT, 1 ALL, 2 ABOVE, 3 BELOW.
                case "TCAS_TRAFFIC":
                    switch (value)
                    {
                        case "THRT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 0, Write.FSUIPC);
                            }
                            break;

                        case "ALL":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 1, Write.FSUIPC);
                            }
                            break;

                        case "ABOVE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 2, Write.FSUIPC);
                            }
                            break;

                        case "BELOW":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_TRAFFIC_POSITION", 3, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // ATC altitude reporting: OFF means 0, any value above 0 passes ON, and the ON
                // flow writes 1.
                case "ALT_REPORTING":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_ATC_ALT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_ATC_ALT", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_ATC_ALT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_ATC_ALT", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // TCAS mode switch: 0 STBY, 1 TA, 2 TA_RA.
                case "TCAS_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_Position") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_Position", 0, Write.FSUIPC);
                            }
                            break;

                        case "TA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_Position") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_Position", 1, Write.FSUIPC);
                            }
                            break;

                        case "TA_RA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_TCAS_Position") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_TCAS_Position", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Weather radar system switch: 0 ONE, 1 OFF, 2 TWO, so OFF is the middle position,
                // not 0.
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 0, Write.FSUIPC);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 1, Write.FSUIPC);
                            }
                            break;

                        case "TWO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WeatherRadar_Sys") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WeatherRadar_Sys", 2, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Weather radar mode: 0 WX, 1 WX+T, 2 TURB, 3 MAP.
                case "WEATHER_MODE":
                    switch (value)
                    {
                        case "WX":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WEATHERRADAR_MODE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WEATHERRADAR_MODE", 0, Write.FSUIPC);
                            }
                            break;

                        case "WX+T":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WEATHERRADAR_MODE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WEATHERRADAR_MODE", 1, Write.FSUIPC);
                            }
                            break;

                        case "TURB":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WEATHERRADAR_MODE") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WEATHERRADAR_MODE", 2, Write.FSUIPC);
                            }
                            break;

                        case "MAP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_A320_WEATHERRADAR_MODE") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_A320_WEATHERRADAR_MODE", 3, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // P_W_S maps to A32NX_SWITCH_RADAR_PWS_Position: 0 OFF, 1 ON, each checked by
                // exact value.
                case "P_W_S":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_RADAR_PWS_Position") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_RADAR_PWS_Position", 0, Write.FSUIPC);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_SWITCH_RADAR_PWS_Position") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_SWITCH_RADAR_PWS_Position", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Cockpit door lock: 0 UNLOCKED, 1 LOCKED.
                case "COCKPIT_DOOR":
                    switch (value)
                    {
                        case "UNLOCKED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_COCKPIT_DOOR_LOCKED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_COCKPIT_DOOR_LOCKED", 0, Write.FSUIPC);
                            }
                            break;

                        case "LOCKED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_COCKPIT_DOOR_LOCKED") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("A32NX_COCKPIT_DOOR_LOCKED", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // CHECKED passes for any flowChk without a reading. RESET passes verification
                // without a reading and, as a flow, sends control 67272 with 1.
                case "RUDDER_TRIM":
                    switch (value)
                    {
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "RESET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67272, 1);
                            }
                            break;
                    }
                    break;

                // ON and OFF pass verification without a reading, and flows send control 66977
                // with 1 or 0.
                case "COCKPIT_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66977, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66977, 1);
                            }
                            break;

                        // SET passes and acts for any flowChk: a timeOfDay value of 1 sends 66977
                        // with 0, and any other value sends it with 1.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66977, 0);
                            }
                            else
                            {
                                FSUIPCConnection.SendControlToFS(66977, 1);
                            }
                            break;
                    }
                    break;

                // Nav light checks read element 8 of MainWindow.acftLights, converted to int.
                // Flows send 67233 with 0 or 1.
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67233, 0);
                            }
                            break;

                        case "NAV":
                        case "LOGO":
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67233, 1);
                            }
                            break;
                    }
                    break;

                // Strobe variable LIGHTING_STROBE_0: 0 ON, 1 AUTO, 2 OFF. ON and AUTO both send
                // 66054 with 1; AUTO then also writes the variable itself to 1.
                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66054, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66054, 1);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66054, 1);
                                FsuipcMgt.SetLvar("LIGHTING_STROBE_0", 1, Write.FSUIPC);
                            }
                            break;
                    }
                    break;

                // Beacon checks read element 1 of MainWindow.acftLights, and flows send 67185 with
                // 0 or 1.
                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67185, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67185, 1);
                            }
                            break;
                    }
                    break;

                // Landing lights 2 and 3 share one numbering, 0 ON, 1 OFF, 2 RETRACT, and both
                // must match for a check to pass.
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "RETRACT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_3") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // RETRACT makes the same sends as OFF (66060 for lights 2 and 3)
                                // and then writes both variables to 2 directly: light 2 with
                                // Write.LVARONLY and light 3 with Write.FSUIPC.
                                FSUIPCConnection.SendControlToFS(66060, 2);
                                FSUIPCConnection.SendControlToFS(66060, 3);
                                FsuipcMgt.SetLvar("LIGHTING_LANDING_2", 2, Write.LVARONLY);
                                FsuipcMgt.SetLvar("LIGHTING_LANDING_3", 2, Write.FSUIPC);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 1 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_3") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66060, 2);
                                FSUIPCConnection.SendControlToFS(66060, 3);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_3") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // ON uses 66059 with the light number as its parameter, the same
                                // control NOSE_LIGHTS TO sends with 1.
                                FSUIPCConnection.SendControlToFS(66059, 2);
                                FSUIPCConnection.SendControlToFS(66059, 3);
                            }
                            break;
                    }
                    break;

                // The nose light uses LIGHTING_LANDING_1: 0 TO, 1 TAXI, 2 OFF. OFF and TO reuse
                // the landing-light controls 66060 and 66059 with parameter 1, and TAXI sends
                // 67184.
                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66060, 1);
                            }
                            break;

                        case "TAXI":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67184, 1);
                            }
                            break;

                        case "TO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66059, 1);
                            }
                            break;
                    }
                    break;

                // Wing light checks read element 7 of MainWindow.acftLights, and flows send 67307
                // with 0 or 1.
                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67307, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(67307, 1);
                            }
                            break;

                        // Unlike COCKPIT_LIGHTS SET, this SET passes for any flowChk but acts only
                        // on a flow, using the same timeOfDay rule: 1 means off, any other value
                        // means on.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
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

                // The flag is set first, and the brightness is applied for any flowChk. Each level
                // runs SetScreenBrightness for display 88 to 93 with one step count and then sets
                // both MCDUs. The blocking time is about 20.1 s for LOW, 24.3 s for MED, 28.5 s for
                // HIGH and 31.5 s for MAX.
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
                            FsuipcMgt.SetLvar("A32NX_MCDU_L_BRIGHTNESS", 25, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_MCDU_R_BRIGHTNESS", 25, Write.FSUIPC);
                            break;

                        case "MED":
                            SetScreenBrightness(88, 13);
                            SetScreenBrightness(89, 13);
                            SetScreenBrightness(90, 13);
                            SetScreenBrightness(91, 13);
                            SetScreenBrightness(92, 13);
                            SetScreenBrightness(93, 13);
                            FsuipcMgt.SetLvar("A32NX_MCDU_L_BRIGHTNESS", 50, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_MCDU_R_BRIGHTNESS", 50, Write.FSUIPC);
                            break;

                        case "HIGH":
                            SetScreenBrightness(88, 20);
                            SetScreenBrightness(89, 20);
                            SetScreenBrightness(90, 20);
                            SetScreenBrightness(91, 20);
                            SetScreenBrightness(92, 20);
                            SetScreenBrightness(93, 20);
                            FsuipcMgt.SetLvar("A32NX_MCDU_L_BRIGHTNESS", 75, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_MCDU_R_BRIGHTNESS", 75, Write.FSUIPC);
                            break;

                        case "MAX":
                            SetScreenBrightness(88, 25);
                            SetScreenBrightness(89, 25);
                            SetScreenBrightness(90, 25);
                            SetScreenBrightness(91, 25);
                            SetScreenBrightness(92, 25);
                            SetScreenBrightness(93, 25);
                            FsuipcMgt.SetLvar("A32NX_MCDU_L_BRIGHTNESS", 100, Write.FSUIPC);
                            FsuipcMgt.SetLvar("A32NX_MCDU_R_BRIGHTNESS", 100, Write.FSUIPC);
                            break;
                    }
                    break;

                // The flag is set before any MCDU work, for any flowChk. Every press targets CDU 2
                // through H variables. Each press relies on the page the earlier presses left on
                // screen, so reordering or dropping one shifts everything after it.
                case "M_C_D_U":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "INIT_A":
                            // INIT_A first waits up to 240 s on system 6, unless all three IR
                            // knobs already read 1. It then continues whether or not they got
                            // there.
                            if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_1_MODE_SELECTOR_KNOB") != 1 ||
                                FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_2_MODE_SELECTOR_KNOB") != 1 ||
                                FSUIPCConnection.ReadLVar("A32NX_OVHD_ADIRS_IR_3_MODE_SELECTOR_KNOB") != 1)
                            {
                                WaitForAction(240, "SET I R U TO NAV", 6);
                            }

                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_MENU", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L2", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R2", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R5", 1);
                            // Fixed countdowns of 10, 5, 10 and 5 s separate the press groups, so
                            // INIT_A takes at least 30 s plus any IR wait. With system 0, only the
                            // bypass ends these countdowns early.
                            WaitForAction(10, "secs for flight plan to download", 0);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_MENU", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            WaitForAction(5, "secs to check nav data", 0);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_INIT", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R2", 1);
                            WaitForAction(10, "secs for flight plan to load", 0);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R4", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R3", 1);
                            WaitForAction(5, "secs for wind data to download", 0);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_CLR", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_CLR", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L6", 1);
                            Classes.Ground_Actions.GroundComms.FmcIsProgrammed();
                            break;

                        // INIT_B keys takeoff data from FlightPlan.Data in through
                        // FlyByWire.EnterMcduKey, each entry followed by the line-select press for
                        // its field. No waits separate the presses except the 1 s delays in the
                        // approach-minimums step.
                        case "INIT_B":
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_MENU", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_INIT", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_NEXTPAGE", 3);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R1", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R1", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R3", 3);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_PERF", 2);

                            // takeoff flaps
                            if (FlightPlan.Data.Perf_DepFlaps.Length > 0)
                            {
                                // Only the exact strings 1, 2 and 3 are entered. A non-empty
                                // Perf_DepFlaps with any other text enters nothing, and an empty
                                // one enters 1.
                                switch (FlightPlan.Data.Perf_DepFlaps)
                                {
                                    case "1":
                                        Classes.Controls_Actions.FlyByWire.EnterMcduKey("1");
                                        break;
                                    case "2":
                                        Classes.Controls_Actions.FlyByWire.EnterMcduKey("2");
                                        break;
                                    case "3":
                                        Classes.Controls_Actions.FlyByWire.EnterMcduKey("3");
                                        break;
                                }
                            }
                            else
                            {
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey("1");
                            }

                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R3", 3);

                            // flex temperature
                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp) > 0)
                            {
                                // Flex temperature is entered only when it parses above 0, and the
                                // string is sent as it stands.
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_DepFlexTemp);
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R4", 3);
                            }

                            // takeoff speeds
                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) > 50 && Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) > 50 && Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                            {
                                // Planned speeds are used only when V1, VR and V2 all parse above
                                // 50. Each is sent with trailing whitespace removed, so "142 "
                                // becomes 142. If any one of the three fails, all three are
                                // replaced by 135, 145 and 156.
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_DepV1.TrimEnd());
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_DepVR.TrimEnd());
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L2", 1);
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_DepV2.TrimEnd());
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L3", 1);
                            }
                            else
                            {
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey("135");
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey("145");
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L2", 1);
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey("156");
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L3", 1);
                            }

                            // The departure transition altitude here, and the arrival one below,
                            // are entered only when they parse above 0.
                            if (Utility.CheckStringForInt(FlightPlan.Data.FltPln_DepTransAlt) > 0)
                            {
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.FltPln_DepTransAlt);
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L4", 2);
                            }

                            // The R6 presses sit between the departure entries and the approach
                            // entries; their count decides which page the QNH and temperature
                            // entries land on.
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 2);

                            // approach page
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvQnh);
                            // Approach data goes in as QNH at L1 and temperature at L2, then wind
                            // heading, a DIV key press and wind speed, all into L3. The two wind
                            // parts therefore reach the field as one entry joined by the DIV key.
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvTemps);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L2", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvWindHdg);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_DIV", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvWindSpd);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L3", 1);

                            if (Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvTransAlt) > 0)
                            {
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.FltPln_ArvTransAlt);
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L4", 1);
                            }

                            // Minimums are entered only for RNAV, or for ILS when the arrival ILS
                            // frequency is longer than one character. ILS uses R3 and RNAV uses
                            // R2, each after a 1 s delay, and the entry itself goes through the
                            // Fenix.EnterMcduKey helper.
                            switch (FlightPlan.Data.Perf_ApprType)
                            {
                                case "ILS":
                                    if (FlightPlan.StoredRunwayData.ArvIlsFreq.Length > 1)
                                    {
                                        Classes.Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                        await Task.Delay(1000);
                                        FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R3", 1);
                                    }
                                    break;

                                case "RNAV":
                                    Classes.Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                    await Task.Delay(1000);
                                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R2", 1);
                                    break;
                            }

                            // Only an arrival flap setting of exactly 3 presses R5; any other
                            // value leaves that field untouched.
                            if (FlightPlan.Data.Perf_ArvFlaps == "3")
                            {
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R5", 1);
                            }
                            break;

                        // APPR opens PERF from the menu, presses R6 twice, then runs the same
                        // approach entries as the end of INIT_B, so a change to that entry
                        // sequence belongs in both places.
                        case "APPR":
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_MENU", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_PERF", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 1);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R6", 1);

                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvQnh);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvTemps);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L2", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvWindHdg);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_DIV", 1);
                            Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.Perf_ArvWindSpd);
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L3", 1);

                            if (Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvTransAlt) > 0)
                            {
                                Classes.Controls_Actions.FlyByWire.EnterMcduKey(FlightPlan.Data.FltPln_ArvTransAlt);
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L4", 1);
                            }

                            switch (FlightPlan.Data.Perf_ApprType)
                            {
                                case "ILS":
                                    if (FlightPlan.StoredRunwayData.ArvIlsFreq.Length > 1)
                                    {
                                        Classes.Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                        await Task.Delay(1000);
                                        FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R3", 1);
                                    }
                                    break;

                                case "RNAV":
                                    Classes.Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                    await Task.Delay(1000);
                                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R2", 1);
                                    break;
                            }

                            if (FlightPlan.Data.Perf_ArvFlaps == "3")
                            {
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_R5", 1);
                            }
                            break;
                    }
                    break;

                // The flag is set for any flowChk, then MENU and L1 are pressed before the page
                // key. LEGS goes through Fenix.McduBtnPress with S_CDU2_KEY_FPLN instead of an H
                // variable, and an unknown label stops after MENU and L1.
                case "M_C_D_U_PAGE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_MENU", 1);
                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_L1", 1);
                    switch (value)
                    {
                        case "LEGS":
                            Classes.Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_FPLN");
                            break;

                        case "PERF":
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_PERF", 1);
                            break;

                        case "PROG":
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_PROG", 1);
                            break;

                        case "FPLN":
                            FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_FPLN", 1);
                            break;
                    }
                    break;

                // Recorder test: sets the test variable, counts 5 s and clears it. The item passes
                // for any flowChk, but only the value TEST runs the test.
                case "C_V_R_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A32NX_RCDR_TEST", 1, Write.LVARONLY);
                        WaitForAction(5, "secs until CVR test is completed", 0);
                        FsuipcMgt.SetLvar("A32NX_RCDR_TEST", 0, Write.FSUIPC);
                    }
                    break;

                // The battery test shows page 3 (ELEC) and takes each battery off for 5 s in turn.
                // Battery 1 is back on before battery 2 goes off, so the two are never off
                // together within this sequence, which takes about 10 s.
                case "BATTERY_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        SetEcamPg(3);
                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 0, Write.LVARONLY);
                        FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 0, Write.FSUIPC);
                        WaitForAction(5, "secs to check voltage on batt 1", 0);
                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT1_Pressed", 1, Write.LVARONLY);
                        FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO", 1, Write.FSUIPC);
                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 0, Write.LVARONLY);
                        FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 0, Write.FSUIPC);
                        WaitForAction(5, "secs to check voltage on batt 2", 0);
                        FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ELEC_BAT2_Pressed", 1, Write.LVARONLY);
                        FsuipcMgt.SetLvar("A32NX_OVHD_ELEC_BAT_2_PB_IS_AUTO", 1, Write.FSUIPC);
                    }
                    break;

                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The APU fire test runs only when APU N is below 30 and adds 5 s. The two
                        // engine tests always run, 5 s each, so the whole item takes 10 or 15 s.
                        if (FSUIPCConnection.ReadLVar("A32NX_APU_N_RAW") < 30)
                        {
                            FsuipcMgt.SetLvar("A32NX_FIRE_TEST_APU", 1, Write.LVARONLY);
                            WaitForAction(5, "secs until APU Fire Test to Complete", 0);
                            FsuipcMgt.SetLvar("A32NX_FIRE_TEST_APU", 0, Write.FSUIPC);
                        }

                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_ENG1", 1, Write.LVARONLY);
                        WaitForAction(5, "secs until ENG1 Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_ENG1", 0, Write.FSUIPC);
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_ENG2", 1, Write.LVARONLY);
                        WaitForAction(5, "secs until ENG2 Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_ENG2", 0, Write.FSUIPC);
                    }
                    break;

                // The cargo test holds the test variable for 5 s, clears it, then counts another
                // 20 s, 25 s in total. Both writes use Write.LVARONLY.
                case "CARGO_SMOKE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_CARGO", 1, Write.LVARONLY);
                        WaitForAction(5, "secs until Cargo Smoke test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_FIRE_TEST_CARGO", 0, Write.LVARONLY);
                        WaitForAction(20, "secs until Cargo Smoke test to Complete", 0);
                    }
                    break;

                // Annunciator light test: writes 0, counts 5 s, then writes 2. The item passes for
                // any flowChk.
                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A32NX_OVHD_INTLT_ANN", 0, Write.LVARONLY);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("A32NX_OVHD_INTLT_ANN", 2, Write.FSUIPC);
                    }
                    break;

                case "TAKEOFF_CONFIG_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Reads S_ECAM_TO and writes it back increased by 2, so 4 becomes 6. The
                        // result depends on the value already there, so two runs in a row add 4.
                        double toConfig = FSUIPCConnection.ReadLVar("S_ECAM_TO") + 2;
                        FsuipcMgt.SetLvar("S_ECAM_TO", toConfig, Write.LVARONLY);
                    }
                    break;

                // Chocks depend on the user. The flow plays a request and waits up to 180 s for
                // the chock variable to read 0 (REMOVED, system 7) or above 0 (SET, system 8).
                case "CHOCKS":
                    switch (value)
                    {
                        case "REMOVED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MODEL_WHEELCHOCKS_ENABLED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The voice prompt's task is awaited before the countdown, so the
                                // chock wait starts only after PlaySoundHelper's task completes.
                                await Classes.SoundPlayer.PlaySoundHelper("FO\\Remove_Chocks.wav", 0, "can you ask the ground crew to remove the chocks");
                                WaitForAction(180, "Remove GPU and Chocks via the EFB > GROUND Tab", 7);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("A32NX_MODEL_WHEELCHOCKS_ENABLED") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                await Classes.SoundPlayer.PlaySoundHelper("FO\\Set_Chocks.wav", 0, "can you ask the ground crew to set the chocks");
                                WaitForAction(180, "Set Chocks via the EFB", 8);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the item vocabulary as one newline-separated string, one item per line in the
        /// form Name;Value1,Value2;Yes. Names and values here are mixed case, while
        /// FlowAndChecklistActions compares upper-case labels. Example: Clock;Stop,Run,Reset;Yes
        /// lists three values for Clock.
        /// </summary>
        public static string ProfileOptions()
        {
            // Every line in this literal ends with Yes as its third field, and there is no
            // trailing newline after the last line.
            return "A_P_U;Off,On;Yes\nA_P_U_Bleed;Off,On;Yes\nA_P_U_Generator;Off,On;Yes\nADIRS_Selectors;Off,Nav,ATT;Yes\nAir_Temperature;Low,Med,High,Max;Yes\nAnti_Skid;Off,On;Yes\nAuto_Brakes;Low,Med,Max,Set;Yes\nBaro_Selector;IN,HPA;Yes\nBatteries;Off,On;Yes\nBattery_Test;Test,Completed;Yes\nC_V_R_Test;Test,Completed;Yes\nCabin_Pressure_Mode;Auto,Manual;Yes\nCargo_Smoke_Test;Test,Completed;Yes\nChocks;Set,Removed;Yes\nClock;Stop,Run,Reset;Yes\nCockpit_Door;Unlocked,Locked;Yes\nCockpit_Lights;Off,On,Set;Yes\nCrew_Oxygen_Supply;Off,On;Yes\nECAM_Memo;Takeoff_No_Blue,Landing_No_Blue;Yes\nECAM_Page;Eng,Bleed,Press,Elec,Hyd,Fuel,APU,Cond,Door,Wheel,FCTL,STS,Crz;Yes\nECAM_Status;Checked,Press;Yes\nEFIS_Mode;ILS,VOR,NAV,ARC,PLN;Yes\nEFIS_Range;10,20,40,80,160,320;Yes\nEmergency_Exit;Off,Arm,On;Yes\nEngine_Anti_Ice;Off,On,Set;Yes\nEngine_Master_1;Off,On,Start;Yes\nEngine_Master_2;Off,On,Start;Yes\nEngine_Mode;Crank,Norm,Ign,Set;Yes\nFire_Test;Test,Completed;Yes\nFlaps;Up,Down,Set;Yes\nFlight_Directors;Off,On;Yes\nFuel_Pumps;Off,On;Yes\nGear;Up,Down;Yes\nGround_Control;Off,On;Yes\nExternal_Power;Off,On;Yes\nGround_Power_Unit;Off,On;Yes\nHot_Air;Off,On;Yes\nAltitude;Set,Readback;Yes\nHeading;Set,Readback;Yes\nInstrument_Brightness;Low,Med,High,Max;Yes\nLanding_Lights;Retract,Off,On;Yes\nHeading_Knob;Push,Pull;Yes\nLights_Test;Test,Completed;Yes\nM_C_D_U;Init_A,Init_B,APPR;Yes\nM_C_D_U_Page;Legs,Perf,Prog,Fpln;Yes\nAltitude_Knob;Push,Pull;Yes\nNav_Lights;Off,Nav,Logo;Yes\nNose_Lights;Off,Taxi,To;Yes\nP_W_S;Off,On;Yes\nPack_Flow;Low,Norm,Hi;Yes\nPacks;Off,On,Set;Yes\nParking_Brake;On,Off;Yes\nProbe_Heat;Off,On;Yes\nRudder_Trim;Checked,Reset;Yes\nSeatbelt_Signs;Off,On;Yes\nSmoking_Signs;Off,Auto,On;Yes\nSpeed_Brake;Disarm,Armed,Off;Yes\nSpeed_Knob;Pull,Push;Yes\nStrobe_Lights;Off,Auto,On;Yes\nThrottles;Idle,Climb,Flex,Toga;Yes\nTransponder_Mode;Stby,Auto,On;Yes\nTCAS_Traffic;Thrt,All,Above,Below;Yes\nTCAS_Mode;Stby,TA,TA_RA;Yes\nALT_Reporting;Off,On;Yes\nTurnoff_Lights;Off,On;Yes\nWeather_Mode;Wx,Wx+T,Turb,Map;Yes\nWeather_Radar;One,Off,Two;Yes\nWing_Anti_Ice;Off,On,Set;Yes\nWing_Lights;Off,On,Set;Yes\nWipers;Off,Slow,High;Yes\nTakeoff_Config_Test;Test,Completed;Yes\nX_Bleed;Shut,Auto,Open;Yes";
        }

        /// <summary>
        /// Builds the default flow profile: up to eight yes/no dialogs, then a fixed template
        /// edited by text replacement and line removal. After the two header lines, each line reads
        /// segment;mode;Item;Value, where mode is 1 or 2, the same values FlowAndChecklistActions
        /// takes as flowChk. The method returns the text and writes nothing itself.
        /// </summary>
        public static string WriteProfile()
        {
            // The six questions are always asked, in this order. The two ground-service follow-ups
            // below are asked only when the earlier answers allow them.
            bool realisticCrew = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
            bool copilotLoadsFuel = Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload via the MSFS menu?", "FSFO Confirm");
            bool setTransponder = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
            bool safetyMessage = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool briefings = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool groundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            bool useGsx = false;
            bool hideGsxMenu = false;

            // The GSX question is asked only when ground services are on, and the hide-menu
            // question only when GSX is on; otherwise both stay false.
            if (groundServices)
            {
                useGsx = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (useGsx)
                {
                    hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // txt is captured by the local RemoveLine, so the helper and the Replace calls below
            // edit the same string.
            string txt = string.Empty;

            // Removes every occurrence of line. It removes it first together with its trailing
            // newline, so no blank line is left, and then bare, which covers the template's last
            // line with no newline. Matching is plain substring matching, so a line that is also
            // the tail of a longer line would be cut out of that line too.
            void RemoveLine(string line)
            {
                txt = txt.Replace(line + "\n", "");
                txt = txt.Replace(line, "");
            }

            // Template: the header lines type;AIRBUS;; and user;;;, then segments 1 to 13 and 100.
            // Segment 100 repeats segment 1 from M_C_D_U INIT_A onward, preceded by Wait_For_CDU
            // ASK and without the final Capt_Actions line, which is why most edits to segment 1
            // lines are repeated for 100.
            txt = "type;AIRBUS;;\nuser;;;\n1;1;GSX_Menu;HIDE\n1;1;Jetway_Connect;MSFS\n1;1;Wipers;OFF\n1;1;Gear;DOWN\n1;1;Flaps;UP\n1;1;Speed_Brake;OFF\n1;1;Parking_Brake;ON\n1;1;Throttles;IDLE\n1;1;Engine_Mode;NORM\n1;1;Engine_Master_1;OFF\n1;1;Engine_Master_2;OFF\n1;1;Weather_Radar;OFF\n1;1;Batteries;ON\n1;1;Standby;5\n1;1;Cockpit_Lights;SET\n1;1;Ground_Power_Unit;ON\n1;1;Instrument_Brightness;HIGH\n1;1;ADIRS_Selectors;NAV\n1;1;Crew_Oxygen_Supply;ON\n1;1;Ground_Control;ON\n1;1;C_V_R_Test;TEST\n1;1;Nav_Lights;LOGO\n1;1;Seatbelt_Signs;ON\n1;1;Smoking_Signs;ON\n1;1;Emergency_Exit;ARM\n1;1;Lights_Test;TEST\n1;1;Wing_Anti_Ice;OFF\n1;1;Wing_Lights;OFF\n1;1;Packs;ON\n1;1;X_Bleed;AUTO\n1;1;Pack_Flow;NORM\n1;1;Hot_Air;ON\n1;1;Air_Temperature;MED\n1;1;Battery_Test;TEST\n1;1;Fire_Test;TEST\n1;1;Cargo_Smoke_Test;TEST\n1;1;Baro_Selector;IN\n1;1;Altimeters;SET\n1;1;Anti_Skid;ON\n1;1;Alt_Reporting;ON\n1;1;TCAS_Traffic;ALL\n1;1;TCAS_Mode;STBY\n1;1;Transponder_Mode;STBY\n1;1;Catering;MSFS\n1;1;M_C_D_U;INIT_A\n1;1;Walk_Around;MED\n1;1;Boarding_Music;START\n1;1;Boarding;MSFS\n1;1;Fuel;LOAD\n1;1;Payload;LOAD\n1;1;M_C_D_U;INIT_B\n1;1;EFIS_Mode;ARC\n1;1;EFIS_Range;40\n1;1;Flight_Directors;ON\n1;1;Speed_Knob;PUSH\n1;1;Heading_Knob;PUSH\n1;1;Altitude;SET\n1;1;Altitude_Knob;PUSH\n1;1;Clock;RESET\n1;1;M_C_D_U_Page;PERF\n1;1;ECAM_Page;DOOR\n1;1;Departure_Briefing;READBACK\n1;1;Wait_For_System;SEATBELT_ON\n1;1;Wait_For_Checklist;ASK\n1;1;Capt_Actions;IFR CLEARANCE\n1;2;Cockpit_Preparation;COMPLETED\n1;2;Fuel;READBACK\n1;2;Seatbelt_Signs;ON\n1;2;ADIRS_Selectors;NAV\n1;2;Altimeters;SET\n1;2;F_M_G_S;SET\n2;1;Jetway_Disconnect;MSFS\n2;1;Boarding_Music;STOP\n2;1;Loadsheet;CONFIRM\n2;1;Safety_Message;PLAY\n2;1;ECAM_Page;APU\n2;1;A_P_U;ON\n2;1;Ground_Power_Unit;OFF\n2;1;Chocks;REMOVED\n2;1;Fuel_Pumps;ON\n2;1;Beacon_Lights;ON\n2;1;Throttles;IDLE\n2;1;Parking_Brake;ON\n2;1;Transponder_Mode;ON\n2;1;TCAS_Mode;TA_RA\n2;1;Capt_Actions;TAXI CLEARANCE\n2;1;Capt_Actions;START ACARS\n2;1;Capt_Actions;SET TRIM\n2;1;GSX_Menu;UNHIDE\n2;1;Pushback;GSX\n2;2;Parking_Brake;ON\n2;2;Takeoff_Speeds;READBACK\n2;2;Doors;CLOSED\n2;2;Beacon_Lights;ON\n3;1;ECAM_Page;ENG\n3;1;A_P_U_Bleed;ON\n3;1;Engine_Mode;IGN\n3;1;Engine_Master_2;START\n3;1;Standby;60\n3;1;Engine_Master_1;START\n3;1;Standby;60\n4;1;GSX_Menu;HIDE\n4;1;Confirm_Engine_Start;MSFS\n4;1;Engine_Mode;NORM\n4;1;Wing_Anti_Ice;SET\n4;1;Engine_Anti_Ice;SET\n4;1;ECAM_Page;APU\n4;1;A_P_U;OFF\n4;1;A_P_U_Bleed;OFF\n4;1;Nose_Lights;TAXI\n4;1;Cockpit_Lights;OFF\n4;1;Speed_Brake;ARMED\n4;1;Rudder_Trim;RESET\n4;1;Flaps;SET\n4;1;ECAM_Page;STS\n4;1;M_C_D_U_Page;LEGS\n4;1;Clock;RUN\n4;2;Anti_Ice;SET\n4;2;ECAM_Status;CHECKED\n4;2;Trim;SET\n5;1;Auto_Brakes;MAX\n5;1;Engine_Mode;NORM\n5;1;Weather_Radar;ON\n5;1;P_W_S;ON\n5;1;Flaps;SET\n5;1;ECAM_Page;FCTL\n5;1;Takeoff_Config_Test;TEST\n5;2;Flight_Control_Test;CHECKED\n5;2;Flaps;SET\n5;2;Weather_Radar;ON\n5;2;Engine_Mode;SET\n5;2;ECAM_Memo;TAKEOFF_NO_BLUE\n6;1;TCAS_Mode;TA_RA\n6;1;Packs;SET\n6;1;Strobe_Lights;ON\n6;1;Landing_Lights;ON\n6;1;Nose_Lights;TO\n6;1;ECAM_Page;STS\n6;2;Takeoff_Runway;Confirmed\n6;2;T_Cas;SET\n6;2;Packs;SET\n6;2;Cabin_Crew;NOTIFIED\n7;1;Speed_Brake;DISARM\n7;1;Nose_Lights;TAXI\n8;1;M_C_D_U;APPR\n8;1;Auto_Brakes;SET\n8;1;Seatbelt_Signs;ON\n8;1;Approach_Briefing;READBACK\n9;1;EFIS_Mode;ILS\n9;1;EFIS_Range;20\n9;2;Altimeters;SET\n9;2;Seatbelt_Signs;ON\n9;2;Minimums;READBACK\n9;2;Auto_Brakes;SET\n9;2;Engine_Mode;SET\n10;1;Missed_Altitude;SET\n10;1;Speed_Brake;ARMED\n10;1;ECAM_Memo;LANDING_NO_BLUE\n10;2;Missed_Altitude;SET\n10;2;Speed_Brake;ARMED\n10;2;ECAM_Memo;LANDING_NO_BLUE\n11;1;Weather_Radar;OFF\n11;1;P_W_S;OFF\n11;1;Engine_Mode;NORM\n11;1;TCAS_Mode;STBY\n11;1;Flaps;UP\n11;1;A_P_U;ON\n11;1;Engine_Anti_Ice;OFF\n11;1;Wing_Anti_Ice;OFF\n11;1;Speed_Brake;OFF\n11;1;Landing_Lights;OFF\n11;1;Strobe_Lights;OFF\n11;1;Nose_Lights;TO\n11;2;Weather_Radar;OFF\n12;1;Parking_Brake;ON\n12;1;A_P_U_Generator;ON\n12;1;Engine_Master_1;OFF\n12;1;Engine_Master_2;OFF\n12;1;Wait_For_System;ENG_OFF\n12;1;Standby;5\n12;1;Jetway_Connect;MSFS\n12;1;Cockpit_Lights;SET\n12;1;Beacon_Lights;OFF\n12;1;Wing_Lights;OFF\n12;1;Turnoff_Lights;OFF\n12;1;Nose_Lights;OFF\n12;1;Engine_Anti_Ice;OFF\n12;1;Wing_Anti_Ice;OFF\n12;1;A_P_U_Bleed;ON\n12;1;Fuel_Pumps;OFF\n12;1;Seatbelt_Signs;OFF\n12;1;Transponder_Mode;STBY\n12;1;TCAS_Mode;STBY\n12;1;Wait_For_System;SEATBELT_OFF\n12;1;Deboarding;MSFS\n12;2;Parking_Brake;ON\n12;2;Engines;OFF\n12;2;Wing_Lights;OFF\n12;2;Fuel_Pumps;OFF\n13;2;Takeoff_Runway;CHECKED\n13;2;Flaps;SET\n13;2;Takeoff_Speeds;READBACK\n13;2;Altitude;READBACK\n100;1;Wait_For_CDU;ASK\n100;1;M_C_D_U;INIT_A\n100;1;Walk_Around;MED\n100;1;Boarding_Music;START\n100;1;Boarding;MSFS\n100;1;Fuel;LOAD\n100;1;Payload;LOAD\n100;1;M_C_D_U;INIT_B\n100;1;EFIS_Mode;ARC\n100;1;EFIS_Range;40\n100;1;Flight_Directors;ON\n100;1;Speed_Knob;PUSH\n100;1;Heading_Knob;PUSH\n100;1;Altitude;SET\n100;1;Altitude_Knob;PUSH\n100;1;Clock;RESET\n100;1;M_C_D_U_Page;PERF\n100;1;ECAM_Page;DOOR\n100;1;Departure_Briefing;READBACK\n100;1;Wait_For_System;SEATBELT_ON\n100;1;Wait_For_Checklist;ASK\n100;2;Cockpit_Preparation;COMPLETED\n100;2;Fuel;READBACK\n100;2;Seatbelt_Signs;ON\n100;2;ADIRS_Selectors;NAV\n100;2;Altimeters;SET\n100;2;F_M_G_S;SET";

            // Realistic crew turns many copilot actions into Capt_Actions prompts for the user.
            // Replace matches substrings, so "2;1;Parking_Brake;ON" also matches inside
            // "12;1;Parking_Brake;ON" and converts it early into the same text the later 12;1
            // replacement would produce. Checklist lines such as 1;2;Seatbelt_Signs;ON stay
            // untouched because their second field is 2.
            if (realisticCrew)
            {
                txt = txt.Replace("1;1;M_C_D_U;INIT_A", "1;1;Capt_Actions;INIT A");
                txt = txt.Replace("1;1;M_C_D_U;INIT_B", "1;1;Capt_Actions;INIT B");
                txt = txt.Replace("1;1;Walk_Around;MED", "1;1;Capt_Actions;WALK AROUND");
                txt = txt.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN");
                txt = txt.Replace("100;1;M_C_D_U;INIT_A", "100;1;Capt_Actions;INIT A");
                txt = txt.Replace("100;1;M_C_D_U;INIT_B", "100;1;Capt_Actions;INIT B");
                txt = txt.Replace("100;1;Walk_Around;MED", "100;1;Capt_Actions;WALK AROUND");
                txt = txt.Replace("100;1;Seatbelt_Signs;ON", "100;1;Capt_Actions;SEATBELT SIGN");
                txt = txt.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS");
                txt = txt.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES");
                txt = txt.Replace("2;1;Parking_Brake;ON", "2;1;Capt_Actions;PARKING BRAKE");
                txt = txt.Replace("4;1;Engine_Mode;NORM", "4;1;Capt_Actions;ENGINE MODE");
                txt = txt.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                txt = txt.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                txt = txt.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE_LIGHTS TAXI");
                txt = txt.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU");
                txt = txt.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED");
                txt = txt.Replace("6;1;Strobe_Lights;ON", "6;1;Capt_Actions;STROBE LIGHTS");
                txt = txt.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS");
                txt = txt.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHTS TO");
                txt = txt.Replace("8;1;M_C_D_U;APPR", "8;1;Capt_Actions;APPR DATA");
                txt = txt.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;SPEED BRAKE OFF");
                txt = txt.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS");
                txt = txt.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS");
                txt = txt.Replace("11;1;Nose_Lights;TO", "11;1;Capt_Actions;NOSE LIGHTS TO");
                txt = txt.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE");
                txt = txt.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENGINE MASTER 1");
                txt = txt.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENGINE MASTER 2");
                txt = txt.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS");
                txt = txt.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS");
                txt = txt.Replace("12;1;Turnoff_Lights;OFF", "12;1;Capt_Actions;TURNOFF LIGHTS");
                txt = txt.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                txt = txt.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN");
            }

            // Without copilot fuel loading, the Fuel and Payload LOAD lines of segments 1 and 100
            // become captain prompts. The 1;2 and 100;2 Fuel READBACK checks stay.
            if (!copilotLoadsFuel)
            {
                txt = txt.Replace("1;1;Fuel;LOAD", "1;1;Capt_Actions;LOAD FUEL");
                txt = txt.Replace("1;1;Payload;LOAD", "1;1;Capt_Actions;LOAD PAYLOAD");
                txt = txt.Replace("100;1;Fuel;LOAD", "100;1;Capt_Actions;LOAD FUEL");
                txt = txt.Replace("100;1;Payload;LOAD", "100;1;Capt_Actions;LOAD PAYLOAD");
            }

            // Declining the transponder removes its before-start ON line and both TCAS TA_RA
            // lines. The STBY lines in other segments remain.
            if (!setTransponder)
            {
                RemoveLine("2;1;Transponder_Mode;ON");
                RemoveLine("2;1;TCAS_Mode;TA_RA");
                RemoveLine("6;1;TCAS_Mode;TA_RA");
            }

            // With briefings off, the departure briefing is removed from segments 1 and 100 and
            // the approach briefing from segment 8.
            if (!briefings)
            {
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("8;1;Approach_Briefing;READBACK");
                RemoveLine("100;1;Departure_Briefing;READBACK");
            }

            // The safety-message answer also controls boarding music: both START lines, the STOP
            // line and the safety message are removed together.
            if (!safetyMessage)
            {
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }

            // With GSX, eight MSFS service lines switch to their GSX form. With ground services
            // but no GSX, the three GSX_Menu lines and the GSX pushback go while the MSFS service
            // lines stay. With no ground services, the else branch removes every service line.
            if (groundServices)
            {
                if (useGsx)
                {
                    txt = txt.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    txt = txt.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    txt = txt.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    txt = txt.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    txt = txt.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    txt = txt.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    txt = txt.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    txt = txt.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // The menu lines are kept only when the user asked to hide the menu. The GSX
                    // pushback line stays whenever GSX is chosen.
                    if (!hideGsxMenu)
                    {
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("2;1;GSX_Menu;UNHIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }
                }
                else
                {
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
                }
            }
            else
            {
                // Without ground services all twelve listed lines go, including the MSFS jetway,
                // catering, boarding and deboarding steps and the engine start confirmation.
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

            // Returns the edited text. Only the dialog answers change it, so two runs with the
            // same answers give identical profiles.
            return txt;
        }
    }
}
