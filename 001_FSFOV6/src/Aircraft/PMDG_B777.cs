/*
 * Automates the 777 add-on's cockpit for a virtual first officer over FSUIPC.
 * FlowAndChecklistActions takes a system name, a target value and a mode. Mode 1 moves the
 * matching switches, knobs and pages through LVar writes, push events and simulator controls; mode
 * 2 only reads them and raises the shared _isCheckListItemSet flag when they already match. Long
 * pauses go through WaitForAction, a blocking countdown that ticks once a second and ends early on
 * a bypass or when a watched LVar changes. ProfileOptions lists the accepted names and values, and
 * WriteProfile builds the flow script from a template edited by the user's yes/no answers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using FSUIPC;
using FSFO_V6.Classes;
using static FSFO_V6.Classes.CheckListAndFlows;
using static FSFO_V6.Classes.Controls_Actions.PMDG;
using static FSFO_V6.Classes.CrewActions.ColdWeatherOps;
using static FSFO_V6.Classes.FlightData;
using static FSFO_V6.Classes.FlightPlan.Data;
using static FSFO_V6.Classes.Ground_Actions;
using static FSFO_V6.Classes.SoundPlayer;
using static FSFO_V6.Classes.Utility;
using static FSFO_V6.Controls.Page_CheckLstFlows;
using static FSFO_V6.MainWindow;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Every member is static, so callers use the class without an instance. They all share the
    /// single pmdg777 offsets object and write the same checklist flag and readback field.
    /// </summary>
    internal class PMDG_B777
    {
        /// <summary>
        /// One offsets reader is shared by every call. The readback cases call RefreshData on it
        /// just before reading MCP_Heading, MCP_IASMach or MCP_Altitude, so its values are only as
        /// current as the most recent refresh.
        /// </summary>
        public static PMDG_777X_Offsets pmdg777 = new PMDG_777X_Offsets();

        //FUNCTION FOR BOEING GPU CONNECTION FAILED; ASK FOR A.P.U.
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // Blocks the calling thread for up to waitTime seconds, one Thread.Sleep(1000) per
            // pass, and prints a countdown line to the alerts box on each pass. It never awaits,
            // so an async caller stalls here too. The system code picks the LVar condition that
            // ends the wait early: 1 when either hose LVar is above 0, 2 when both are 0, 3 when
            // switch_08_b or switch_03_a is above 0, 4 when switch_04_a is 0, and 5 when
            // switch_59_a is above 0. Code 0, or any other value, has no condition, so only the
            // timeout or a bypass ends the wait.
            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            // An early exit works by setting waitTime to 0, which fails the loop test on the next
            // pass. With waitTime 0 on entry the loop never runs, so only the opening line and the
            // Completed line are printed. The engine start cases rely on this to post a message
            // without waiting.
            for (int i = 0; i < waitTime; i++)
            {
                // The countdown shows waitTime minus i. For waitTime 30 the lines read 30, 29 and
                // so on down to 1, one per second, before the loop ends on its own.
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);

                // Only isByPassBtnPressed is cleared after use, so one press ends one wait.
                // isWaitTimeKilled is left as it is, so while it stays true it ends every later
                // wait on its first pass.
                if (Flags.isByPassBtnPressed || CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    Flags.isByPassBtnPressed = false;
                }

                // The conditions are tested after the countdown line is printed. A condition that
                // is already met on entry therefore still produces one countdown line before the
                // wait ends.
                if (system == 1 && (FSUIPCConnection.ReadLVar("TPU_S_Hose") > 0 || FSUIPCConnection.ReadLVar("TPU_D_Hose") > 0))
                {
                    waitTime = 0;//remove APU connection 
                }

                else if (system == 2 && FSUIPCConnection.ReadLVar("TPU_S_Hose") == 0 && FSUIPCConnection.ReadLVar("TPU_D_Hose") == 0)
                {
                    waitTime = 0;//remove GPU connection
                }

                else if (system == 3 && (FSUIPCConnection.ReadLVar("switch_08_b") > 0 || FSUIPCConnection.ReadLVar("switch_03_a") > 0))
                {
                    waitTime = 0;//start APU
                }
                else if (system == 4 && FSUIPCConnection.ReadLVar("switch_04_a") == 0)
                {
                    waitTime = 0;//stop FO Deplaning Music
                }
                else if (system == 5 && FSUIPCConnection.ReadLVar("switch_59_a") > 0)
                {
                    waitTime = 0;//ADIRU
                }

                // The sleep runs on every pass, including the one that met the condition or saw
                // the bypass. An early exit therefore still takes up to one more second before the
                // Completed line appears.
                Thread.Sleep(1000);
            }
            // Printed the same way whether the wait ended by timeout, bypass or condition, so the
            // alerts box does not show which of the three ended it.
            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }

        //FUNCTION THAT CONTAINS ALL ACFT ACTIONS
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            //SET MSFS SYSTEMS USING PATTERN MATCHING

            switch (system)
            {
                //SYSTEMS PROCEDURES

                case "ADIRU":
                    // Every system follows the same contract. flowChk 1 performs the action.
                    // flowChk 2 only reads the LVars and sets _isCheckListItemSet to true when
                    // they already show the requested value. Nothing in this method sets the flag
                    // back to false, so a failed check leaves it unchanged. A system or value
                    // string that matches no case does nothing; the labels are upper case and the
                    // match is exact.
                    switch (value)
                    {
                        case "OFF":
                            // A check treats any reading of 0 as off and any reading above 0 as
                            // on, while the action always writes exactly 0 or 100. Most two-state
                            // switches below follow this scheme.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_59_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_59_a", 0, 5901); }

                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_59_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // When the ADIRU switch is already on, an ON action cycles it. The
                                // switch goes off, the thread waits up to 30 seconds with system
                                // 0, so only the timeout or a bypass ends the wait, and then the
                                // switch is written to 100 again. Either way the call ends with
                                // the switch at 100.
                                if (FSUIPCConnection.ReadLVar("switch_59_a") > 0)//NO BOEING PROCEDURE FOR THIS
                                {
                                    ToggleSwitch("switch_59_a", 0, 5901, 250);
                                    WaitForAction(30, "SECS FOR ADIRU TO RESET", 0);
                                }
                                ToggleSwitch("switch_59_a", 100, 5901);
                            }
                            break;
                    }
                    break;

                //FO FLIGHT INSTRUMENTS SET
                case "THRUST_ASYMMETRY_SYSTEM":// = 'N1 LIMIT SYS'
                    switch (value)
                    {
                        case "OFF":
                            // Single selector switch_54_a: 0 is OFF and any reading above 0 is
                            // AUTO. The action writes 0 or 100 with event 5401.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_54_a") == 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_54_a", 0, 5401); }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_54_a") > 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_54_a", 100, 5401); }
                            break;
                    }
                    break;
                
                case "BATTERY":
                    switch (value)
                    {
                        case "OFF":
                            // switch_01_a uses the plain two-state pattern. The check compares the
                            // LVar with 0, and the action calls ToggleSwitch with 0 or 100 and
                            // event 101.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_01_a") == 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_01_a", 0, 101); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_01_a") > 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_01_a", 100, 101); }
                            break;
                    }
                    break;

                case "EXTERNAL_POWER":
                // Both labels fall through to the same value switch, so EXTERNAL_POWER and
                // GROUND_POWER_UNIT behave the same. Whether a cart is attached is read from the
                // two hose LVars TPU_S_Hose and TPU_D_Hose. Whether power is on or off is read
                // from switch_08_b.
                case "GROUND_POWER_UNIT":// = 'E/E GND SER TRUCK'
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED passes the check only when both hose LVars read 0; a single
                            // attached hose fails it.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("TPU_D_Hose") == 0 &&
                                    FSUIPCConnection.ReadLVar("TPU_S_Hose") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // The push sequence runs only while at least one hose shows
                                // attached, so a repeated REMOVED call sends nothing. The wait
                                // that follows uses system 2 and ends as soon as both hoses read
                                // 0, or after 30 seconds.
                                if (FSUIPCConnection.ReadLVar("TPU_S_Hose") > 0 || FSUIPCConnection.ReadLVar("TPU_D_Hose") > 0)//GPU CONNECTED
                                {
                                    SinglePushSwitch(42301, 2000); //Cockpit Door Locked
                                    SinglePushSwitch(41201, 2000); //GPU Disconnect
                                    SinglePushSwitch(40701, 2000); //Door Open
                                    SinglePushSwitch(40201, 1000); //Door Closed
                                    WaitForAction(30, "secs for GPU to disconnect", 2);
                                }
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_08_b") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // The two momentary pushes are sent only while switch_08_b reads
                                // above 0. OFF on a panel that already reads 0 sends nothing.
                                if (FSUIPCConnection.ReadLVar("switch_08_b") > 0)
                                {
                                    SinglePushSwitch(801, 3000); //GPU OFF (momentary)
                                    SinglePushSwitch(701, 1000); //AVAILABLE (momentary)
                                }
                            }

                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_08_b") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // A connection is requested only when neither hose is attached.
                                // Event 42301 is sent four times directly through SendControlToFS
                                // with no pause between sends, followed by a 2 second await before
                                // the push sequence. The wait afterwards uses system 1 and ends
                                // once either hose reads above 0, or after 30 seconds.
                                if (FSUIPCConnection.ReadLVar("TPU_D_Hose") == 0 && FSUIPCConnection.ReadLVar("TPU_S_Hose") == 0)
                                {
                                    for (int i = 0; i < 4; i++)
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 42301);//Cockpit Door Locked
                                    }
                                    await Task.Delay(2000);
                                    SinglePushSwitch(41201, 2000); //GPU Connect
                                    SinglePushSwitch(40701, 2000);
                                    SinglePushSwitch(40201, 1000);
                                    WaitForAction(30, "secs for GPU to connect", 1);
                                }

                                // These two pushes run on every ON action, whether a hose was just
                                // connected or was already attached before the call.
                                SinglePushSwitch(801, 3000); //GPU ON (momentary)
                                SinglePushSwitch(701, 3000); //AVAILABLE (momentary)

                                // If switch_08_b still reads 0 after the pushes, the spoken prompt
                                // is awaited first. The thread then waits up to 360 seconds with
                                // system 3, which ends when switch_08_b or switch_03_a reads above
                                // 0. Bringing either of those two switches up releases the flow.
                                if (FSUIPCConnection.ReadLVar("switch_08_b") == 0)// NO GPU AVAILABLE
                                {
                                    await PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 3);
                                }
                            }

                            break;
                    }
                    break;

                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_03_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // OFF turns switch_03_a to 0 only when it reads above 0, so a
                                // repeated OFF sends nothing.
                                if (FSUIPCConnection.ReadLVar("switch_03_a") > 0)
                                {
                                    RotateLeftRightSwitch("switch_03_a", 0, 30);
                                }
                            }
                            break;

                        case "ON":
                            // The ON check needs switch_03_a above 0. Any other reading leaves the
                            // flag unchanged.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("switch_03_a") > 0)
                                {
                                    _isCheckListItemSet = true;
                                }
                            }

                            else if (flowChk == 1)
                            {
                                // With either engine combustion flag above 0, the action only
                                // turns switch_03_a to 100. With both flags at 0, it acts only if
                                // switch_03_a reads 0. In that case it turns switch_02_a on, turns
                                // switch_03_a to 100 and waits up to 80 seconds with no early
                                // exit. If switch_04_a still reads above 0 after that, it awaits
                                // the spoken prompt and waits up to 240 more seconds until
                                // switch_04_a reads 0. When switch_03_a already reads above 0 and
                                // both flags are 0, nothing is sent.
                                if (eng1CombustionFlag.Value > 0 || eng2CombustionFlag.Value > 0)
                                {
                                    //NO ACTION -- CONTINUE AS NORMAL
                                    RotateLeftRightSwitch("switch_03_a", 100, 30);//BUT TURN ON START SWITCH
                                }
                                else//ASK FOR HELP
                                {
                                    if (FSUIPCConnection.ReadLVar("switch_03_a") == 0)
                                    {
                                        ToggleSwitch("switch_02_a", 100, 201, 2000);//REARM GEN IF NEEDED
                                        RotateLeftRightSwitch("switch_03_a", 100, 30);
                                        WaitForAction(80, "secs for APU to SPOOL", 0);

                                        if (FSUIPCConnection.ReadLVar("switch_04_a") > 0)
                                        {
                                            await PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                            WaitForAction(240, "Start APU before proceeding", 4);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    break;

                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_02_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // OFF writes switch_02_a only when it reads above 0, so a
                                // generator already off is not touched.
                                if (FSUIPCConnection.ReadLVar("switch_02_a") > 0)//NO FURTHER ACTION REQUIRED
                                {
                                    ToggleSwitch("switch_02_a", 0, 201);
                                }
                            }
                            break;

                        case "ON":
                            // Unlike OFF, ON under flowChk 2 marks the item set without reading
                            // switch_02_a at all.
                            if (flowChk == 2) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // ON writes switch_02_a only while it reads 0. The same switch is
                                // also turned on by the A_P_U start path above.
                                if (FSUIPCConnection.ReadLVar("switch_02_a") == 0)
                                {
                                    ToggleSwitch("switch_02_a", 100, 201);
                                }
                            }
                            break;
                    }
                    break;

                case "GENERATORS":// = 'ELEC GEN 01 or 02'
                    switch (value)
                    {
                        case "OFF":
                            // Both generator switches must agree. OFF needs switch_09_a and
                            // switch_10_a at 0, and ON needs both above 0. The action always
                            // writes both switches, switch_09_a first, with no read beforehand.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_09_a") == 0 && FSUIPCConnection.ReadLVar("switch_10_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_09_a", 0, 901);
                                ToggleSwitch("switch_10_a", 0, 1001);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_09_a") > 0 && FSUIPCConnection.ReadLVar("switch_10_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_09_a", 100, 901);
                                ToggleSwitch("switch_10_a", 100, 1001);
                            }
                            break;
                    }
                    break;

                case "BACKUP_GENERATORS":// = 'ELEC BACKUP GEN 01 OR 02 SWITCH'
                    switch (value)
                    {
                        case "OFF":
                            // The backup pair switch_11_a and switch_12_a follows the same rule:
                            // both must read 0 for OFF and both above 0 for ON, and both are
                            // written on every action.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_11_a") == 0 && FSUIPCConnection.ReadLVar("switch_12_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_11_a", 0, 1101);
                                ToggleSwitch("switch_12_a", 0, 1201);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_11_a") > 0 && FSUIPCConnection.ReadLVar("switch_12_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_11_a", 100, 1101);
                                ToggleSwitch("switch_12_a", 100, 1201);
                            }
                            break;
                    }
                    break;

                case "CABIN_POWER":// = 'ELEC RECIRC FAN'
                    switch (value)
                    {
                        case "OFF":
                            // switch_17_a and switch_18_a are checked and written as a pair. A
                            // state where one reads 0 and the other reads above 0 passes neither
                            // check.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_17_a") == 0 && FSUIPCConnection.ReadLVar("switch_18_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_17_a", 0, 1701);
                                ToggleSwitch("switch_18_a", 0, 1801);
                            }
                            break;

                        case "ON":
                            //sets back to on
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_17_a") > 0 && FSUIPCConnection.ReadLVar("switch_18_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_17_a", 100, 1701);
                                ToggleSwitch("switch_18_a", 100, 1801);
                            }
                            break;
                    }
                    break;

                case "BUS_TIES":// = 'ELEC BUS TIE 01 AND 02'
                    switch (value)
                    {
                        case "OFF":
                            // The bus tie pair switch_05_a and switch_06_a follows the same paired
                            // rule; the action writes both, switch_05_a first, using events 501
                            // and 601.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_05_a") == 0 && FSUIPCConnection.ReadLVar("switch_06_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_05_a", 0, 501);
                                ToggleSwitch("switch_06_a", 0, 601);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_05_a") > 0 && FSUIPCConnection.ReadLVar("switch_06_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_05_a", 100, 501);
                                ToggleSwitch("switch_06_a", 100, 601);
                            }
                            break;
                    }
                    break;

                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            // The OFF check covers all six pump switches, including the centre
                            // pair 109 and 110, and the action turns each of the six off in that
                            // same order.
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("switch_103_a") == 0 && FSUIPCConnection.ReadLVar("switch_104_a") == 0
                                && FSUIPCConnection.ReadLVar("switch_105_a") == 0 && FSUIPCConnection.ReadLVar("switch_106_a") == 0
                                && FSUIPCConnection.ReadLVar("switch_109_a") == 0 && FSUIPCConnection.ReadLVar("switch_110_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // Every switch in the group except the last gets 500 as the fourth
                                // ToggleSwitch argument, and the last one uses the default. The
                                // same pattern repeats for the other multi-switch groups below.
                                ToggleSwitch("switch_103_a", 0, 10301, 500);
                                ToggleSwitch("switch_104_a", 0, 10401, 500);
                                ToggleSwitch("switch_105_a", 0, 10501, 500);
                                ToggleSwitch("switch_106_a", 0, 10601, 500);
                                ToggleSwitch("switch_109_a", 0, 10901, 500);
                                ToggleSwitch("switch_110_a", 0, 11001);
                            }
                            break;
                        case "ON":
                            // The ON check reads only the four pumps 103 to 106. The centre pumps
                            // 109 and 110 are not read here, which fits the action, because it
                            // sets them on or off according to the fuel load rather than always
                            // on.
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("switch_103_a") > 0 && FSUIPCConnection.ReadLVar("switch_104_a") > 0
                                && FSUIPCConnection.ReadLVar("switch_105_a") > 0 && FSUIPCConnection.ReadLVar("switch_106_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // LH inboard pump ON

                                // RH inboard pump ON

                                // LH outboard pump ON

                                // RH outboard pump ON

                                // If center tank fuel weight greater than 7500 lbs

                                // Center L (#1) pump ON

                                // Center R (#2) pump ON
                                PayloadServices payload = FSUIPCConnection.PayloadServices;
                                // RefreshData is called before FuelTanks is read, so the weight
                                // comes from a fresh read of the payload data rather than from an
                                // earlier snapshot.
                                payload.RefreshData();

                                double centreTankLbs = payload.FuelTanks[FSFuelTanks.Centre_Main].WeightLbs;

                                // The four pumps 103 to 106 are always turned on first, before the
                                // centre pumps are decided.
                                ToggleSwitch("switch_103_a", 100, 10301, 500);
                                ToggleSwitch("switch_104_a", 100, 10401, 500);
                                ToggleSwitch("switch_105_a", 100, 10501, 500);
                                ToggleSwitch("switch_106_a", 100, 10601);

                                // The centre pumps go on only when that weight is strictly above
                                // 7500 lb. For example, 8200 lb turns switch_109_a and
                                // switch_110_a to 100, while exactly 7500 lb, or anything less,
                                // turns both to 0.
                                if (centreTankLbs > 7500)
                                {
                                    ToggleSwitch("switch_109_a", 100, 10901, 500);
                                    ToggleSwitch("switch_110_a", 100, 11001);
                                }
                                else
                                {
                                    ToggleSwitch("switch_109_a", 0, 10901, 500);
                                    ToggleSwitch("switch_110_a", 0, 11001);
                                }
                            }
                            break;
                    }
                    break;

                case "FUEL_JETTISON_GUARD":// = 'FUEL JETTISON NOZZLE GUARD'
                    switch (value)
                    {
                        case "CLOSED":
                            // CLOSED needs both guard switches switch_98_a and switch_100_a at 0,
                            // and the action writes both to 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_98_a") == 0 && FSUIPCConnection.ReadLVar("switch_100_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_98_a", 0, 9801, 500);
                                ToggleSwitch("switch_100_a", 0, 10001);
                            }
                            break;

                        case "OPEN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_98_a") > 0 && FSUIPCConnection.ReadLVar("switch_100_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // OPEN writes both guard switches to 100, switch_98_a first, with
                                // 500 as its fourth argument.
                                ToggleSwitch("switch_98_a", 100, 9801, 500);
                                ToggleSwitch("switch_100_a", 100, 10001);
                            }
                            break;
                    }
                    break;

                case "FUEL_CROSS_FEED":
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both crossfeed switches switch_107_a and switch_108_a at
                            // 0, and the action writes both to 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_107_a") == 0 && FSUIPCConnection.ReadLVar("switch_108_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_107_a", 0, 10701, 500);
                                ToggleSwitch("switch_108_a", 0, 10801);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_107_a") > 0 && FSUIPCConnection.ReadLVar("switch_108_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_107_a", 100, 10701, 500);
                                ToggleSwitch("switch_108_a", 100, 10801);
                            }
                            break;
                    }
                    break;

                case "EQUIPMENT_COOLING":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_144_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 14401.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_144_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_144_a", 0, 14401); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_144_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_144_a", 100, 14401); }
                            break;
                    }
                    break;

                case "GASPER":// = 'CABIN GASPER'
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_145_a, following the same two-state rule with event
                            // 14501.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_145_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_145_a", 0, 14501); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_145_a") > 0)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_145_a", 100, 14501); }
                            break;
                    }
                    break;

                case "EMERGENCY_EXIT":
                    // switch_50_a is turned on here and off again after the inner switch for every
                    // flowChk. A pure check call (flowChk 2) therefore still moves that switch
                    // twice; only the handling of switch_49_a depends on flowChk.
                    ToggleSwitch("switch_50_a", 100, 5001);//TURN ON EMERGENCY LIGHTS TO SIGNAL CABIN CREW
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_49_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { MoveUpDownSwitch("switch_49_a", 0, 4901); }
                            break;

                        case "ARM":
                            // The three positions of switch_49_a are read by exact equality: 0 is
                            // OFF, 50 is ARM and 100 is ON. A reading anywhere between those
                            // values matches none of them.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_49_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { MoveUpDownSwitch("switch_49_a", 50, 4901); }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_49_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { MoveUpDownSwitch("switch_49_a", 100, 4901); }
                            break;
                    }

                    ToggleSwitch("switch_50_a", 0, 5001);//TURN EMERGENCY LIGHTS OFF

                    break;

                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            // Three-position selector with the same 0, 50 and 100 steps for OFF,
                            // AUTO and ON, checked by exact equality and turned with
                            // RotateLeftRightSwitch and event 300.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_30_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_30_a", 0, 300); }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_30_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_30_a", 50, 300); }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_30_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_30_a", 100, 300); }
                            break;
                    }
                    break;

                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            // Same three-step scheme on switch_29_a with event 290. A reading of
                            // 50 passes only AUTO, never ON.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_29_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_29_a", 0, 290); }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_29_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_29_a", 50, 290); }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_29_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_29_a", 100, 290); }
                            break;
                    }
                    break;

                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            // Both wiper selectors must sit at the same step: 0 OFF, 10 INT, 20
                            // LOW, 30 HIGH. For example, switch_20_a at 20 with switch_123_a at 10
                            // matches no value.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_20_a") == 0 && FSUIPCConnection.ReadLVar("switch_123_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_20_a", 0, 200);
                                RotateLeftRightSwitch("switch_123_a", 0, 1230);
                            }
                            break;

                        case "INT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_20_a") == 10 && FSUIPCConnection.ReadLVar("switch_123_a") == 10)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_20_a", 10, 200);
                                RotateLeftRightSwitch("switch_123_a", 10, 1230);
                            }
                            break;

                        case "LOW":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_20_a") == 20 && FSUIPCConnection.ReadLVar("switch_123_a") == 20)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_20_a", 20, 200);
                                RotateLeftRightSwitch("switch_123_a", 20, 1230);
                            }
                            break;

                        case "HIGH":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_20_a") == 30 && FSUIPCConnection.ReadLVar("switch_123_a") == 30)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_20_a", 30, 200);
                                RotateLeftRightSwitch("switch_123_a", 30, 1230);
                            }
                            break;
                    }
                    break;

                case "ENGINE_START_SWITCHES":// ('ENG START 02':'ENG START 01')
                    switch (value)
                    {
                        case "NORM":
                            // The sense here is inverted compared with the toggles. NORM means
                            // both selectors are above 0, and START means both are at 0. The
                            // action writes 100 for NORM and 0 for START to switch_94_a and then
                            // switch_95_a.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_94_a") > 0 && FSUIPCConnection.ReadLVar("switch_95_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_94_a", 100, 940);//ENG 01
                                RotateLeftRightSwitch("switch_95_a", 100, 950);//ENG 02
                            }
                            break;

                        case "START":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_94_a") == 0 && FSUIPCConnection.ReadLVar("switch_95_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_94_a", 0, 940);//ENG 01
                                RotateLeftRightSwitch("switch_95_a", 0, 950);//ENG 02
                            }
                            break;

                        case "START_1":
                            // START_1 and START_2 ignore flowChk and never set the flag. Each
                            // turns one selector to 0 and calls CallEngStart with the engine
                            // number as a string. It then calls WaitForAction with 0 seconds,
                            // which only prints the message and its Completed line without
                            // pausing.
                            RotateLeftRightSwitch("switch_94_a", 0, 940);//ENG 01
                            CallEngStart("1");
                            WaitForAction(0, "Montior Engine Start", 2);
                            break;

                        case "START_2":
                            RotateLeftRightSwitch("switch_95_a", 0, 950);//ENG 02
                            CallEngStart("2");
                            WaitForAction(0, "Montior Engine Start", 2);
                            break;
                    }
                    break;

                case "AUTO_START_SWITCH":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_96_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 9601.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_96_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_96_a", 0, 9601); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_96_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_96_a", 100, 9601); }
                            break;
                    }
                    break;

                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            // All four window heat switches, 45 to 48, must agree for the check to
                            // pass, and the action writes them in order from 45 to 48.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_45_a") == 0 && FSUIPCConnection.ReadLVar("switch_46_a") == 0 && FSUIPCConnection.ReadLVar("switch_47_a") == 0 && FSUIPCConnection.ReadLVar("switch_48_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_45_a", 0, 4501, 500);
                                ToggleSwitch("switch_46_a", 0, 4601, 500);
                                ToggleSwitch("switch_47_a", 0, 4701, 500);
                                ToggleSwitch("switch_48_a", 0, 4801);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_45_a") > 0 && FSUIPCConnection.ReadLVar("switch_46_a") > 0 && FSUIPCConnection.ReadLVar("switch_47_a") > 0 && FSUIPCConnection.ReadLVar("switch_48_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_45_a", 100, 4501, 500);
                                ToggleSwitch("switch_46_a", 100, 4601, 500);
                                ToggleSwitch("switch_47_a", 100, 4701, 500);
                                ToggleSwitch("switch_48_a", 100, 4801);
                            }
                            break;
                    }
                    break;
                
                case "HYDRAULIC_PUMPS":// = 'HYD ENG pump 1,2,3,4'
                    switch (value)
                    {
                        case "OFF":
                            // The four hydraulic switches 39 to 42 must all read 0 for OFF and all
                            // read above 0 for ON.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_39_a") == 0 && FSUIPCConnection.ReadLVar("switch_40_a") == 0 && FSUIPCConnection.ReadLVar("switch_41_a") == 0 && FSUIPCConnection.ReadLVar("switch_42_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_39_a", 0, 3901, 500);
                                ToggleSwitch("switch_40_a", 0, 4001, 500);
                                ToggleSwitch("switch_41_a", 0, 4101, 500);
                                ToggleSwitch("switch_42_a", 0, 4201);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_39_a") > 0 && FSUIPCConnection.ReadLVar("switch_40_a") > 0 && FSUIPCConnection.ReadLVar("switch_41_a") > 0 && FSUIPCConnection.ReadLVar("switch_42_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_39_a", 100, 3901, 500);
                                ToggleSwitch("switch_40_a", 100, 4001, 500);
                                ToggleSwitch("switch_41_a", 100, 4101, 500);
                                ToggleSwitch("switch_42_a", 100, 4201);
                            }
                            break;

                        case "ELEC_OFF":
                            // ELEC_OFF is a mixed pattern: switch_39_a and switch_42_a on,
                            // switch_40_a and switch_41_a off. The check requires exactly that
                            // pattern, and the action writes it in the same order.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_39_a") > 0 &&
                                FSUIPCConnection.ReadLVar("switch_40_a") == 0 && FSUIPCConnection.ReadLVar("switch_41_a") == 0 &&
                                FSUIPCConnection.ReadLVar("switch_42_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_39_a", 100, 3901, 500);
                                ToggleSwitch("switch_40_a", 0, 4001, 500);
                                ToggleSwitch("switch_41_a", 0, 4101, 500);
                                ToggleSwitch("switch_42_a", 100, 4201);
                            }
                            break;
                    }
                    break;

                case "HYDRAULIC_DEMAND_PUMPS":// = 'HYD DEMAND ELEC 1,2,3,4'
                    switch (value)
                    {
                        case "OFF":
                            // All four demand pump selectors 35 to 38 must sit at the same step: 0
                            // OFF, 50 AUTO, 100 ON, each compared by exact equality.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_35_a") == 0 && FSUIPCConnection.ReadLVar("switch_36_a") == 0 && FSUIPCConnection.ReadLVar("switch_37_a") == 0 && FSUIPCConnection.ReadLVar("switch_38_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_35_a", 0, 350, 500);
                                RotateLeftRightSwitch("switch_36_a", 0, 360, 500);
                                RotateLeftRightSwitch("switch_37_a", 0, 370, 500);
                                RotateLeftRightSwitch("switch_38_a", 0, 380);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_35_a") == 50 && FSUIPCConnection.ReadLVar("switch_36_a") == 50 && FSUIPCConnection.ReadLVar("switch_37_a") == 50 && FSUIPCConnection.ReadLVar("switch_38_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_35_a", 50, 350, 500);
                                RotateLeftRightSwitch("switch_36_a", 50, 360, 500);
                                RotateLeftRightSwitch("switch_37_a", 50, 370, 500);
                                RotateLeftRightSwitch("switch_38_a", 50, 380);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_35_a") == 100 && FSUIPCConnection.ReadLVar("switch_36_a") == 100 && FSUIPCConnection.ReadLVar("switch_37_a") == 100 && FSUIPCConnection.ReadLVar("switch_38_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_35_a", 100, 350, 500);
                                RotateLeftRightSwitch("switch_36_a", 100, 360, 500);
                                RotateLeftRightSwitch("switch_37_a", 100, 370, 500);
                                RotateLeftRightSwitch("switch_38_a", 100, 380);
                            }
                            break;
                    }
                    break;

                case "RECIRCULATION_FANS":
                    switch (value)
                    {
                        case "OFF":
                            // The fan pair switch_142_a and switch_143_a follows the paired toggle
                            // rule; the action writes both, 142 first.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_142_a") == 0 && FSUIPCConnection.ReadLVar("switch_143_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_142_a", 0, 14201, 500);
                                ToggleSwitch("switch_143_a", 0, 14301);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_142_a") > 0 && FSUIPCConnection.ReadLVar("switch_143_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_142_a", 100, 14201, 500);
                                ToggleSwitch("switch_143_a", 100, 14301);
                            }
                            break;
                    }
                    break;

                case "TRIM_AIR":// = 'PNEUMATIC LEFT AND RIGHT 23ST STAGE VALVE'
                    switch (value)
                    {
                        case "OFF":
                            // The pair switch_137_a and switch_138_a follows the paired toggle
                            // rule, with events 13701 and 13801.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_137_a") == 0 && FSUIPCConnection.ReadLVar("switch_138_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_137_a", 0, 13701, 500);
                                ToggleSwitch("switch_138_a", 0, 13801);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_137_a") > 0 && FSUIPCConnection.ReadLVar("switch_138_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_137_a", 100, 13701, 500);
                                ToggleSwitch("switch_138_a", 100, 13801);
                            }
                            break;
                    }
                    break;

                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            // The packs use MoveUpDownSwitch. OFF needs both switch_135_a and
                            // switch_136_a at 0, and AUTO accepts any reading above 0 on both.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_135_a") == 0 && FSUIPCConnection.ReadLVar("switch_136_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                MoveUpDownSwitch("switch_135_a", 0, 13501);
                                MoveUpDownSwitch("switch_136_a", 0, 13601);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_135_a") > 0 && FSUIPCConnection.ReadLVar("switch_136_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                MoveUpDownSwitch("switch_135_a", 100, 13501);
                                MoveUpDownSwitch("switch_136_a", 100, 13601);
                            }
                            break;

                        case "SET":
                            // SET under flowChk 2 marks the item set without reading either pack
                            // switch.
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // SET reads Perf_DepPacks. Text starting with the upper-case
                                // letters NO, such as "NO", turns both packs to 0, and any other
                                // text turns them to 100. StartsWith is called on the value
                                // directly, so Perf_DepPacks must not be null here.
                                if (Perf_DepPacks.StartsWith("NO"))
                                {
                                    MoveUpDownSwitch("switch_135_a", 0, 13501);
                                    MoveUpDownSwitch("switch_136_a", 0, 13601);
                                }
                                else
                                {
                                    MoveUpDownSwitch("switch_135_a", 100, 13501);
                                    MoveUpDownSwitch("switch_136_a", 100, 13601);
                                }
                            }
                            break;
                    }
                    break;

                case "ENGINE_BLEEDS":
                    switch (value)
                    {
                        case "OFF":
                            // The bleed pair switch_129_a and switch_130_a follows the paired
                            // toggle rule, with no delay argument between the two writes.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_129_a") == 0 && FSUIPCConnection.ReadLVar("switch_130_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_129_a", 0, 12901);
                                ToggleSwitch("switch_130_a", 0, 13001);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_129_a") > 0 && FSUIPCConnection.ReadLVar("switch_130_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_129_a", 100, 12901);
                                ToggleSwitch("switch_130_a", 100, 13001);
                            }
                            break;
                    }
                    break;

                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_131_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 13101.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_131_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_131_a", 0, 13101); }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_131_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_131_a", 100, 13101); }
                            break;
                    }
                    break;

                case "ISOLATION_BLEEDS":
                    switch (value)
                    {
                        case "OFF":
                            // All three isolation switches 132, 133 and 134 must agree. The first
                            // two writes get 500 as their fourth argument.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_132_a") == 0 && FSUIPCConnection.ReadLVar("switch_133_a") == 0 && FSUIPCConnection.ReadLVar("switch_134_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_132_a", 0, 13201, 500);
                                ToggleSwitch("switch_133_a", 0, 13301, 500);
                                ToggleSwitch("switch_134_a", 0, 13401);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_132_a") > 0 && FSUIPCConnection.ReadLVar("switch_133_a") > 0 && FSUIPCConnection.ReadLVar("switch_134_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_132_a", 100, 13201, 500);
                                ToggleSwitch("switch_133_a", 100, 13301, 500);
                                ToggleSwitch("switch_134_a", 100, 13401);
                            }
                            break;
                    }
                    break;

                case "OUTFLOW_VALVES":// = 'PRESS VALVE CONTROLLER SWITCHES'
                    switch (value)
                    {
                        case "OFF":
                            // The two controller switches switch_127_a and switch_128_a must both
                            // read 0 for OFF and both read above 0 for AUTO.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_127_a") == 0 && FSUIPCConnection.ReadLVar("switch_128_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_127_a", 0, 12701, 500);
                                ToggleSwitch("switch_128_a", 0, 12801);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_127_a") > 0 && FSUIPCConnection.ReadLVar("switch_128_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_127_a", 100, 12701, 500);
                                ToggleSwitch("switch_128_a", 100, 12801);
                            }
                            break;
                    }
                    break;

                case "LANDING_ALTITUDE_SELECTOR":
                    switch (value)
                    {
                        case "AUTO":
                            // AUTO means switch_1261_a reads 0 and MANUAL means it reads above 0,
                            // so the action writes 0 for AUTO and 100 for MANUAL.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_1261_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_1261_a", 0, 126101); }
                            break;
                        case "MANUAL":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_1261_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_1261_a", 100, 126101); }
                            break;
                    }
                    break;

                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            // The two engine selectors switch_112_a and switch_113_a use the three
                            // steps 0 OFF, 50 AUTO and 100 ON, and both must match exactly.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_112_a") == 0 && FSUIPCConnection.ReadLVar("switch_113_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_112_a", 0, 1120, 500);
                                RotateLeftRightSwitch("switch_113_a", 0, 1130);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_112_a") == 50 && FSUIPCConnection.ReadLVar("switch_113_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_112_a", 50, 1120, 500);
                                RotateLeftRightSwitch("switch_113_a", 50, 1130);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_112_a") == 100 && FSUIPCConnection.ReadLVar("switch_113_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_112_a", 100, 1120, 500);
                                RotateLeftRightSwitch("switch_113_a", 100, 1130);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            {
                                // SET picks ON (100) when the outside temperature is at or below
                                // 10 C and precipState is not 2; otherwise it picks AUTO (50). For
                                // example, 4 C with precipState 0 gives ON, 12 C gives AUTO
                                // whatever the precipitation, and 4 C with precipState 2 gives
                                // AUTO.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && precipState.Value != 2)
                                {
                                    RotateLeftRightSwitch("switch_112_a", 100, 1120, 500);
                                    RotateLeftRightSwitch("switch_113_a", 100, 1130);
                                }
                                else
                                {
                                    RotateLeftRightSwitch("switch_112_a", 50, 1120, 500);//SET TO AUTO
                                    RotateLeftRightSwitch("switch_113_a", 50, 1130);
                                }
                            }
                            break;
                    }
                    break;

                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_111_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_111_a", 0, 1110); }
                            break;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_111_a") == 50) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_111_a", 50, 1110); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_111_a") == 100) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { RotateLeftRightSwitch("switch_111_a", 100, 1110); }
                            break;
                        case "SET"://SPECIAL CASE THAT SETS ON OR OFF BASED ON WX
                            if (flowChk == 2) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // Same temperature and precipitation rule as the engine case,
                                // applied to the single wing selector: ON at or below 10 C without
                                // precipState 2, otherwise AUTO.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && precipState.Value != 2) { RotateLeftRightSwitch("switch_111_a", 100, 1110); }
                                else { RotateLeftRightSwitch("switch_111_a", 50, 1110); }
                            }
                            break;
                    }
                    break;

                case "AIR_TEMPERATURE":
                    // flowChk 2 returns from the whole method, not just from this case. Every
                    // other flowChk, not only 1, reaches the block below, because it is a plain
                    // block rather than an else branch.
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }//BOEING DOES NOT HAVE AN AIR TEMP INDICATOR
                    {
                        // A value other than LOW, MED, HIGH or MAX keeps 35, which lies between
                        // MED (30) and HIGH (45). The same number is written to both the flight
                        // deck knob LVar and the cabin knob LVar, and each write is followed by a
                        // one second await.
                        int setting = 35;

                        if (value == "LOW") { setting = 15; }
                        else if (value == "MED") { setting = 30; }
                        else if (value == "HIGH") { setting = 45; }
                        else if (value == "MAX") { setting = 60; }

                        FSUIPCConnection.WriteLVar("FLTDeckTempKnob", setting);
                        await Task.Delay(1000);
                        FSUIPCConnection.WriteLVar("CABINTempKnob", setting);
                        await Task.Delay(1000);
                    }
                    break;

                //FO LIGHTS SET
                case "COCKPIT_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_27_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_27_a", 0, 2701); }
                            break;

                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_27_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_27_a", 100, 2701); }
                            break;

                        case "SET":
                            // SET marks the item set and then switches the lights for every
                            // flowChk, including a check run. A checklist call with SET therefore
                            // moves switch_27_a.
                            _isCheckListItemSet = true;

                            // A timeOfDay value other than 1 turns the cockpit lights on; a value
                            // of exactly 1 turns them off.
                            if (timeOfDay.Value != 1)//NIGHT TIME LIGHTS DON'T TURN ON UNTIL ENG RUNNING
                            { ToggleSwitch("switch_27_a", 100, 2701); }
                            else
                            { ToggleSwitch("switch_27_a", 0, 2701); }
                            break;
                    }
                    break;

                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF and ON require all three switches 22, 23 and 24 to agree.
                            // NOSE_ON and NOSE_OFF read and write only switch_23_a and leave the
                            // other two alone.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_22_a") == 0 && FSUIPCConnection.ReadLVar("switch_23_a") == 0 && FSUIPCConnection.ReadLVar("switch_24_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_22_a", 0, 2201, 0);
                                ToggleSwitch("switch_23_a", 0, 2301, 0);
                                ToggleSwitch("switch_24_a", 0, 2401);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_22_a") > 0 && FSUIPCConnection.ReadLVar("switch_23_a") > 0 && FSUIPCConnection.ReadLVar("switch_24_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_22_a", 100, 2201, 0);
                                ToggleSwitch("switch_23_a", 100, 2301, 0);
                                ToggleSwitch("switch_24_a", 100, 2401);
                            }
                            break;
                        case "NOSE_ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_23_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_23_a", 100, 2301); }
                            break;
                        case "NOSE_OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_23_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_23_a", 0, 2301); }
                            break;
                    }
                    break;

                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // The pair switch_119_a and switch_120_a follows the paired toggle
                            // rule; the first write gets 0 as its fourth argument.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_119_a") == 0 && FSUIPCConnection.ReadLVar("switch_120_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_119_a", 0, 11901, 0);
                                ToggleSwitch("switch_120_a", 0, 12001);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_119_a") > 0 && FSUIPCConnection.ReadLVar("switch_120_a") > 0)
                            {_isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_119_a", 100, 11901, 0);
                                ToggleSwitch("switch_120_a", 100, 12001);
                            }
                            break;
                    }
                    break;

                case "TAXI_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_121_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 12101.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_121_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_121_a", 0, 12101); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_121_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_121_a", 100, 12101); }
                            break;
                    }
                    break;

                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_117_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_117_a", 0, 11701); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_117_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_117_a", 100, 11701); }
                            break;

                        case "SET":
                            // SET marks the item set for every flowChk, but unlike COCKPIT_LIGHTS
                            // it moves switch_117_a only when flowChk is 1. It uses the same
                            // timeOfDay rule.
                            _isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (timeOfDay.Value != 1)//NIGHT TIME LIGHTS DON'T TURN ON UNTIL ENG RUNNING
                                { ToggleSwitch("switch_117_a", 100, 11701); }
                                else
                                { ToggleSwitch("switch_117_a", 0, 11701); }
                            }
                            break;
                    }
                    break;

                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_116_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_116_a", 0, 11601); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_116_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_116_a", 100, 11601); }
                            break;

                        case "SET":
                            // Same SET handling as the wing lights: the flag is always set, and
                            // switch_116_a moves only under flowChk 1, on when timeOfDay is not 1.
                            _isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (timeOfDay.Value != 1)//NIGHT TIME LIGHTS DON'T TURN ON UNTIL ENG RUNNING
                                { ToggleSwitch("switch_116_a", 100, 11601); }
                                else
                                { ToggleSwitch("switch_116_a", 0, 11601); }
                            }
                            break;
                    }
                    break;

                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_122_a") == 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_122_a", 0, 12201); }
                            break;

                        case "ON":
                            // ON requires exactly 100 here, while the other single-switch light
                            // checks accept any reading above 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_122_a") == 100) { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { ToggleSwitch("switch_122_a", 100, 12201); }
                            break;
                    }
                    break;

                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_114_a: 0 is OFF and any reading above 0 is ON.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_114_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_114_a", 0, 11401); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_114_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_114_a", 100, 11401); }
                            break;
                    }
                    break;

                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_115_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 11501.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_115_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_115_a", 0, 11501); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_115_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_115_a", 100, 11501); }
                            break;
                    }
                    break;

                case "CAMERA_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Single switch_19_a: 0 is OFF and any reading above 0 is ON, written
                            // with event 1901.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_19_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_19_a", 0, 1901); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_19_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) { ToggleSwitch("switch_19_a", 100, 1901); }
                            break;
                    }
                    break;

                case "INSTRUMENT_BRIGHTNESS":
                    // flowChk 2 marks the item set without reading anything, and any other flowChk
                    // writes. Values other than LOW, MED, HIGH or MAX leave the setting at 0.
                    // switch_2801_a is turned to 100 before OH_MASTER_BRIGHT_ROTATE is written,
                    // and a one second await follows.
                    if (flowChk == 2) { _isCheckListItemSet = true; }

                    else
                    {
                        int setting = 0;

                        if (value == "LOW") { setting = 25; }
                        else if (value == "MED") { setting = 50; }
                        else if (value == "HIGH") { setting = 75; }
                        else if (value == "MAX") { setting = 100; }

                        ToggleSwitch("switch_2801_a", 100, 280101);//REMOTE DISTRIBUTION FOR THE TWO FO BUTTONS
                        FSUIPCConnection.WriteLVar("OH_MASTER_BRIGHT_ROTATE", setting);
                        await Task.Delay(1000);
                    }
                    break;

                case "DOME_BRIGHTNESS":
                    // Same value-to-level scale as the instrument brightness (25, 50, 75, 100,
                    // else 0), written straight to OH_DOME_SWITCH with no switch turned first.
                    if (flowChk == 2) { _isCheckListItemSet = true; }

                    else
                    {
                        int setting = 0;

                        if (value == "LOW") { setting = 25; }
                        else if (value == "MED") { setting = 50; }
                        else if (value == "HIGH") { setting = 75; }
                        else if (value == "MAX") { setting = 100; }

                        FSUIPCConnection.WriteLVar("OH_DOME_SWITCH", setting);
                        await Task.Delay(1000);
                    }
                    break;

                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            // The readings are inverted compared with the plain toggles. OFF means
                            // both switch_202_a and switch_230_a read 100, and ON means both read
                            // 0; the actions write those same values.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_202_a") == 100 && FSUIPCConnection.ReadLVar("switch_230_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_202_a", 100, 20201);
                                ToggleSwitch("switch_230_a", 100, 23001);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_202_a") == 0 && FSUIPCConnection.ReadLVar("switch_230_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1) {
                                ToggleSwitch("switch_202_a", 0, 20201);
                                ToggleSwitch("switch_230_a", 0, 23001);
                            }
                            break;
                    }
                    break;

                case "AUTO_THROTTLE":
                    switch (value)
                    {
                        case "OFF":
                            // Same inverted sense: OFF means both switch_204_a and switch_205_a
                            // read 100, and ARMED means both read 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_204_a") == 100 && FSUIPCConnection.ReadLVar("switch_205_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_204_a", 100, 20401, 0);//STAND BY SWITCH TURNS OFF BOTH
                                ToggleSwitch("switch_205_a", 100, 20501);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_204_a") == 0 && FSUIPCConnection.ReadLVar("switch_205_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_204_a", 0, 20401, 0);//STAND BY SWITCH TURNS OFF BOTH
                                ToggleSwitch("switch_205_a", 0, 20501);
                            }
                            break;
                    }
                    break;

                case "HEADING":
                    //NEW CODE ADDED 05-10-21

                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            {
                                // The stored departure runway heading text is turned into a number
                                // by CheckStringForInt and passed as the event parameter. The MCP
                                // heading is therefore set directly to that number rather than
                                // stepped toward it.
                                int depHdg = CheckStringForInt(Classes.FlightPlan.StoredRunwayData.DepRwyHdg);
                                FSUIPCConnection.SendControlToFS(PMDG_777X_Control.EVT_MCP_HDGTRK_SET, depHdg);

                                await Task.Delay(1000);//wait for hdg knob to spun into position
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { SinglePushSwitch(21801, 1000); }//LNAV
                            break;
                        case "READBACK":
                            // READBACK ignores flowChk and never sets the flag. A heading window
                            // reading above 0 is spoken and stored in CheckListAndFlows.readback1.
                            // A reading of 0 or below falls back to a fresh read of MCP_Heading
                            // from pmdg777. Convert.ToInt32 rounds a double to the nearest
                            // integer, with halves going to the even number, so 254.5 becomes 254.
                            int readback3 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ngx_HDGwindow"));//INITIAL VALUE

                            if (readback3 > 0)
                            {
                                await PlayBackChar(readback3.ToString(), true); CheckListAndFlows.readback1 = readback3;
                            }//GET CALLBACK FOR BOEING
                            else
                            {
                                // pmdg777 is refreshed immediately before MCP_Heading is read,
                                // because the shared offsets object holds only what its last
                                // refresh fetched.
                                pmdg777.RefreshData();
                                await PlayBackChar(pmdg777.MCP_Heading.Value.ToString("F0"), true);
                                CheckListAndFlows.readback1 = Convert.ToInt32(pmdg777.MCP_Heading.Value);
                            }

                            break;
                    }
                    break;

                case "AIRSPEED":
                    //NEW CODE ADDED 05-10-21
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            {
                                // The MCP speed is set to the departure V2, parsed from Perf_DepV2
                                // and passed as the event parameter. The one second await lets the
                                // display settle before the next step.
                                int depV2 = CheckStringForInt(Perf_DepV2);
                                FSUIPCConnection.SendControlToFS(PMDG_777X_Control.EVT_MCP_IAS_SET, depV2);

                                await Task.Delay(1000);//wait for IAS to spin into position
                            }
                            break;

                        case "READBACK":
                           // Same two-step readback as HEADING: the speed window LVar is tried
                           // first, and the MCP_IASMach offset is used when that LVar reads 0 or
                           // less.
                           int readback2 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ngx_SPDwindow"));//INITIAL VALUE

                            if (readback2 > 0)
                            {
                                await PlayBackChar(readback2.ToString(), true); CheckListAndFlows.readback1 = readback2;
                            }//GET CALLBACK FOR BOEING
                            else
                            {
                                pmdg777.RefreshData();
                                await PlayBackChar(pmdg777.MCP_IASMach.Value.ToString("F0"), true);
                                CheckListAndFlows.readback1 = Convert.ToInt32(pmdg777.MCP_IASMach.Value);
                            }
                            break;
                    }
                    break;

                case "ALTITUDE":
                    //NEW CODE ADDED 05-10-21
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            {
                                // The value from Perf_DepInitAlt wins when it is above 999.
                                // Otherwise FltPln_Altitude is used if it is above 999, and if
                                // neither is, no altitude is sent. For example, an initial
                                // altitude of 5000 sends 5000 even when the plan says 35000, while
                                // 800 falls through to the plan's altitude.
                                int initAlt = CheckStringForInt(Perf_DepInitAlt);
                                int cruiseAlt = CheckStringForInt(FltPln_Altitude);

                                if (initAlt > 999)
                                {
                                    FSUIPCConnection.SendControlToFS(PMDG_777X_Control.EVT_MCP_ALT_SET, initAlt);
                                }
                                else if (cruiseAlt > 999)
                                {
                                    FSUIPCConnection.SendControlToFS(PMDG_777X_Control.EVT_MCP_ALT_SET, cruiseAlt);
                                }
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            { _isCheckListItemSet = true; }
                            else if (flowChk == 1) { SinglePushSwitch(225101, 1000); }
                            break;

                        case "READBACK":
                            // The local readback1 shadows the shared field of the same name, which
                            // is why the assignments below spell out CheckListAndFlows.readback1.
                            int readback1 = Convert.ToInt32(FSUIPCConnection.ReadLVar("ngx_ALTwindow"));//INITIAL VALUE

                            if (readback1 > 0)
                            {
                                await PlayBackChar(readback1.ToString(), true); CheckListAndFlows.readback1 = readback1;
                            }//GET CALLBACK FOR BOEING
                            else
                            {
                                pmdg777.RefreshData();
                                await PlayBackChar(pmdg777.MCP_Altitude.Value.ToString("F0"), true);
                                CheckListAndFlows.readback1 = Convert.ToInt32(pmdg777.MCP_Altitude.Value);
                            }
                            break;
                    }
                    break;

                case "LNAV":
                    switch (value)
                    {
                        case "OFF":
                            // The button is pushed only when the LNAV LVar disagrees with the
                            // request. OFF on a reading of 0, or ARMED on a reading above 0, sends
                            // nothing, so a repeated call does not push it again.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ngx_MCP_LNav") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_LNav") > 0)
                                { SinglePushSwitch(21101, 1000); }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ngx_MCP_LNav") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_LNav") == 0)
                                { SinglePushSwitch(21101, 1000); }
                            }
                            break;
                    }
                    break;

                case "VNAV":
                    switch (value)
                    {
                        case "OFF":
                            // Same state-guarded push as LNAV, using ngx_MCP_VNav and event 21201.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ngx_MCP_VNav") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_VNav") > 0)
                                { SinglePushSwitch(21201, 1000); }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ngx_MCP_VNav") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_VNav") == 0)
                                { SinglePushSwitch(21201, 1000); }
                            }
                            break;
                    }
                    break;

                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            // IN writes both selectors switch_190_a and switch_257_a to 0 and
                            // checks that both read 0. HPA writes both to 100.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_190_a") == 0 && FSUIPCConnection.ReadLVar("switch_257_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_190_a", 0, 19001);
                                ToggleSwitch("switch_257_a", 0, 25701);
                            }
                            break;
                        case "HPA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_190_a") > 0 && FSUIPCConnection.ReadLVar("switch_257_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_190_a", 100, 19001);
                                ToggleSwitch("switch_257_a", 100, 25701);
                            }
                            break;
                    }
                    break;

                case "EFIS_RANGE":
                    // Range text maps to selector steps of ten: 10 to 0, 20 to 10, 40 to 20, 80 to
                    // 30, 160 to 40, 320 to 50 and 640 to 60. Any other text keeps 30, the same
                    // step as 80. The value is set before the flowChk test, but only the write
                    // uses it.
                    int BOEING_Control1 = 30;
                    if (flowChk == 2) { _isCheckListItemSet = true; }

                    else
                    {
                        if (value == "10") { BOEING_Control1 = 00; }
                        else if (value == "20") { BOEING_Control1 = 10; }
                        else if (value == "40") { BOEING_Control1 = 20; }
                        else if (value == "80") { BOEING_Control1 = 30; }
                        else if (value == "160") { BOEING_Control1 = 40; }
                        else if (value == "320") { BOEING_Control1 = 50; }
                        else if (value == "640") { BOEING_Control1 = 60; }
                        RotateLeftRightSwitch("switch_254_a", BOEING_Control1, 2540);
                    }
                    break;

                case "EFIS_MODE":
                    // Mode text maps to APP 0, VOR 10, MAP 20 and PLN 30. Unknown text keeps 20,
                    // the same step as MAP.
                    int BOEING_Control2 = 20;
                    if (flowChk == 2) { _isCheckListItemSet = true; }

                    else
                    {
                        if (value == "APP") { BOEING_Control2 = 00; }
                        else if (value == "VOR") { BOEING_Control2 = 10; }
                        else if (value == "MAP") { BOEING_Control2 = 20; }
                        else if (value == "PLN") { BOEING_Control2 = 30; }

                        RotateLeftRightSwitch("switch_252_a", BOEING_Control2, 2520);
                    }
                    break;

                case "EFIS_FILTER":
                    // Each filter name picks one push event, and unknown text keeps 25501, the
                    // event TFC uses. A single push is sent on every call, so two calls with the
                    // same filter send it twice.
                    int BOEING_Control3 = 25501;
                    if (flowChk == 2) { _isCheckListItemSet = true; }

                    else
                    {
                        if (value == "CTR") { BOEING_Control3 = 25301; }
                        else if (value == "TFC") { BOEING_Control3 = 25501; }
                        else if (value == "WXR") { BOEING_Control3 = 26201; }
                        else if (value == "STA") { BOEING_Control3 = 26301; }
                        else if (value == "WPT") { BOEING_Control3 = 26401; }
                        else if (value == "ARPT") { BOEING_Control3 = 26501; }
                        else if (value == "DATA") { BOEING_Control3 = 26601; }
                        else if (value == "POS") { BOEING_Control3 = 26701; }
                        else if (value == "TERR") { BOEING_Control3 = 26801; }

                        SinglePushSwitch(BOEING_Control3, 1000);
                    }
                    break;

                case "CLOCK":
                    // flowChk 2 returns from the method, and every other flowChk acts. START
                    // writes 100 and STOP writes 0, to switch_173_a for the CAPT values or
                    // switch_281_a for the FO values.
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }

                    switch (value)
                    {
                        case "START_CAPT":
                            RotateLeftRightSwitch("switch_173_a", 100, 1730);
                            break;
                        case "STOP_CAPT":
                            RotateLeftRightSwitch("switch_173_a", 0, 1730);
                            break;
                        case "START_FO":
                            RotateLeftRightSwitch("switch_281_a", 100, 2810);
                            break;
                        case "STOP_FO":
                            RotateLeftRightSwitch("switch_281_a", 0, 2810);
                            break;
                    }
                    break;

                case "DISPLAY_SELECT_PANEL":
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }

                    // Event 23401 is always sent first, followed by a 100 ms pause, and then the
                    // page event. ENG additionally sends 23501 and then 23401 again. An
                    // unrecognised value sends only the opening event, and every value ends with a
                    // one second await.
                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23401); await Task.Delay(100);

                    switch (value)
                    {
                        case "ENG":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23501); await Task.Delay(100);
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23401); break;
                        case "STAT":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23501); break;
                        case "ELEC":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23601); break;
                        case "HYD":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23701); break;
                        case "FUEL":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23801); break;
                        case "AIR":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 23901); break;
                        case "DOOR":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24001); break;
                        case "GEAR":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24101); break;
                        case "FCTL":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24201); break;
                        case "CHKL":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24401); break;
                        case "COMM":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24501); break;
                        case "NAV":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24601); break;
                        case "RCL":
                            FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 24701); break;
                    }
                    await Task.Delay(1000);
                    break;

                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "RTO":
                            // RTO means switch_292_a reads 0 and OFF means it reads 10, both
                            // compared by exact equality.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_292_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                RotateLeftRightSwitch("switch_292_a", 0, 2920);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_292_a") == 10) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // OFF is written only when autoBrakes.Value is not 1; with a value
                                // of 1 the action sends nothing.
                                if (autoBrakes.Value != 1)
                                { RotateLeftRightSwitch("switch_292_a", 10, 2920); }
                            }
                            break;

                        case "SET":
                            if (flowChk == 2) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // The arrival autobrake text is shifted by 2 and scaled by 10 to
                                // get a selector position. "3" gives (3 + 2) * 10 = 50, and "0"
                                // gives 20. Only results above 10 are written, so "-2", which
                                // gives 0, sends nothing.
                                int autoBrake = (CheckStringForInt(Perf_ArvAutoBrakes) + 2) * 10;//ADD 2 TO SET -1 TO MIN -2 are settable positions

                                if (autoBrake > 10)//LOWEST SETTINGS LESS THAN 10 (just in case of + 2 calc)
                                { RotateLeftRightSwitch("switch_292_a", autoBrake, 2920); }
                            }
                            break;
                    }
                    break;

                case "GEAR": //Use MSFS Default
                    switch (value)
                    {
                        case "UP":
                            // The gear moves through the simulator's standard GEAR_UP and
                            // GEAR_DOWN controls, while the check reads the add-on's switch_295_a:
                            // 0 for UP and above 0 for DOWN.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_295_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { FSUIPCConnection.SendControlToFS(FsControl.GEAR_UP, 1); }
                            break;
                        case "DOWN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_295_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 1); }
                            break;
                    }
                    break;

                case "WARNINGS":// = 'CAPT MASTER WARNING LIGHTS SET'
                    // The item is marked set, and the push is sent for every flowChk and every
                    // value.
                    _isCheckListItemSet = true;
                    SinglePushSwitch(17701, 1000);//CLEAR LIGHTS IN BOEING
                    break;

                //DOORS USED ON TABLET
                case "DOORS":
                    // flowChk 2 returns from the method. Every other call first sends the same
                    // four pushes, 41201 twice, then 40301 and 42601, before any door-specific
                    // step. A value that is not listed performs only those four pushes.
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }

                    //USE BOEING CONTROLS IN APU POST FLOW
                    SinglePushSwitch(41201, 2000); SinglePushSwitch(41201, 2000);//RESET IF TRIED TO CLOSE WHEN COCKPIT DOOR is Locked
                    SinglePushSwitch(40301, 2000);//DOOR DISARM
                    SinglePushSwitch(42601, 2000);//Release Boarding Music

                    // Single doors send their event twice with 2000 as the second argument.
                    // CLOSE_ALL, ARM_ALL and DISARM send theirs once with 1000.
                    if (value == "1_L")
                    { SinglePushSwitch(40101, 2000); SinglePushSwitch(40101, 2000); }
                    else if (value == "1_R")
                    { SinglePushSwitch(40701, 2000); SinglePushSwitch(40701, 2000); }
                    else if (value == "2_L")
                    { SinglePushSwitch(40201, 2000); SinglePushSwitch(40201, 2000); }
                    else if (value == "2_R")
                    { SinglePushSwitch(40801, 2000); SinglePushSwitch(40801, 2000); }
                    else if (value == "CLOSE_ALL")
                    { SinglePushSwitch(40101, 1000); }
                    else if (value == "ARM_ALL")
                    { SinglePushSwitch(40201, 1000); }
                    else if (value == "DISARM")
                    { SinglePushSwitch(40301, 1000); }
                    break;

                case "CHOCKS":// = 'WHEEL CHOCKS REMOVED CHECK T/O CONFIG' -- DID NOT WORK WITH BUTTON PRESS
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED and SET send the same four pushes; only the guard differs.
                            // REMOVED acts while 7X7X_WheelChocks reads above 0, and SET acts
                            // while it reads 0, so each call acts only when the chocks are not
                            // already in the requested state.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("7X7X_WheelChocks") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("7X7X_WheelChocks") > 0)
                                {
                                    SinglePushSwitch(42301, 2000); //Cockpit Door Locked
                                    SinglePushSwitch(41201, 2000); //GPU Disconnect
                                    SinglePushSwitch(40701, 2000); //Door Open
                                    SinglePushSwitch(41201, 1000); //GPU Disconnect
                                }
                            }
                            break;

                        case "SET":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("7X7X_WheelChocks") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("7X7X_WheelChocks") == 0)
                                {
                                    SinglePushSwitch(42301, 2000); //Cockpit Door Locked
                                    SinglePushSwitch(41201, 2000); //GPU Disconnect
                                    SinglePushSwitch(40701, 2000); //Door Open
                                    SinglePushSwitch(41201, 1000); //Door Closed
                                }
                            }
                            break;
                    }
                    break;

                ///// FMC STEPS WITH DOORS AND COCKPIT            
                case "F_M_C":
                    // flowChk 2 returns from the method. Each value sends a fixed series of push
                    // events with pauses and waits. No LVar is read between pushes to confirm
                    // progress, so each push is sent whatever the previous one produced.
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }

                    switch (value)
                    {
                        case "POS_INIT":
                            // Wait for the Aircraft to establish Position (IRS to align)
                            // WAIT FOR ACFT TO ESTABLISH ADIRU ALIGNMENT (HAVE GUI OPTION FOR ADIRU)
                            if (FSUIPCConnection.ReadLVar("switch_59_a") == 0)//FORCE ADIRU TIMER IF OFF
                            {
                                // If switch_59_a reads 0, the thread waits up to 600 seconds with
                                // system 5, which ends as soon as that switch reads above 0. When
                                // the switch already reads above 0, the wait is skipped entirely.
                                WaitForAction(600, "SET ADIRS", 5);
                            }
                            //STEP 1 - Enter Cockpit And Secure Door
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                            SinglePushSwitch(40101, 2000);//Door Close
                            WaitForAction(5, "secs to check nav data", 0);
                            SinglePushSwitch(41301, 2000);//Go To FMC CDU

                            // The CDU is cleared before the departure airport text from
                            // Fltpln_DepIcoa is keyed in, and a 1.5 second await follows the
                            // entry.
                            ClearCdu("777");


                            Enter777CduKey(Fltpln_DepIcoa);//Set Departure Airport
                            await Task.Delay(1500);

                            // ENTER POSITION ON THE FMC, GPS - WPT - N12W131 (Example)
                            SinglePushSwitch(40201, 2000);// Close Door
                            SinglePushSwitch(40801, 2000);//Close Main DOOR As flt Deck is down
                            SinglePushSwitch(41101, 2000);//RETURN TO ACFT CONTROLS
                            break;

                        case "LOAD":
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                            SinglePushSwitch(40101, 2000);//Door Closed
                            SinglePushSwitch(41401, 2000);

                            ClearCdu("777");

                            SinglePushSwitch(40301, 2000);
                            SinglePushSwitch(40201, 2000);
                            SinglePushSwitch(40501, 2000);
                            SinglePushSwitch(41101, 2000);//Return to ACFT Controls

                            ClearCdu("777");

                            // The two pushes sent with 0 as the second argument are each followed
                            // by a wait of up to 20 seconds with system 0, so only the timeout or
                            // a bypass ends those waits. GroundComms.FmcIsProgrammed is called
                            // last, after the final clear.
                            SinglePushSwitch(41201, 0);
                            WaitForAction(20, "secs for flight plan to download", 0);

                            SinglePushSwitch(41201, 2000);
                            SinglePushSwitch(42201, 2000);
                            SinglePushSwitch(40401, 0);
                            WaitForAction(20, "secs for flight plan to load", 0);

                            SinglePushSwitch(42201, 2000);
                            ClearCdu("777");
                            GroundComms.FmcIsProgrammed();
                            break;

                        case "PERF":
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                            SinglePushSwitch(40101, 2000);//Door Closed
                            SinglePushSwitch(41301, 2000);//Go to FMC CDU

                            ClearCdu("777");

                            SinglePushSwitch(40301, 2000);//Close Main Door as FltDeck is Down
                            SinglePushSwitch(40301, 2000);//Disarm Door
                            SinglePushSwitch(41101, 2000);//Return to ACFT Controls
                            SinglePushSwitch(41201, 2000);//Go to EICAS CDU

                            // Perf_DepThrust is compared exactly, including case. Only "D-TO1" or
                            // "D-TO2" sends a push, and any other text sends neither.
                            if (Perf_DepThrust == "D-TO1") { SinglePushSwitch(40301, 2000); }//Downloaded Flt Pln
                            if (Perf_DepThrust == "D-TO2") { SinglePushSwitch(40401, 2000); }//Load FMC Perf 
                            // The flex temperature is keyed in only when CheckStringForInt gives a
                            // value above 0; a 2 second await and push 40101 follow the entry.
                            // Otherwise all three steps are skipped.
                            int num = CheckStringForInt(Perf_DepFlexTemp);
                            if (num > 0)// Flex Temp
                            {
                                Enter777CduKey(num.ToString());
                                await Task.Delay(2000);
                                SinglePushSwitch(40101, 2000); //EEC Page 1 - Takeoff Request
                            }

                            SinglePushSwitch(41201, 2000);//Go To FMC CDU
                            // num is reused for each value. The takeoff flaps fall back to the
                            // text "15" when the parsed value is not above 0, and a 2 second await
                            // follows either way.
                            num = CheckStringForInt(Perf_DepFlaps);//Takeoff Flaps

                            if (num > 0)
                            {
                                Enter777CduKey(num.ToString());
                            }
                            else
                            {
                                Enter777CduKey("15");//SET TO DEFAULTS
                            }
                            await Task.Delay(2000);

                            SinglePushSwitch(40101, 2000);//Perf Init - Perf Input
                            SinglePushSwitch(40301, 2000);//V1 Page - Takeoff speeds for V1
                            SinglePushSwitch(40301, 2000);//Takeoff Speeds For V1

                            // When the user option GenOpts_UseFmcVspeeds parses true, only three
                            // pushes are sent. Otherwise V1, VR and V2 from the performance data
                            // are keyed in one after another, each falling back to 145, 150 and
                            // 155 when its parsed value is not above 0.
                            if (CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseFmcVspeeds) == true)
                            {
                                SinglePushSwitch(40701, 2000);//Takeoff Speeds for VR
                                SinglePushSwitch(40801, 2000);//Takeosff Speeds for V2
                                SinglePushSwitch(40901, 2000);//EXECUTE FROM V2 INPUT SCREEN
                            }
                            else
                            {
                                num = CheckStringForInt(Perf_DepV1);

                                if (num > 0) { Enter777CduKey(num.ToString()); }
                                else { Enter777CduKey("145"); }

                                SinglePushSwitch(40701, 2000);//Takeoff Speeds For VR

                                num = CheckStringForInt(Perf_DepVR);

                                if (num > 0) { Enter777CduKey(num.ToString()); }
                                else { Enter777CduKey("150"); }

                                SinglePushSwitch(40801, 2000);//Takeoff Speeds for V2

                                num = CheckStringForInt(Perf_DepV2);

                                if (num > 0) { Enter777CduKey(num.ToString()); }
                                else { Enter777CduKey("155"); }

                                SinglePushSwitch(40901, 2000);//EXECUTE FROM V2 INPUT SCREEN
                            }

                            SinglePushSwitch(41901, 2000);//TO SPEEDS Screen 1 of 2

                            //WIND DATA
                            SinglePushSwitch(41201, 2000);//Go To FMC CDU

                            // Each push sent with 0 as the second argument in this section is
                            // followed by a 10 second WaitForAction with no early-exit condition.
                            SinglePushSwitch(41201, 0);//Retrieve FMC Wx

                            WaitForAction(10, "secs for wind data to load", 0);

                            SinglePushSwitch(42201, 2000);//Close Overpped Door
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked   

                            // MORE FM  - THIS WILL LOAD LSK2L WITH SPEED RESTRICTION
                            SinglePushSwitch(40101, 2000);//Perf Init - Perf Input
                            SinglePushSwitch(41701, 0);//Big Page Up To VNAV Page (S/B VTO - BIG PAGE DOWN)                                         

                            SinglePushSwitch(42601, 2000);//TO SPEEDS Screen 2 of 2 (S/B LEGS Page 2) -  
                            SinglePushSwitch(42601, 2000);//Big Page Down to Descent Page 

                            SinglePushSwitch(41101, 2000);//RETURN TO ACFT CONTROLS
                            SinglePushSwitch(40601, 0);//OPEN MAIN DOOR           

                            WaitForAction(10, "secs for wind data to load", 0);
                            // The section ends with a CDU clear after the second wait, as POS_INIT
                            // and LOAD also do.
                            ClearCdu("777");
                            break;

                        case "APPR":
                            //TEST FOR ARRIVAL LOAD 
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                            SinglePushSwitch(40101, 2000);//Door Closed
                            SinglePushSwitch(41301, 2000);//Go to FMC CDU

                            ClearCdu("777");
                            await Task.Delay(2000);

                            num = CheckStringForInt(Perf_ArvFlaps);
                            // Arrival flaps 20, 25 and 30 share one section and choose their push
                            // inside it. Any other number, 0 included, falls to the default and
                            // pushes 40901, the same event as 30.
                            switch (num)
                            {
                                case 20: // {Flaps 20 Setting}
                                case 25: // {Flaps 25 Setting}
                                case 30: //Flaps 30 Setting}
                                    if (num == 20) { SinglePushSwitch(40701, 2000); }//L2
                                    else if (num == 25) { SinglePushSwitch(40801, 2000); }//L3
                                    else if (num == 30) { SinglePushSwitch(40901, 2000); }
                                    break;

                                default:
                                    SinglePushSwitch(40901, 2000);
                                    break;
                            }
                            SinglePushSwitch(41001, 2000);//APPR Speeds+ DISREGARD

                            ClearCdu("777");
                            break;
                    }
                    break;

                //FMC WITH NO DOOR STEP  
                case "F_M_C_PAGE":
                    if (flowChk == 2) { _isCheckListItemSet = true; return; }

                    // The CDU is cleared first for every value. Every value except DOOR then
                    // pushes 42301 and 40101. DOOR sends 42301 itself instead, followed by 41201
                    // and 40301. An unrecognised value gets the clear and the two opening pushes
                    // only.
                    ClearCdu("777");

                    if (value != "DOOR")
                    {
                        SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                        SinglePushSwitch(40101, 2000);//Door Closed
                    }

                    switch (value)
                    {
                        case "INIT":
                            SinglePushSwitch(41301, 0);
                            break;

                        case "PROG":
                            SinglePushSwitch(42101, 0);
                            break;

                        case "LEGS":
                            SinglePushSwitch(41901, 0);
                            break;

                        case "DEP_ARR":
                            SinglePushSwitch(41501, 0);
                            break;

                        case "VNAV":
                            SinglePushSwitch(41701, 0);
                            break;

                        case "RTE":
                            SinglePushSwitch(41401, 0);
                            break;

                        case "PLAN":
                            SinglePushSwitch(41601, 0);
                            break;

                        case "DOOR":
                            //LOAD FOR  DOOR CONTROLS
                            SinglePushSwitch(42301, 2000);//Cockpit Door Locked
                            SinglePushSwitch(41201, 2000);//Go to EICAS CDU
                            SinglePushSwitch(40301, 2000);//Close Main Door as FltDeck is Down
                            break;
                    }
                    break;

                //CHECK LIST ITEMS
                case "FIRE_TEST":
                    // The item is marked set before anything else, for every flowChk. With value
                    // TEST the test runs even on a check run. Event 8901 is pushed, pushed again
                    // after up to 5 seconds, and then followed by up to 10 more seconds of
                    // waiting. Values such as COMPLETED only mark the item.
                    _isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        SinglePushSwitch(8901, 0); //Press Fire Switch 
                        WaitForAction(5, "secs until Fire Test to Complete", 0);
                        SinglePushSwitch(8901, 0); //Press Fire Switch 
                        WaitForAction(10, "secs until Fire Test to Complete; monitor EICAS", 0);
                    }
                    break;

                case "C_V_R_TEST":
                    _isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // voicerec_switch is written to 100 before the two pushes of 15601 and
                        // back to 0 after them, with up to 5 seconds between the pushes. The flag
                        // is set for every flowChk.
                        FSUIPCConnection.WriteLVar("voicerec_switch", 100);

                        SinglePushSwitch(15601, 0);
                        WaitForAction(5, "sec until CVR Test is Completed", 0);
                        SinglePushSwitch(15601, 0);

                        FSUIPCConnection.WriteLVar("voicerec_switch", 0);
                    }
                    break;

                case "OXYGEN_TEST":
                    _isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Sent as the add-on's oxygen control with parameter 1, followed by up to
                        // 5 seconds of waiting. Only the value TEST sends it.
                        FSUIPCConnection.SendControlToFS(PMDG_777X_Control.PMDG_777X_Oxygen, 1); //MASK SLIDER UP
                        WaitForAction(5, "secs until OXY Test is Completed", 0);
                    }
                    break;

                case "TCAS_TEST":
                    _isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // switch_7491_a is turned to 100 with event 74001 and 0 as the fourth
                        // argument, followed by a wait of up to 15 seconds with no early exit.
                        ToggleSwitch("switch_7491_a", 100, 74001, 0); //TCAS Test
                        WaitForAction(15, "secs until to TCAS test is Completed", 0);
                    }
                    break;

                /// <summary>
                /// NOTE; CHECKLIST INJECTION PROGRAM HAS ALTERNATE FLAPS SET TO SET. DUE TO INVOLVED ACTION
                /// FLOW NOW USES GROUNDBASED SETTINGS 
                /// </summary>
                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            // UP and DOWN use the simulator's FLAPS_UP and FLAPS_DOWN controls,
                            // while the check reads switch_507_a: 0 for UP and above 0 for DOWN.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_507_a") == 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            { FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0); }
                            break;

                        case "DOWN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_507_a") > 0) { _isCheckListItemSet = true; }
                            else if (flowChk == 1)
                            { FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0); }
                            break;

                        case "SET":
                            if (flowChk == 2) { _isCheckListItemSet = true; return; }
                            else if (flowChk == 1)
                            {
                                // SET hands off to MonitorFlaps when the outside temperature is at
                                // or below 0 C and the user's GenOpts_ColdWxOps option parses
                                // true. Otherwise it picks a detent push from Perf_DepFlaps and
                                // awaits 2 seconds. For example, -3 C with the option on goes to
                                // MonitorFlaps, while -3 C with the option off, or 5 C, takes the
                                // detent push.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    await MonitorFlaps();
                                }
                                else
                                {
                                    int flaps = CheckStringForInt(Perf_DepFlaps);

                                    // Flaps 5, 15 and 20 each have their own push. Any other
                                    // number, 0 included, pushes 507401, the same event as 15.
                                    switch (flaps)
                                    {
                                        case 5: //Flaps 5 Settting}
                                        case 15: //Flaps 15 Setting}
                                        case 20:
                                            if (flaps == 5) { SinglePushSwitch(507301, 1000); }
                                            else if (flaps == 15) { SinglePushSwitch(507401, 1000); }
                                            else if (flaps == 20) { SinglePushSwitch(507501, 1000); }

                                            break;
                                        default:
                                            SinglePushSwitch(507401, 1000);//DEFAULT TO 15
                                            break;
                                    }
                                    await Task.Delay(2000);
                                }
                            }
                            break;

                        case "COLD_WX":
                            {
                                // COLD_WX ignores flowChk, never marks the item and has no
                                // trailing await. Otherwise it uses the same 5, 15 and 20 mapping
                                // and the same default as SET.
                                int flaps = CheckStringForInt(Perf_DepFlaps);

                                switch (flaps)
                                {
                                    case 5: //Flaps 5 Settting}
                                    case 15: //Flaps 15 Setting}
                                    case 20:
                                        if (flaps == 5) { SinglePushSwitch(507301, 1000); }
                                        else if (flaps == 15) { SinglePushSwitch(507401, 1000); }
                                        else if (flaps == 20) { SinglePushSwitch(507501, 1000); }
                                        break;
                                    default:
                                        SinglePushSwitch(507401, 1000);//DEFAULT TO 15
                                        break;
                                }
                            }
                            break;
                    }
                    break;

                case "ALTERNATE_FLAPS":
                    switch (value)
                    {
                        case "RET":
                            // The three positions of switch_512_a are RET 0, OFF 50 and EXT 100,
                            // each written with 1000 as the fourth argument.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_512_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_512_a", 0, 5120, 1000); }
                            break;
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_512_a") == 50)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_512_a", 50, 5120, 1000); }
                            break;
                        case "EXT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_512_a") == 100)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_512_a", 100, 5120, 1000); }
                            break;
                    }
                    break;

                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_498_a") == 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                // DISARM and ARMED send their events directly through
                                // SendControlToFS, each only when switch_498_a disagrees with the
                                // request, and then await 2 seconds.
                                if (FSUIPCConnection.ReadLVar("switch_498_a") > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 498101); await Task.Delay(2000);
                                }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_498_a") > 0) { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("switch_498_a") == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 498201); await Task.Delay(2000);
                                }
                            }
                            break;

                        case "OFF": //NOTE THAT "OFF" HAS BEEN CHANGED TO "SIMULATOR RESET" FUNCTION
                            // OFF is checked against the simulator spoiler position
                            // acftSpoilerPosn rather than an add-on LVar, and it is set with the
                            // standard SPOILERS_OFF control.
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_OFF, 1); await Task.Delay(2000); }
                            break;
                    }
                    break;

                case "FUEL_CONTROL_SWITCHES":
                    switch (value)
                    {
                        case "OFF":
                            // The sense is inverted: OFF means both switches read above 0, and RUN
                            // means both read 0. The both-engine actions write switch_521_a before
                            // switch_520_a. The ENG1 values touch only switch_520_a, and the ENG2
                            // values touch only switch_521_a.
                            if (flowChk == 2
                            && FSUIPCConnection.ReadLVar("switch_520_a") > 0 && FSUIPCConnection.ReadLVar("switch_521_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_521_a", 100, 52101);
                                ToggleSwitch("switch_520_a", 100, 52001);
                            }
                            break;

                        case "RUN":
                            if (flowChk == 2
                            && FSUIPCConnection.ReadLVar("switch_520_a") == 0 && FSUIPCConnection.ReadLVar("switch_521_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            {
                                ToggleSwitch("switch_521_a", 0, 52101);
                                ToggleSwitch("switch_520_a", 0, 52001);
                            }
                            break;

                        case "ENG1_RUN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_520_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_520_a", 0, 52001); }
                            break;
                        case "ENG1_OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_520_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_520_a", 100, 52001); }
                            break;
                        case "ENG2_RUN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_521_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_521_a", 0, 52101); }
                            break;
                        case "ENG2_OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_521_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_521_a", 100, 52101); }
                            break;
                    }
                    break;

                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_515_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_515_a", 0, 51501); }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_515_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_515_a", 100, 51501); }
                            break;
                    }
                    break;

                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2)
                            {
                                // IDLE passes only when both throttle values are exactly 0. The
                                // cut controls are sent only when either value is above 0,
                                // followed by a one second await.
                                if (Eng1_Throttle.Value == 0 && Eng2_Throttle.Value == 0)
                                { _isCheckListItemSet = true; }
                            }
                            else if (flowChk == 1)
                            {
                                if (Eng1_Throttle.Value > 0 || Eng2_Throttle.Value > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_CUT, 0);
                                    FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_CUT, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break;

                        case "FULL":
                            if (flowChk == 2)
                            {
                                // FULL passes only when both throttle values are above 16000. The
                                // action always sends both full controls, with no prior read, and
                                // awaits one second.
                                if (Eng1_Throttle.Value > 16000 && Eng2_Throttle.Value > 16000)
                                { _isCheckListItemSet = true; }
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 0);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                case "TRANSPONDER":
                    switch (value)
                    {
                        case "STBY":
                            // The selector steps are STBY 0, OFF 10, XPNDR 20, TA_ONLY 30 and
                            // TA_RA 40, each checked by exact equality and written with 1000 as
                            // the fourth argument.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_749_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_749_a", 0, 7490, 1000); }
                            break;

                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_749_a") == 10)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_749_a", 10, 7490, 1000); }
                            break;

                        case "XPNDR":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_749_a") == 20)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_749_a", 20, 7490, 1000); }
                            break;

                        case "TA_ONLY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_749_a") == 30)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_749_a", 30, 7490, 1000); }
                            break;

                        case "TA_RA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_749_a") == 40)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { RotateLeftRightSwitch("switch_749_a", 40, 7490, 1000); }
                            break;
                    }
                    break;

                case "ALT_REPORTING":
                    switch (value)
                    {
                        case "ONE":
                            // ONE means switch_743_a reads 0, and TWO means it reads above 0; the
                            // action writes 0 or 100 accordingly.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_743_a") == 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_743_a", 0, 74301, 1000); }
                            break;
                        case "TWO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_743_a") > 0)
                            { _isCheckListItemSet = true; }

                            else if (flowChk == 1)
                            { ToggleSwitch("switch_743_a", 100, 74301, 1000); }
                            break;
                    }
                    break;

                case "WEATHER_RADAR":
                    _isCheckListItemSet = true;//NON-FUNCTION SWITCH - NOT SIMULATED
                    break;

                //ADMIN MODE ONLY
                case "COCKPIT_DOOR":
                    // Only marks the item set; no switch is read or moved, whatever the value or
                    // flowChk.
                    _isCheckListItemSet = true;
                    break;
            }
        }

        #region PROFILE OPTIONS AND FILE BUILD
        //ALL PROFILE VALID OPTIONS; SETS AUTO CO POPUP COMBO BOX OPTIONS
        public static string ProfileOptions()//
        {
            // Each record is on its own line, with no newline after the last one. A record holds a
            // name, then after a semicolon the comma-separated values, then after another
            // semicolon Yes or No. The names are mixed case, while the action switch matches
            // upper-case labels such as A_P_U, so a name here matches a case only after it is
            // upper-cased.
            string profileOpts =
                "Adiru;Off,On;Yes\n" +
                "Thrust_Asymmetry_System;Off,Auto;Yes\n" +
                "Battery;Off,On;Yes\n" +
                "External_Power;Off,On,Removed;Yes\n" +
                "Ground_Power_Unit;Off,On,Removed;Yes\n" +
                "A_P_U;Off,On;Yes\n" +
                "A_P_U_Generator;Off,On;Yes\n" +
                "Generators;Off,On;Yes\n" +
                "Backup_Generators;Off,On;Yes\n" +
                "Bus_Ties;Off,On;Yes\n" +
                "Fuel_Pumps;Off,On;Yes\n" +
                "Equipment_Cooling;Off,On;Yes\n" +
                "Gasper;Off,On;Yes\n" +
                "Auto_Start_Switch;Off,On;Yes\n" +
                "Emergency_Exit;Off,Arm,On;Yes\n" +
                "Seatbelt_Signs;Off,Auto,On;Yes\n" +
                "Smoking_Signs;Off,Auto,On;Yes\n" +
                "Wipers;Off,Int,Low,High;Yes\n" +
                "Engine_Start_Switches;Norm,Start,Start_1,Start_2;Yes\n" +
                "Window_Heat;Off,On;Yes\n" +
                "Hydraulic_Pumps;Off,On,Elec_Off;Yes\n" +
                "Hydraulic_Demand_Pumps;Off,Auto,On;Yes\n" +
                "Recirculation_Fans;Off,On;Yes\n" +
                "Packs;Off,Auto,Set;Yes\n" +
                "Trim_Air;Off,On;Yes\n" +
                "Engine_Bleeds;Off,On;Yes\n" +
                "A_P_U_Bleed;Off,On;Yes\n" +
                "Isolation_Bleeds;Off,On;Yes\n" +
                "Outflow_Valves;Off,Auto;Yes\n" +
                "Air_Temperature;Low,Med,High,Max;Yes\n" +
                "Landing_Altitude_Selector;Manual,Auto;Yes\n" +
                "Engine_Anti_Ice;Off,Auto,On,Set;Yes\n" +
                "Wing_Anti_Ice;Off,Auto,On,Set;Yes\n" +
                "Cockpit_Lights;Off,On,Set;Yes\n" +
                "Landing_Lights;Off,On,Nose_Off,Nose_On;Yes\n" +
                "Turnoff_Lights;Off,On;Yes\n" +
                "Taxi_Lights;Off,On;Yes\n" +
                "Wing_Lights;Off,On,Set;Yes\n" +
                "Logo_Lights;Off,On,Set;Yes\n" +
                "Strobe_Lights;Off,On;Yes\n" +
                "Beacon_Lights;Off,On;Yes\n" +
                "Camera_Lights;Off,On;Yes\n" +
                "Nav_Lights;Off,On;Yes\n" +
                "Instrument_Brightness;Low,Med,High,Max;Yes\n" +
                "Dome_Brightness;Low,Med,High,Max;Yes\n" +
                "Flight_Directors;Off,On;Yes\n" +
                "Auto_Throttle;Off,Armed;Yes\n" +
                "Altitude;Set,Push,Readback;Yes\n" +
                "Heading;Set,Push,Readback;Yes\n" +
                "Airspeed;Set,Readback;Yes\n" +
                "Lnav;Off,Armed;Yes\n" +
                "Vnav;Off,Armed;Yes\n" +
                "Baro_Selector;IN,HPA;Yes\n" +
                "EFIS_Range;10,20,40,80,160,320,640;Yes\n" +
                "EFIS_Mode;APP,VOR,MAP,PLN;Yes\n" +
                "EFIS_Filter;Ctr,Tfc,Wxr,Sta,Wpt,Arpt,Data,Pos,Terr;Yes\n" +
                "Clock;Start_Capt,Stop_Capt,Start_FO,Stop_FO;Yes\n" +
                "Display_Select_Panel;Eng,Stat,Elec,Hyd,Fuel,Air,Door,Gear,Fctl,Chkl,Comm,Nav,Rcl;Yes\n" +
                "Auto_Brakes;RTO,OFF,SET;Yes\n" +
                "Gear;Up,Down;Yes\n" +
                "Doors;1_L,1_R,2_L,2_R,Close_All,Arm_All,Disarm;Yes\n" +
                "Chocks;Set,Removed;Yes\n" +
                "F_M_C;Pos_Init,Load,Perf,Appr;Yes\n" +
                "F_M_C_Page;Init,Prog,Legs,Dep_Arr,Vnav,Rte,Plan,Door;Yes\n" +
                "Fire_Test;Test,Completed;Yes\n" +
                "C_V_R_Test;Test,Completed;Yes\n" +
                "Oxygen_Test;Test,Completed;Yes\n" +
                "TCAS_Test;Test,Completed;Yes\n" +
                "Flaps;Up,Down,Set;Yes\n" +
                "Alternate_Flaps;Ret,Off,Ext;Yes\n" +
                "Speed_Brake;Disarm,Armed,Off;Yes\n" +
                "Fuel_Control_Switches;Off,Run,Eng1_Run,Eng1_Off,Eng2_Run,Eng2_Off;Yes\n" +
                "Fuel_Jettison_Guard;Open,Closed;Yes\n" +
                "Fuel_Cross_Feed;Off,On;Yes\n" +
                "Parking_Brake;Off,On;Yes\n" +
                "Throttles;Idle,Full;Yes\n" +
                "Transponder;Stby,Off,Xpndr,TA_Only,TA_RA;Yes\n" +
                "ALT_Reporting;One,Two;Yes\n" +
                "Weather_Radar;On,Off;No\n" +
                "Cabin_Power;Off,On;Yes\n" +
                "Warnings;Clear;Yes\n" +
                "Cockpit_Door;Unlocked,Locked;No"
                ;
            return profileOpts;
        }

        /// <summary>
        /// CHECK THOROUGHLY IF CODE WHAT USE ADDS / CHANGES TO NEW FLOWS
        /// </summary>
        public static string WriteProfile()//
        {
            //ADD OR REMOVE CODE BASED ON USER PREFS
            bool realisticCrew = YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine +
                "If you select yes, you will have more duties to perform.", "FSFO Confirm");

            // These five questions are always asked, in this order. The two GSX questions follow
            // only when ground is true, and the hide question only when gsx is true.
            bool transpdr = YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
            bool music = YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool briefings = YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool ground = YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");

            // Both default to false, so a user who declines ground services is never asked about
            // GSX, and the later GSX branches see false.
            bool gsx = false;
            bool gsxHide = false;

            if (ground)
            {
                // gsxHide is asked only after a yes to gsx. A no to gsx leaves gsxHide false
                // without asking.
                gsx = YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (gsx) { gsxHide = YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm"); }
            }
            //**** BOEING PROFILE START ******
            string BoeingPr_Profile =
               "type;BOEING;;\n" +//CHECKED - 07/24/21
               "user;;;\n" + // ADD USER HERE - USE SINGLE PHRASE
               "1;1;GSX_Menu;HIDE\n" +//CHECKED - 07/25/21
               "1;1;Jetway_Connect;MSFS\n" +//CHECKED - 07/25/21
               "1;1;Battery;ON\n" + //CHECKED - 05/31/22
               "1;1;Ground_Power_Unit;ON\n" +//CHECKED - 05/31/22
               "1;1;Standby;150\n" +
               "1;1;Doors;1_L\n" +//CHECKED - 07/25/21; Opened on GPU Connect
               "1;1;Cockpit_Lights;SET\n" +//CHECKED - 07/25/21
               "1;1;Instrument_Brightness;HIGH\n" +//CHECKED - 07/25/21
               "1;1;Hydraulic_Pumps;ELEC_OFF\n" +//CHECKED - 07/25/21; Matches PDF System didn't Connect To WORLD OPS STAFF ON SYS PHONE
               "1;1;Hydraulic_Demand_Pumps;OFF\n" + //CHECKED - 07/25/21
               "1;1;Wipers;OFF\n" +//CHECKED - 07/25/21
               "1;1;Gear;DOWN\n" +//CHECKED - 07/25/21
               "1;1;Flaps;UP\n" +//CHECKED - 07/25/21
               "1;1;Alternate_Flaps;OFF\n" +//CHECKED - 07/25/21
               "1;1;Speed_Brake;OFF\n" +//CHECKED - 07/25/21; ARMED (FULL UP)
               "1;1;Parking_Brake;ON\n" +//CHECKED - 07/25/21
               "1;1;Throttles;IDLE\n" +//CHECKED - 07/25/21
               "1;1;Fuel_Control_Switches;OFF\n" +//CHECKED - 07/25/21
               "1;1;Bus_Ties;ON\n" + //CHECKED - 05/31/22
               "1;1;Nav_Lights;ON\n" +//CHECKED - 07/25/21 
               "1;1;Logo_Lights;SET\n" +//CHECKED - 07/25/21
               "1;1;Oxygen_Test;TEST\n" +//CHECKED - 07/25/21
               "1;1;C_V_R_Test;TEST\n" +//CHECKED - 07/25/21
               "1;1;Adiru;ON\n" + //CHECKED - 05/31/22
               "1;1;Standby;120\n" + //CHECKED - 05/31/22
               "1;1;Emergency_Exit;ARM\n" +//CHECKED - 07/24/21; REMOVE FOR BOEING??
               "1;1;Catering;MSFS\n" +//CHECKED - 07/25/21
               "1;1;F_M_C;POS_INIT\n" +//CHECKED - 07/25/21; Ground Ops Center is Slow to Communicate Flt Pln Selection
               "1;1;Wait_For_CDU;ASK\n" +//CHECKED - 07/25/21; Used // might need to test before flowset (not time effective)
               "1;1;F_M_C;LOAD\n" +//CHECKED - 07/25/21
               "1;1;F_M_C_Page;DEP_ARR\n" +//CHECKED - 07/25/21
               "1;1;Walk_Around;LONG\n" +//CHECKED 07/24/21
               "1;1;Boarding_Music;START\n" +//CHECKED - 07/25/21
               "1;1;Boarding;MSFS\n" +//CHECKED - 07/25/21 
               "1;1;F_M_C;PERF\n" +//CHECKED - 07/25/21
               "1;1;Thrust_Asymmetry_System;AUTO\n" +//CHECKED - 07/25/21; WILL NOT WORK WITHOUT MSFS2020 PMDG 777 SYSTEMS
               "1;1;Cabin_Power;ON\n" + //CHECKED - 05/31/22
               "1;1;Bus_Ties;ON\n" + //CHECKED - 05/31/22
               "1;1;Generators;ON\n" + //CHECKED - 05/31/22
               "1;1;Backup_Generators;ON\n" + //CHECKED - 05/31/22
               "1;1;Camera_Lights;ON\n" +//CHECKED - 07/25/21
               "1;1;Window_Heat;ON\n" +//CHECKED - 07/25/21
               "1;1;Seatbelt_Signs;ON\n" +//CHECKED - 07/25/21
               "1;1;Smoking_Signs;AUTO\n" +//CHECKED - 07/25/21 MISSING IN CDLR; 7/25
               "1;1;Fire_Test;TEST\n" +//CHECKED - 07/25/21
               "1;1;Engine_Start_Switches;NORM\n" +//CHECKED - 07/25/21
               "1;1;Auto_Start_Switch;ON\n" +//CHECKED - 07/25/21
               "1;1;Fuel_Jettison_Guard;CLOSED\n" +//CHECKED - 07/25/21
               "1;1;Fuel_Cross_Feed;OFF\n" +//CHECKED - 07/25/21
               "1;1;Fuel_Pumps;OFF\n" +//CHECKED - 07/24/21
               "1;1;Wing_Anti_Ice;OFF\n" +//CHECKED - 07/25/21
               "1;1;Engine_Anti_Ice;OFF\n" +//CHECKED - 07/25/21
               "1;1;Beacon_Lights;OFF\n" +//CHECKED 07/24/21
               "1;1;Wing_Lights;SET\n" +//CHECKED - 07/25/21
               "1;1;Turnoff_Lights;OFF\n" +//CHECKED - 07/25/21
               "1;1;Strobe_Lights;OFF\n" +//CHECKED - 07/25/21
               "1;1;Equipment_Cooling;ON\n" +//CHECKED - 07/25/21
               "1;1;Gasper;ON\n" +//CHECKED - 07/25/21 | Adjust based on cabin temp
               "1;1;Recirculation_Fans;ON\n" +//CHECKED - 07/25/21
               "1;1;Air_Temperature;MED\n" +//CHECKED - 05/01/22 Must coordinate with Packs AUTO
               "1;1;Packs;AUTO\n" +//CHECKED - 05/01/22 TWO STEPS TO GET TO AUTO POS
               "1;1;Trim_Air;ON\n" +//CHECKED 05/01/22
               "1;1;Isolation_Bleeds;ON\n" +//CHECKED 05/01/22
               "1;1;Engine_Bleeds;ON\n" +//CHECKED - 07/25/21
               "1;1;A_P_U_Bleed;ON\n" +//CHECKED - 07/25/21
               "1;1;Outflow_Valves;AUTO\n" + //CHECKED - 05/01/22
               "1;1;Landing_Altitude_Selector;Auto\n" +//CHECKED - 07/25/21
               "1;1;EFIS_Mode;MAP\n" +//CHECKED - 07/25/21
               "1;1;EFIS_Range;40\n" +//CHECKED - 07/25/21 Was 40
               "1;1;Baro_Selector;IN\n" +//CHECKED - 07/25/21
               "1;1;Altimeters;SET\n" +//CHECKED - 07/25/21
               "1;1;Flight_Directors;ON\n" +//CHECKED - 07/25/21
               "1;1;Auto_Throttle;OFF\n" +//CHECKED - 07/25/21
               "1;1;Airspeed;SET\n" +//CHECKED - 07/25/21
               "1;1;Heading;SET\n" +//CHECKED - 07/25/21
               "1;1;Altitude;SET\n" +//CHECKED - 07/25/21
               "1;1;Auto_Brakes;RTO\n" +//CHECKED - 07/25/21
               "1;1;Transponder;STBY\n" +//CHECKED - 07/25/21
               "1;1;TCAS_Test;TEST\n" +//CHECKED - 07/25/21
               "1;1;F_M_C_Page;DOOR\n" +//CHECKED - 07/25/21; Used to close FLT DECK MAIN Door
               "1;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "1;1;Warnings;CLEAR\n" +//CHECKED - 07/25/21
               "1;1;Departure_Briefing;READBACK\n" +//CHECKED - 07/25/21
               "1;1;Wait_For_System;SEATBELT_ON\n" +//CHECKED - 10/23/23
               "1;1;Wait_For_Checklist;ASK\n" +//CHECKED - 07/25/21 Used // checklist will allow us to proceed! :) 
               "1;1;Capt_Actions;**DOWNLOAD FLT PLN**\n" +//CHECKED - 07/24/21
               "1;1;Capt_Actions;IFR CLEARANCE\n" + //CHECKED - 07/25/21
               "1;2;Oxygen;TESTED\n" +//CHECKED - 07/25/21
               "1;2;Flight_Instruments;SET\n" +//CHECKED - 07/25/21
               "1;2;Parking_Brake;ON\n" +//CHECKED - 07/25/21
               "1;2;Fuel_Control_Switches;OFF\n" +//CHECKED - 07/25/21

               //POST PUSHBACK
               "2;1;Jetway_Disconnect;MSFS\n" +//CHECKED - 07/25/21
               "2;1;Boarding_Music;STOP\n" +//CHECKED - 07/25/21
               "2;1;Loadsheet;CONFIRM\n" +//CHECKED - 07/25/21
               "2;1;Safety_Message;PLAY\n" +//CHECKED - 07/24/21
               "2;1;Display_Select_Panel;STAT\n" + //CHECKED - 07/25/21 IF NOT SET YET
               "2;1;A_P_U;ON\n" +//CHECKED - 07/25/21
               "2;1;Display_Select_Panel;HYD\n" +//CHECKED - 07/25/21
               "2;1;Hydraulic_Pumps;ON\n" +//CHECKED - 07/25/21
               "2;1;Hydraulic_Demand_Pumps;AUTO\n" +//CHECKED - 07/25/21
               "2;1;Fuel_Pumps;ON\n" +//CHECKED - 07/25/21
               "2;1;Beacon_Lights;ON\n" +//CHECKED - 07/25/21
               "2;1;Ground_Power_Unit;REMOVED\n" +//CHECKED - 07/25/21
               "2;1;Chocks;REMOVED\n" +//CHECKED - 07/25/21
               "2;1;Display_Select_Panel;RCL\n" +//CHECKED - 07/25/21
               "2;1;Standby;5\n" +
               "2;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/24/21
               "2;1;Transponder;TA_RA\n" +//CHECKED - 07/24/21
               "2;1;Capt_Actions;TAXI CLEARANCE\n" +
               "2;1;Capt_Actions;START ACARS\n" +
               "2;1;GSX_Menu;UNHIDE\n" +//CHECKED - 07/25/21
               "2;1;Pushback;GSX\n" + //CHECKED - 07/25/21
               "2;2;Seatbelt_Signs;ON\n" +//CHECKED - 07/25/21
               "2;2;Airspeed;READBACK\n" +//CHECKED - 07/25/21
               "2;2;Heading;READBACK\n" +//CHECKED - 07/25/21
               "2;2;Altitude;READBACK\n" +//CHECKED - 07/25/21
               "2;2;Takeoff_Speeds;READBACK\n" +//CHECKED - 07/24/21
               "2;2;CDU_Preflight;COMPLETED\n" +//CHECKED - 07/25/21
               "2;2;Trim;SET\n" +//CHECKED - 07/24/21
               "2;2;Departure_Briefing;COMPLETED\n" +//CHECKED - 07/25/21
               "2;2;Beacon_Lights;ON\n" +//CHECKED - 07/25/21

               //PRE ENGINE START
               "3;1;Display_Select_Panel;ENG\n" +//CHECKED - 07/25/21
               "3;1;Engine_Start_Switches;START_2\n" +//CHECKED - 07/25/21
               "3;1;Fuel_Control_Switches;ENG2_RUN\n" +//CHECKED - 07/25/21
               "3;1;Standby;45\n" +   
               "3;1;Engine_Start_Switches;START_1\n" + //CHECKED - 07/25/21
               "3;1;Fuel_Control_Switches;ENG1_RUN\n" + //CHECKED - 07/25/21
               "3;1;Standby;75\n" + 
               "4;1;GSX_Menu;HIDE\n" +//CHECKED - 07/24/21
               "4;1;Confirm_Engine_Start;MSFS\n" +//CHECKED - 07/25/21
               "4;1;A_P_U;OFF\n" +//CHECKED - 07/25/21
               "4;1;Capt_Actions;SET TRIM\n" +//CHECKED - 07/24/21

               //TAXI PREP
               "5;1;Taxi_Lights;ON\n" +//CHECKED - 07/25/21
               "5;1;Turnoff_Lights;ON\n" +//CHECKED - 07/25/21
               "5;1;Cockpit_Lights;OFF\n" +//CHECKED - 07/25/21
               "5;1;VNAV;ARMED\n" +//CHECKED - 07/25/21
               "5;1;LNAV;ARMED\n" +//CHECKED - 07/25/21
               "5;1;Flaps;SET\n" +//CHECKED - 07/25/21
               "5;1;F_M_C_Page;LEGS\n" +//CHECKED - 07/25/21
               "5;1;Clock;START_FO\n" +//CHECKED - 07/25/21
               "5;1;Display_Select_Panel;FCTL\n" +//CHECKED - 07/25/21 
               "5;2;Anti_Ice;SET\n" +//CHECKED - 07/24/21
               "5;2;Recall;CHECKED\n" +//CHECKED - 07/25/21
               "5;2;Auto_Brakes;RTO\n" +//CHECKED - 07/25/21
               "5;2;Flight_Control_Test;CHECKED\n" + //CHECKED - 07/25/21

               //TAKEOFF PREP
               "6;1;Landing_Lights;ON\n" +//CHECKED - 07/25/21
               "6;1;Strobe_Lights;ON\n" +//CHECKED - 07/25/21
               "6;1;Auto_Throttle;ARMED\n" +//CHECKED - 07/25/21
               "6;1;EFIS_Filter;TFC\n" +//CHECKED - 07/25/21
               "6;1;EFIS_Filter;TERR\n" +//CHECKED - 07/25/21
               "6;1;Transponder;TA_RA\n" +//CHECKED - 07/25/21
               "6;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "6;2;Cabin_Crew;NOTIFIED\n" +//CHECKED - 07/25/21
               "6;2;Flaps;Set\n" +//CHECKED - 07/25/21

               //LINEUP
               "7;1;Turnoff_Lights;OFF\n" +//CHECKED - 07/25/21
               "7;1;EFIS_Filter;WXR\n" +//CHECKED - 07/25/21
               "7;1;EFIS_Range;80\n" +//CHECKED - 07/25/21
               "7;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "7;2;Gear;UP\n" +//CHECKED - 07/25/21
               "7;2;Flaps;UP\n" +//CHECKED - 07/25/21

               //APPROACH
               "8;1;F_M_C;APPR\n" +//CHECKED - 07/25/21
               "8;1;Seatbelt_Signs;ON\n" +//CHECKED - 07/25/21
               "8;1;Auto_Brakes;SET\n" +//CHECKED - 07/25/21
               "8;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "8;1;Approach_Briefing;READBACK\n" +//CHECKED - 07/25/21
               "8;2;Recall;CHECKED\n" +//CHECKED - 07/25/21
               "8;2;Auto_Brakes;SET\n" +//CHECKED - 07/25/21
               "8;2;Landing_Data;READBACK\n" +//CHECKED - 07/25/21
               "8;2;Approach_Briefing;COMPLETED\n" +//CHECKED - 07/25/21

               //LANDING                               
               "9;1;EFIS_Mode;APP\n" +//CHECKED - 07/25/21
               "9;1;EFIS_Range;20\n" +//CHECKED - 07/25/21
               "9;1;Altimeters;SET\n" +//CHECKED - 07/25/21
               "9;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "9;2;Altimeters;SET\n" +//CHECKED - 07/25/21

               //FINAL APPROACH
               "10;1;Missed_Altitude;SET\n" +//CHECKED - 07/25/21
               "10;1;Speed_Brake;ARMED\n" +//CHECKED - 07/25/21
               "10;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21
               "10;2;Speed_Brake;ARMED\n" +//CHECKED - 07/25/21
               "10;2;Gear;DOWN\n" +//CHECKED - 07/25/21
               "10;2;Flaps;SET\n" +//CHECKED - 07/25/21

               //TAXI IN SHUTDOWN
               "11;1;Landing_Lights;OFF\n" +//CHECKED - 07/25/21
               "11;1;Turnoff_Lights;ON\n" +//CHECKED - 07/25/21
               "11;1;Strobe_Lights;OFF\n" +//CHECKED - 07/25/21
               "11;1;A_P_U;ON\n" +//CHECKED - 07/25/21
               "11;1;Clock;STOP_FO\n" +//CHECKED - 07/25/21
               "11;1;Auto_Throttle;OFF\n" +//CHECKED - 07/24/21
               "11;1;Flaps;UP\n" +//CHECKED - 07/24/21 ~12 to respect cockpit operational noise
               "11;1;Speed_Brake;OFF\n" +//CHECKED - 07/25/21
               "11;1;Transponder;STBY\n" +//CHECKED - 07/24/21

               //AFTER INCHOCKS SHUTDOWN
               "12;1;Parking_Brake;ON\n" + //CHECKED - 07/25/21
               "12;1;Fuel_Control_Switches;OFF\n" +//CHECKED - 07/25/21
               "12;1;Wait_For_System;ENG_OFF\n" +//CHECKED 07/24/21
               "12;1;Standby;5\n" +
               "12;1;Jetway_Connect;MSFS\n" +//CHECKED - 07/24/21
               "12;1;Cockpit_Lights;SET\n" +//CHECKED - 07/25/21
               "12;1;Seatbelt_Signs;OFF\n" +//CHECKED - 07/24/21
               "12;1;Hydraulic_Pumps;ELEC_OFF\n" +//CHECKED - 07/25/21 (FOLLOWS LVL 13)
               "12;1;Hydraulic_Demand_Pumps;OFF\n" +//CHECKED - 07/25/21
               "12;1;Fuel_Pumps;OFF\n" +//CHECKED - 07/25/21
               "12;1;Beacon_Lights;OFF\n" +//CHECKED - 07/25/21
               "12;1;Logo_Lights;OFF\n" +//CHECKED - 07/25/21
               "12;1;Wing_Lights;OFF\n" +//CHECKED 07/25/21
               "12;1;Turnoff_Lights;OFF\n" +//CHECKED - 07/25/21
               "12;1;Taxi_Lights;OFF\n" +//CHECKED - 07/25/21
               "12;1;Flight_Directors;OFF\n" +//CHECKED - 07/24/21
               "12;1;Transponder;STBY\n" +//CHECKED - 07/24/21
               "12;1;Display_Select_Panel;STAT\n" +//CHECKED - 07/25/21
               "12;1;F_M_C_Page;DOOR\n" +//CHECKED -07/25/21
               "12;1;Display_Select_Panel;CHKL\n" +//CHECKED - 07/25/21 ##INDUSTRY STANDARD - LEAVE CHECKLIST DISPLAYED##
               "12;1;Wait_For_System;SEATBELT_OFF\n" +//CHECKED 07/24/21
               "12;1;Deboarding;MSFS\n" +//CHECKED - 07/24/21
               "12;2;Hydraulic_Panel;SET\n" +//CHECKED - 07/25/21
               "12;2;Fuel_Pumps;OFF\n" +//CHECKED - 07/25/21
               "12;2;Flaps;UP\n" +//CHECKED - 07/25/21
               "12;2;Parking_Brake;ON\n" +//CHECKED - 07/25/21
               "12;2;Fuel_Control_Switches;OFF\n" +//CHECKED - 07/24/21
               "12;2;Weather_Radar;OFF\n" +//CHECKED - 07/25/21

               //TAKEOFF CHECKLIST
               "13;2;Takeoff_Runway;CHECKED\n" +//CHECKED - 07/25/21
               "13;2;Flaps;SET\n" +//CHECKED - 07/25/21
               "13;2;Takeoff_Speeds;READBACK\n" +//CHECKED - 07/25/21
               "13;2;Altitude;READBACK\n" +//CHECKED - 07/25/21



               //******** POST TEST FOR DEBUGGING*******

               //PREFLIGHT
               "100;1;Adiru;ON\n" +
               "100;1;Standby;120\n" +
               "100;1;Wait_For_CDU;ASK\n" +//CHECKED - 07/25/21; Used // might need to test before flowset (not time effective)
               "100;1;F_M_C;LOAD\n" +//CHECKED - 07/25/21
               "100;1;F_M_C_Page;DEP_ARR\n" +//CHECKED - 07/25/21
               "100;1;Walk_Around;LONG\n" +//CHECKED 07/24/21
               "100;1;Boarding_Music;START\n" +//CHECKED - 07/25/21
               "100;1;Boarding;MSFS\n" +//CHECKED - 07/25/21 
               "100;1;F_M_C;PERF\n" +//CHECKED - 07/25/21
               "100;1;Seatbelt_Signs;ON\n" +//CHECKED - 07/25/21
               "100;1;Landing_Altitude_Selector;Auto\n" +//CHECKED - 07/25/21
               "100;1;EFIS_Mode;MAP\n" +//CHECKED - 07/25/21
               "100;1;EFIS_Range;40\n" +//CHECKED - 07/25/21 Was 40
               "100;1;Baro_Selector;IN\n" +//CHECKED - 07/25/21
               "100;1;Altimeters;SET\n" +//CHECKED - 07/25/21
               "100;1;Flight_Directors;ON\n" +//CHECKED - 07/25/21
               "100;1;Auto_Throttle;OFF\n" +//CHECKED - 07/25/21
               "100;1;Airspeed;SET\n" +//CHECKED - 07/25/21
               "100;1;Heading;SET\n" +//CHECKED - 07/25/21
               "100;1;Altitude;SET\n" +//CHECKED - 07/25/21
               "100;1;Auto_Brakes;RTO\n" +//CHECKED - 07/25/21
               "100;1;Parking_Brake;ON\n" +//CHECKED - 07/25/21
               "100;1;Departure_Briefing;READBACK\n" +//CHECKED - 07/25/21
               "100;1;Wait_For_System;SEATBELT_ON\n" +//CHECKED - 10/23/23
               "100;1;Wait_For_Checklist;ASK\n" +//CHECKED - 07/25/21 Used // checklist will allow us to proceed! :) 
               //CHECK
               "100;2;Oxygen;TESTED\n" +//CHECKED - 07/25/21
               "100;2;Flight_Instruments;SET\n" +//CHECKED - 07/25/21
               "100;2;Parking_Brake;ON\n" +//CHECKED - 07/25/21
               "100;2;Fuel_Control_Switches;OFF";

            ///**** BOEING- APPLY USER PREFS ******///
            if (realisticCrew)
            {
                // The template above holds one step per line in the form flow;kind;System;Value,
                // after a "type" header and an empty "user" header. The kind field is 1 or 2, the
                // same two numbers FlowAndChecklistActions takes as flowChk. Flow 100 repeats part
                // of flow 1. With realistic crew coordination chosen, each Replace turns an
                // automated step into a Capt_Actions step in the same flow and kind, giving the
                // user the extra duties the question mentions.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Battery;ON",
                    "1;1;Capt_Actions;Battery On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Cockpit_Lights;SET",
                   "1;1;Capt_Actions;Set Lighting");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Gear;DOWN",
                    "1;1;Capt_Actions;Gear Down");
                // Replace changes every occurrence anywhere in the text, not whole lines. A
                // pattern starting "1;1;" therefore also hits a line starting "11;1;" that ends
                // the same way, as "11;1;Flaps;UP" does for this pattern.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Flaps;UP",
                    "1;1;Capt_Actions;Flaps Up");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Alternate_Flaps;OFF",
                    "1;1;Capt_Actions;Alternate Flaps Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Speed_Brake;OFF",
                    "1;1;Capt_Actions;Speed Brake Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Parking_Brake;ON",
                     "1;1;Capt_Actions;Parking Brake On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Throttles;IDLE",
                     "1;1;Capt_Actions;Throttles Idle");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Fuel_Control_Switches;OFF",
                    "1;1;Capt_Actions;Fuel Switches Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Ground_Power_Unit;ON",
                    "1;1;Capt_Actions;GPU On");
                // The standby text is replaced with "1;1;Standby;1" rather than removed, so the
                // flow keeps a pause step in the same place with a value of 1.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Standby;150",
                    "1;1;Standby;1");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Nav_Lights;ON",
                   "1;1;Capt_Actions;Nav Lights On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Beacon_Lights;OFF",
                   "1;1;Capt_Actions;Beacon Lights Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Wing_Lights;SET",
                   "1;1;Capt_Actions;Wing Lights Set");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Window_Heat;ON",
                    "1;1;Capt_Actions;Window Heat On");
                // These flow 1 patterns leave flow 100 untouched, because "100;1;" does not
                // contain "1;1;". The flow 100 copies need their own patterns further down.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Adiru;ON",
                    "1;1;Capt_Actions;ADIRU On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Standby;120",
                    "1;1;Standby;1");
                // Each FMC step keeps its place in the flow but becomes a Capt_Actions step with
                // its own label.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;F_M_C;POS_INIT",
                    "1;1;Capt_Actions;Set FMC POSN");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Wait_For_CDU;ASK",
                     "1;1;Capt_Actions;Check Flt Pln");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;F_M_C;LOAD",
                    "1;1;Capt_Actions;Load FMC");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;F_M_C;PERF",
                    "1;1;Capt_Actions;Load FMC PERF");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Flight_Directors;ON",
                    "1;1;Capt_Actions;Flt Dirs On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Auto_Throttle;OFF",
                    "1;1;Capt_Actions;Auto Throttle Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Airspeed;SET",
                     "1;1;Capt_Actions;Set Airspeed");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Heading;SET",
                     "1;1;Capt_Actions;Set Heading");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Altitude;SET",
                     "1;1;Capt_Actions;Set Altitude");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Seatbelt_Signs;ON",
                    "1;1;Capt_Actions;Seatbelt Signs On");
                // Flows 5, 6, 8, 10, 11 and 12 get the same rewrite for their automation-mode and
                // brake steps, each pattern carrying its own flow number.
                BoeingPr_Profile = BoeingPr_Profile.Replace("5;1;VNAV;ARMED",
                    "5;1;Capt_Actions;Arm VNAV");
                BoeingPr_Profile = BoeingPr_Profile.Replace("5;1;LNAV;ARMED",
                   "5;1;Capt_Actions;Arm LNAV");
                BoeingPr_Profile = BoeingPr_Profile.Replace("6;1;Auto_Throttle;ARMED",
                    "6;1;Capt_Actions;Arm Auto Throttle");
                BoeingPr_Profile = BoeingPr_Profile.Replace("8;1;F_M_C;APPR",
                   "8;1;Capt_Actions;Load FMC APPR");
                BoeingPr_Profile = BoeingPr_Profile.Replace("10;1;Speed_Brake;ARMED",
                    "10;1;Capt_Actions;Arm Speed Brake");
                BoeingPr_Profile = BoeingPr_Profile.Replace("11;1;Auto_Throttle;OFF",
                   "11;1;Capt_Actions;Auto Throttle Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("11;1;Speed_Brake;OFF",
                    "11;1;Capt_Actions;Speed Brake Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Parking_Brake;ON",
                   "12;1;Capt_Actions;Parking Brake On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Fuel_Control_Switches;OFF",
                    "12;1;Capt_Actions;Fuel Ctrl Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Seatbelt_Signs;OFF",
                    "12;1;Capt_Actions;Seatbelt Signs Off");
                //TEST
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Adiru;ON",
                    "100;1;Capt_Actions;ADIRU On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Standby;120",
                    "100;1;Standby;1");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Wait_For_CDU;ASK",
                    "100;1;Capt_Actions;Check Flt Pln");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;F_M_C;LOAD",
                    "100;1;Capt_Actions;Load FMC");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;F_M_C;PERF",
                   "100;1;Capt_Actions;Load FMC PERF");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Flight_Directors;ON",
                    "100;1;Capt_Actions;Flt Dirs On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Auto_Throttle;OFF",
                   "100;1;Capt_Actions;Auto Throttle Off");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Airspeed;SET",
                    "100;1;Capt_Actions;Set Airspeed");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Heading;SET",
                    "100;1;Capt_Actions;Set Heading");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Altitude;SET",
                    "100;1;Capt_Actions;Set Altitude");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Parking_Brake;ON",
                   "100;1;Capt_Actions;Parking Brake On");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Seatbelt_Signs;ON",
                   "100;1;Capt_Actions;Seatbelt Signs On");
            }

            //REMOVE TRANSPONDER SETTING
            if (!transpdr)
            {
                // Exactly one TA_RA step survives. Without the online option the flow 2 step is
                // removed, leaving the flow 6 step; with the option the flow 6 step is removed.
                // Removal patterns end in "\n", so a line and its break go together, and the
                // template's last line, which has no break, cannot be removed this way.
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Transponder;TA_RA\n", "");
            }
            else
            {
                BoeingPr_Profile = BoeingPr_Profile.Replace("6;1;Transponder;TA_RA\n", "");
            }

            //OPTION FOR BOARDING MUSIC
            if (!music)
            {
                // Declining music removes the boarding music start from flows 1 and 100, and both
                // the safety message and the music stop from flow 2.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Boarding_Music;START\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Boarding_Music;START\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Safety_Message;PLAY\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Boarding_Music;STOP\n", "");
            }

            //OPTION TO INCLUDE BRIEFINGS IN FLOW
            if (!briefings)
            {
                // Without briefings, the departure and approach readback and completion steps are
                // removed from every flow that has them.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Departure_Briefing;READBACK\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;2;Departure_Briefing;COMPLETED\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;2;Departure_Briefing;COMPLETED\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("8;1;Approach_Briefing;READBACK\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("8;2;Approach_Briefing;COMPLETED\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("100;1;Departure_Briefing;READBACK\n", "");
            }

            //OPTION TO INCLUDE GROUND SERVICES
            if (ground)
            {
                if (gsx)
                {
                    // With GSX chosen, the MSFS service steps are switched to GSX in place. These
                    // patterns carry no "\n" because only the value changes and the line stays.
                    BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    if (!gsxHide)
                    {
                        // Declining to hide the menu removes only the two HIDE steps. The flow 2
                        // UNHIDE step and the GSX pushback step stay.
                        BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;GSX_Menu;HIDE\n", "");
                        BoeingPr_Profile = BoeingPr_Profile.Replace("4;1;GSX_Menu;HIDE\n", "");
                    }
                }
                else
                {
                    // Ground services without GSX keep the MSFS service steps but drop every GSX
                    // menu step and the GSX pushback.
                    BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;GSX_Menu;HIDE\n", "");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Pushback;GSX\n", "");
                    BoeingPr_Profile = BoeingPr_Profile.Replace("4;1;GSX_Menu;HIDE\n", "");
                }
            }
            else
            {
                // Without ground services, every service step goes, MSFS and GSX alike, including
                // the flow 4 Confirm_Engine_Start step.
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;GSX_Menu;HIDE\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Jetway_Connect;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Catering;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("1;1;Boarding;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Jetway_Disconnect;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("2;1;Pushback;GSX\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("4;1;GSX_Menu;HIDE\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Jetway_Connect;MSFS\n", "");
                BoeingPr_Profile = BoeingPr_Profile.Replace("12;1;Deboarding;MSFS\n", "");
            }


            //**** BOEING END ******
            return BoeingPr_Profile;
        }
        #endregion
    }
}
