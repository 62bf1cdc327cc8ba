/*
 * Turns a cockpit system name and a wanted position into FSUIPC reads and writes of the add-on's
 * local variables (Lvars) and simulator controls. SendACARSCommand is the single entry point, and
 * its flowChk argument (passed on by FlowAndChecklistActions) picks its mode. With 2 it only reads
 * a control and sets CheckListAndFlows._isCheckListItemSet when the control already matches. With
 * 1 it sends trigger codes to move the control, usually after reading the position Lvar so that
 * nothing is sent for a control already in place. Longer jobs, such as power-up, APU start and FMC
 * programming, chain spoken requests, delays and WaitForAction prompts, and use flight-plan data,
 * user settings and MainWindow state values. Because the method awaits its own delays and sounds,
 * a caller that awaits it gets control back only when the whole sequence has run.
 */
using FSFO_V6.Classes;
using MySql.Data.MySqlClient;
using System;
using System.Threading.Tasks;
using static FSFO_V6.MainWindow;

namespace FSFO_V6.Aircraft
{
    internal partial class IFLY_B737
    {
        /// <summary>
        /// Raw control numbers are cast to FSUIPC.FsControl so FSUIPCConnection.SendControlToFS
        /// accepts them. Only GEAR uses the gear pair, only FLAPS uses the flap pair, and only
        /// SPEED_BRAKE uses the three spoiler controls. Every other system here goes through Lvars
        /// instead.
        /// </summary>
        private const FSUIPC.FsControl GearUpControl = (FSUIPC.FsControl)66079;
        private const FSUIPC.FsControl GearDownControl = (FSUIPC.FsControl)66080;
        /// <summary>
        /// FLAPS sends both flap controls with a parameter of 0. GEAR and two of the spoiler
        /// controls send a parameter of 1.
        /// </summary>
        private const FSUIPC.FsControl FlapsUpControl = (FSUIPC.FsControl)65595;
        private const FSUIPC.FsControl FlapsDownControl = (FSUIPC.FsControl)65603;
        /// <summary>
        /// SPEED_BRAKE sends SpoilersOffControl and SpoilersArmControl with parameter 1 and
        /// SpoilersDisarmControl with parameter 0.
        /// </summary>
        private const FSUIPC.FsControl SpoilersOffControl = (FSUIPC.FsControl)66065;
        private const FSUIPC.FsControl SpoilersArmControl = (FSUIPC.FsControl)66066;
        private const FSUIPC.FsControl SpoilersDisarmControl = (FSUIPC.FsControl)66067;

        /**
 * Sends Fsuipc Lvars for replicating switch function in the sim
 * messaged sent via "ACARS" function
 * message are sent in two parts first switch a ( note, knob b ) is used to specify course of action and switch c ( note, knob d ) used to specify aircraft item (as per state or detent reference)
 *
 * @param   string   @system   system
 * @param   string   @value    value
 *
 * @return  void
 */
        public async static Task SendACARSCommand(string system, string value, int flowChk)
        {
            // Dispatches first on the system name, then on the wanted value. In checklist mode
            // (flowChk 2) a case sets _isCheckListItemSet to true only when the Lvars read the
            // wanted position. This method only ever assigns true and never clears the flag, so
            // after a failed check the flag keeps whatever value it held before the call. In flow
            // mode (flowChk 1) the case moves the control. A system or value that matches no case
            // falls through and changes nothing.
            switch (system)
            {
                /**
 * Battery
 *
 * @var     var  Battery
 */
                case "BATTERY":
                    // Both ON and OFF send the same trigger code 60 with parameter 1 to move the
                    // battery switch. The switch Lvar, read just before, therefore decides whether
                    // that code is sent at all.
                    switch (value)
                    {
                        // Any flowChk other than 1 or 2 does nothing in this case. That is true of
                        // most cases below, which test flowChk for 2 and then for 1 with else-if.
                        case "OFF":
                            // The checklist passes only when VC_Battery_SW_VAL reads exactly 0.
                            // Any other reading leaves the flag untouched.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // When the cover Lvar reads 0, code 60 is first sent with
                                // parameter 0, followed by a 500 ms pause. The pause lets that
                                // step settle before the switch is read and pressed.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_Cover_VAL") == 0)
                                {
                                    Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 60, 0);
                                    await Task.Delay(500);
                                }
                                // The switch is pressed only if it still reads above 0 after the
                                // cover step. A reading of 0 means it is already off, and nothing
                                // more is sent.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 60, 1);
                            }
                            break;
                        // Mirrors OFF: the checklist passes on any switch reading above 0, not
                        // just one particular detent.
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Same cover step as OFF: code 60 with parameter 0 and a 500 ms
                                // wait whenever the cover Lvar reads 0.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_Cover_VAL") == 0)
                                {
                                    Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 60, 0);
                                    await Task.Delay(500);
                                }

