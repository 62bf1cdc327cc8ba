/*
 * Drives the aircraft's cockpit through FSUIPC local variables (LVars) and simulator controls for
 * a crew-procedure engine. FlowAndChecklistActions receives an item name, a wanted value and a
 * mode. In mode 1 it moves switches to that value. In mode 2 it reads them back and raises the
 * shared CheckListAndFlows._isCheckListItemSet flag when they already match. Steps that depend on
 * slow systems call WaitForAction, which blocks second by second behind an orange countdown until
 * a watched LVar or engine flag reports success, the bypass is used, or time runs out.
 * ProfileOptions lists the selectable items and values, and WriteProfile returns a default
 * procedure script edited to fit the user's yes/no answers.
 */
using FSFO_V6.Classes;
using FSUIPC;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds only static members, so no instance is ever made. All state it reads or writes lives
    /// in other classes, such as CheckListAndFlows, FlightData and MainWindow, or in LVars inside
    /// the simulator.
    /// </summary>
    class JF_146
    {
        /// <summary>
        /// Blocks the calling thread for at most waitTime seconds, making one pass of the loop per
        /// second while it prompts the user. The system code picks which simulator state ends the
        /// wait early: codes 1 to 8 read LVars, codes 9 to 12 read the engine combustion flags on
        /// MainWindow, and 0 or any other number gives a plain timer. A waitTime of zero or less
        /// skips the loop and goes straight to the completed message.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // Writes the bare message first, so the alert box shows what is being waited for even
            // if the loop ends before its first countdown line.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);

            // The bound is re-read on every pass, so setting waitTime to 0 inside the body is how
            // every early exit works. The current pass still finishes, including its one-second
            // sleep, and then the next test of i < waitTime fails.
            for (int i = 0; i < waitTime; i++)
            {
                // Prints the seconds left as waitTime minus i. Trace with waitTime 60 and the
                // watched light coming on during the fourth pass: the lines read 60, 59, 58 and
                // 57, and the loop ends after about four seconds.
                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);

                // Checked before the system test, so a pressed bypass ends the wait even when the
                // watched system never becomes ready.
                if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)

                {
                    // Ending the wait this way still runs the system switch and the sleep below
                    // for this pass.
                    waitTime = 0;
                    // Only the bypass flag is consumed here. isWaitTimeKilled is left as it is, so
                    // once set it cuts short every later call of this method until other code
                    // clears it.
                    Classes.FlightData.Flags.isByPassBtnPressed = false;
                }

                // There is no default branch. Codes 0 and anything unlisted fall through, so those
                // waits run for the full time unless bypassed.
                switch (system)
                {
                    case 1:
                        // Code 1 ends once EXT_GPU is non-zero. The external power cases test the
                        // same LVar to decide whether the ground unit is connected.
                        if (FSUIPCConnection.ReadLVar("EXT_GPU") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 2:
                        // Code 2 ends once the external AC available light LVar is non-zero. Both
                        // the availability wait and the longer fallback wait in the EXTERNAL_POWER
                        // ON flow use this code.
                        if (FSUIPCConnection.ReadLVar("OVHD_ELEC_ExtAC_avail_il") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 3:
                        // Code 3 ends once gpu_running is non-zero, which is also what the
                        // EXTERNAL_POWER ON flow tests afterwards to decide whether to ask for the
                        // APU.
                        if (FSUIPCConnection.ReadLVar("gpu_running") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 4:
                        // Code 4 ends when engine 2 hydraulic pressure reads above 72. The
                        // hydraulic test uses it after switching the AC pump. A reading of exactly
                        // 72 still keeps waiting.
                        if (FSUIPCConnection.ReadLVar("OVHD_HYD_PSI_Eng2") > 72)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 5:
                        // Code 5 ends when engine 3 hydraulic pressure reads above 62. The
                        // hydraulic test uses it after turning on the PTU.
                        if (FSUIPCConnection.ReadLVar("OVHD_HYD_PSI_Eng3") > 62)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 6:
                        // Code 6 is the only code that ends on a zero reading. It waits for the
                        // R_TMS_Test_amber_il LVar to drop to 0, which the TMS test relies on.
                        if (FSUIPCConnection.ReadLVar("R_TMS_Test_amber_il") == 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 7:
                        // Code 7 ends when the APU power available light LVar is non-zero. The APU
                        // start and APU generator flows wait on it.
                        if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 8:
                        // Code 8 accepts either source, APU power available or a running ground
                        // unit, whichever shows first.
                        if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0 || FSUIPCConnection.ReadLVar("gpu_running") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 9:
                        // Codes 9 to 12 map to engines 1 to 4 and read the combustion flags held
                        // on MainWindow rather than an LVar. The per-engine throttle cases use
                        // them to wait for each engine to light.
                        if (MainWindow.eng1CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 10:
                        if (MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 11:
                        if (MainWindow.eng3CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 12:
                        if (MainWindow.eng4CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                }

                // Uses Thread.Sleep, not Task.Delay, so the thread running this method is held for
                // the whole wait. When FlowAndChecklistActions calls it before its first await,
                // that is the caller's own thread.
                System.Threading.Thread.Sleep(1000);

            }

            // Printed in green on every exit path, including a plain timeout, so seeing Completed
            // does not by itself mean the watched system became ready.
            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }
        
        /// <summary>
        /// Single entry point for every item. The system argument picks the cockpit area and value
        /// picks the wanted state; both are compared case-sensitively against upper-case labels
        /// such as BATTERIES or ON. flowChk 1 performs the item by writing LVars or sending
        /// controls. flowChk 2 only reads and, on a match, sets
        /// CheckListAndFlows._isCheckListItemSet to true. Nothing here ever sets that flag back to
        /// false. Some items ignore flowChk and always act, as noted at each one.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk)
        {
            // There is no default case. An unknown item name does nothing and leaves the checklist
            // flag untouched.
            switch (system)
            {
                #region Batteries

                // Both batteries are always handled as a pair. OFF and ON each need both LVars to
                // agree before the checklist flag is raised.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            // This is the mode-2 pattern used throughout: read the current LVar
                            // and set the flag only on a match, with no write. A mismatch simply
                            // leaves the flag as it was.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Batt1_on") == 0 && FSUIPCConnection.ReadLVar("OVHD_ELEC_Batt2_on") == 0)
                                {
                                    // Both batteries must read exactly 0, so one battery still on
                                    // leaves the flag unset.
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                // This is the mode-1 pattern used throughout: write the target
                                // values and verify nothing. Only a later checklist pass reads the
                                // state back.
                                FsuipcMgt.SetLvar("OVHD_ELEC_Batt1_on", 0);
                                FsuipcMgt.SetLvar("OVHD_ELEC_Batt2_on", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // Any non-zero value counts as on, so the check passes whatever
                                // positive value each LVar holds.
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Batt1_on") > 0 && FSUIPCConnection.ReadLVar("OVHD_ELEC_Batt2_on") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Writes 1 to both, which satisfies the any-non-zero check above.
                                FsuipcMgt.SetLvar("OVHD_ELEC_Batt1_on", 1);
                                FsuipcMgt.SetLvar("OVHD_ELEC_Batt2_on", 1);
                            }
                            break;
                    }
                    break;
                #endregion

                #region External Power

                // Both names lead to the same external power handling, so a profile can call the
                // item by either name.
                case "GROUND_POWER_UNIT":
                case "EXTERNAL_POWER":

                    switch (value)
                    {
                        // DISCONNECTED is judged only by EXT_GPU, the connection LVar, and not by
                        // the AC switch.
                        case "DISCONNECTED":

                                if (flowChk == 2)
                                {
                                    // EXT_GPU reading zero means no unit is attached, and that
                                    // alone passes DISCONNECTED.
                                    if (FSUIPCConnection.ReadLVar("EXT_GPU") == 0)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                    }
                                }
                                else
                                    if (flowChk == 1 && FSUIPCConnection.ReadLVar("EXT_GPU") > 0)
                                {
                                    // Runs only when EXT_GPU is non-zero, so with no unit
                                    // connected mode 1 writes nothing. The external AC switch is
                                    // set to 0 before EXT_GPU is cleared.
                                    FsuipcMgt.SetLvar("OVHD_ELEC_ExtAC", 0, 2);
                                    FsuipcMgt.SetLvar("EXT_GPU", 0);
                                }
                            break;
                             
                        // OFF and ON read the external AC switch itself, unlike DISCONNECTED,
                        // which reads the connection.
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_ExtAC") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_ExtAC", 0);
                            }
                            break;

                        // In mode 1, ON is a staged sequence that can block for minutes. It
                        // connects the unit, waits for it to become available, switches it on,
                        // waits for power-up during preflight, and falls back to asking for the
                        // APU if the unit is still not running. Each stage re-reads its LVar, so
                        // stages already satisfied are skipped.
                        case "ON":
                            if (flowChk == 2)
                            {
                                // Any non-zero switch value passes, including the value 2 that the
                                // flow below writes.
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_ExtAC") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                // When no unit is connected, the user is asked by voice and by
                                // text to connect one. The method then waits up to 180 seconds,
                                // ending early once EXT_GPU turns non-zero.
                                if (FSUIPCConnection.ReadLVar("EXT_GPU") == 0)
                                {
                                    // The spoken request is awaited, so it finishes before the
                                    // countdown starts.
                                    await SoundPlayer.PlaySoundHelper(@"FO\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");

                                    WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > AIRCRAFT SCREEN", 1);
                                }

                                // Tests for exactly 1. Any other value skips the switch-on steps
                                // and leaves only the fallback check below.
                                if (FSUIPCConnection.ReadLVar("EXT_GPU") == 1)
                                {
                                    // The 60-second wait happens only while the available light is
                                    // still out. If the light is already lit, the switch is moved
                                    // at once.
                                    if (FSUIPCConnection.ReadLVar("OVHD_ELEC_ExtAC_avail_il") == 0)
                                    {

                                        WaitForAction(60, " secs for GPU to become available", 2);

                                    }

                                    // Writes 2 to the external AC switch. This runs after the
                                    // availability wait whether that wait ended on the light, the
                                    // bypass or the timeout.
                                    FsuipcMgt.SetLvar("OVHD_ELEC_ExtAC", 2);

                                    // The power-up wait, up to 60 seconds on gpu_running, applies
                                    // only when the flight segment string is exactly PREFLIGHT.
                                    // Other segments go straight on.
                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                    {
                                        WaitForAction(60, "secs for Aircraft Power Up", 3);
                                    }
                                }

                                // Reached on every mode-1 ON pass. If gpu_running is still zero,
                                // the user is asked to start the APU and the method blocks for up
                                // to 360 seconds. That wait uses code 2, so it ends early only
                                // when the external AC available light comes on or the bypass is
                                // used.
                                if (FSUIPCConnection.ReadLVar("gpu_running") == 0)
                                {
                                    await SoundPlayer.PlaySoundHelper($@"FO\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }

                            break;
                    }
                    break;

                #endregion

                #region BrakeFans
                // Ignores flowChk: both modes write the switch and neither raises the checklist
                // flag. The fan LVar takes 0 for AUTO, 1 for OFF and 2 for ON.
                case "BRAKE_FAN":
                    switch (value)
                    {
                        case "AUTO":
                            FsuipcMgt.SetLvar("OVHD_MISC_BrkFans", 0);
                            break;

                        case "OFF":
                            FsuipcMgt.SetLvar("OVHD_MISC_BrkFans", 1);
                            break;

                        case "ON":
                            FsuipcMgt.SetLvar("OVHD_MISC_BrkFans", 2);

                            break;

                    }
                    break;

                #endregion

                #region APU

                // APU state is judged by the power available light, not by the start switch. The
                // OFF check needs the light out and ON needs it lit, wherever the start switch
                // sits.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A reading of 0 means the power available light is out.
                                if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                // Writing 0 to the start/stop LVar is the only shutdown step.
                                // There is no wait for the light to go out.
                                FsuipcMgt.SetLvar("OVHD_APU_StartStop", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                // if the engines are not running then force the fuel pumps on before starting the APU

                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // With engine 1 or 2 alight, the APU is started if not yet
                                    // available, with no wait for it to spool, so this path
                                    // returns at once.
                                    if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") == 0)
                                    {
                                        FsuipcMgt.SetLvar("OVHD_APU_StartStop", 1);                                      
                                    }
                                }
                                else
                                {
                                    // If the APU is already available, neither branch writes
                                    // anything, so a repeated ON leaves the switches as they are.
                                    if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") == 0)
                                    {
                                        // Only the left inner pump is switched on here, and it
                                        // stays on afterwards whether or not the start succeeds.
                                        FsuipcMgt.SetLvar("OVHD_FUEL_Pump_L_inner", 1);
                                        FsuipcMgt.SetLvar("OVHD_APU_StartStop", 1);
                                        // Code 7 ends this wait as soon as the power available
                                        // light comes on, for up to 120 seconds.
                                        WaitForAction(120, "secs for APU to Spool", 7);

                                        // The light is re-read after the wait, because the wait
                                        // may have ended by timeout or bypass rather than by
                                        // success.
                                        if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0)
                                        {
                                            // On success the APU generator LVar is set to 0, the
                                            // value the A_P_U_GENERATOR case treats as OFF.
                                            FsuipcMgt.SetLvar("OVHD_ELEC_APU_gen", 0);
                                        }
                                        else
                                        {
                                            // On failure the user is told to check the APU, and
                                            // the method blocks up to 240 more seconds on the same
                                            // light. The case then ends whatever the light shows.
                                            await SoundPlayer.PlaySoundHelper(@"FO\Check_A_P_U.wav", 0, "Check A P U");
                                            WaitForAction(240, "Start APU before proceeding", 7);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    break;

                #endregion

                #region APU_Gen

                // The generator is judged by its own switch LVar: 0 is off and any non-zero value
                // is on.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Exactly 0 counts as an open generator.
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_APU_gen") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_APU_gen", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_APU_gen") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                // Mode 1 closes the generator only when APU power is available.
                                // Otherwise it prompts and waits up to 240 seconds, and the
                                // generator stays open even if the APU comes up during that wait.
                                if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0)
                                {
                                    FsuipcMgt.SetLvar("OVHD_ELEC_APU_gen", 1);
                                }
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(240, "Start APU before proceeding", 7);
                                }
                            }
                            break;
                    }
                    break;

                #endregion

                #region Pressurization
                // Accepts any value in either mode. It only raises the checklist flag and writes
                // nothing, so a pressurization item always passes.
                case "PRESSURIZATION":
                    CheckListAndFlows._isCheckListItemSet = true;
                    break; 

                #endregion

                #region Engine_Start_Select
                // The selector LVar does not follow the labels: 1 is stored as 0, 2 as 1 and OFF
                // as 2, while 3 and 4 store their own numbers. START_ENGINE and
                // ENGINE_START_SWITCHES read and write this same encoding.
                case "START_SELECT":
                    switch (value)
                    {
                        case "1":
                            // Mode and state share one condition here. When the check fails in
                            // mode 2, control falls into the else-if, which is false for flowChk
                            // 2, so nothing happens.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Writes 0, the stored value for the position labelled 1.
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 0);
                            }
                            break;

                        case "2":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 1);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // OFF is stored as 2, between the stored values for the positions
                                // labelled 2 and 3.
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 2);
                            }
                            break;

                        case "3":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 3);
                            }
                            break;

                        case "4":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 4)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 4);
                            }
                            break;
                    }
                    break;
                #endregion

                // The start power LVar takes 0 for EXT_DC, 1 for NORM and 2 for COLD, and each
                // check expects its exact number.
                case "START_POWER":
                    switch (value)
                    {
                        case "EXT_DC":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartPwr") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartPwr", 0);
                            }
                            break;


                        case "NORM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartPwr") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartPwr", 1);
                            }
                            break;

                        case "COLD":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartPwr") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartPwr", 2);
                            }
                            break;

                        // In mode 2, SET passes at once without reading the switch, whatever its
                        // position.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                //if the OAT is below 10 set cold

                                if (FsuipcMgt.CalculatedData.outSideTempC < 10)
                                {
                                    FsuipcMgt.SetLvar("OVHD_ENG_StartPwr", 2);
                                }
                                else
                                {
                                    // Readings of 10 and up select NORM, value 1, the same value
                                    // the NORM item writes. Trace: 9 selects COLD (2) above, while
                                    // exactly 10 lands here.
                                    FsuipcMgt.SetLvar("OVHD_ENG_StartPwr", 1);
                                }
                            }
                            break;
                    }
                    break;
                #region Engine_Start_Master
                // For the master switch, 0 is off and any non-zero value counts as on for the
                // check. Mode 1 writes 1.
                case "START_MASTER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartMaster") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartMaster", 0);
                            }

                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartMaster") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ENG_StartMaster", 1);
                            }
                            break;
                    }
                    break;

                // Combines the start selector and the master in one item.
                case "ENGINE_START_SWITCHES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Both halves must hold for OFF: the selector exactly 2, its OFF
                                // position, and the master exactly 0.
                                if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartMaster") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Mode 1 writes the selector first and then the master.
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 2);
                                FsuipcMgt.SetLvar("OVHD_ENG_StartMaster", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON accepts any selector position other than OFF together with a
                                // non-zero master, so a selector already on any engine satisfies
                                // it.
                                if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") !=  2 && FSUIPCConnection.ReadLVar("OVHD_ENG_StartMaster") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // In mode 1, ON parks the selector on 0, the position START_SELECT
                                // labels 1, before arming the master.
                                FsuipcMgt.SetLvar("OVHD_ENG_StartSel", 0);
                                FsuipcMgt.SetLvar("OVHD_ENG_StartMaster", 1);
                            }

                            break;
                    }
                    break;

                // Ignores flowChk and never raises the checklist flag, so it always acts. START
                // reads the selector and starts the engine it points to, using the START_SELECT
                // encoding: 0 gives engine 1, 1 gives 2, 3 gives 3 and 4 gives 4. With the
                // selector on 2, the OFF position, nothing is started.
                case "START_ENGINE":
                    switch (value)
                    {
                        case "START":
                            if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 0)
                            {

                                // Each branch sets the start mode LVar to 0 before calling
                                // CallEngStart. RUN writes 1 and MOTOR writes 2, so 0 is the mode
                                // used for a start.
                                FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 0);
                                // The engine number is passed as a string, "1" to "4".
                                Ground_Actions.CallEngStart("1");
                                // Code 0 means only the bypass can end this wait early, so
                                // otherwise it runs the full 10 seconds.
                                WaitForAction(10, "secs for engines 1 to reach 10% N1", 0);
                            }
                            else
                            if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 1)
                            {

                                FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 0);
                                Ground_Actions.CallEngStart("2");
                                WaitForAction(10, "secs for engines 2 to reach 10% N1", 0);
                            }
                            else
                            if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 3)
                            {

                                FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 0);
                                Ground_Actions.CallEngStart("3");
                                WaitForAction(10, "secs for engines 3 to reach 10% N1", 0);
                            }
                            else
                            if (FSUIPCConnection.ReadLVar("OVHD_ENG_StartSel") == 4)
                            {

                                FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 0);
                                Ground_Actions.CallEngStart("4");
                                WaitForAction(10, "secs for engines 4 to reach 10% N1", 0);
                            }
                            break;

                        case "RUN":

                            // RUN and MOTOR only move the mode LVar, to 1 and 2, and start
                            // nothing.
                            FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 1);

                            break;

                        case "MOTOR":

                            FsuipcMgt.SetLvar("OVHD_ENG_StartMode", 2);

                            break;

                    }
                    break;

                #endregion
                #region Engine_Air_Supply
                // Air supply for all four engines is switched and checked together. OFF needs
                // exactly 0 on each, and ON needs exactly 1 on each.
                case "AIR_SUPPLY_ENG":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // All four must read 0, so a single open engine air supply fails
                                // the check.
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng1") == 0 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng2") == 0 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng3") == 0 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng4") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng1", 0);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng2", 0);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng3", 0);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng4", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng1") == 1 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng2") == 1 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng3") == 1 && FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Eng4") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng1", 1);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng2", 1);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng3", 1);
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Eng4", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Apu_Air_Supply

                // The APU air supply uses 0 for off and exactly 1 for on, in both the write and
                // the check.
                case "AIR_SUPPLY_APU":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Apu") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Apu", 0);

                            }
                            break;


                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRSUPPLY_Apu") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRSUPPLY_Apu", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Wipers
                // The wiper LVars run in reverse of the labels: OFF is 2, INT is 1 and HIGH is 0.
                // Both sides must match.
                case "WIPERS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Both sides must sit at 2, the stored OFF value.
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_wipers") == 2 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_wipers") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_wipers", 2);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_wipers", 2);
                            }
                            break;

                        case "INT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_wipers") == 1 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_wipers") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_wipers", 1);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_wipers", 1);
                            }
                            break;

                        case "HIGH":
                            if (flowChk == 2)
                            {
                                // HIGH is stored as 0, so a wiper LVar at zero reads as HIGH here.
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_wipers") == 0 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_wipers") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_wipers", 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_wipers", 0);
                            }
                            break;
                    }
                    break;

                #endregion

                #region FastenBelts
                // For the seatbelt signs, 0 is off and any non-zero value counts as on for the
                // check.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_FastenBelts", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_FastenBelts", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region BusTies
                // The AC bus tie takes 0 for AUTO and 1 for OPEN. The OPEN check accepts any
                // non-zero value.
                case "AC_BUS_TIES":

                    switch (value)
                    {
                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_AC") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_AC", 0);
                            }
                            break;

                        case "OPEN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_AC") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_AC", 1);
                            }
                            break;
                    }
                    break;

                // Same encoding as the AC ties, applied to the DC tie LVar.
                case "DC_BUS_TIES":

                    switch (value)
                    {
                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_DC") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_DC", 0);
                            }
                            break;

                        case "OPEN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_DC") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_DC", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Generators
                // The STBY_ values act on the OVHD_ELEC_BusTie_DC LVar, the same one DC_BUS_TIES
                // uses, so either item can undo the other.
                case "GENERATORS":
                    switch (value)
                    {
                        case "STBY_ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_DC") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_DC", 0);
                            }

                            break;

                        case "STBY_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_DC") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_DC", 1);
                            }

                            break;

                        case "STBY_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_BusTie_DC") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_BusTie_DC", 1);
                            }

                            break;

                        // OFF writes 1 to generators 1 and 4 and ON writes 0, the reverse of most
                        // switches here. Only these two generator LVars are handled.
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Exactly 1 on both generators counts as OFF.
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen1") == 1 && FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen4") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen1", 1);
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen4", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // Exactly 0 on both generators counts as ON.
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen1") == 0 && FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen4") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen1", 0);
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen4", 0);
                            }
                            break;

                        // RESET writes 2 to both generators and checks for exactly 2 on each.
                        case "RESET":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen1") == 2 && FSUIPCConnection.ReadLVar("OVHD_ELEC_Gen4") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen1", 2);
                                FsuipcMgt.SetLvar("OVHD_ELEC_Gen4", 2);
                            }

                            break;
                    }
                    break;

                #endregion

                #region FuelPumps
                // All four pumps are moved and checked together.
                case "FUEL_PUMPS":
                    switch (value)
                    {

                        case "OFF":

                            if (flowChk == 2)
                            {
                                // OFF needs all four pumps at 0, and ON below needs all four
                                // non-zero.
                                if (FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_L_outer") == 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_L_inner") == 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_R_inner") == 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_R_outer") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_L_outer", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_L_inner", 0);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_R_inner", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_R_outer", 0);
                            }

                            break;
                        case "ON":

                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_L_outer") > 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_L_inner") > 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_R_inner") > 0 && FSUIPCConnection.ReadLVar("OVHD_FUEL_Pump_R_outer") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_L_outer", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_L_inner", 1);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_R_inner", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_FUEL_Pump_R_outer", 1);

                            }
                            break;
                    }
                    break;

                #endregion

                #region Hydraulics

                // The DC pump LVar does not follow its labels: ON is 0, OFF is 1 and BATT is 2.
                // HYDRAULIC_TEST writes this LVar directly with the same numbers.
                case "DC_PUMP":

                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_DC_pump") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_DC_pump", 0);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_DC_pump") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_DC_pump", 1);
                            }
                            break;

                        case "BATT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_DC_pump") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_DC_pump", 2);
                            }
                            break;
                    }

                    break;

                // Sets four LVars at once. OFF stops the engine 2 and 3 pumps and the PTU and
                // writes 1 to the AC pump. ON starts those three and writes 0 to the AC pump.
                case "HYDRAULIC_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF expects exactly 0 on the engine pumps and the PTU and
                                // exactly 1 on the AC pump, the same four values mode 1 writes.
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_Eng2_pump") == 0 && FSUIPCConnection.ReadLVar("OVHD_HYD_AC_pump") == 1 && FSUIPCConnection.ReadLVar("OVHD_HYD_PTU") == 0 && FSUIPCConnection.ReadLVar("OVHD_HYD_Eng3_pump") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_Eng2_pump", 0);
                                FsuipcMgt.SetLvar("OVHD_HYD_AC_pump", 1);
                                FsuipcMgt.SetLvar("OVHD_HYD_PTU", 0);
                                FsuipcMgt.SetLvar("OVHD_HYD_Eng3_pump", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // The ON check accepts any AC pump value except 1, so both 0 and 2
                                // pass, together with the other three at exactly 1.
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_Eng2_pump") == 1 && FSUIPCConnection.ReadLVar("OVHD_HYD_AC_pump") != 1 && FSUIPCConnection.ReadLVar("OVHD_HYD_PTU") == 1 && FSUIPCConnection.ReadLVar("OVHD_HYD_Eng3_pump") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_Eng2_pump", 1);
                                FsuipcMgt.SetLvar("OVHD_HYD_AC_pump", 0);
                                FsuipcMgt.SetLvar("OVHD_HYD_PTU", 1);
                                FsuipcMgt.SetLvar("OVHD_HYD_Eng3_pump", 1);
                            }
                            break;


                        // PTU_ON and PTU_OFF touch only the PTU LVar and leave the pumps as they
                        // are.
                        case "PTU_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_PTU") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_PTU", 1);
                            }
                            break;

                        case "PTU_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_HYD_PTU") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_HYD_PTU", 0);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Standby_Inverter

                // The standby inverter takes 0 for ARM, 1 for OFF and 2 for ON, and each check
                // expects its exact number.
                case "STBY_INV":

                    switch (value)
                    {
                        case "ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_StbyInv") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_StbyInv", 0);
                            }

                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_StbyInv") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_StbyInv", 1);
                            }

                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_StbyInv") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_StbyInv", 2);
                            }

                            break;
                    }
                    break;

                #endregion

                #region GalleyPower
                // Galley power takes 0 for ON and 1 for SHED.
                case "GALLEY_POWER":

                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Galley") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_Galley", 0);
                            }
                            break;

                        case "SHED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Galley") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ELEC_Galley", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region AirConditioning

                // Both packs always move together, and the ON check accepts any non-zero value.
                case "PACKS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Both packs must read 0 for OFF.
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRCOND_Pack1") == 0 && FSUIPCConnection.ReadLVar("OVHD_AIRCOND_Pack2") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack1", 0);
                                FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack2", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_AIRCOND_Pack1") > 0 && FSUIPCConnection.ReadLVar("OVHD_AIRCOND_Pack2") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack1", 1);
                                FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack2", 1);
                            }
                            break;
                        // In mode 2, SET passes without reading the packs. Mode 1 chooses from the
                        // flight plan's departure pack setting.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                           if (flowChk == 1)
                            {
                                // Text beginning with NO, compared case-sensitively, turns both
                                // packs off, and any other text turns them on. Perf_DepPacks must
                                // not be null, because StartsWith is called on it directly.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack1", 0);
                                    FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack2", 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack1", 1);
                                    FsuipcMgt.SetLvar("OVHD_AIRCOND_Pack2", 1);
                                }
                            }
                            break;
                    }
                    break;

                #endregion

                #region EmergencyExit
                // The emergency lights take 0 for OFF, 1 for ARM and 2 for ON.
                case "EMERGENCY_EXIT":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_CabinEmer") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_CabinEmer", 0);
                            }
                            break;

                        case "ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_CabinEmer") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_CabinEmer", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_CabinEmer") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_CabinEmer", 2);
                            }
                            break;
                    }
                    break;

                #endregion

                #region YawDamper

                // Both yaw damper masters are moved and checked together.
                case "YAW_DAMPER_MASTER":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_YD_master_1") == 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_YD_master_2") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_YD_master_1", 0);
                                FsuipcMgt.SetLvar("OVHD_MISC_YD_master_2", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_YD_master_1") > 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_YD_master_2") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_YD_master_1", 1);
                                FsuipcMgt.SetLvar("OVHD_MISC_YD_master_2", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Avionics

                // Avionics masters A and B are moved and checked together.
                case "AVIONICS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_Avionics_master_A") == 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_Avionics_master_B") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_Avionics_master_A", 0);
                                FsuipcMgt.SetLvar("OVHD_MISC_Avionics_master_B", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_Avionics_master_A") > 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_Avionics_master_B") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_Avionics_master_A", 1);
                                FsuipcMgt.SetLvar("OVHD_MISC_Avionics_master_B", 1);

                            }
                            break;
                    }
                    break;

                #endregion

                #region AntiSkid

                // Anti-skid runs opposite to its labels: ON writes and expects 0, while OFF writes
                // 1 and accepts any non-zero value.
                case "ANTI_SKID":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                // A reading of 0 passes ON, because 0 is the stored value for ON.
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_AntiSkid") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_AntiSkid", 0);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_AntiSkid") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_AntiSkid", 1);
                            }
                            break;

                    }
                    break;

                #endregion

                #region LiftSpoilers

                // Both lift spoiler LVars, yellow and green, must agree.
                case "LIFT_SPOILERS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_LiftSplrs_yel") == 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_LiftSplrs_grn") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_LiftSplrs_yel", 0);
                                FsuipcMgt.SetLvar("OVHD_MISC_LiftSplrs_grn", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_LiftSplrs_yel") > 0 && FSUIPCConnection.ReadLVar("OVHD_MISC_LiftSplrs_grn") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_LiftSplrs_yel", 1);
                                FsuipcMgt.SetLvar("OVHD_MISC_LiftSplrs_grn", 1);
                            }
                            break;
                    }
                    break; 
                #endregion

                #region WingAntiIce

                // Mode 1 writes the outer wing, inner wing and tail, but the checks read only the
                // two wing LVars, so the tail position never affects the checklist result.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Outer_wing") == 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Inner_wing") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Tail", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Outer_wing") > 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Inner_wing") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Tail", 1);

                            }
                            break;

                        // In mode 2, SET passes without reading anything.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                // Anti-ice goes on only when the outside air is 10 or colder and
                                // precipState is not 2. Traces: 3 with precipState 1 turns it on,
                                // 3 with precipState 2 turns it off, and 12 turns it off whatever
                                // precipState holds.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 1, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 1);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Tail", 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 0, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Tail", 0);
                                }
                            }
                            break;
                    }
                    break;

                #endregion

                #region WindowHeat

                // Window heat also drives OVHD_ICE_AuxVane, which the checks never read.
                case "WINDOW_HEAT":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_L_ScreenHeat") == 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_R_ScreenHeat") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The aux vane heat is written first, ahead of the two screens.
                                FsuipcMgt.SetLvar("OVHD_ICE_AuxVane", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_L_ScreenHeat", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_R_ScreenHeat", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // Only the two screen heats are checked, and each must read
                                // exactly 1.
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_L_ScreenHeat") == 1 && FSUIPCConnection.ReadLVar("OVHD_ICE_R_ScreenHeat") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_AuxVane", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_L_ScreenHeat", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_R_ScreenHeat", 1);


                            }
                            break;
                    }
                    break;

                #endregion

                #region PitotHeat

                case "PITOT_HEAT":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_L_Pitot") != 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_R_Pitot") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The two pitot LVars are written with opposite numbers: OFF sets
                                // left to 1 and right to 0, and ON sets left to 0 and right to 1.
                                FsuipcMgt.SetLvar("OVHD_ICE_L_Pitot", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_R_Pitot", 0);
                            }
                            break;
                        case "ON":

                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_L_Pitot") != 2 && FSUIPCConnection.ReadLVar("OVHD_ICE_R_Pitot") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_L_Pitot", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_R_Pitot", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region EngineAntiIce
                // Same pattern as wing anti-ice, applied to the four engine LVars, except that
                // every LVar written is also checked.
                case "ENGINE_ANTI_ICE":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // All four engine LVars must read 0 for OFF.
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Eng1") == 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng2") == 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng3") == 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng4") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // All four must be non-zero for ON.
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Eng1") > 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng2") > 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng3") > 0 && FSUIPCConnection.ReadLVar("OVHD_ICE_Eng4") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 1);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                // Same rule as the wing anti-ice SET: 10 or colder with
                                // precipState other than 2 turns all four on, and anything else
                                // turns all four off.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 1, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 1);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 1, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 0, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 0, 0);
                                    FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 0);
                                }
                            }
                            break;
                    }
                    break;

                #endregion

                #region IceDetect

                // Ice detect is judged from OVHD_ICE_Detect alone. The cover LVar plays no part in
                // the checks.
                case "ICE_DETECT":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Zero means the detector switch is off.
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Detect") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The switch write sits between two cover writes, 1 then 0, so the
                                // cover always ends at 0 whichever way the switch moved. Keep that
                                // order if adding steps.
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect_cover", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect_cover", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_ICE_Detect") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect_cover", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Detect_cover", 0);
                            }
                            break;
                    }
                    break;

                #endregion

                #region WeatherRadar
                // The radar uses separate button LVars for WX and OFF. OFF is confirmed by the OFF
                // LVar reading 1, and ON by the WX LVar reading 1.
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // The OFF button LVar must read exactly 1.
                                if (FSUIPCConnection.ReadLVar("PED_FWD_WX_Off") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Clears the opposite button, waits half a second, then sets the
                                // wanted one. Thread.Sleep holds the running thread for those 500
                                // ms. These buttons are written through SetLvarNoValueTest rather
                                // than SetLvar.
                                FsuipcMgt.SetLvarNoValueTest("PED_FWD_WX_Wx", 0, 0);
                                System.Threading.Thread.Sleep(500);
                                FsuipcMgt.SetLvarNoValueTest("PED_FWD_WX_Off", 1);

                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_FWD_WX_Wx") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Mirror of OFF: clear the OFF button, pause 500 ms, then press
                                // WX.
                                FsuipcMgt.SetLvarNoValueTest("PED_FWD_WX_Off", 0, 0);
                                System.Threading.Thread.Sleep(500);
                                FsuipcMgt.SetLvarNoValueTest("PED_FWD_WX_Wx", 1);


                            }
                            break;
                    }
                    break;

                #endregion

                #region Transponder

                // The transponder mode LVar takes STBY 0, ALT_OFF 1, XPNDR 2, TA 3, TA_RA 4, ABV 5
                // and BLW 6, and each check expects its exact number.
                case "TRANSPONDER":

                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 0);
                            }

                            break;

                        case "ALT_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 1);
                            }
                            break;

                        case "XPNDR":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 2);
                            }
                            break;

                        case "TA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 3)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 3);
                            }
                            break;

                        case "TA_RA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 4)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 4);
                            }
                            break;

                        case "ABV":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 5)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 5);

                            }
                            break;

                        case "BLW":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Mode") == 6)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Mode", 6);
                            }
                            break;
                    }
                    break;

                // The transponder selector takes 0 for ONE and 1 for TWO.
                case "TRANSPONDER_SEL":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Sel") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Sel", 0);
                            }
                            break;

                        case "TWO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_AFT_XPDR_Sel") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_AFT_XPDR_Sel", 1);

                            }
                            break;
                    }
                    break;

                #endregion

                #region BrakeSet

                // The parking brake is judged by the push LVar: 0 is off and exactly 1 is on.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":

                            if (flowChk == 2)
                            {
                                // Zero means released, and ON below needs exactly 1.
                                if (FSUIPCConnection.ReadLVar("PED_MID_Brakes_push") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_MID_Brakes_push", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_MID_Brakes_push") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("PED_MID_Brakes_push", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Flaps

                // Flap labels map to positions on PED_MID_Flap_lever. UP is 0, any non-zero
                // position counts as DOWN, and SET picks 1, 2 or 3 from the planned flap setting.
                case "FLAPS":

                    switch (value)
                    {
                        case "UP":
                            // Only lever position 0 counts as UP. When this fails in mode 2,
                            // nothing is written.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PED_MID_Flap_lever") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // UP and DOWN send simulator controls rather than LVar writes,
                                // then await one second. Unlike WaitForAction, this delay frees
                                // the thread while it waits.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case "DOWN":
                            // Any lever position above 0 counts as DOWN, so positions 1 to 3,
                            // which SET can write, all pass.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("PED_MID_Flap_lever") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Sends the FLAPS_DOWN control once, then awaits one second.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        // In mode 2, SET passes without reading the lever.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The table below applies when the outside air is above 0 or
                                // CheckStringForBool returns false for the cold weather option. At
                                // 0 or colder with that option on, flap setting is handed to
                                // ColdWeatherOps.MonitorFlaps instead, and that call is awaited.
                                if (FsuipcMgt.CalculatedData.outSideTempC > 0 || Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps) == false)
                                {
                                    // Maps the planned flap setting to a lever position: 18 to 1,
                                    // 24 to 2 and 30 to 3, so a plan of "24" sets 2. Any other
                                    // number, including whatever CheckStringForInt yields for
                                    // unreadable text, goes to the default and sets 1.
                                    switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                                    {
                                        case 18:
                                        case 24:
                                        case 30:

                                            // The case labels already limit the value to 18, 24 or
                                            // 30. The inner ifs re-parse the text to pick the
                                            // position.
                                            if(Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 18)
                                            {
                                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);
                                            }
                                            else if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 24)
                                            {
                                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 2, 0);

                                            } 
                                            else if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 30)
                                            {
                                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 3, 0);

                                            }

                                            break;

                                        default:

                                            // The default position is 1, the same as for 18.
                                            FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);

                                            break;
                                    }
                                }
                                else

                                {
                                    await CrewActions.ColdWeatherOps.MonitorFlaps();
                                }
                            }
                            break;
                        // COLD_WX applies the same table but ignores flowChk and never raises the
                        // checklist flag, so it always moves the lever.
                        case "COLD_WX":
                            switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                            {
                                case 18:
                                case 24:
                                case 30:

                                    if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 18)
                                    {
                                        FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);
                                    }
                                    else if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 24)
                                    {
                                        FsuipcMgt.SetLvar("PED_MID_Flap_lever", 2, 0);

                                    }
                                    else if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps) == 30)
                                    {
                                        FsuipcMgt.SetLvar("PED_MID_Flap_lever", 3, 0);

                                    }

                                    break;

                                default:

                                    FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);

                                    break;
                            }

                            break;
                    }
                    break;

                #endregion

                #region SpeedBrake

                // Two item names share the air brake handling.
                case "SPEED_BRAKE":
                case "SPOILERS":

                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2)
                            {
                                // Zero on the air brake LVar means stowed, and it is the only
                                // reading that passes IN.
                                if (FSUIPCConnection.ReadLVar("PED_MID_Airbrake") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // IN sends the spoiler arm off control instead of writing the
                                // LVar, but its check still reads the LVar for 0.
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_ARM_OFF, 0);
                            }
                            break;

                        case "OUT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_MID_Airbrake") > 0 && FSUIPCConnection.ReadLVar("PED_MID_Airbrake") < 100)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // OUT writes 80, which lies inside the band the OUT check accepts
                                // (above 0 and below 100).
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Airbrake", 80);
                            }
                            break;

                        case "LIFT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("PED_MID_Airbrake") > 100)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // LIFT writes 100 through the same setter that OUT uses.
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Airbrake", 100);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Throttles

                // Throttle LVars read 0 at cut-off and non-zero otherwise, and all four must agree
                // for OFF or ON.
                case "THROTTLES":
                    switch (value)
                    {

                        case "OFF":
                            if (flowChk == 2)
                            {
                                // All four levers must read 0 for OFF.
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng1_throttle") == 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng2_throttle") == 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng3_throttle") == 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng4_throttle") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // mixture won't cut without latch being set

                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng1_throttle") > 0)
                                {
                                    // Each engine's latch is pushed only when that throttle is not
                                    // already at 0, so engines already cut are left alone. Writing
                                    // 1 to the latch is the only action, and there is no wait for
                                    // the levers to move.
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng1_latch", 1);
                                }

                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng2_throttle") > 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng2_latch", 1);
                                }
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng3_throttle") > 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng3_latch", 1);
                                }
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng4_throttle") > 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng4_latch", 1);
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                // All four must be non-zero for ON.
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng1_throttle") > 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng2_throttle") > 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng3_throttle") > 0 && FSUIPCConnection.ReadLVar("PED_MID_Eng4_throttle") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // mixture won't cut without latch being set

                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng1_throttle") == 0)
                                {
                                    // For ON, the latch is pushed only on engines still at 0, the
                                    // mirror of OFF.
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng1_latch", 1);
                                }

                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng2_throttle") == 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng2_latch", 1);
                                }
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng3_throttle") == 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng3_latch", 1);
                                }
                                if (FSUIPCConnection.ReadLVar("PED_MID_Eng4_throttle") == 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng4_latch", 1);
                                }
                            }
                            break;

                        case "MAX":
                            if (flowChk == 2)
                            {
                                if (MainWindow.Eng1_Throttle.Value > 16000 && MainWindow.Eng2_Throttle.Value > 16000 && MainWindow.Eng3_Throttle.Value > 16000 && MainWindow.Eng4_Throttle.Value > 16000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // MAX sends the full-throttle control to each engine in turn with
                                // parameter 1. Its check reads throttle values held on MainWindow
                                // against 16000 rather than the LVars.
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_FULL, 1);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_FULL, 1);
                            }
                            break;

                        // The per-engine N_ON values ignore flowChk and never raise the checklist
                        // flag. Each pushes that engine's latch only if its throttle reads 0, then
                        // waits up to 60 seconds for the engine's combustion flag using codes 9 to
                        // 12.
                        case "1_ON":
                            if (FSUIPCConnection.ReadLVar("PED_MID_Eng1_throttle") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng1_latch", 1);
                            }

                            // Waits on engine 1's combustion flag. If it lights early, the wait
                            // ends after that pass.
                            WaitForAction(60, "secs for engine 1 to ignite", 9);

                            break;

                        case "2_ON":
                            if (FSUIPCConnection.ReadLVar("PED_MID_Eng2_throttle") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng2_latch", 1);
                            }

                            WaitForAction(60, "secs for engine 2 to ignite", 10);

                            break;
                        case "3_ON":
                            if (FSUIPCConnection.ReadLVar("PED_MID_Eng3_throttle") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng3_latch", 1);
                            }

                            WaitForAction(60, "secs for engine 3 to ignite", 11);

                            break;
                        case "4_ON":
                            if (FSUIPCConnection.ReadLVar("PED_MID_Eng4_throttle") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("PED_MID_Eng4_latch", 1);
                            }

                            WaitForAction(60, "secs for engine 4 to ignite", 12);

                            break;
                    }
                    break; 
                #endregion

                #region Radios

                // Both RADIOS values pass in mode 2 without reading any LVar. Mode 1 sets the left
                // nav power and mode knobs and both VHF mode LVars.
                case "RADIOS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The left nav mode is written as 2 for OFF and 0 for ON. The
                                // right side is switched through R_VHFNAV_knob_inner instead, 0
                                // for OFF and 1 for ON.
                                FsuipcMgt.SetLvar("L_VHFNAV_Knob_on", 0);
                                FsuipcMgt.SetLvar("L_VHFNAV_Mode", 2, 2);
                                FsuipcMgt.SetLvar("PED_FWD_L_VHF_Mode", 0);

                                FsuipcMgt.SetLvar("R_VHFNAV_knob_inner", 0, 2);
                                FsuipcMgt.SetLvar("PED_FWD_R_VHF_Mode", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("L_VHFNAV_Knob_on", 1);
                                FsuipcMgt.SetLvar("L_VHFNAV_Mode", 0, 2);
                                FsuipcMgt.SetLvar("PED_FWD_L_VHF_Mode", 1);

                                FsuipcMgt.SetLvar("R_VHFNAV_knob_inner", 1, 2);
                                FsuipcMgt.SetLvar("PED_FWD_R_VHF_Mode", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Testing

                // As in every test item, the checklist flag is raised first whatever flowChk is,
                // and the test then runs only for the value TEST. So a TEST item runs its test in
                // either mode, while any other value, such as Completed, just passes.
                case "BATTERY_TEST":

                    CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Steps the DC meter selector to 1, then 0 and 2, and back to 0, holding 5
                        // seconds at each battery on a plain timer. The whole test takes about ten
                        // seconds unless bypassed.
                        FsuipcMgt.SetLvar("OVHD_ELEC_DC_sel", 1);
                        WaitForAction(5, "secs to check voltage on batt 1", 0);

                        // The selector passes through 0 on its way from 1 to 2.
                        FsuipcMgt.SetLvar("OVHD_ELEC_DC_sel", 0, 2);
                        FsuipcMgt.SetLvar("OVHD_ELEC_DC_sel", 2);
                        WaitForAction(5, "secs to check voltage on batt 2", 0);

                        // Leaves the selector at 0 when the test ends.
                        FsuipcMgt.SetLvar("OVHD_ELEC_DC_sel", 0);


                    }

                    break;

                case "MWS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Writes 0 to the MWS test LVar, holds 5 seconds, writes 1, then presses
                        // the red and amber coaming buttons.
                        FsuipcMgt.SetLvar("R_MISC_MWS_Test", 0);
                        WaitForAction(5, "secs to check Master Warning System", 0);
                        // Writes 1 to the test LVar before the buttons are pressed.
                        FsuipcMgt.SetLvar("R_MISC_MWS_Test", 1, 0);
                        Controls_Actions.PushButton("L_COAMING_MWS_Red_IsDown");
                        Controls_Actions.PushButton("L_COAMING_MWS_Amber_IsDown");
                    }

                    break;

                case "OVERSPEED_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Runs once per engine, with eng taking 1 to 4, building names such as
                        // OVHD_GRNDTEST_Ovspd_eng3_IsDown. Each pass holds the button for 5
                        // seconds, releases it and presses both coaming buttons, so the four
                        // passes take about 20 seconds.
                        for (int eng = 1; eng < 5; eng++)
                        {
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_Ovspd_eng" + eng.ToString() + "_IsDown", 1, 0);
                            // Five seconds per engine on a plain timer (code 0).
                            WaitForAction(5, "secs for Eng " + eng.ToString() + " Overspeed Test", 0);
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_Ovspd_eng" + eng.ToString() + "_IsDown", 0);
                            // Both coaming buttons are pressed after every engine rather than once
                            // at the end.
                            Controls_Actions.PushButton("L_COAMING_MWS_Red_IsDown");
                            Controls_Actions.PushButton("L_COAMING_MWS_Amber_IsDown");
                        }
                    }

                    break;

                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Same four-pass pattern as the overspeed test, on the fire test buttons
                        // OVHD_GRNDTEST_Fire_eng1_IsDown to eng4.
                        for (int eng = 1; eng < 5; eng++)
                        {
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_Fire_eng" + eng.ToString() + "_IsDown", 1, 0);
                            WaitForAction(5, "secs for Eng " + eng.ToString() + " Fire Test", 0);
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_Fire_eng" + eng.ToString() + "_IsDown", 0);
                            Controls_Actions.PushButton("L_COAMING_MWS_Red_IsDown");
                            Controls_Actions.PushButton("L_COAMING_MWS_Amber_IsDown");
                        }
                    }

                    break;

                case "STALL_WARNING_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Same pattern again. The loop index goes after SpeedWarn_, giving
                        // OVHD_GRNDTEST_SpeedWarn_1_IsDown up to _4_IsDown.
                        for (int eng = 1; eng < 5; eng++)
                        {
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_SpeedWarn_" + eng.ToString() + "_IsDown", 1, 0);
                            WaitForAction(5, "secs for Eng " + eng.ToString() + " Stall Warning Test", 0);
                            FsuipcMgt.SetLvar("OVHD_GRNDTEST_SpeedWarn_" + eng.ToString() + "_IsDown", 0);
                            Controls_Actions.PushButton("L_COAMING_MWS_Red_IsDown");
                            Controls_Actions.PushButton("L_COAMING_MWS_Amber_IsDown");
                        }
                    }

                    break;

                // Runs the hydraulic checks in a fixed order, with each stage waiting for a
                // pressure reading before the next switch moves. The worst case is 10 + 60 + 60 =
                // 130 seconds.
                case "HYDRAULIC_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Sets the DC pump to 0, the value DC_PUMP calls ON, then runs a 10-second
                        // plain timer.
                        FsuipcMgt.SetLvar("OVHD_HYD_DC_pump", 0, 0);
                        WaitForAction(10, " secs to check yellow DC hydraulic pressure", 0);

                        // Sets the DC pump to 1, its OFF value, and the AC pump to 2, then waits
                        // until engine 2 pressure exceeds 72 (code 4).
                        FsuipcMgt.SetLvar("OVHD_HYD_DC_pump", 1, 2);
                        FsuipcMgt.SetLvar("OVHD_HYD_AC_pump", 2, 0);
                        WaitForAction(60, "secs to check yellow AC hydraulic  pressure", 4);

                        // Turns the PTU on, then waits until engine 3 pressure exceeds 62 (code
                        // 5).
                        FsuipcMgt.SetLvar("OVHD_HYD_PTU", 1, 0);
                        WaitForAction(60, "secs to check green hydraulic pressure", 5);

                        // Ends with the PTU at 0 and the AC pump at 1, the values HYDRAULIC_PUMPS
                        // OFF uses for those two LVars.
                        FsuipcMgt.SetLvar("OVHD_HYD_PTU", 0);
                        FsuipcMgt.SetLvar("OVHD_HYD_AC_pump", 1);
                    }
                    break;

                case "TMS_TEST":

                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Writes 1 to R_TMS_Test, then waits up to 60 seconds for the amber test
                        // light to read 0 (code 6).
                        FsuipcMgt.SetLvar("R_TMS_Test", 1, 0);

                        WaitForAction(60, "secs for Thrust Modulation System Test", 6);

                        FsuipcMgt.SetLvar("R_TMS_Test", 1, 0);
                    }
                    break;

                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Runs the left annunciator test for 5 seconds, then the right one.
                        FsuipcMgt.SetLvar("L_MISC_Annun_test_IsDown", 1, 0);

                        WaitForAction(5, "secs for L Internal Lights Test to Complete", 0);

                        // The left test is released before the right one starts, so the two sides
                        // never run at once.
                        FsuipcMgt.SetLvar("L_MISC_Annun_test_IsDown", 0, 2);

                        FsuipcMgt.SetLvar("R_MISC_Annun_test_IsDown", 1, 0);

                        WaitForAction(5, "secs for R Internal Lights Test to Complete", 0);

                        FsuipcMgt.SetLvar("R_MISC_Annun_test_IsDown", 0, 0);


                    }

                    break;

                #endregion

                #region ThrustMode

                // Each thrust mode is set by pressing its TMS button and checked by its indicator
                // LVar.
                case "THRUST_MODE":
                    switch (value)
                    {
                        case "TO":
                            // TO is judged by the R_TMS_To_il light.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_To_il") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // In mode 1 the button is pressed without first reading whether
                                // the mode is already lit.
                                Controls_Actions.PushButton("R_TMS_To_IsDown");
                            }
                            break;

                        case "MCT":

                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_Mct_il") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                Controls_Actions.PushButton("R_TMS_Mct_IsDown");
                            }
                            break;

                        case "TGT":

                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_Tgt_il") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            if (flowChk == 1)
                            {
                                Controls_Actions.PushButton("R_TMS_Tgt_IsDown");
                            }

                            break;

                        case "DESC":

                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_Desc_il") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                Controls_Actions.PushButton("R_TMS_Desc_IsDown");
                            }

                            break;

                        case "SYNC":

                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_Sync_il") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                Controls_Actions.PushButton("R_TMS_Sync_IsDown");
                            }

                            break;

                        case "PWR":

                            // PWR is checked against R_TMS_Pwr directly rather than an _il light
                            // LVar.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("R_TMS_Pwr") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                Controls_Actions.PushButton("R_TMS_Pwr_IsDown");
                            }

                            break;

                        // SET ignores flowChk and never raises the checklist flag. It powers the
                        // TMS if needed, enters the reference temperature and the flex temperature
                        // as digits, selects TO if it is not lit, then writes 0.5 to the power
                        // LVar.
                        case "SET":

                            if (FSUIPCConnection.ReadLVar("R_TMS_Pwr_on_il") == 0)
                            {
                                // Powers the unit only when its power-on light reads 0.
                                FsuipcMgt.SetLvar("R_TMS_Pwr", 1);
                            }

                            // A negative outside temperature puts 1 in the first reference digit.
                            // For zero or above, that digit is not written here and keeps its
                            // earlier value.
                            if (FsuipcMgt.CalculatedData.outSideTempC < 0)
                            {

                                FsuipcMgt.SetLvar("R_TMS_Ref_dig1", 1);

                            }

                            // Digits come from the absolute temperature. Each character becomes a
                            // number by subtracting '0', so the text must hold only digits.
                            // Example: -7 gives dig1 = 1 and dig2 = 7, while 15 gives dig2 = 1 and
                            // dig3 = 5.
                            var ref_temp_str = Math.Abs(FsuipcMgt.CalculatedData.outSideTempC).ToString();

                            if (ref_temp_str != null)
                            {
                                // Starts at 2 because dig1 carries the sign written above.
                                int tms_label_count = 2;

                                foreach (var ch in ref_temp_str.TrimEnd())
                                {
                                    int ref_digit = ch - '0';
                                    // Each digit goes to the next numbered LVar, R_TMS_Ref_dig2,
                                    // dig3 and so on, one per character.
                                    FsuipcMgt.SetLvar("R_TMS_Ref_dig" + tms_label_count.ToString(), ref_digit);

                                    tms_label_count++;
                                }
                            }

                            // The flex temperature text is copied digit by digit into
                            // R_TMS_TGT_dig1 onward, so "45" writes 4 and then 5. Null or
                            // whitespace text skips this step, and the text must otherwise hold
                            // only digits.
                            if (!string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepFlexTemp))
                            {
                                // Starts at 1, because no sign digit is written for the target.
                                int tms_label_count = 1;

                                foreach (var ch in FlightPlan.Data.Perf_DepFlexTemp)
                                {
                                    int assum_digit = ch - '0';
                                    FsuipcMgt.SetLvar("R_TMS_TGT_dig" + tms_label_count.ToString(), assum_digit);

                                    tms_label_count++;
                                }
                            }

                            // TO is selected here by writing the R_TMS_To LVar when its light
                            // reads 0, unlike the TO value above, which presses the button.
                            if (FSUIPCConnection.ReadLVar("R_TMS_To1_il") == 0)
                            {
                                FsuipcMgt.SetLvar("R_TMS_To", 1);
                            }

                            // Runs after every digit is set, writing 0.5 to R_TMS_Pwr whenever the
                            // power-on light is non-zero.
                            if (FSUIPCConnection.ReadLVar("R_TMS_Pwr_on_il") > 0)
                            {
                                FsuipcMgt.SetLvar("R_TMS_Pwr", .5);
                            }


                            break;
                    }
                    break;

                #endregion

                #region Gear

                // Gear state comes from MainWindow.acftLndgGear: 0 counts as up and above 16000 as
                // down. Values in between pass neither check and trigger neither control.
                case "GEAR":

                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2)
                            {
                                // Exactly 0 counts as up.
                                if (MainWindow.acftLndgGear.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // The control is sent only when the gear reads down, so a repeated
                                // UP sends nothing.
                                if (MainWindow.acftLndgGear.Value > 16000)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.GEAR_UP, 0);
                                    // Utility.Sleep(1) follows each gear control, while the flap
                                    // controls use an awaited one-second delay.
                                    Utility.Sleep(1);
                                }
                            }

                            break;
                        case "DOWN":
                            if (flowChk == 2)
                            {
                                // Above 16000 counts as down.
                                if (MainWindow.acftLndgGear.Value > 16000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                if (MainWindow.acftLndgGear.Value == 0)
                                {
                                    // Sent only from a reading of exactly 0.
                                    FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 0);
                                    Utility.Sleep(1);
                                }
                            }
                            break;
                    }

                    break;
                #endregion

                #region Warnings

                // Always passes. In either mode it presses both coaming warning buttons, and the
                // value is not read.
                case "WARNINGS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    Controls_Actions.PushButton("L_COAMING_MWS_Red_IsDown");
                    Controls_Actions.PushButton("L_COAMING_MWS_Amber_IsDown");
                    break;

                #endregion

                #region AutoPilot

                // The autopilot master is written only while the gear reads above 16000, which is
                // down by the GEAR rule. With the gear in any other state, mode 1 writes nothing.
                case "AUTOPILOT":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_AP_master") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && MainWindow.acftLndgGear.Value > 16000)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_AP_master", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_MISC_AP_master") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && MainWindow.acftLndgGear.Value > 16000)
                            {
                                FsuipcMgt.SetLvar("OVHD_MISC_AP_master", 1);
                            }
                            break;
                    }
                    break;

                // Ignores flowChk and never raises the checklist flag. The yaw damper button is
                // pressed only when its light disagrees with the wanted state, so two calls with
                // the same value press it at most once.
                case "YAW_DAMPER":

                    switch (value)
                    {
                        case "OFF":
                            if (FSUIPCConnection.ReadLVar("PED_AFT_AP_YD1_il") > 0)
                            {
                                Controls_Actions.PushButton("PED_AFT_AP_YD");
                            }
                            break;

                        case "ON":
                            if (FSUIPCConnection.ReadLVar("PED_AFT_AP_YD1_il") == 0)
                            {
                                Controls_Actions.PushButton("PED_AFT_AP_YD");
                            }
                            break;
                    }
                    break;

                #endregion

                #region AltitudeSet

                // Mode 1 uses the departure initial altitude if it is above 999, otherwise the
                // flight plan altitude if that is above 999, and otherwise sets nothing. For
                // example, an initial "5000" wins over a plan of "24000", while an initial "800"
                // lets 24000 through.
                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Both strings are parsed up front with CheckStringForInt, and
                                // either may be used below.
                                int init_alt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                int plan_alt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                                if (init_alt > 999)
                                {
                                    Controls_Actions.SpinDial(init_alt, "MCP_Alt_dig2", "MCP_Alt_sel_knob", 41);
                                }
                                else if (plan_alt > 999)
                                {
                                    Controls_Actions.SpinDial(plan_alt, "MCP_Alt_dig2", "MCP_Alt_sel_knob", 41);
                                }

                                // Always awaits one second afterwards, even when neither altitude
                                // was usable.
                                await Task.Delay(1000);
                            }
                            break;

                        // ON and OFF read the ALT mode light and press its button only when the
                        // light differs from the wanted state.
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_ALT_il") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_ALT_il") == 0)
                            {
                                // Pressed only while the ALT light reads 0.
                                Controls_Actions.PushButton("MCP_Mode_ALT_IsDown");
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_ALT_il") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_ALT_il") > 0)
                            {
                                // Pressed only while the ALT light reads non-zero.
                                Controls_Actions.PushButton("MCP_Mode_ALT_IsDown");
                            }
                            break;

                        case "READBACK":

                            // Builds the altitude text from five digit LVars, each expected to
                            // hold a single whole digit.
                            string current_altitude = FSUIPCConnection.ReadLVar("MCP_Alt_dig1").ToString() + FSUIPCConnection.ReadLVar("MCP_Alt_dig2").ToString() + FSUIPCConnection.ReadLVar("MCP_Alt_dig3").ToString() + FSUIPCConnection.ReadLVar("MCP_Alt_dig4").ToString() + FSUIPCConnection.ReadLVar("MCP_Alt_dig5").ToString();

                            // Converting to int drops leading zeros. Digits 0, 5, 0, 0, 0 make
                            // "05000", which becomes 5000, so "5000" is what is spoken.
                            int intmcp_alt = Convert.ToInt32(current_altitude);

                            current_altitude = intmcp_alt.ToString();

                            // Awaited, so readback1 is stored only after the spoken readback
                            // finishes.
                            await SoundPlayer.PlayBackChar(current_altitude, true);

                            // Stored in CheckListAndFlows.readback1. This case writes no LVar and
                            // sets no checklist flag.
                            CheckListAndFlows.readback1 = Convert.ToInt32(current_altitude);
                            
                            break;
                    }
                    break;

                #endregion

                #region HeadingSet

                case "HEADING":

                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Spins the heading dial to the stored departure runway heading,
                                // parsed with CheckStringForInt, then awaits one second.
                                Controls_Actions.SpinDial(Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg), "MCP_HDG_tooltip", "MCP_HDG_sel", 361);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") == 0)
                            {
                                // Pressed only while the HDG light reads 0.
                                Controls_Actions.PushButton("MCP_Mode_HDG_IsDown");
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") > 0)
                            {
                                Controls_Actions.PushButton("MCP_Mode_HDG_IsDown");
                            }
                            break;
                        case "READBACK":


                        // The heading comes straight from the MCP_HDG_tooltip LVar. It is spoken
                        // with no decimal places and stored in readback1 as an int.
                        var hdg_sel = FSUIPCConnection.ReadLVar("MCP_HDG_tooltip");

                        await SoundPlayer.PlayBackChar(hdg_sel.ToString("F0"), true);

                            CheckListAndFlows.readback1 = (int)hdg_sel;

                            break;
                    }
                    break;
                   

                #endregion
 
                #region AirspeedSet

                case "AIRSPEED":

                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                                if (flowChk == 1)
                            {
                                // V2 must parse to more than 50 for the bug to move. The dial
                                // value is parsed separately as a double, so "135" sets 135. It
                                // then waits two seconds, longer than the other dials.
                                if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                                {
                                    Controls_Actions.SpinDial(Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepV2), "L_ASI_Bug_sel", "L_ASI_Bug_knob", 341);
                                    await Task.Delay(2000);
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_IAS_il") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_IAS_il") == 0)
                            {
                                // Pressed only while the IAS light reads 0.
                                Controls_Actions.PushButton("MCP_Mode_IAS_IsDown");
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_IAS_il") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("MCP_Mode_IAS_il") > 0)
                            {
                                Controls_Actions.PushButton("MCP_Mode_IAS_IsDown");
                            }
                            break;
                        case "READBACK":

                            // Convert.ToInt32 rounds a double to the nearest whole number, with
                            // halves going to the even neighbour, so 140.5 reads back as 140 and
                            // 141.5 as 142.
                            int currentbug = Convert.ToInt32(FSUIPCConnection.ReadLVar("L_ASI_Bug_sel"));

                            await SoundPlayer.PlayBackChar(currentbug.ToString(), true);

                            // Stores the same rounded value that was spoken.
                            CheckListAndFlows.readback1 = currentbug;

                            break;
                    }
                    break;

                #endregion

                #region Flight Directors

                // Both flight director bars must agree, and any non-zero value counts as on.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("L_COAMING_FD_bars") == 0 && FSUIPCConnection.ReadLVar("R_COAMING_FD_bars") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("L_COAMING_FD_bars", 0);
                                FsuipcMgt.SetLvar("R_COAMING_FD_bars", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // Both bars must be non-zero to pass ON.
                                if (FSUIPCConnection.ReadLVar("L_COAMING_FD_bars") > 0 && FSUIPCConnection.ReadLVar("R_COAMING_FD_bars") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("L_COAMING_FD_bars", 1);
                                FsuipcMgt.SetLvar("R_COAMING_FD_bars", 1);
                            }
                            break;
                    }
                    break;

                #endregion

                #region Lights

                // The nav lights take 0 for off and exactly 1 for on.
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Nav") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Nav", 0);
                            }

                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Nav") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Nav", 1);
                            }
                            break;
                    }
                    break;

                case "STROBE_LIGHTS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Strobe") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Strobe") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 1);
                            }
                            break;
                    }
                    break;

                // The beacon ON check accepts any non-zero value, and mode 1 writes 1.
                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Beacon") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Beacon", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Beacon") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Beacon", 1);
                            }
                            break;
                    }
                    break;

                // The landing light LVars run against their labels: OFF is 1, ON is 0 and TAXI is
                // 2. Both sides must match.
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_LdgLts") == 1 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_LdgLts") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 1);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_LdgLts") == 0 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_LdgLts") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 0);
                            }
                            break;

                        case "TAXI":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_LdgLts") == 2 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_LdgLts") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 2);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 2);
                            }
                            break;
                    }
                    break;

                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Logo") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Logo", 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_Logo") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_Logo", 1);
                            }
                            break;

                        // SET raises the checklist flag first, in any mode. Only mode 1 moves the
                        // switch: off when timeOfDay reads 1, and on otherwise.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;

                            if (flowChk == 1)
                            {
                                // timeOfDay is read from MainWindow, and a reading of 1 switches
                                // the logo light off here.
                                if (MainWindow.timeOfDay.Value == 1)
                                {
                                    FsuipcMgt.SetLvar("OVHD_LTS_Logo", 0, 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("OVHD_LTS_Logo", 1, 0);
                                }
                            }
                            break;
                    }
                    break;

                case "WING_LIGHTS":

                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_WingLts") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("OVHD_LTS_WingLts") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 1);
                            }
                            break;

                        // Applies the same timeOfDay rule as the logo SET to the wing lights.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;


                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                {
                                    FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 0, 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 1, 0);
                                }
                            }
                            break;
                    }
                    break;

                // Storm lights set both side flood LVars and the console flood, but the checks
                // read only the two side LVars. ON writes 10 and OFF writes 0.
                case "STORM_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Both side floods must read 0, and the console flood is not read.
                                if (FSUIPCConnection.ReadLVar("L_SIDE_Lights_Flood") == 0 && FSUIPCConnection.ReadLVar("R_SIDE_Lights_Flood") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("L_SIDE_Lights_Flood", 0);
                                FsuipcMgt.SetLvar("R_SIDE_Lights_Flood", 0);
                                FsuipcMgt.SetLvar("PED_AFT_MISC_ConsoleFlood", 0);

                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("L_SIDE_Lights_Flood") > 0 && FSUIPCConnection.ReadLVar("R_SIDE_Lights_Flood") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                // Writes 10 to all three for ON, the same level that SET uses.
                                FsuipcMgt.SetLvar("L_SIDE_Lights_Flood", 10);
                                FsuipcMgt.SetLvar("R_SIDE_Lights_Flood", 10);
                                FsuipcMgt.SetLvar("PED_AFT_MISC_ConsoleFlood", 10);

                            }
                            break;
                        // SET ignores flowChk entirely. It raises the flag and writes the lights
                        // in both modes: 0 when timeOfDay is 1, and 10 otherwise.
                        case "SET":
                            {
                                CheckListAndFlows._isCheckListItemSet = true;

                                if (MainWindow.timeOfDay.Value == 1)
                                {
                                    FsuipcMgt.SetLvar("L_SIDE_Lights_Flood", 0);
                                    FsuipcMgt.SetLvar("R_SIDE_Lights_Flood", 0);
                                    FsuipcMgt.SetLvar("PED_AFT_MISC_ConsoleFlood", 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("L_SIDE_Lights_Flood", 10);
                                    FsuipcMgt.SetLvar("R_SIDE_Lights_Flood", 10);
                                    FsuipcMgt.SetLvar("PED_AFT_MISC_ConsoleFlood", 10);
                                }
                            }
                            break;
                    }
                    break;

                // The flag is raised first for any value, mode is ignored, and one brightness
                // level is written to all panels: LOW 3, MED 6, HIGH 8, MAX 10. An unknown value
                // writes nothing but still passes.
                case "INSTRUMENT_BRIGHTNESS":
                    CheckListAndFlows._isCheckListItemSet = true;

                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimPanel", 3);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimInsts", 3);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_Annun_dim", 3);
                            FsuipcMgt.SetLvar("OVHD_L_LWR_DimGlare", 3);

                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 3);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Insts", 3);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 3);
                            FsuipcMgt.SetLvar("R_SIDE_Lights_Insts", 3);

                            break;
                        case "MED":

                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimPanel", 6);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimInsts", 6);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_Annun_dim", 6);
                            FsuipcMgt.SetLvar("OVHD_L_LWR_DimGlare", 6);

                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 6);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Insts", 6);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 6);
                            FsuipcMgt.SetLvar("R_SIDE_Lights_Insts", 6);

                            break;

                        case "HIGH":

                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimPanel", 8);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimInsts", 8);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_Annun_dim", 8);
                            FsuipcMgt.SetLvar("OVHD_L_LWR_DimGlare", 8);

                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 8);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Insts", 8);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 8);
                            FsuipcMgt.SetLvar("R_SIDE_Lights_Insts", 8);

                            break;

                        case "MAX":

                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimPanel", 10);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_DimInsts", 10);
                            FsuipcMgt.SetLvar("OVHD_R_LWR_Annun_dim", 10);
                            FsuipcMgt.SetLvar("OVHD_L_LWR_DimGlare", 10);

                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 10);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Insts", 10);
                            FsuipcMgt.SetLvar("L_SIDE_Lights_Push_knob", 10);
                            FsuipcMgt.SetLvar("R_SIDE_Lights_Insts", 10);

                            break;
                    }
                    break;

                #endregion

                #region Doors

                // Mode 2 passes without reading any door. Every other flowChk value, not just 1,
                // takes the write path. That path matches the value to one door LVar and writes 1
                // for open or 0 for closed, and an unmatched value writes nothing.
                case "DOORS":

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else
                    {
                        // Values are matched by exact upper-case text, as listed for Doors in
                        // ProfileOptions.
                        if (value == "FWD_PAX_OPEN")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_pax_1L", 1);
                        }
                        else if (value == "FWD_PAX_CLOSED")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_pax_1L", 0);
                        }
                        else if(value == "AFT_PAX_OPEN")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_pax_2L", 1);
                        }
                        else if (value == "AFT_PAX_CLOSED")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_pax_2L", 0);
                        }
                        else if (value == "FWD_CARGO_OPEN")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_cargo_fwd", 1);
                        }
                        else if (value == "FWD_CARGO_CLOSED")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_cargo_fwd", 0);
                        }
                        else if (value == "AFT_CARGO_OPEN")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_cargo_aft", 1);
                        }
                        else if (value == "AFT_CARGO_CLOSED")
                        {
                            FsuipcMgt.SetLvar("EXT_Door_cargo_aft", 0);
                        }

                    }
                    break;

                #endregion

                #region OxyMainSupply

                // The oxygen valve is written only while the gear reads above 16000, the same
                // guard the autopilot uses.
                case "OXYGEN_MAIN_SUPPLY":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A reading of 0 means the valve is closed.
                                if (FSUIPCConnection.ReadLVar("R_SIDE_Oxy_main_vlv") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && MainWindow.acftLndgGear.Value > 16000)
                            {
                                FsuipcMgt.SetLvar("R_SIDE_Oxy_main_vlv", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("R_SIDE_Oxy_main_vlv") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1 && MainWindow.acftLndgGear.Value > 16000)
                            {
                                FsuipcMgt.SetLvar("R_SIDE_Oxy_main_vlv", 1);

                            }
                            break;
                    }
                    break;

                #endregion

                #region Barometric Selector

                // The baro selector LVar takes 0 for IN and 1 for HPA.
                case "BARO_SELECTOR":

                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2)
                            {
                                // Exactly 0 means IN is selected.
                                if (FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 0);
                            }

                            break;
                        case "HPA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 1);
                            }
                            break;


                    }
                    break;
                #endregion

                #region Chocks

                // Chocks take 0 for REMOVED and 1 for SET, and any non-zero value passes the SET
                // check.
                case "CHOCKS":

                    switch (value)
                    {
                        case "REMOVED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("EXT_Chocks") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                                if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("EXT_Chocks", 0);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("EXT_Chocks") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("EXT_Chocks", 1);
                            }
                            break;
                    }
                    break;

                    #endregion
            }

        }

        #region Profiles


        /// <summary>
        /// Returns the catalogue of items and values a profile can choose from, as one string.
        /// </summary>
        public static string ProfileOptions()
        {

            // One record per line, with fields split by semicolons: item name, comma-separated
            // allowed values, then Yes or No. Lines are joined with \n, and the last record has no
            // trailing newline. Names here are in mixed case, while FlowAndChecklistActions
            // matches upper-case text.
            string system_options = "Batteries;Off,On;Yes\n" +

                                    "External_Power;Off,On,Disconnected;Yes\n" +

                                    "Ground_Power_Unit;Off,On,Disconnected;Yes\n" +

                                    "Brake_Fan;Off,On,Auto;Yes\n" +

                                    "A_P_U;Off,On;Yes\n" +

                                    "A_P_U_Generator;Off,On;Yes\n" +

                                    "Pressurization;Checked,Set;No\n" +

                                    "Start_Select;1,2,Off,3,4;Yes\n" +

                                    "Start_Power;Ext_DC,Norm,Cold,Set;Yes\n" +

                                    "Start_Master;Off,On;Yes\n" +

                                    "Engine_Start_Switches;Off,On;Yes\n" +

                                    "Start_Engine;Start,Run,Motor;Yes\n" +

                                    "Air_Supply_Eng;Off,On;Yes\n" +

                                    "Air_Supply_APU;Off,On;Yes\n" +

                                    "Wipers;Off,Int,High;Yes\n" +

                                    "Seatbelt_Signs;Off,On;Yes\n" +

                                    "AC_Bus_Ties;Auto,Open;Yes\n" +

                                    "DC_Bus_Ties;Auto,Open;Yes\n" +

                                    "Generators;Stby_Arm,Stby_Off,Stby_On,Off,On,Reset;Yes\n" +

                                    "Fuel_Pumps;Off,On;Yes\n" +

                                    "DC_Pump;Off,On,Batt;Yes\n" +

                                    "Hydraulic_Pumps;On,Off,PTU_On,PTU_Off;Yes\n" +

                                    "Stby_Inv;Off,On,Arm;Yes\n" +

                                    "Galley_Power;On,Shed;Yes\n" +

                                    "Packs;Off,On,Set;Yes\n" +

                                    "Emergency_Exit;Off,Arm,On;Yes\n" +

                                    "Yaw_Damper_Master;Off,On;Yes\n" +

                                    "Avionics;Off,On;Yes\n" +

                                    "Anti_Skid;Off,On;Yes\n" +

                                    "Lift_Spoilers;Off,On;Yes\n" +

                                    "Wing_Anti_Ice;Off,On,Set;Yes\n" +

                                    "Engine_Anti_Ice;Off,On,Set;Yes\n" +

                                    "Window_Heat;Off,On;Yes\n" +

                                    "Pitot_Heat;Off,On;Yes\n" +

                                    "Ice_Detect;Off,On;Yes\n" +

                                    "Weather_Radar;Off,On;Yes\n" +

                                    "Transponder;STBY,ALT_OFF,XPNDR,TA,TA_RA,ABV,BLW;Yes\n" +

                                    "Transponder_Sel;One,Two;Yes\n" +

                                    "Parking_Brake;On,Off;Yes\n" +

                                    "Flaps;Up,Down,Set;Yes\n" +

                                    "Spoilers;In,Out,Lift;Yes\n" +

                                    "Speed_Brake;In,Out,Lift;Yes\n" +

                                    "Throttles;Off,On,Max,1_ON,2_ON,3_ON,4_ON;Yes\n" +

                                    "Radios;Off,On;Yes\n" +

                                    "Battery_Test;Test,Completed;Yes\n" +

                                    "MWS_Test;Test,Completed;Yes\n" +

                                    "TMS_Test;Test,Completed;Yes\n" +

                                    "Hydraulic_Test;Test,Completed;Yes\n" +

                                    "Lights_Test;Test,Completed;Yes\n" +

                                    "Overspeed_Test;Test,Completed;Yes\n" +

                                    "Fire_Test;Test,Completed;Yes\n" +

                                    "Stall_Warning_Test;Test,Completed;Yes\n" +

                                    "Thrust_Mode;TO,MCT,TGT,DESC,SYNC,PWR,SET;Yes\n" +

                                    "Gear;Up,Down;Yes\n" +

                                    "Warnings;Clear;Yes\n" +

                                    "AutoPilot;Off,On;Yes\n" +

                                    "Yaw_Damper;Off,On;Yes\n" +

                                    "Altitude;Set,On,Off,Readback;Yes\n" +

                                    "Heading;Set,On,Off,Readback;Yes\n" +

                                    "Airspeed;Set,On,Off,Readback;Yes\n" +

                                    "Flight_Directors;Off,On;Yes\n" +

                                    "Nav_Lights;Off,On;Yes\n" +

                                    "Strobe_Lights;Off,On;Yes\n" +

                                    "Beacon_Lights;Off,On;Yes\n" +

                                    "Landing_Lights;Off,On,Taxi;Yes\n" +

                                    "Logo_Lights;Off,On,Set;Yes\n" +

                                    "Wing_Lights;Off,On,Set;Yes\n" +

                                    "Storm_Lights;Off,On,Set;Yes\n" +

                                    "Instrument_Brightness;Low,Med,High,Max;Yes\n" +

                                    "Doors;FWD_PAX_OPEN,FWD_PAX_CLOSED,AFT_PAX_OPEN,AFT_PAX_CLOSED,FWD_CARGO_OPEN,FWD_CARGO_CLOSED,AFT_CARGO_OPEN,AFT_CARGO_CLOSED;Yes\n" +

                                    "Oxygen_Main_Supply_Lights;Off,On;Yes\n" +

                                    "Baro_Selector;IN,HPA;Yes\n" +

                                    "Chocks;Set,Removed;Yes";
            return system_options;
        }


        /// <summary>
        /// Builds the default procedure script for this aircraft, shaped by the user's answers to
        /// up to six yes/no prompts, and returns it without saving it. The base text is edited by
        /// string replacement, so every pattern below must match a record in it character for
        /// character.
        /// </summary>
        public static string WriteProfile()
        {
            // Each prompt is shown in turn and its answer is kept. The later prompts depend on
            // earlier answers.
            bool crewCoOrd = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" +Environment.NewLine+ Environment.NewLine + "If you select yes, you will have more duties to perform.",  "FSFO Confirm");
            bool safetyMessage = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?",  "FSFO Confirm");
            bool brief = Utility.YesorNoMessage("Do you want to include departure and approach briefings?",  "FSFO Confirm");
            bool groundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?",  "FSFO Confirm");
            // Both start as false, so when an earlier answer skips their prompts, the branches
            // below treat them as no.
            bool gsx = false;
            bool hideMenu = false;

            if (groundServices)
            {
                // The ground-service provider question is asked only after a yes to ground
                // services, and the menu question only after a yes to this one.
                gsx = Utility.YesorNoMessage("Do you want to use GSX ground services?",  "FSFO Confirm");

                if (gsx)
                {
                    hideMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?",  "FSFO Confirm");
                }
            }

            // After two header lines, each record reads segment;part;item;value. Segments run from
            // 1 to 13, plus 100, and the part is always 1 or 2, the same two numbers
            // FlowAndChecklistActions takes as flowChk. Segment 100 repeats segment 1 from
            // Walk_Around onward. Several items, such as Standby, Capt_Actions and Walk_Around,
            // have no case in FlowAndChecklistActions, whose switch passes over any name it does
            // not list.
            string bae146Flow = "type;BOEING;;\n" +
                                    "user;;;\n" +
                                    "1;1;GSX_Menu;HIDE\n" +
                                    "1;1;Jetway_Connect;MSFS\n" +
                                    "1;1;DOORS;FWD_PAX_OPEN\n" +
                                    "1;1;Wipers;OFF\n" +
                                    "1;1;Weather_Radar;OFF\n" +
                                    "1;1;Transponder_Sel;ONE\n" +
                                    "1;1;Transponder;STBY\n" +
                                    "1;1;Parking_Brake;ON\n" +
                                    "1;1;Speed_Brake;IN\n" +
                                    "1;1;Gear;UP\n" +
                                    "1;1;Flaps;UP\n" +  
                                    "1;1;Throttles;OFF\n" +
                                    "1;1;Batteries;ON\n" +
                                    "1;1;Standby;5\n" +
                                    "1;1;Battery_Test;TEST\n" +
                                    "1;1;Storm_Lights;SET\n" +
                                    "1;1;Ground_Power_Unit;ON\n" +
                                    "1;1;Instrument_Brightness;HIGH\n" +
                                    "1;1;Nav_Lights;ON\n" +
                                    "1;1;Seatbelt_Signs;ON\n" +
                                    "1;1;Emergency_Exit;ARM\n" +
                                    "1;1;Yaw_Damper_Master;ON\n" +
                                    "1;1;Avionics;ON\n" +
                                    "1;1;Anti_Skid;ON\n" +
                                    "1;1;Lift_Spoilers;ON\n" +
                                    "1;1;AC_Bus_Ties;AUTO\n" +
                                    "1;1;DC_Bus_Ties;AUTO\n" +
                                    "1;1;Stby_Inv;ARM\n" +
                                    "1;1;Galley_Power;ON\n" +
                                    "1;1;Generators;STBY_ARM\n" +
                                    "1;1;Generators;OFF\n" +
                                    "1;1;Packs;ON\n" +
                                    "1;1;MWS_Test;TEST\n" +
                                    "1;1;Overspeed_Test;TEST\n" +
                                    "1;1;Fire_Test;TEST\n" +
                                    "1;1;Warnings;Clear\n" +
                                    "1;1;Stall_Warning_Test;TEST\n" +
                                    "1;1;TMS_Test;TEST\n" +
                                    "1;1;Hydraulic_Test;TEST\n" +
                                    "1;1;Lights_Test;TEST\n" +
                                    "1;1;Warnings;Clear\n" +
                                    "1;1;Yaw_Damper;ON\n" +
                                    "1;1;Oxygen_Main_Supply;ON\n" +
                                    "1;1;Hydraulic_Pumps;OFF\n" +
                                    "1;1;Fuel_Pumps;OFF\n" +
                                    "1;1;Engine_Anti_Ice;OFF\n" +
                                    "1;1;Wing_Anti_Ice;OFF\n" +
                                    "1;1;Ice_Detect;ON\n" +
                                    "1;1;Radios;ON\n" +
                                    "1;1;Walk_Around;MED\n" +
                                    "1;1;Boarding_Music;START\n" +
                                    "1;1;Boarding;MSFS\n" +
                                    "1;1;Baro_Selector;IN\n" +
                                    "1;1;Altimeters;SET\n" +
                                    "1;1;Airspeed;SET\n" +
                                    "1;1;Heading;SET\n" +
                                    "1;1;Altitude;SET\n" +
                                    "1;1;Flight_Directors;ON\n" +
                                    "1;1;Thrust_Mode;SET\n" +
                                    "1;1;Warnings;CLEAR\n" +
                                    "1;1;Departure_Briefing;READBACK\n" +
                                    "1;1;Wait_For_System;SEATBELT_ON\n" +
                                    "1;1;Wait_For_Checklist;ASK\n" +
                                    "1;1;Capt_Actions;GET ATIS INFO\n" +
                                    "1;1;Capt_Actions;IFR CLEARANCE\n" +
                                    "1;1;Capt_Actions;PROGRAM FMC\n" +
                                    "1;2;Parking_Brake;ON\n" +
                                    "1;2;Hydraulic_Pumps;OFF\n" +
                                    "1;2;Fuel_Pumps;OFF\n" +
                                    "1;2;Pressurization;AUTO\n" +
                                    "1;2;Nav_Lights;ON\n" +
                                    "1;2;Fuel;READBACK\n" +
                                    "1;2;Altimeters;READBACK\n" +
                                    "2;1;Jetway_Disconnect;MSFS\n" +
                                    "2;1;Boarding_Music;STOP\n" +
                                    "2;1;Loadsheet;CONFIRM\n" +
                                    "2;1;Safety_Message;PLAY\n" +
                                    "2;1;A_P_U;ON\n" +
                                    "2;1;Packs;OFF\n" +
                                    "2;1;Air_Supply_Eng;OFF\n" +
                                    "2;1;Fuel_Pumps;ON\n" +
                                    "2;1;Engine_Anti_Ice;SET\n" +
                                    "2;1;Seatbelt_Signs;ON\n" +
                                    "2;1;Beacon_Lights;ON\n" +
                                    "2;1;Transponder;TA_RA\n" +
                                    "2;1;Warnings;CLEAR\n" +
                                    "2;1;Chocks;REMOVED\n" +
                                    "2;1;Capt_Actions;TAXI CLEARANCE\n" +
                                    "2;1;Capt_Actions;START ACARS\n" +
                                    "2;1;GSX_Menu;UNHIDE\n" +
                                    "2;1;Pushback;GSX\n" +
                                    "2;2;Beacon_Lights;ON\n" +
                                    "2;2;Packs;OFF\n" +
                                    "2;2;Anti_Ice;SET\n" +
                                    "2;2;Fuel;READBACK\n" +
                                    "2;2;Takeoff_Speeds;READBACK\n" +
                                    "2;2;Seatbelt_Signs;ON\n" +
                                    "3;1;Start_Power;NORM\n" +
                                    "3;1;Start_Master;ON\n" +
                                    "3;1;Start_Select;4\n" +
                                    "3;1;Start_Engine;START\n" +
                                    "3;1;Throttles;4_ON\n" +
                                    "3;1;Start_Select;3\n" +
                                    "3;1;Start_Engine;START\n" +
                                    "3;1;Throttles;3_ON\n" +
                                    "3;1;Start_Select;2\n" +
                                    "3;1;Start_Engine;START\n" +
                                    "3;1;Throttles;2_ON\n" +
                                    "3;1;Start_Select;1\n" +
                                    "3;1;Start_Engine;START\n" +
                                    "3;1;Throttles;1_ON\n" +
                                    "3;1;Standby;45\n" +
                                    "4;1;GSX_Menu;HIDE\n" +
                                    "4;1;Confirm_Engine_Start;MSFS\n" +
                                    "4;1;Start_Power;NORM\n" +
                                    "4;1;Start_Master;OFF\n" +
                                    "4;1;Start_Select;OFF\n" +
                                    "4;1;Generators;ON\n" +
                                    "4;1;A_P_U;OFF\n" +
                                    "4;1;A_P_U_Generator;OFF\n" +
                                    "4;1;Air_Supply_APU;OFF\n" +
                                    "4;1;Wing_Anti_Ice;SET\n" +
                                    "4;1;Engine_Anti_Ice;SET\n" +
                                    "4;1;Window_Heat;ON\n" +
                                    "4;1;Pitot_Heat;ON\n" +
                                    "4;1;Packs;ON\n" +
                                    "4;1;Air_Supply_Eng;OFF\n" +
                                    "4;1;Brake_Fan;AUTO\n" +
                                    "4;1;Hydraulic_Pumps;ON\n" +
                                    "4;1;Landing_Lights;TAXI\n" +
                                    "4;1;Logo_Lights;SET\n" +
                                    "4;1;Storm_Lights;OFF\n" +
                                    "4;1;Capt_Actions;SET TRIM\n" +
                                    "4;1;Capt_Actions;GET TAXI CLEARANCE\n" +
                                    "5;1;Thrust_Mode;PWR\n" +
                                    "5;1;Flaps;SET\n" +
                                    "5;2;Engine_Start_Switches;OFF\n" +
                                    "5;2;Anti_Ice;SET\n" +
                                    "5;2;Generators;ON\n" +
                                    "5;2;Hydraulic_Pumps;ON\n" +
                                    "5;2;A_P_U;OFF\n" +
                                    "5;2;Packs;ON\n" +
                                    "5;2;Flight_Control_Test;CHECKED\n" +
                                    "6;1;Packs;SET\n" +
                                    "6;1;Landing_Lights;ON\n" +
                                    "6;1;Strobe_Lights;ON\n" +  
                                    "6;1;Thrust_Mode;TO\n" +
                                    "6;1;Weather_Radar;ON\n" +  
                                    "6;2;Flaps;SET\n" +
                                    "6;2;Trim;SET\n" +
                                    "6;2;Transponder;TA_RA\n" +
                                    "7;1;Packs;ON\n" +
                                    "7;1;Air_Supply_Eng;ON\n" +
                                    "7;1;Hydraulic_Pumps;PTU_OFF\n" +
                                    "7;2;Gear;UP\n" +
                                    "7;2;Flaps;UP\n" +
                                    "8;1;Hydraulic_Pumps;PTU_ON\n" +
                                    "8;1;Air_Supply_Eng;OFF\n" +
                                    "8;1;Thrust_Mode;DESC\n" +
                                    "8;1;I_L_S_Frequencies;SET\n" +
                                    "8;1;Approach_Briefing;READBACK\n" +
                                    "8;2;Pressurization;SET\n" +
                                    "8;2;Landing_Data;READBACK\n" +
                                    "8;2;Approach_Briefing;COMPLETED\n" +
                                    "9;1;Altimeters;SET\n" +
                                    "9;2;Altimeters;READBACK\n" +
                                    "10;1;Altimeters;SET\n" +
                                    "10;2;Cabin_Crew;NOTIFIED\n" +
                                    "10;2;Gear;DOWN\n" +
                                    "10;2;Flaps;SET\n" +
                                    "11;1;Landing_Lights;TAXI\n" +
                                    "11;1;Strobe_Lights;OFF\n" +
                                    "11;1;Engine_Anti_Ice;OFF\n" +
                                    "11;1;Wing_Anti_Ice;OFF\n" +
                                    "11;1;A_P_U;ON\n" +
                                    "11;1;Flight_Directors;OFF\n" +
                                    "11;1;Thrust_Mode;PWR\n" +
                                    "11;1;Flaps;UP\n" +
                                    "11;1;Spoilers;IN\n" +
                                    "11;1;Transponder;STBY\n" +
                                    "11;1;Weather_Radar;OFF\n" +
                                    "11;1;Warnings;Clear\n" +
                                    "12;1;Landing_Lights;OFF\n" +
                                    "12;1;Storm_Lights;SET\n" +
                                    "12;1;Parking_Brake;ON\n" +
                                    "12;1;Hydraulic_Pumps;OFF\n" +
                                    "12;1;A_P_U_Generator;ON\n" +
                                    "12;1;Generators;RESET\n" +
                                    "12;1;Throttles;OFF\n" +
                                    "12;1;Wait_For_System;ENG_OFF\n" +
                                    "12;1;Warnings;Clear\n" +
                                    "12;1;Standby;5\n" +
                                    "12;1;Chocks;SET\n" +
                                    "12;1;Jetway_Connect;MSFS\n" +
                                    "12;1;Storm_Lights;SET\n" +
                                    "12;1;Beacon_Lights;OFF\n" +
                                    "12;1;Wing_Lights;OFF\n" +
                                    "12;1;Logo_Lights;OFF\n" +
                                    "12;1;Seatbelt_Signs;OFF\n" +
                                    "12;1;Fuel_Pumps;OFF\n" +
                                    "12;1;Window_Heat;OFF\n" +
                                    "12;1;Pitot_Heat;OFF\n" +
                                    "12;1;Transponder;STBY\n" +
                                    "12;1;Warnings;Clear\n" +
                                    "12;1;Wait_For_System;SEATBELT_OFF\n" +
                                    "12;1;Deboarding;MSFS\n" +
                                    "12;2;Parking_Brake;ON\n" +
                                    "12;2;Flaps;UP\n" +
                                    "12;2;Hydraulic_Pumps;OFF\n" +
                                    "12;2;Generators;OFF\n" +
                                    "12;2;Throttles;OFF\n" +
                                    "12;2;Seatbelt_Signs;OFF\n" +
                                    "12;2;Lights;OFF\n" +
                                    "12;2;Fuel_Pumps;OFF\n" +
                                    "12;2;Engine_Anti_Ice;OFF\n" +
                                    "12;2;Wing_Anti_Ice;OFF\n" +
                                    "13;2;Takeoff_Runway;CHECKED\n" +
                                    "13;2;Flaps;SET\n" +
                                    "13;2;Takeoff_Speeds;READBACK\n" +
                                    "13;2;Altitude;READBACK\n" +
                                    "100;1;Walk_Around;MED\n" +
                                    "100;1;Boarding_Music;START\n" +
                                    "100;1;Boarding;MSFS\n" +
                                    "100;1;Baro_Selector;IN\n" +
                                    "100;1;Altimeters;SET\n" +
                                    "100;1;Airspeed;SET\n" +
                                    "100;1;Heading;SET\n" +
                                    "100;1;Altitude;SET\n" +
                                    "100;1;Flight_Directors;ON\n" +
                                    "100;1;Thrust_Mode;SET\n" +
                                    "100;1;Warnings;CLEAR\n" +
                                    "100;1;Departure_Briefing;READBACK\n" +
                                    "100;1;Wait_For_System;SEATBELT_ON\n" +
                                    "100;1;Wait_For_Checklist;ASK\n" +
                                    "100;1;Capt_Actions;GET ATIS INFO\n" +
                                    "100;1;Capt_Actions;IFR CLEARANCE\n" +
                                    "100;1;Capt_Actions;PROGRAM FMC\n" +
                                    "100;2;Parking_Brake;ON\n" +
                                    "100;2;Hydraulic_Pumps;OFF\n" +
                                    "100;2;Fuel_Pumps;OFF\n" +
                                    "100;2;Pressurization;AUTO\n" +
                                    "100;2;Nav_Lights;ON\n" +
                                    "100;2;Fuel;READBACK\n" +
                                    "100;2;Altimeters;READBACK";

            // Hands chosen first officer items to the captain by swapping each one for a
            // Capt_Actions record with the same segment and part. Replace changes every match, but
            // each pattern here occurs once. A pattern starting 1;1; would also match inside a
            // record starting 11;1;, and none of these patterns has such a twin.
            if (crewCoOrd)
            {
                bae146Flow = bae146Flow.Replace("1;1;Walk_Around;MED", "1;1;Capt_Actions;WALKAROUND COMPLETE");

                bae146Flow = bae146Flow.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGNS ON");

                bae146Flow = bae146Flow.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");

                // Only the segment 5 flap item is handed over. The flap items in 6;2, 10;2 and
                // 13;2 stay with the first officer.
                bae146Flow = bae146Flow.Replace("5;1;Flaps;SET", "5;1;Capt_Actions;FLAPS SET (CALL/VERIFY)");

                bae146Flow = bae146Flow.Replace("4;1;Landing_Lights;TAXI", "4;1;Capt_Actions;TAXI LIGHTS ON");

                bae146Flow = bae146Flow.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");

                // Segment 11 has its own taxi light record, so it needs its own pattern; the 4;1
                // swap does not touch it.
                bae146Flow = bae146Flow.Replace("11;1;Landing_Lights;TAXI", "11;1;Capt_Actions;TAXI LIGHTS ON");

                bae146Flow = bae146Flow.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBES OFF");

                bae146Flow = bae146Flow.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");

                bae146Flow = bae146Flow.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGNS OFF");

                // Segment 100 gets the same walkaround swap as segment 1, plus a departure
                // briefing swap that segment 1 does not get.
                bae146Flow = bae146Flow.Replace("100;1;Walk_Around;MED", "100;1;Capt_Actions;WALKAROUND COMPLETE");

                bae146Flow = bae146Flow.Replace("100;1;Departure_Briefing;READBACK", "100;1;Capt_Actions;DEPARTURE BRIEFING");

            }

            // Removal patterns end in \n so the whole line disappears. This block runs after the
            // crew swaps, so when both apply, the segment 100 departure briefing has already
            // become a Capt_Actions record and stays, while the segment 1 briefing is removed.
            if (!brief)
            {
                // Each briefing record is removed in its own segment, including the copy in
                // segment 100.
                bae146Flow = bae146Flow.Replace("1;1;Departure_Briefing;READBACK\n", "");
                bae146Flow = bae146Flow.Replace("8;1;Approach_Briefing;READBACK\n", "");
                bae146Flow = bae146Flow.Replace("8;2;Approach_Briefing;COMPLETED\n", "");
                bae146Flow = bae146Flow.Replace("100;1;Departure_Briefing;READBACK\n", "");
            }
             
            // Declining removes both boarding music starts, the music stop and the safety message.
            if (!safetyMessage)
            {
                bae146Flow = bae146Flow.Replace("1;1;Boarding_Music;START\n", "");
                bae146Flow = bae146Flow.Replace("100;1;Boarding_Music;START\n", "");
                bae146Flow = bae146Flow.Replace("2;1;Safety_Message;PLAY\n", "");
                bae146Flow = bae146Flow.Replace("2;1;Boarding_Music;STOP\n", "");
            }

            // There are three outcomes. With the provider, its menu records are kept or dropped as
            // the user chose. With the simulator's own services, only provider-specific records
            // are removed. With no ground services, every service record is removed.
            if (groundServices)
            {
                if (gsx)
                {
                    // Each simulator service token becomes the provider token in the same record,
                    // covering both Jetway_Connect records and both Boarding records.
                    bae146Flow = bae146Flow.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");

                    bae146Flow = bae146Flow.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");

                    // Segment 100 repeats the boarding item, so it is swapped separately.
                    bae146Flow = bae146Flow.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");

                    bae146Flow = bae146Flow.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");

                    bae146Flow = bae146Flow.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");

                    bae146Flow = bae146Flow.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");

                    bae146Flow = bae146Flow.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // The hide and unhide records are kept only when the user asked to hide the
                    // menu.
                    if (!hideMenu)
                    {
                        // Removes both HIDE records, in segments 1 and 4, and the UNHIDE record in
                        // segment 2.
                        bae146Flow = bae146Flow.Replace("1;1;GSX_Menu;HIDE\n", "");

                        bae146Flow = bae146Flow.Replace("4;1;GSX_Menu;HIDE\n", "");

                        bae146Flow = bae146Flow.Replace("2;1;GSX_Menu;UNHIDE\n", "");

                    }
                }
                else
                {
                    // Keeps the simulator's service records and drops only the menu and pushback
                    // records that belong to the provider.
                    bae146Flow = bae146Flow.Replace("1;1;GSX_Menu;HIDE\n", "");
                    bae146Flow = bae146Flow.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    bae146Flow = bae146Flow.Replace("2;1;Pushback;GSX\n", "");
                    bae146Flow = bae146Flow.Replace("4;1;GSX_Menu;HIDE\n", "");
                }
            }
            else
            {
                // Removes every service record, including the engine start confirmation.
                // Boarding_Music, Safety_Message and Walk_Around records are left to their own
                // answers.
                bae146Flow = bae146Flow.Replace("1;1;GSX_Menu;HIDE\n", "");
                // Jetway_Connect is removed from segments 1 and 12, and Jetway_Disconnect from
                // segment 2.
                bae146Flow = bae146Flow.Replace("1;1;Jetway_Connect;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("1;1;Boarding;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("100;1;Boarding;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("2;1;Jetway_Disconnect;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                bae146Flow = bae146Flow.Replace("2;1;Pushback;GSX\n", "");
                bae146Flow = bae146Flow.Replace("4;1;GSX_Menu;HIDE\n", "");
                bae146Flow = bae146Flow.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("12;1;Jetway_Connect;MSFS\n", "");
                bae146Flow = bae146Flow.Replace("12;1;Deboarding;MSFS\n", "");
            }

            // Returned as text. The last record has no trailing \n, so a removal pattern aimed at
            // it would have to leave the newline out.
            return bae146Flow;
        }

        #endregion
    }
}