                                // The press is sent only from a reading of 0, the opposite test to
                                // OFF. A switch already on is left alone.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Battery_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 60, 1);
                            }
                            break;
                    }
                    break;
            /**
 * External Power
 *
 * @var     int  External Power

 */
                case "EXTERNAL_POWER":
                // EXTERNAL_POWER and GROUND_POWER_UNIT share one body, so either name reaches the
                // same REMOVED, OFF and ON branches.
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        // REMOVED reads the ground-power-available light Lvar. OFF and ON read the
                        // AC power Lvar instead, so the two kinds of item check different things.
                        case "REMOVED":
                            // The checklist passes when the available light reads 0. The flow acts
                            // only while the light reads above 0, and it does not switch anything
                            // itself: it asks aloud and shows a prompt.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") > 0)
                            {
                                // PlaySoundHelper is awaited, so the prompt below is raised only
                                // after the task it returns has completed.
                                await Classes.SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav", 0, "Can you ask the ground crew to disconnect the G P U");
                                // Shows a 180-count prompt with action number 3. The prompt text
                                // tells the user where the ground crew controls are on the EFB.
                                WaitForAction(180, "Remove GPU and Chocks via EFB > SYSTEM PAGE > GROUND SUPPORT PAGE", 3);
                            }
                            break;
                        case "OFF":
                            // OFF and ON both judge by iFly737MAX_Sound_ACPower_VAL. A reading of
                            // 0 passes OFF, and any reading above 0 passes ON.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") > 0)
                                Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 17, 1);
                            break;
                        case "ON":
                            // ON in a flow runs three checks in a row. Each one rereads its Lvar,
                            // so when an earlier step changes the state, the next step sees the
                            // new value.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Step one: when no ground power is available (light reading 0),
                                // the first officer asks for the unit and shows a 180-count prompt
                                // with action 1.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") == 0)
                                {
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "Can you ask the ground crew to connect the G P U");
                                    WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > SYSTEM PAGE", 1);
                                }
                                // Step two: with the available light above 0, code 18 is sent with
                                // parameter 0, followed by a ten-count power-up prompt.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") > 0)
                                {
                                    Classes.FsuipcMgt.SetLvar("VC_Electrical_trigger_VAL", 18, 0);                                                                // Turn On
                                    WaitForAction(10, "secs for power up");
                                }
                                // Step three: if AC power still reads 0, the first officer reports
                                // the failure and shows a 360-count prompt with action 2 asking
                                // for the APU or GPU. For example, if the light stays at 0 after
                                // the first prompt, step two is skipped and this step follows
                                // straight away.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") == 0)
                                {
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * APU
 *
 * @var     var  APU
 */
                case "A_P_U":
                    // The APU N1 Lvar is compared with 50 to tell running from not running in both
                    // modes. A reading of 30 passes the OFF check, and 70 passes ON. Exactly 50
                    // passes neither check and starts neither flow action.
                    switch (value)
                    {
                        case "OFF":
                            // The checklist reading must be strictly below 50.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") < 50)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") > 50)
                            {
                                // The flow acts only above 50. It sends code 7 twice with 250 ms
                                // between the sends.
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 7, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "ON":
                            // This is a plain if rather than else-if. Since flowChk holds one
                            // value at a time, the flow block below still cannot run in the same
                            // call as this check.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") > 50)
                                CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // When either engine combustion flag reads above 0, the APU is
                                // only started. No spool wait, generator switching or prompt
                                // follows in that branch.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // The start is skipped when N1 is already 50 or more, so an
                                    // APU that is running gets no more presses.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") < 50)
                                    {
                                        // Code 8 is sent four times, 50 ms apart. The branch with
                                        // the engines stopped uses the same burst.
                                        for (int i = 0; i < 4; ++i)
                                        {
                                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 8, 0);
                                            await Task.Delay(50);
                                        }
                                    }
                                }
                                else if (FSUIPC.FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") < 50)
                                {
                                    for (int i = 0; i < 4; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 8, 0);
                                        await Task.Delay(50);
                                    }
                                    // Shows a 120-count spool prompt with action 4. The generator
                                    // light is read only afterwards.
                                    WaitForAction(120, "secs for APU to SPOOL", 4);

                                    // A generator off-bus light reading above 2 counts as ready.
                                    // Codes 26 and 28 are then sent, the same pair that
                                    // A_P_U_GENERATOR ON uses.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_APU_GEN_OFF_BUS_LIGHT_VAL") > 2)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 26, 1);
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 28, 1);
                                    }
                                    else
                                    {
                                        // Otherwise the first officer asks for an APU check and
                                        // shows a 240-count prompt, again with action 4, followed
                                        // by a five-count standby. The generator is not connected
                                        // on this path.
                                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                        WaitForAction(240, "Start APU before proceeding", 4);
                                        WaitForAction(5, "Standby");
                                    }
                                }
                            }
                            break;
                    }
                    break;
            // A P U GENERATOR
                case "A_P_U_GENERATOR":
                    // In checklist mode both values pass without reading any Lvar at all.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                // Codes 25 and 27 switch the APU generator off. ON uses 26 and 28
                                // instead. The codes are sent without reading any switch first.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 25, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 27, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_APU_GEN_OFF_BUS_LIGHT_VAL") > 2)
                            {
                                // The ON codes are sent only when the off-bus light reads above 2,
                                // the same readiness test the APU ON flow applies.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 26, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 28, 1);
                            }
                            break;
                    }
                    break;
            /**
 * GENERATORS
 *
 * @var     var  GENERATORS
 */
                case "GENERATORS":
                    // Both engine generator switches must agree for the checklist to pass. With
                    // one on and one off, both OFF and ON fail.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_Generator_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_Generator_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Codes 21 and 23 turn the generators off, and 22 and 24 turn them
                                // on. The codes go out without first reading the generator
                                // switches.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 21, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 23, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_Generator_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_Generator_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 22, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 24, 1);
                            }
                            break;
                    }
                    break;
            /**
 * CABIN UTIL SWITCHS
 *
 * @var     var  CABIN UTIL SWITCHS
 */
                case "CABIN_UTIL":
                    // The cabin utility switch takes code 9 for OFF and 10 for ON. The flow sends
                    // the code without reading the switch first.
                    switch (value)
                    {
                        case "OFF":
                            // A reading of 0 passes OFF, and any reading above 0 passes ON.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_CAB_UTIL_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 9, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_CAB_UTIL_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 10, 1);
                            break;
                    }
                    break;
            /**
 * IFE PASS SEAT
 *
 * @var     var  IFE PASS SEAT
 */
                case "IFE_PASS":
                    // The passenger seat switch uses codes 29 (OFF) and 30 (ON) on the same
                    // electrical trigger Lvar. They are sent without a prior read.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IFE_PASS_SEAT_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 29, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IFE_PASS_SEAT_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Electrical_trigger_VAL", 30, 1);
                            break;
                    }
                    break;
            /**
 * Yaw Damper
 *
 * @var     var  Yaw Damper
 */
                case "YAW_DAMPER":
                    // RotateLeftRightSwitch receives the position Lvar, the trigger Lvar, a
                    // trigger code and the wanted position. For the yaw damper these are code 14
                    // with position 0 for OFF and 10 for ON.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Yaw_Damper_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Yaw_Damper_SW_VAL", "VC_Flight_Control_trigger_VAL", 14, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Yaw_Damper_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Yaw_Damper_SW_VAL", "VC_Flight_Control_trigger_VAL", 14, 10);
                            break;
                    }
                    break;
            /**
 * IRS SELECTORS
 *
 * @var     var  IRS SELECTORS
 */
                case "IRS_SELECTORS":
                    // Each IRS switch uses the positions 0, 10, 20 and 30 that the OFF, ALIGN, NAV
                    // and ATT checks compare against. Both switches must read the same position
                    // for the checklist to pass.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // IRS 1 is turned with code 36 and IRS 2 with code 38. Both calls
                                // receive the same target, so the two selectors end at one
                                // position.
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_1_SW_VAL", "VC_Navigation_trigger_VAL", 36, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_2_SW_VAL", "VC_Navigation_trigger_VAL", 38, 0);
                            }
                            break;
                        case "ALIGN":
                            // ALIGN needs both switches at exactly 10. A switch at 20 fails this
                            // check even though it is above 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_1_SW_VAL", "VC_Navigation_trigger_VAL", 36, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_2_SW_VAL", "VC_Navigation_trigger_VAL", 38, 10);
                            }
                            break;
                        case "NAV":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_1_SW_VAL", "VC_Navigation_trigger_VAL", 36, 20);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_2_SW_VAL", "VC_Navigation_trigger_VAL", 38, 20);
                            }
                            break;
                        case "ATT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") == 30)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_1_SW_VAL", "VC_Navigation_trigger_VAL", 36, 30);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_IRS_2_SW_VAL", "VC_Navigation_trigger_VAL", 38, 30);
                            }
                            break;
                    }
                    break;
            /**
 * FUEL PUMPS
 *
 * @var     var  FUEL PUMPS
 */
                case "FUEL_PUMPS":
                    // Each pump pairs an even start code with the next odd stop code: left aft
                    // 6/7, left forward 8/9, centre left 2/3, centre right 4/5, right forward
                    // 10/11 and right aft 12/13.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_AFT_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_FWD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_FWD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_AFT_SW_VAL") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Each pump is stopped only if it reads above 0, so a pump already
                                // off gets no code.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_AFT_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 7, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_APU_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_FWD_SW_VAL") == 0)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 8, 1);
                                }
                                else if (FSUIPC.FSUIPCConnection.ReadLVar("VC_APU_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_FWD_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 9, 1);
                                // The centre pumps get their stop codes 3 and 5 whenever they read
                                // above 0, whatever the tank quantity. Only ON looks at the centre
                                // fuel.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 3, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 5, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_FWD_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 11, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_AFT_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 13, 1);
                            }
                            break;
                        case "ON":
                            // The ON check reads only the four wing pumps. It therefore passes
                            // whether the centre pumps are on or off, just as the flow sets them
                            // according to the centre fuel.
                            if (flowChk == 2)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_AFT_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_FWD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_FWD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_AFT_SW_VAL") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // PayloadServices is refreshed right before the tank is read, so
                                // the centre tank weight comes from this call rather than from an
                                // earlier refresh.
                                var sim = FSUIPC.FSUIPCConnection.PayloadServices;
                                sim.RefreshData();
                                // The centre tank weight in pounds decides below whether the
                                // centre pumps are started or stopped.
                                var centreTank = sim.FuelTanks[FSUIPC.FSFuelTanks.Centre_Main].WeightLbs;

                                // Each wing pump is started only if it reads 0, so a repeated flow
                                // sends nothing to pumps already running.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_AFT_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 6, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_L_FWD_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 8, 1);
                                //if fuel level is > 1000 lbs then select Fuel and balance selectors
                                if (centreTank > 1000)
                                {
                                    // Above 1000 lbs, each centre pump still at 0 gets its start
                                    // code, 2 or 4. For example, 2500 lbs with both centre pumps
                                    // off starts both.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") == 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 2, 1);
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") == 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 4, 1);
                                }
                                else //if less then turn the centre pumps off if they are on
                                {
                                    // At 1000 lbs or less, each running centre pump gets its stop
                                    // code. For example, 800 lbs with both running stops both, and
                                    // exactly 1000 lbs also lands in this branch.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") > 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 3, 1);
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") > 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 5, 1);
                                }
                                // The right pumps follow the same rule as the left: each gets its
                                // even start code only from a reading of 0.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_FWD_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 10, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_R_AFT_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 12, 1);
                            }
                            break;
                    }
                    break;
            /**
 * Equipment Cooling
 *
 * @var     var  Equipment Cooling
 */
                case "EQUIPMENT_COOLING":
                    // Equipment cooling uses position 0 for NORM and 10 for ALTN. Supply 1 is
                    // turned with code 2 and supply 2 with code 4.
                    switch (value)
                    {
                        case "NORM":
                            // NORM needs both supplies at 0. ALTN accepts any reading above 0 on
                            // each.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Equipment_Cooling_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Equipment_Cooling_2_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Equipment_Cooling_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 2, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Equipment_Cooling_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 4, 0);
                            }
                            break;
                        case "ALTN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Equipment_Cooling_1_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Equipment_Cooling_2_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Equipment_Cooling_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 2, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Equipment_Cooling_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 4, 10);
                            }
                            break;
                    }
                    break;
            /**
 * EMERGENCY EXIT
 *
 * @var     var  EMERGENCY EXIT
 */
                case "EMERGENCY_EXIT":
                    // The emergency exit light switch has the positions 0 (OFF), 10 (ARM) and 20
                    // (ON), which the three checks compare against.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Light Cover Switch Open Ensure Its Closed
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_Cover_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 13, 1);

                                // Code 13 is sent twice with parameter 0, 250 ms apart, whatever
                                // the switch reads. ARM, by contrast, reads the position before
                                // acting.
                                for (int i = 0; i < 2; ++i)
                                {
                                    // Light Switch Position Off
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 13, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "ARM":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Light Cover Switch Open Ensure Its Closed
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_Cover_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 13, 1);

                                // From OFF (0) code 12 is sent once, and from ON (20) code 13 is
                                // sent once, each with parameter 1. Any other reading, including
                                // 10, sends nothing.
                                switch (FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_VAL"))
                                {
                                    case 0: // Current position is OFF
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 12, 1);
                                        break;
                                    case 20: // Current position is ON
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 13, 1);
                                        break;
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Light Cover Switch Open Ensure Its Closed
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Emergency_Light_SW_Cover_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 13, 1);

                                // ON mirrors OFF: code 12 with parameter 0, sent twice 250 ms
                                // apart, again without reading the position.
                                for (int i = 0; i < 2; ++i)
                                {
                                    // Light Switch Position On
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 12, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * Seatbelt Signs
 *
 * @var     var  Seatbelt Signs
 */
                case "SEATBELT_SIGNS":
                    // The seat belt switch uses the positions 0 (OFF), 10 (AUTO) and 20 (ON). The
                    // ON flow sends code 16 and the OFF flow code 17, and AUTO picks whichever of
                    // the two the current end needs.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Unlike the emergency exit switch, the two presses are skipped
                                // entirely when the switch already reads 0.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != 0)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 17, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }
                            break;
                        case "AUTO":
                            // The flow branch is reached only when the switch is away from 10, so
                            // AUTO sends nothing for a switch already there.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != 10)
                            {
                                // A reading of 20 sends code 17 with parameter 1 once, and a
                                // reading of 0 sends code 16. Any other reading sends nothing.
                                switch (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL"))
                                {
                                    case 0: // Current position is OFF
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 16, 1);
                                        break;
                                    case 20: // Current position is ON
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 17, 1);
                                        break;
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != 20)
                            {
                                // Two sends of code 16 with parameter 0, 250 ms apart, are made
                                // only when the switch is not already at 20.
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 16, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * Window Wipers
 *
 * @var     var  Window Wipers
 */
                case "WIPERS":
                    // Each wiper switch has the positions 0 (PARK), 10 (INT), 20 (LOW) and 30
                    // (HIGH). The left switch is turned with code 1 and the right with code 3.
                    switch (value)
                    {
                        case "PARK":
                            // All four checks need both wipers at the exact same position.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_L_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_R_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 0);
                            }
                            break;
                        case "INT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_L_SW_VAL") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_R_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 10);
                            }
                            break;
                        case "LOW":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_L_SW_VAL") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_R_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 20);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 20);
                            }
                            break;
                        case "HIGH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_L_SW_VAL") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wiper_R_SW_VAL") == 30)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 30);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 30);
                            }
                            break;
                    }
                    break;
            /**
 * IGNITION SELECT
 *
 * @var     var  IGNITION SELECT
 */
                case "IGNITION_SELECTOR":
                    // The ignition selector uses the positions 0 (IGN_L), 10 (BOTH) and 20
                    // (IGN_R). Code 1 is sent to go toward 0 and code 2 to go toward 20.
                    switch (value)
                    {
                        case "IGN_L":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 0)
                            {
                                // Two sends of code 1 with parameter 0, 250 ms apart. IGN_R does
                                // the same with code 2.
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 1, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "BOTH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 10)
                            {
                                // BOTH is the middle position. From 0, code 2 is sent once; from
                                // 20, code 1 is sent once, each with parameter 1. The two readings
                                // are taken one after the other.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 2, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 1, 1);
                            }
                            break;
                        case "IGN_R":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 20)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 2, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        // In checklist mode, SET passes without reading the selector.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // A random number picks the position the flow sets. A result of 1
                                // runs the IGN_L steps, 2 the BOTH steps and 3 the IGN_R steps,
                                // each skipped when the selector is already there. Any other
                                // result moves nothing.
                                int ignitionSide = Utility.RandomNbrGenerated(1, 4);
                                if (ignitionSide == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 0)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 1, 0);
                                        await Task.Delay(250);
                                    }
                                }
                                else if (ignitionSide == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 10)
                                {
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 2, 1);
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") == 20)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 1, 1);
                                }
                                else if (ignitionSide == 3 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Ignition_Select_SW_VAL") != 20)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 2, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }
                            break;
                    }
                    break;
            /**
 * Engines 1 and 2 Start Selectors
 *
 * @var     var  STEP 4.12 - Engine Start Switches
 */
                case "ENGINE_START_SWITCHES":
                    // Each engine start switch has the positions 0 (GRD), 10 (OFF), 20 (CONT) and
                    // 30 (FLT). Engine 1 is turned with code 4 and engine 2 with code 6.
                    switch (value)
                    {
                        case "GRD":
                            // Both switches must read the same position for the checklist to pass.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 4, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 6, 0);
                                }
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_SW_VAL") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 4, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 6, 10);
                                }
                            }
                            break;
                        case "CONT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_SW_VAL") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 4, 20);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 6, 20);
                                }
                            }
                            break;
                        case "FLT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_SW_VAL") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_SW_VAL") == 30)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 4, 30);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 6, 30);
                                }
                            }
                            break;
                        // START_1 and START_2 ignore flowChk and never set the checklist flag.
                        // They turn the engine's switch to 0 (GRD), call CallEngStart with the
                        // engine number as text, and then show a 30-count prompt with action 5 for
                        // engine 1 or action 6 for engine 2.
                        case "START_1":
                            Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 4, 0);
                            Classes.Ground_Actions.CallEngStart("1");
                            WaitForAction(30, "secs for N2 to rise", 5);
                            break;
                        case "START_2":
                            Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Start_SW_VAL", "VC_Engine_APU_trigger_VAL", 6, 0);
                            // The same sequence as START_1, using engine 2's switch Lvar and code
                            // 6.
                            Classes.Ground_Actions.CallEngStart("2");
                            WaitForAction(30, "secs for N2 to rise", 6);
                            break;
                    }
                    break;
            /**
 * WINDOW Heat
 *
 * @var     var  WINDOW Heat
 */
                case "WINDOW_HEAT":
                    // Four window heat switches are turned with codes 8, 10, 12 and 14. Position 0
                    // is OFF and 10 is ON.
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs all four switches at 0. ON needs all four above 0, so a
                            // single switch left out fails the item.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_2_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_3_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_4_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_1_SW_VAL", "VC_Anti_Ice_trigger_VAL", 8, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_2_SW_VAL", "VC_Anti_Ice_trigger_VAL", 10, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_3_SW_VAL", "VC_Anti_Ice_trigger_VAL", 12, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_4_SW_VAL", "VC_Anti_Ice_trigger_VAL", 14, 0);
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_1_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_2_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_3_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Window_Heat_4_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_1_SW_VAL", "VC_Anti_Ice_trigger_VAL", 8, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_2_SW_VAL", "VC_Anti_Ice_trigger_VAL", 10, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_3_SW_VAL", "VC_Anti_Ice_trigger_VAL", 12, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Window_Heat_4_SW_VAL", "VC_Anti_Ice_trigger_VAL", 14, 10);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * PROBE_HEAT
 *
 * @var     var  PROBE_HEAT
 */
                case "PROBE_HEAT":
                    // The two probe heat switches use codes 16 and 18, with position 0 for OFF and
                    // 10 for ON.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Probe_Heat_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Probe_Heat_2_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Probe_Heat_1_SW_VAL", "VC_Anti_Ice_trigger_VAL", 16, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Probe_Heat_2_SW_VAL", "VC_Anti_Ice_trigger_VAL", 18, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Probe_Heat_1_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Probe_Heat_2_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Probe_Heat_1_SW_VAL", "VC_Anti_Ice_trigger_VAL", 16, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Probe_Heat_2_SW_VAL", "VC_Anti_Ice_trigger_VAL", 18, 10);
                            }
                            break;
                    }
                    break;
            /**
 * Hydraulic Pumps
 *
 * @var     var  Hydraulic Pumps
 */
                case "HYDRAULIC_PUMPS":
                    // The A_ items read the ENG 1 and ELEC 2 pump switches, and the B_ items read
                    // ELEC 1 and ENG 2. OFF and ON read all four.
                    switch (value)
                    {
                        case "A_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_2_HYD_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                // ToggleSwitch receives the position Lvar, the wanted value (0 or
                                // 10), the trigger Lvar, a trigger code and a last argument of 500
                                // or 1000.
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_1_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 2, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_2_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 8, 500);
                            }
                            break;
                        case "B_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_1_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_HYD_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_1_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 6, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_2_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 4, 1000);
                            }
                            break;
                        case "A_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_2_HYD_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_1_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 1, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_2_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 7, 500);
                            }
                            break;
                        case "B_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_1_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_HYD_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_1_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 5, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_2_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 3, 1000);
                            }
                            break;
                        case "OFF":
                            // The checklist needs all four switches at 0. The flow then sends ENG
                            // 1, ELEC 2, ELEC 1 and ENG 2 in that order.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_2_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_1_HYD_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_1_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 2, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_2_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 8, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_1_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 6, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_2_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 4, 1000);
                                }
                            }
                            break;
                        case "ON":
                            // The checklist needs all four switches above 0. The flow uses the
                            // same order as OFF, with target 10.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_2_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_1_HYD_SW_VAL") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_1_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 1, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_2_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 7, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_1_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 5, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_2_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 3, 1000);
                                }
                            }
                            break;
                        case "ELEC_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_1_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ELEC_2_HYD_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_1_HYD_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ENG_2_HYD_SW_VAL") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_1_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 1, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_2_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 8, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ELEC_1_HYD_SW_VAL", 0, "VC_Hydraulics_trigger_VAL", 6, 500);
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_ENG_2_HYD_SW_VAL", 10, "VC_Hydraulics_trigger_VAL", 3, 1000);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * Pack Switches
 *
 * @var     var  Pack Switches
 */
                case "PACKS":
                    // Each pack switch has the positions 0 (OFF), 10 (AUTO) and 20 (HIGH). Pack 1
                    // is turned with code 25 and pack 2 with code 27.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_2_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 0);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_1_SW_VAL") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_2_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 10);
                            }
                            break;
                        case "HIGH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_1_SW_VAL") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_2_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 20);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 20);
                            }
                            break;
                        case "SET":
                            // In checklist mode SET passes at once. In flow mode the departure
                            // pack setting from the flight plan decides.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // A Perf_DepPacks text that begins with "NO" sets both packs to 0
                                // (OFF); "ON" or any other text sets them to 10 (AUTO). StartsWith
                                // is called on the string directly, so the field must hold a
                                // string here.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 0);
                                }
                                else
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 10);
                                }
                            }
                            break;
                        // The single-side items act on one pack only. The L_ and R_ ON checks
                        // accept any reading above 0, including HIGH.
                        case "L_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_1_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 10);
                            break;
                        case "R_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_2_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 10);
                            break;
                        case "L_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_1_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_1_SW_VAL", "VC_Air_Systems_trigger_VAL", 25, 0);
                            break;
                        case "R_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pack_2_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Pack_2_SW_VAL", "VC_Air_Systems_trigger_VAL", 27, 0);
                            break;
                    }
                    break;
            /**
 * RECIRCULATION FANS
 *
 * @var     var  RECIRCULATION FANS
 */
                case "RECIRCULATION_FANS":
                    // The left recirculation fan is turned with code 19 and the right with code
                    // 21, using position 0 for OFF and 10 for AUTO.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_RecircFan_L_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_RecircFan_R_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_RecircFan_L_SW_VAL", "VC_Air_Systems_trigger_VAL", 19, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_RecircFan_R_SW_VAL", "VC_Air_Systems_trigger_VAL", 21, 0);
                            }
                            break;
                        case "AUTO":
                            // AUTO passes as soon as both fans read above 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_RecircFan_L_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_RecircFan_R_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_RecircFan_L_SW_VAL", "VC_Air_Systems_trigger_VAL", 19, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_RecircFan_R_SW_VAL", "VC_Air_Systems_trigger_VAL", 21, 10);
                            }
                            break;
                    }
                    break;
            /**
 * ISOLATION VALVES
 *
 * @var     var  ISOLATION VALVES
 */
                case "ISOLATION_VALVE":
                    // The isolation valve switch has the positions 0 (OFF), 10 (AUTO) and 20
                    // (OPEN). Code 28 is sent to go toward 0 and code 29 to go toward 20.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") != 0)
                            {
                                // Two sends of code 28 with parameter 0, 250 ms apart, made only
                                // when the switch is away from 0.
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Air_Systems_trigger_VAL", 28, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") != 10)
                            {
                                // AUTO is the middle position: from 0 code 29 is sent once, and
                                // from 20 code 28 is sent once, each with parameter 1.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Air_Systems_trigger_VAL", 29, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Air_Systems_trigger_VAL", 28, 1);
                            }
                            break;
                        case "OPEN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Isolation_Valve_SW_VAL") != 20)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Air_Systems_trigger_VAL", 29, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * Bleed_Air
 *
 * @var     var  Bleed_Air
 */
                case "ENGINE_BLEEDS":
                    // The engine 1 and engine 2 bleed switches use codes 33 and 35, with position
                    // 0 for OFF and 10 for ON.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Bleed_Air_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Bleed_Air_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 33, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 35, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Bleed_Air_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Bleed_Air_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 33, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 35, 10);
                            }
                            break;
                    }
                    break;
            /**
 * APU_BLEED
 *
 * @var     var  APU_BLEED
 */
                case "A_P_U_BLEED":
                    // The APU bleed is a single switch turned with code 37.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_APU_Bleed_Air_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_APU_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 37, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_APU_Bleed_Air_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_APU_Bleed_Air_SW_VAL", "VC_Air_Systems_trigger_VAL", 37, 10);
                            break;
                    }
                    break;
            /**
 * PRESSURIZATION
 *
 * @var     var  PRESSURIZATION
 */
                case "PRESSURIZATION":
                    // PRESSURIZATION passes in every mode and for any value, and it sends nothing.
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;
            /**
 * PRESSURIZATION MODE SELECTOR
 *
 * @var     var  PRESSURIZATION MODE SELECTOR
 */
                case "PRESS_MODE_SELECTOR":
                    // The mode selector is only ever checked, never moved. Positions 0, 10 and 20
                    // are AUTO, ALTN and MAN, and a flow call for this item does nothing.
                    switch (value)
                    {
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pressurization_Mode_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "ALTN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pressurization_Mode_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "MAN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Pressurization_Mode_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;
            /**
 * Engine Anti Ice
 *
 * @var     var  Engine Anti Ice
 */
                case "ENGINE_ANTI_ICE":
                    // The engine anti-ice switches use codes 22 and 24, with position 0 for OFF
                    // and 10 for ON.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_AntiIce_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_AntiIce_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_AntiIce_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_AntiIce_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24, 10);
                            }
                            break;
                        case "SET":
                            // In checklist mode SET passes without reading the switches. In flow
                            // mode the weather decides.
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Anti-ice is turned on when the outside temperature is 10 °C or
                                // below and precipState is not 2, and turned off otherwise. For
                                // example, 8 °C with precipState 0 turns both on. 8 °C with
                                // precipState 2, or 12 °C with any precipState, turns both off.
                                if (Classes.FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22, 10);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24, 10);
                                }
                                else
                                {
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22, 0);
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24, 0);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * WING Anti Ice
 *
 * @var     var  WING Anti Ice
 */
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wing_AntiIce_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wing_AntiIce_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20, 10);
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Wing anti-ice follows the same temperature and precipState rule
                                // as engine anti-ice, applied to the single wing switch with code
                                // 20.
                                if (Classes.FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20, 10);
                                else
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20, 0);
                            }
                            break;
                    }
                    break;
            /**
 * COCKPIT_LIGHTS
 *
 * @var     var  COCKPIT_LIGHTS
 */
                case "COCKPIT_LIGHTS":
                    // The dome light switch has the positions 0 (DIM), 10 (OFF) and 20 (BRIGHT).
                    // Code 38 is sent to go toward 0 and code 39 to go toward 20.
                    switch (value)
                    {
                        case "DIM":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") != 0)
                            {
                                // Two sends of code 38 with parameter 0, 250 ms apart, made only
                                // when the switch is away from 0.
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 38, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") != 10)
                            {
                                // OFF is the middle position: from 20 code 38 is sent once, and
                                // from 0 code 39 is sent once, each with parameter 1.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 38, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 39, 1);
                            }
                            break;
                        case "BRIGHT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") != 20)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 39, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "SET":
                            // SET marks the item done before acting and then acts whatever flowChk
                            // is. A checklist call therefore also moves the dome light.
                            CheckListAndFlows._isCheckListItemSet = true;

                            // A timeOfDay of 1, or a dome light already at BRIGHT (20), leads to
                            // the OFF (10) step. Otherwise two sends of code 39 head toward
                            // BRIGHT. For example, timeOfDay 0 with the light at 0 sends two 39
                            // codes, while timeOfDay 1 with the light at 0 sends one 39 code with
                            // parameter 1.
                            if (MainWindow.timeOfDay.Value == 1 || FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 20)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") != 10)
                                {
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 20)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 38, 1);
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Dome_Light_SW_VAL") == 0)
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 39, 1);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 39, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * LANDING_LIGHTS
 *
 * @var     var  LANDING_LIGHTS
 */
                case "LANDING_LIGHTS":
                    // Each landing light switch has the positions 0 (OFF), 10 (FLASH) and 20 (ON).
                    // The left switch uses code 18 toward 0 and code 19 toward 20. The right
                    // switch uses codes 20 and 21.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Each side is read and driven on its own, so one side already off
                                // still lets the other side be switched.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 0)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 18, 0);
                                        await Task.Delay(250);
                                    }
                                }
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 0)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 20, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }
                            break;
                        case "FLASH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // FLASH makes four independent reads. Each side at 20 gets its
                                // down code once, each side at 0 gets its up code once, and a side
                                // already at 10 gets nothing.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 18, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 19, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 20, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 21, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Each side not at 20 gets two sends of its up code, 250 ms apart.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 20)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 19, 0);
                                        await Task.Delay(250);
                                    }
                                }
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 20)
                                {
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 21, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }
                            break;
                    }
                    break;
            /**
 * TURNOFF_LIGHTS
 *
 * @var     var  TURNOFF_LIGHTS
 */
                case "TURNOFF_LIGHTS":
                    // The left turnoff light uses codes 22 (off) and 23 (on), and the right uses
                    // 24 and 25. ToggleSwitch gets the wanted value 0 or 10 for each.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Runway_Turnoff_Light_L_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Runway_Turnoff_Light_R_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_L_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 22, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_R_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 24, 1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Runway_Turnoff_Light_L_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Runway_Turnoff_Light_R_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_L_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 23, 500);
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_R_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 25, 1000);
                            }
                            break;
                    }
                    break;
            /**
 * TAXI_LIGHTS
 *
 * @var     var  TAXI_LIGHTS
 */
                case "TAXI_LIGHTS":
                    // The taxi light uses code 26 to switch off and code 27 to switch on.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Taxi_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Taxi_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 26, 1000);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Taxi_Light_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Taxi_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 27, 1000);
                            break;
                    }
                    break;
            /**
 * WING_LIGHTS
 *
 * @var     var  WING_LIGHTS
 */
                case "WING_LIGHTS":
                    // The wing lights use code 34 to switch off and code 35 to switch on.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wing_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 34, 1000);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wing_Light_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 35, 1000);
                            break;
                        case "SET":
                            // SET sets the flag in every mode, and then only a flow moves the
                            // switch. A timeOfDay of 1 selects off (code 34), and any other value
                            // selects on (code 35).
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 34, 1000);
                                else
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 35, 1000);
                            }
                            break;
                    }
                    break;
            /**
 * LOGO_LIGHTS
 *
 * @var     var  LOGO_LIGHTS
 */
                case "LOGO_LIGHTS":
                    // The logo lights use code 28 to switch off and code 29 to switch on.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Logo_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Logo_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 28, 1000);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Logo_Light_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Logo_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 29, 1000);
                            break;
                        case "SET":
                            // Same timeOfDay rule as the wing lights: 1 switches off with code 28,
                            // and any other value switches on with code 29. The flag is set
                            // whatever the mode.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Logo_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 28, 1000);
                                else
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Logo_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 29, 1000);
                            }
                            break;
                    }
                    break;
            /**
 * POSITION_LIGHTS
 *
 * @var     var  POSITION_LIGHTS
 */
                case "POSITION_LIGHTS":
                    // The position light switch has the positions 0 (STROBE), 10 (OFF) and 20
                    // (STEADY). Code 30 is sent to go toward 0 and code 31 to go toward 20.
                    switch (value)
                    {
                        case "STROBE":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 0)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 30, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 10)
                            {
                                // OFF is the middle position: from 20 code 30 is sent once, and
                                // from 0 code 31 is sent once, each with parameter 1.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 20)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 30, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 31, 1);
                            }
                            break;
                        case "STEADY":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 20)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 31, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;
            /**
 * ANTI_COLLISION_LIGHT
 *
 * @var     var  Beacon light
 */
                case "ANTI_COLLISION_LIGHT":
                    // The beacon uses code 32 to switch off and code 33 to switch on.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Beacon_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Beacon_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 32, 1000);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Beacon_Light_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Beacon_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 33, 1000);
                            break;
                    }
                    break;
            /**
 * Wheel_Well_Light_SW
 *
 * @var     var  Position in Wheel Well
 */
                case "WHEEL_WELL_LIGHTS":
                    // The wheel well light uses code 36 to switch off and code 37 to switch on.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wheel_Well_Light_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wheel_Well_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 36, 1000);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Wheel_Well_Light_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wheel_Well_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 37, 1000);
                            break;
                        case "SET":
                            // Same pattern as the wing and logo lights: the flag is set first, and
                            // then a flow picks off or on from timeOfDay.
                            CheckListAndFlows._isCheckListItemSet = true;

                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wheel_Well_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 36, 1000);
                                else
                                    Classes.Controls_Actions.IFLY.ToggleSwitch("VC_Wheel_Well_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 37, 1000);
                            }
                            break;
                    }
                    break;
            /**
 * INSTRUMENT_BRIGHTNESS
 *
 * @var     var  INSTRUMENT_BRIGHTNESS_SWITCHES
 */
                case "INSTRUMENT_BRIGHTNESS":
                    // In checklist mode the item passes without reading the knobs. Any flowChk
                    // other than 2, not just 1, goes on to turn them.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    // LOW, MED, HIGH and MAX give 5, 10, 15 and 20 steps. Any other value leaves 0
                    // steps, so only the fixed runs of 22 sends are made.
                    int brightnessSteps = 0;
                    if (value == "LOW")
                        brightnessSteps = 5;
                    else if (value == "MED")
                        brightnessSteps = 10;
                    else if (value == "HIGH")
                        brightnessSteps = 15;
                    else if (value == "MAX")
                        brightnessSteps = 20;
                    // Seven knobs are each handled as a pair of codes. First come 22 sends of one
                    // code, then brightnessSteps sends of the next code up. The fixed run of 22
                    // comes first on every call, so the steps always count from the same starting
                    // run.
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 113, 0);
                        await Task.Delay(50);
                    }
                    // This first knob waits 100 ms between steps. All the later knobs wait 50 ms.
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 114, 0);
                        await Task.Delay(100);
                    }
                    // The second pair is 121 then 122. The pairs that follow are 129/130, 137/138,
                    // 115/116, 123/124 and 131/132.
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 121, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 122, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 129, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 130, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 137, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 138, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 115, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 116, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 123, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 124, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < 22; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 131, 0);
                        await Task.Delay(50);
                    }
                    for (int j = 0; j < brightnessSteps; ++j)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 132, 0);
                        await Task.Delay(50);
                    }
                    // For MAX the case takes about 7 × 22 × 50 ms = 7.7 s, plus 20 × 100 ms and 6
                    // × 20 × 50 ms of steps, plus this final 500 ms. That is roughly 16.2 s before
                    // the method returns.
                    await Task.Delay(500);
                    break;
            /**
 * FLIGHT_DIRECTORS
 *
 * @var     var  FLIGHT_DIRECTORS
 */
                case "FLIGHT_DIRECTORS":
                    // The left flight director uses code 41 to switch off and 42 to switch on, and
                    // the right uses 43 and 44. Only a side not already in place gets a code.
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both switches at 0, and ON needs both above 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_left_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_right_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_left_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 41, 1);  //     Send Once to Turn OFF
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_right_SW_VAL") > 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 43, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_left_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_right_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_left_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 42, 1);
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FD_right_SW_VAL") == 0)
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 44, 1);
                            }
                            break;
                    }
                    break;
            /**
 * AUTO_THROTTLE
 *
 * @var     var  AUTO_THROTTLE
 */
                case "AUTO_THROTTLE":
                    // The autothrottle switch takes code 2 to go off and code 1 to arm. Each is
                    // sent only from the opposite reading.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_AT_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_AT_SW_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 2, 1);
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_AT_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_AT_SW_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 1, 1);
                            break;
                    }
                    break;
            /**
 * HEADING
 *
 * @var     var  HEADING_KNOB
 */
                case "HEADING":
                    // HEADING covers setting the bug from runway data, toggling HDG SEL and
                    // speaking the current heading back.
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Sets the MCP heading to the stored departure runway heading,
                                // parsed to an integer by CheckStringForInt.
                                Controls_Actions.IFLY.SetHeading(Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg));
                            }
                            break;
                        // In a flow, ON and OFF both send code 51 with parameter 1. The HDG SEL
                        // light Lvar, read just before, decides which of the two sends it.
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 51, 1);
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 51, 1);
                            break;
                        case "READBACK":
                            // The heading Lvar is treated as an unsigned 32-bit fraction of a full
                            // turn.
                            uint heading1 = (uint)MainWindow.headingValue.Value;
                            // The fraction is scaled to degrees. For example, 0x40000000
                            // (1073741824) gives 1073741824 × 360 / 4294967296 = 90.0.
                            double headingConvert = (heading1 * 360d) / 0x100000000;

                            // The heading is spoken with no decimals, so 90.0 is read back as
                            // "90".
                            await SoundPlayer.PlayBackChar(headingConvert.ToString("F0"), true);

                            // The same value is stored, converted to an integer, in
                            // CheckListAndFlows.readback1.
                            CheckListAndFlows.readback1 = Convert.ToInt32(headingConvert);
                            break;
                    }
                    break;
            /**
 * AIRSPEED
 *
 * @var     var  AIRSPEED_KNOB
 */
                case "AIRSPEED":
                    // The airspeed item only checks SET, toggles IAS/MACH with code 21, and does
                    // nothing for READBACK.
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "OFF":
                            // OFF and ON both send code 21, and the VC_IASMACH_SW reading picks
                            // which branch sends it.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IASMACH_SW") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IASMACH_SW") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 21, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IASMACH_SW") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IASMACH_SW") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 21, 1);
                            break;
                        case "READBACK":
                            break;
                    }
                    break;
            /**
 * ALTITUDE
 *
 * @var     var  ALTITUDE_KNOB
 */
                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // The target starts as the flight-plan cruise altitude. A
                                // departure initial altitude above 999 replaces it. For example, a
                                // plan at 35000 with an initial altitude of 5000 gives 5000, while
                                // an initial altitude of 800 keeps 35000.
                                int altitude = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt) > 999)
                                    altitude = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                // A result of 0 or below sends nothing. The second argument, 1000,
                                // goes to SetAltitude unchanged.
                                if (altitude > 0)
                                    Controls_Actions.IFLY.SetAltitude(altitude, 1000);
                            }
                            break;
                        // OFF and ON both send code 31 with parameter 1, and the VC_ALTIDUTE_SW
                        // reading decides which branch sends it.
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ALTIDUTE_SW") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ALTIDUTE_SW") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 31, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ALTIDUTE_SW") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_ALTIDUTE_SW") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 31, 1);
                            break;
                        case "READBACK":
                            // Multiplying by 3.28084 turns metres into feet, and dividing by 65536
                            // scales the stored value down. For example, 3048 m stored as 3048 ×
                            // 65536 = 199753728 gives 199753728 × 3.28084 / 65536 ≈ 10000 ft.
                            double altitudeConvert = (MainWindow.altitudeValue.Value * 3.28084) / 65536;

                            // The altitude is spoken with no decimals and, as with the heading,
                            // the same value is stored in readback1.
                            await Classes.SoundPlayer.PlayBackChar(altitudeConvert.ToString("F0"), true);

                            CheckListAndFlows.readback1 = Convert.ToInt32(altitudeConvert);
                            break;
                    }
                    break;
            /**
 * LNAV
 *
 * @var     var  LNAV_KNOB
 */
                case "LNAV":
                    // LNAV uses code 5 for both OFF and ARMED. The LNAV light reading decides
                    // whether the code is sent.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 5, 1);
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 5, 1);
                            break;
                    }
                    break;
            /**
 * VNAV
 *
 * @var     var  VNAV_KNOB
 */
                case "VNAV":
                    // VNAV uses code 3 for both OFF and ARMED. The VNAV light reading decides
                    // whether the code is sent.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 3, 1);
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 3, 1);
                            break;
                    }
                    break;
                /**
 * BARO_SELECTOR
 *
 * @var     var  BARO_SELECTOR
 */
                case "BARO_SELECTOR":
                    // Both baro selectors use position 0 for IN and 10 for HPA. The first
                    // officer's selector is turned with code 30 and the captain's with code 28.
                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FO_EFIS_BARO_SW_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_CAPT_EFIS_BARO_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_FO_EFIS_BARO_SW_VAL", "VC_Instruments_trigger_VAL", 30, 0);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_CAPT_EFIS_BARO_SW_VAL", "VC_Instruments_trigger_VAL", 28, 0);
                            }
                            break;
                        case "HPA":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FO_EFIS_BARO_SW_VAL") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_CAPT_EFIS_BARO_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                                if (flowChk == 1)
                            {
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_FO_EFIS_BARO_SW_VAL", "VC_Instruments_trigger_VAL", 30, 10);
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_CAPT_EFIS_BARO_SW_VAL", "VC_Instruments_trigger_VAL", 28, 10);
                            }
                            break;
                    }
                    break;
            /**
 * IFLY_EFIS_RANGE
 *
 * @var     var  EFIS_RANGE
 */
                case "EFIS_RANGE":
                    // A value that matches no range below keeps position 30, the same position as
                    // "40".
                    int rangePosition = 30;

                    // In checklist mode the item passes without reading the knob. Any other
                    // flowChk goes on to set the range.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    // Each range text maps to a position in steps of 10. For example, "160" gives
                    // 50 and "5" gives 0.
                    if (value == "5")
                        rangePosition = 0;
                    else if (value == "10")
                        rangePosition = 10;
                    else if (value == "20")
                        rangePosition = 20;
                    else if (value == "40")
                        rangePosition = 30;
                    else if (value == "80")
                        rangePosition = 40;
                    else if (value == "160")
                        rangePosition = 50;
                    else if (value == "320")
                        rangePosition = 60;
                    else if (value == "640")
                        rangePosition = 70;

                    // Only the first officer's ND range knob is turned, with code 54.
                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_FO_EFIS_ND_Range_SW_VAL", "VC_Instruments_trigger_VAL", 54, rangePosition);
                    break;
            /**
 * EFIS_MODE
 *
 * @var     var  EFIS_MODE
 */
                case "EFIS_MODE":
                    // A value that matches no mode below keeps position 20, the same position as
                    // MAP.
                    int modePosition = 20;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    if (value == "APP")
                        modePosition = 0;
                    else if (value == "VOR")
                        modePosition = 10;
                    else if (value == "MAP")
                        modePosition = 20;
                    else if (value == "PLN")
                        modePosition = 30;

                    // Only the first officer's ND mode knob is turned, with code 46. APP is 0, VOR
                    // 10, MAP 20 and PLN 30.
                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_FO_EFIS_ND_Mode_SW_VAL", "VC_Instruments_trigger_VAL", 46, modePosition);
                    break;
            /**
 * EFIS_FILTER
 *
 * @var     var  EFIS_FILTER
 */
                case "EFIS_FILTER":
                    // In checklist mode the item passes at once. Any other flowChk presses the
                    // filter button.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    // Each filter has its own code, all sent once with parameter 1. A value not
                    // listed falls through to the final break and sends nothing.
                    if (value == "TFC")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 57, 1);
                        break;
                    }
            
                    if (value == "WXR")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 65, 1);
                        break;
                    }

                    if (value == "STA")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 69, 1);
                        break;
                    }

                    if (value == "WPT")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 73, 1);
                        break;
                    }

                    if (value == "ARPT")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 77, 1);
                        break;
                    }

                    if (value == "DATA")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 81, 1);
                        break;
                    }

                    if (value == "POS")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 85, 1);
                        break;
                    }

                    if (value == "TERR")
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 89, 1);
                        break;
                    }
                    break;
            /**
 * FUEL_FLOW
 *
 * @var     var  FUEL_FLOW
 */
                case "FUEL_FLOW":
                    // The fuel flow switch uses code 26, and RESET turns it to position 0.
                    switch (value)
                    {
                        case "RESET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Fuel_Flow_SW_VAL", "VC_Engine_APU_trigger_VAL", 26, 0);
                            break;
                        case "RATE":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Fuel_Flow_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Fuel_Flow_SW_VAL", "VC_Engine_APU_trigger_VAL", 26, 10);
                            break;
                    }
                    break;
            /**
 * LOWER_DISPLAY_UNIT
 *
 * @var     var  LOWER_DISPLAY_UNIT
 */
                case "LOWER_DISPLAY_UNIT":
                    // In checklist mode the item passes without reading anything. Any other
                    // flowChk goes on to change the page.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    switch (value)
                    {
                        // Each page first sends one code with parameter 0, waits 100 ms, and then
                        // sends its own code with parameter 1. ENG sends 17 then 15 twice, SYS
                        // sends 15 then 17, and INFO sends 15 then code 19 on the instruments
                        // trigger.
                        case "ENG":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 17, 0);
                            await Task.Delay(100);
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 15, 1);
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 15, 1);
                            break;
                        case "SYS":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 15, 0);
                            await Task.Delay(100);
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 17, 1);
                            break;
                        case "INFO":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 15, 0);
                            await Task.Delay(100);
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 19, 1);
                            break;
                    }
                    break;
            /**
 * AUTOBRAKE KNOB
 *
 * @var     var  STEP 8.20 - AUTOBRAKE_KNOB
 */
                case "AUTO_BRAKES":
                    // The autobrake knob uses position 0 for RTO and 10 for OFF. The numbered
                    // settings sit above these in steps of 10, all turned with code 10.
                    switch (value)
                    {
                        case "RTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Autobrake_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Autobrake_SW_VAL", "VC_Gear_trigger_VAL", 10, 0);
                            break;
                        // A flow skips OFF when MainWindow.autoBrakes reads 1.
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Autobrake_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && MainWindow.autoBrakes.Value != 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Autobrake_SW_VAL", "VC_Gear_trigger_VAL", 10, 10);
                            break;
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // For example, Perf_ArvAutoBrakes "2" gives (2 + 1) × 10 = 30, and
                                // "1" gives 20. A value of 0 gives 10, which is not above 10, so
                                // the knob is not moved, and negative values are skipped the same
                                // way.
                                int autoBrakeSetting = (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvAutoBrakes) + 1) * 10;
                                if (autoBrakeSetting > 10)
                                    Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Autobrake_SW_VAL", "VC_Gear_trigger_VAL", 10, autoBrakeSetting);
                            }
                            break;
                    }
                    break;
            /**
 * GEAR
 *
 * @var     var  GEAR_HANDLE
 */
                case "GEAR":
                    // Gear state is read from MainWindow.acftLndgGear rather than an Lvar, and the
                    // gear is moved through simulator controls.
                    switch (value)
                    {
                        case "UP":
                            // A reading of 0 passes UP, and any reading above 0 passes DOWN. The
                            // flow sends the matching control with parameter 1 without reading the
                            // gear first.
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPC.FSUIPCConnection.SendControlToFS(GearUpControl, 1);
                            break;
                        case "DOWN":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                FSUIPC.FSUIPCConnection.SendControlToFS(GearDownControl, 1);
                            break;
                    }
                    break;
            /**
 * WARNINGS
 *
 * @var     var  WARNINGS
 */
                case "WARNINGS":
                    // WARNINGS sets the flag and sends code 15 for any value and in every mode.
                    CheckListAndFlows._isCheckListItemSet = true;
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 15, 1);
                    break;
            /**
 * F_M_C
 *
 * @var     var  F_M_C
 */
                case "F_M_C":
                    // In checklist mode the item passes without reading the CDU. Any other flowChk
                    // runs the selected program.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    else
                        switch (value)
                        {
                            // LOAD keys the route set-up from the flight plan. Each key is
                            // preceded by the code named in the comment above it.
                            case "LOAD":
                                // Both the LOAD and PERF programs open the CDU menu and clear the
                                // scratchpad before keying anything.
                                Controls_Actions.IFLY.MenuCdu();
                                Controls_Actions.IFLY.ClearCdu();

                                // A five-count wait comes before the first route code.
                                WaitForAction(5, "secs to check nav data");

                                // ORIGIN
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 208, 1);
                                // Types the departure ICAO from the flight plan.
                                Controls_Actions.IFLY.EnterCduKey(FlightPlan.Data.Fltpln_DepIcoa);
                                // DEST
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 182, 1);
                                // Types the arrival ICAO after the code marked DEST.
                                Controls_Actions.IFLY.EnterCduKey(FlightPlan.Data.FltPln_ArvIcoa);
                                // FLT Num
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 194, 2);
                                // Types the flight number after code 194, which is sent here with
                                // parameter 2.
                                Controls_Actions.IFLY.EnterCduKey(FlightPlan.Data.Fltpln_FltNumber);

                                // Code 198 is sent with 0 twice: once before the 20-count wait and
                                // once after it, followed by a 15-count wait.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 2);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 198, 0);

                                WaitForAction(20, "secs for flight plan to download");

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 198, 0);

                                WaitForAction(15, "secs for flight plan to load");

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 2);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 234, 0);

                                // GroundComms.FmcIsProgrammed is called once the last codes are
                                // sent. Nothing in this sequence reads the CDU back before that
                                // call.
                                FSFO_V6.Classes.Ground_Actions.GroundComms.FmcIsProgrammed();

                                break;
                            case "PERF":
                                Controls_Actions.IFLY.MenuCdu();
                                Controls_Actions.IFLY.ClearCdu();

                                // PERF begins with code 206 after the menu and clear. Code 186 is
                                // then sent twice before the reserves are typed.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 206, 1);

                                // Enter FUEL
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 186, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 186, 1);

                                // RESERVES
                                int entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ResvFuel);
                                // Reserves are typed in thousands: 4500 becomes 4 once
                                // RemoveLastNDigits drops three digits. A value of 0 or below
                                // types "6" instead.
                                if (entry > 0)
                                {
                                    // Drop the last three digits to get thousands
                                    var reserveThousands = Utility.RemoveLastNDigits(entry, 3);
                                    Controls_Actions.IFLY.EnterCduKey(reserveThousands.ToString());
                                }
                                else
                                    Controls_Actions.IFLY.EnterCduKey("6");

                                // The cost index follows code 188. A value of 0 or below types
                                // "35".
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 188, 1);
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_CostIndex);
                                if (entry > 0)
                                    Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                else
                                    Controls_Actions.IFLY.EnterCduKey("35");

                                // The cruise altitude follows code 190 and is typed as parsed, so
                                // 35000 types "35000". A value of 0 or below types "24000".
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 190, 1);
                                entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                if (entry > 0)
                                    Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                else
                                    Controls_Actions.IFLY.EnterCduKey("24000");

                                // CRUISE
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 194, 1);
                                // The wind is typed as heading/speed from the raw plan strings, so
                                // "270" and "15" give "270/15". Only the speed is parsed, and a
                                // speed of 0 or below types "000/00" instead.
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvWindSpd);
                                if (entry > 0)
                                    Controls_Actions.IFLY.EnterCduKey(FlightPlan.Data.Perf_ArvWindHdg + "/" + FlightPlan.Data.Perf_ArvWindSpd);
                                else
                                    Controls_Actions.IFLY.EnterCduKey("000/00");
                                //CRZ WIND
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 2);
                                // The transition altitude is typed only when it parses to
                                // something other than 18000 or 0, and code 202 follows it. For
                                // example, "10000" types 10000 and then sends 202, while 18000
                                // sends neither.
                                entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_DepTransAlt);
                                if (entry != 18000 && entry != 0)
                                {   //TRANSITION ALT
                                    Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 202, 1);
                                }

                                // Code 234 comes next, then code 204 for the TAKEOFF REF step.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 234, 1);

                                // TAKEOFF REF
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 1);
                                // A flex temperature above 0 is typed and followed by code 182. A
                                // value of 0 or below skips both.
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp);
                                if (entry > 0)
                                {
                                    Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 182, 1);
                                }

                                // Only an exact "D-TO1", "D-TO2" or "D-TOB" sends its code (186,
                                // 188 or 190). Any other text sends none of the three.
                                if (FlightPlan.Data.Perf_DepThrust == "D-TO1")
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 186, 1);
                                if (FlightPlan.Data.Perf_DepThrust == "D-TO2")
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 188, 1);
                                if (FlightPlan.Data.Perf_DepThrust == "D-TOB")
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 190, 1);

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 1);
                                // The take-off flaps are typed as parsed after code 204, or "1"
                                // when the value is 0 or below. Codes 182 and 186 (twice) follow.
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                if (entry > 0)
                                    Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                else
                                    Controls_Actions.IFLY.EnterCduKey("1");

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 182, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 186, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 186, 1);
                                // With the user's FMC V-speed option on, codes 194, 196 and 198
                                // are sent without typing anything. Otherwise V1, VR and V2 are
                                // typed first, each one before its code.
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseFmcVspeeds) == true)
                                {
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 194, 1);
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 1);
                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 198, 1);
                                }
                                else
                                {
                                    // For example, a V1 of "132" types 132 before code 194. A V1
                                    // that parses to 0 or below types 140, and VR and V2 fall back
                                    // to 145 and 150 in the same way.
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1);
                                    if (entry > 0)
                                        Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                    else
                                        Controls_Actions.IFLY.EnterCduKey("140");

                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 194, 1);
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR);
                                    if (entry > 0)
                                        Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                    else
                                        Controls_Actions.IFLY.EnterCduKey("145");

                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 1);
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                                    if (entry > 0)
                                        Controls_Actions.IFLY.EnterCduKey(entry.ToString());
                                    else
                                        Controls_Actions.IFLY.EnterCduKey("150");

                                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 198, 1);
                                }
                                // The scratchpad is cleared once the V-speed entries end, before
                                // the finishing codes.
                                Controls_Actions.IFLY.ClearCdu();

                                // FINISH
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 218, 1);
                                // Code 204 is sent with 1 and then again with 0.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 0);

                                // Initializing wind Data and progress Message
                                WaitForAction(20, "secs for wind data to download");
    
                                // The wind data step sends code 192 between waits of 20 and 10
                                // counts. A burst of page codes follows, and then further waits of
                                // 20 and 5 counts. No step reads the CDU to see whether the data
                                // arrived.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 192, 1);

                                WaitForAction(10, "secs for wind data to load");
                                
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 234, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 214, 1);
                                // Code 232 is sent twice in a row, as is 192 just below (with 1
                                // and then 0).
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 232, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 232, 1);

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 192, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 192, 0);
                                WaitForAction(20, "secs for wind data to load");

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 0);
                                WaitForAction(5, "secs for wind data to load");
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 234, 1);

                                // The scratchpad is cleared as the last step of PERF.
                                Controls_Actions.IFLY.ClearCdu();
                                break;
                            case "APPR":
                                Controls_Actions.IFLY.MenuCdu();
                                // APPR opens the menu, sends code 206 and then picks the landing
                                // flap code.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 206, 1);

                                // Landing flap selection
                                switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvFlaps))
                                {
                                    // A landing flap setting of 25 sends 194, and 30 sends 196.
                                    // 40, or any other number, sends 198. Code 200 follows in
                                    // every case.
                                    case 25:
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 194, 1);
                                        break;
                                    case 30:
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 1);
                                        break;
                                    case 40:
                                    default:
                                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 198, 1);
                                        break;
                                }

                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 200, 1);
                                Controls_Actions.IFLY.ClearCdu();
                                break;
                            case "POS_INIT":        // Loads Perf Init and requests Gate Position
                                // The 600-count prompt with action 7 appears only when neither IRS
                                // reads 20 (NAV).
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") != 20 && FSUIPC.FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") != 20)
                                    WaitForAction(600, "SET IRS TO NAV", 7);

                                //Initialising Fuel & Weight
                                Controls_Actions.IFLY.MenuCdu();

                                //ORIGIN
                                FSFO_V6.Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 204, 1);
                                // The menu is opened and code 204 sent before the clear, the
                                // reverse of the LOAD and PERF order.
                                Controls_Actions.IFLY.ClearCdu();
                                
                                Controls_Actions.IFLY.EnterCduKey(FlightPlan.Data.Fltpln_DepIcoa);
                                // A 1.5 s pause follows the typed departure ICAO, before the
                                // runway and flight number codes.
                                await Task.Delay(1500);
                                
                                //Origin Runway
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 184, 1);
                                //FLIGHT NUMBER
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 196, 1);
                                // Code 200 is sent with parameter 0, where most codes in these
                                // programs use 1.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 200, 0);
                                break;
                        }
                    break;
            /**
 * F_M_C_PAGE
 *
 * @var     var  F_M_C_PAGE
 */
                case "F_M_C_PAGE":
                    // In checklist mode the item passes without touching the CDU.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    // Every page request clears and then opens the menu, in that order, before the
                    // page code. An unknown page name still clears the scratchpad and opens the
                    // menu.
                    Controls_Actions.IFLY.ClearCdu();
                    Controls_Actions.IFLY.MenuCdu();

                    switch (value)
                    {
                        // Each page is one code sent with parameter 0: INIT 206, PROG 224, LEGS
                        // 218, VNAV 214, RTE 208, FIX 216 and DEP_ARR 210.
                        case "INIT":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 206, 0);
                            break;
                        case "PROG":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 224, 0);
                            break;
                        case "LEGS":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 218, 0);
                            break;
                        case "VNAV":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 214, 0);
                            break;
                        case "RTE":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 208, 0);
                            break;
                        case "FIX":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 216, 0);
                            break;
                        case "DEP_ARR":
                            Classes.FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 210, 0);
                            break;
                    }
                    break;
            /**
 * OXYGEN_TEST
 *
 * @var     var  OXYGEN_TEST
 */
                case "OXYGEN_TEST":
                    // The flag is set first for any value and in every mode. Only the value "TEST"
                    // then runs the test, and it does so in checklist mode as well.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Code 141 is sent with parameter 0, followed by a five-count wait.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 141, 0);
                    WaitForAction(5, "secs until OXY Test is Completed");
                    break;
            /**
 * FIRE_TEST
 *
 * @var     var  FIRE_TEST
 */
                case "FIRE_TEST":
                    // Same flag-first rule as the oxygen test. The four fire codes then run in
                    // order, each followed by its own wait.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Codes 5 and 6 each get a five-count wait. The two extinguisher codes 21 and
                    // 22 get three counts each.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fire_Protection_trigger_VAL", 5, 0);
                    WaitForAction(5, "secs until FAULT INOP Test is Completed");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fire_Protection_trigger_VAL", 6, 0);
                    WaitForAction(5, "sec until OVHT FIRE DETECTION is Completed");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fire_Protection_trigger_VAL", 21, 0);
                    WaitForAction(3, "sec until FIRE EXTINGUISHER ENG 1 is Completed");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fire_Protection_trigger_VAL", 22, 0);
                    WaitForAction(3, "sec until FIRE EXTINGUISHER ENG 2 is Completed");
                    break;
            /**
 * CARGO_SMOKE_TEST
 *
 * @var     var  CARGO_SMOKE_TEST
 */
                case "CARGO_SMOKE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Code 27 is sent 19 times, 100 ms apart, which takes about 1.9 s before the
                    // five-count wait.
                    for (int index = 0; index < 19; ++index)
                    {
                        Classes.FsuipcMgt.SetLvarNoValueTest("VC_Fire_Protection_trigger_VAL", 27, 0);
                        await Task.Delay(100);
                    }
                    WaitForAction(5, "sec until Cargo Fire Test is Completed");
                    break;
            /**
 * LIGHTS_TEST
 *
 * @var     var  LIGHTS_TEST
 */
                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Code 44 is sent first, then after a four-count wait code 45, both with
                    // parameter 0.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 44, 0);
                    WaitForAction(4, "secs for Lights Test to Complete");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 45, 0);
                    break;
            /**
 * TAKEOFF_CONFIG_TEST
 *
 * @var     var  TAKEOFF_CONFIG_TEST
 */
                case "TAKEOFF_CONFIG_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Throttle 1's trigger goes to 100 and back to 0 around a five-count wait.
                    // After a one-second pause, throttle 2 does the same.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_1_trigger_VAL", 100, 0);
                    WaitForAction(5, "sec for eng 1 throttle test");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_1_trigger_VAL", 0, 0);
                    await Task.Delay(1000);
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_2_trigger_VAL", 100, 0);
                    WaitForAction(5, "sec for eng 2 throttle test");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_2_trigger_VAL", 0, 0);
                    break;
            /**
 * MACH_OVERSPEED_TEST
 *
 * @var     var  MACH_OVERSPEED_TEST
 */
                case "MACH_OVERSPEED_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Codes 1 and 3 each get a four-count wait, so test 1 runs before test 2.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 1, 0);
                    WaitForAction(4, "sec until Mach Airspeed Warn Test NO 1 is Completed");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 3, 0);
                    WaitForAction(4, "sec until Mach Airspeed Warn Test NO 2 is Completed");
                    break;
            /**
 * STALL_WARNING_TEST
 *
 * @var     var  STALL_WARNING_TEST
 */
                case "STALL_WARNING_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Codes 5 and 7 each get a four-count wait, in the same pattern as the
                    // overspeed test.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 5, 0);
                    WaitForAction(4, "sec until Stall Warn Test NO 1 is Completed");
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 7, 0);
                    WaitForAction(4, "sec until Stall Warn Test NO 2 is Completed");
                    break;
            /**
 * GPWS_TEST
 *
 * @var     var  GPWS_TEST
 */
                case "GPWS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (!(value == "TEST"))
                        break;
                    // Code 23 is followed by a 75-count wait before the final push switch call.
                    Classes.FsuipcMgt.SetLvarNoValueTest("VC_Warning_Systems_trigger_VAL", 23, 0);
                    WaitForAction(75, "secs for GPWS Test to Complete");
                    Classes.Controls_Actions.PMDG.SinglePushSwitch(50001, 0);
                    break;
            /**
 * FLAP_HANDLE
 *
 * @var     var  Flap Handle
 */
                case "FLAPS":
                    // UP and DOWN send simulator flap controls, while SET and COLD_WX choose a
                    // flap angle from the flight plan.
                    switch (value)
                    {
                        case "UP":
                            // The flap lever Lvar must read 0 for UP and above 0 for DOWN.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // One FlapsUpControl is sent with parameter 0, then a one-second
                                // pause follows before the method returns.
                                FSUIPC.FSUIPCConnection.SendControlToFS(FlapsUpControl, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "DOWN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FlapsDownControl, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // The normal flap mapping is used when the outside temperature is
                                // above 0 °C or the cold-weather option is off. MonitorFlaps takes
                                // over only when the temperature is 0 °C or below and the option
                                // is on.
                                if (Classes.FsuipcMgt.CalculatedData.outSideTempC > 0 || !Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    // Plan flaps 1, 2, 5, 10, 15, 20 and 25 map to 10, 20, 30, 40,
                                    // 50, 60 and 70, and any other value maps to 50. For example,
                                    // "5" calls SetFlaps(30.0). Each return leaves the whole
                                    // method at once, which has the same effect as break because
                                    // nothing follows the outer switch.
                                    switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                                    {
                                        case 1:
                                            Classes.Controls_Actions.IFLY.SetFlaps(10.0);
                                            return;
                                        case 2:
                                            Classes.Controls_Actions.IFLY.SetFlaps(20.0);
                                            return;
                                        case 5:
                                            Classes.Controls_Actions.IFLY.SetFlaps(30.0);
                                            return;
                                        case 10:
                                            Classes.Controls_Actions.IFLY.SetFlaps(40.0);
                                            return;
                                        case 15:
                                        default:
                                            Classes.Controls_Actions.IFLY.SetFlaps(50.0);
                                            return;
                                        case 20:
                                            Classes.Controls_Actions.IFLY.SetFlaps(60.0);
                                            return;
                                        case 25:
                                            Classes.Controls_Actions.IFLY.SetFlaps(70.0);
                                            return;
                                    }
                                }
                                else
                                    await Classes.CrewActions.ColdWeatherOps.MonitorFlaps();
                            }
                            break;
                        // COLD_WX uses the same mapping as SET. It is applied whatever flowChk and
                        // the temperature are, and it never sets the checklist flag.
                        case "COLD_WX":
                            switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                            {
                                case 1:
                                    Classes.Controls_Actions.IFLY.SetFlaps(10.0);
                                    return;
                                case 2:
                                    Classes.Controls_Actions.IFLY.SetFlaps(20.0);
                                    return;
                                case 5:
                                    Classes.Controls_Actions.IFLY.SetFlaps(30.0);
                                    return;
                                case 10:
                                    Classes.Controls_Actions.IFLY.SetFlaps(40.0);
                                    return;
                                case 15:
                                default:
                                    Classes.Controls_Actions.IFLY.SetFlaps(50.0);
                                    return;
                                case 20:
                                    Classes.Controls_Actions.IFLY.SetFlaps(60.0);
                                    return;
                                case 25:
                                    Classes.Controls_Actions.IFLY.SetFlaps(70.0);
                                    return;
                            }
                    }
                    break;
            /**
 * SPEED_BRAKE_HANDLE
 *
 * @var     var  Speed Brake
 */
                case "SPEED_BRAKE":
                    // DISARM and ARMED are judged by the armed light Lvar, while OFF is judged by
                    // MainWindow.acftSpoilerPosn.
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Disarm sends its control with parameter 0, while arm and off use
                                // 1. Each send is followed by a one-second pause.
                                FSUIPC.FSUIPCConnection.SendControlToFS(SpoilersDisarmControl, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(SpoilersArmControl, 1);
                                await Task.Delay(1000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(SpoilersOffControl, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;
            /**
 * ENGINE_START_LEVERS
 *
 * @var     var  ENGINE_START_LEVERS
 */
                case "ENGINE_START_LEVERS":
                    // The start levers read 0 for RUN and 16 for OFF. Engine 1 uses code 12 to run
                    // and 11 to shut off, and engine 2 uses 14 and 13.
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both levers at exactly 16. Any other pair of readings
                            // leaves the flag unchanged.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") == 16 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") == 16)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // Both codes are sent without reading the levers, unlike the
                                // single-engine items below.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 11, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 13, 1);
                            }
                            break;
                        case "RUN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 14, 1);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 12, 1);
                            }
                            break;
                        case "ENG1_RUN":
                            // ENG1_RUN sends 12 only from a reading above 0, and ENG1_OFF sends 11
                            // only from a reading of exactly 0. The ENG2 items follow the same
                            // pattern with 14 and 13.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 12, 1);
                            break;
                        case "ENG1_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") == 16)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_1_Start_Lever_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 11, 1);
                            break;
                        case "ENG2_RUN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 14, 1);
                            break;
                        case "ENG2_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") == 16)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Engine_2_Start_Lever_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Engine_APU_trigger_VAL", 13, 1);
                            break;
                    }
                    break;
            /**
 * PARKING_BRAKE
 *
 * @var     var  PARKING_BRAKE
 */
                case "PARKING_BRAKE":
                    // The parking brake uses code 13 with parameter 1 in both directions, so the
                    // switch reading picks whether it is sent.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Parking_Brake_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Parking_Brake_SW_VAL") > 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Gear_trigger_VAL", 13, 1);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Parking_Brake_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Parking_Brake_SW_VAL") == 0)
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Gear_trigger_VAL", 13, 1);
                            break;
                    }
                    break;
            /**
 * THROTTLES
 *
 * @var     var  THROTTLES
 */
                case "THROTTLES":
                    // The checklist needs both throttle position Lvars at 2 for IDLE and at 5 for
                    // FULL.
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Throttle_1_V5_SW_VAL") == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Throttle_2_V5_SW_VAL") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // Both throttle triggers are set to the same value, 0 or 100.
                                // Throttle 1 is written with a last argument of 0 and throttle 2
                                // with 1.
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_1_trigger_VAL", 0, 0);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_2_trigger_VAL", 0, 1);
                            }
                            break;
                        case "FULL":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Throttle_1_V5_SW_VAL") == 5 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Throttle_2_V5_SW_VAL") == 5)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_1_trigger_VAL", 100, 0);
                                Classes.FsuipcMgt.SetLvarNoValueTest("VC_Throttle_2_trigger_VAL", 100, 1);
                            }
                            break;
                    }
                    break;
            /**
 * TRANSPONDER_REPLY
 *
 * @var     var  TRANSPONDER_REPLY
 */
                case "TRANSPONDER_REPLY":
                    // The transponder reply switch uses position 0 for STBY, 10 for ON and 20 for
                    // AUTO, all turned with code 386.
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Reply_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Reply_SW_VAL", "VC_Navigation_trigger_VAL", 386, 0);
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Reply_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Reply_SW_VAL", "VC_Navigation_trigger_VAL", 386, 10);
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Reply_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Reply_SW_VAL", "VC_Navigation_trigger_VAL", 386, 20);
                            break;
                    }
                    break;
            /**
 * TRANSPONDER
 *
 * @var     var  TRANSPONDER_AUTO
 */
                case "TRANSPONDER":
                    // The transponder mode switch uses position 0 for OFF, 10 for XPNDR, 20 for
                    // TA_ONLY and 30 for TA_RA, all turned with code 408.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Mode_SW_VAL", "VC_Navigation_trigger_VAL", 408, 0);
                            break;
                        case "XPNDR":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 10)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Mode_SW_VAL", "VC_Navigation_trigger_VAL", 408, 10);
                            break;
                        case "TA_ONLY":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 20)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Mode_SW_VAL", "VC_Navigation_trigger_VAL", 408, 20);
                            break;
                        case "TA_RA":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 30)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_Mode_SW_VAL", "VC_Navigation_trigger_VAL", 408, 30);
                            break;
                    }
                    break;
            /**
 * ALT_REPORTING
 *
 * @var     var  ALT_REPORTING
 */
                case "ALT_REPORTING":
                    // ONE and TWO correspond to positions 0 and 10 of the altitude reporting
                    // switch, which is turned with code 382.
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_ALT_SW_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 0)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_ALT_SW_VAL", "VC_Navigation_trigger_VAL", 382, 0);
                            break;
                        case "TWO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_ALT_SW_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("VC_Transponder_Mode_SW_VAL") == 0)
                                Classes.Controls_Actions.IFLY.RotateLeftRightSwitch("VC_Transponder_ALT_SW_VAL", "VC_Navigation_trigger_VAL", 382, 10);
                            break;
                    }
                    break;
            /**
 * WEATHER_RADAR
 *
 * @var     var  WEATHER_RADAR
 */
                case "WEATHER_RADAR":
                    // WEATHER_RADAR passes in every mode and for any value, and it sends nothing.
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;
            /**
 * COCKPIT_DOOR
 *
 * @var     var  COCKPIT_DOOR
 */
                case "COCKPIT_DOOR":
                    // COCKPIT_DOOR passes in every mode and for any value, and it sends nothing.
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;
            // Chocks are handled through three display Lvars, one per gear leg. SetLvar writes 0
            // to remove them and 1 to set them, each with a last argument of 1.
            case "CHOCKS":
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED needs all three legs at 0, and SET needs all three above 0.
                            // A single leg that does not match fails the check.
                            if (flowChk == 2 && 
                                FSUIPC.FSUIPCConnection.ReadLVar("iFly_L_MLG_Chock_Display_VAL") == 0 && 
                                FSUIPC.FSUIPCConnection.ReadLVar("iFly_NLG_Chock_Display_VAL") == 0 && 
                                FSUIPC.FSUIPCConnection.ReadLVar("iFly_R_MLG_Chock_Display_VAL") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.FsuipcMgt.SetLvar("iFly_L_MLG_Chock_Display_VAL", 0, 1);
                                Classes.FsuipcMgt.SetLvar("iFly_NLG_Chock_Display_VAL", 0, 1);
                                Classes.FsuipcMgt.SetLvar("iFly_R_MLG_Chock_Display_VAL", 0, 1);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("iFly_L_MLG_Chock_Display_VAL") > 0 && 
                                FSUIPC.FSUIPCConnection.ReadLVar("iFly_NLG_Chock_Display_VAL") > 0 && 
                                FSUIPC.FSUIPCConnection.ReadLVar("iFly_R_MLG_Chock_Display_VAL") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                Classes.FsuipcMgt.SetLvar("iFly_L_MLG_Chock_Display_VAL", 1, 1);
                                Classes.FsuipcMgt.SetLvar("iFly_NLG_Chock_Display_VAL", 1, 1);
                                Classes.FsuipcMgt.SetLvar("iFly_R_MLG_Chock_Display_VAL", 1, 1);
                            }
                            break;
                    }
                    break;
        }
        }

        /// <summary>
        /// Passes the message, the count and the action number (0 when none is given) to
        /// Utility.DroFunc_v2. The body contains no await, so DroFunc_v2 runs to its end on the
        /// caller's thread before the task is returned. Callers that do not await this method
        /// therefore still wait for whatever DroFunc_v2 does.
        /// </summary>
        private async static Task WaitForAction(int counter, string message, int actionNb = 0)
        { Utility.DroFunc_v2(message, counter, actionNb); }

    }
}
