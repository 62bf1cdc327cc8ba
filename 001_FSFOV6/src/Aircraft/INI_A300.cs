/*
 * Drives one airliner model's cockpit through simulator local variables and controls on behalf of
 * a virtual first officer. FlowAndChecklistActions takes a system name, a target value and a mode.
 * In mode 1 it performs the item; in mode 2 it checks the item and raises
 * CheckListAndFlows._isCheckListItemSet when the cockpit already matches. Some items wait on the
 * aircraft through WaitForAction, a blocking one-second countdown that ends early when a watched
 * condition holds or the user bypasses it, and some program the second MCDU from FlightPlan data
 * with timed key presses. ProfileOptions lists the system names with the values offered for each,
 * and WriteProfile asks yes/no questions and edits a built-in profile text to match. Shared state
 * lives elsewhere: simulator values read through FSUIPCConnection and MainWindow, the flight plan,
 * and the checklist flag, which this code sets but never clears.
 */
using FSFO_V6.Classes;
using static FSFO_V6.Classes.CrewActions;
using FSUIPC;
using System;
using System.Threading;
using System.Threading.Tasks;
using static FSFO_V6.Classes.Controls_Actions;
using static FSFO_V6.Classes.Controls_Actions.IniBuilds;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Static holder for the per-aircraft logic. It keeps no fields of its own, so every decision
    /// is made from values read at call time from the simulator, MainWindow and FlightPlan.
    /// </summary>
    internal class INI_A300
    {
        /// <summary>
        /// The item values the switch labels below match: the value field of a profile line, which
        /// the checklist runner upper-cases, so each constant holds its own name.
        /// </summary>
        private static class Activities
        {
            public const string OFF = "OFF", ON = "ON", CHECKED = "CHECKED", START = "START", STOP = "STOP",
                AUTO = "AUTO", UP = "UP", DOWN = "DOWN", MAX = "MAX", DISCONNECTED = "DISCONNECTED",
                NAV = "NAV", ATT = "ATT", ARM = "ARM", ARMED = "ARMED", DISARM = "DISARM", LO = "LO",
                MED = "MED", IDLE = "IDLE", RETRACT = "RETRACT", APPR = "APPR", AP1_ON = "AP1_ON",
                AP1_OFF = "AP1_OFF", AP2_ON = "AP2_ON", AP2_OFF = "AP2_OFF";
        }

        /// <summary>
        /// Shows a countdown in the alert box and blocks the calling thread for up to waitTime
        /// seconds, one Thread.Sleep(1000) per tick. system picks the condition that ends it early:
        /// 1 GPU available, 2 APU voltage above 75 or external power on, 3 GPU no longer available,
        /// 4 APU voltage above 75, 5 and 6 engine 1 or 2 N2 above 19, 7 all three IRS at state 1.
        /// With 0 or any other number there is no condition and the full count runs. Callers in
        /// async code call it directly, so their task holds its thread for the whole wait.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // Announces the wait once in orange before the per-second lines begin.
            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);
            for (int i = 0; i < waitTime; i++)
            {
                // Each tick prints the seconds left, counting down from waitTime. With waitTime 45
                // the first line reads 45 and the last reads 1.
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);
                // The bypass flag is consumed here, so one press ends only this wait.
                // isWaitTimeKilled is not reset, so while it stays true every later wait ends
                // after its first tick.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    // Ending works by shrinking the loop bound. With waitTime 0 the next test of i
                    // < waitTime fails, but only after the Sleep at the end of this tick has still
                    // run.
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }

                // The watched condition is tested every tick, including the first, after the
                // bypass test. A condition that is already true still ends the wait only after one
                // full second.
                switch (system)
                {
                    // Ground unit became available; used by no branch in this class but kept as a
                    // selectable condition.
                    case 1:
                        if (FSUIPCConnection.ReadLVar("INI_gpu_avail") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    // Used after a failed ground power connection: either a running APU generator
                    // or external power ends the wait.
                    case 2:
                        if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 75 || MainWindow.extPwrOn.Value > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    // Ground unit no longer available; the inverse of case 1.
                    case 3:
                        if (FSUIPCConnection.ReadLVar("INI_gpu_avail") == 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    // Like the APU test in case 2, this is a lower bound on 75: any sample above 75
                    // ends the wait.
                    case 4:
                        if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 75)
                        {
                            waitTime = 0;
                        }
                        break;

                    // Engine 1 N2 above 19 ends the engine 1 start wait; 19 itself does not.
                    case 5:
                        if (MainWindow.eng1N2.Value > 19)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 6:
                        if (MainWindow.eng2N2.Value > 19)
                        {
                            waitTime = 0;
                        }
                        break;

                    // All three IRS must read 1 at the same tick; two of three keep the wait
                    // running.
                    case 7:
                        if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1
                            && FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1
                            && FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1)
                        {
                            waitTime = 0;
                        }
                        break;
                }

                // Pauses the calling thread, not just the task. This is what makes each tick one
                // second long.
                Thread.Sleep(1000);
            }
            // Reported in green as completed whether the wait timed out, was bypassed or ended on
            // its condition.
            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }

        /// <summary>
        /// Maps a page name to the index written to INI_ecam_active_page: ENG 1, HYD 2, AC 3, DC 4,
        /// BLEED 5, COND 6, PRESS 7, FUEL 8, APU 9, FCTL 10, DOOR 11, WHEEL 12. Comparison is exact
        /// and case-sensitive. Any other text, including null, leaves page at 0 and writes 0.
        /// </summary>
        private static void SetEcamPage(string value)
        {
            // 0 is the value written when no name matches.
            int page = 0;

            if (value == "ENG")
            {
                page = 1;
            }
            else if (value == "HYD")
            {
                page = 2;
            }
            else if (value == "AC" || value == "EL_AC")
            {
                page = 3;
            }
            else if (value == "DC" || value == "EL_DC")
            {
                page = 4;
            }
            else if (value == "BLEED")
            {
                page = 5;
            }
            else if (value == "COND")
            {
                page = 6;
            }
            else if (value == "PRESS")
            {
                page = 7;
            }
            else if (value == "FUEL")
            {
                page = 8;
            }
            else if (value == "APU")
            {
                page = 9;
            }
            else if (value == "FCTL")
            {
                page = 10;
            }
            else if (value == "DOOR")
            {
                page = 11;
            }
            else if (value == "WHEEL")
            {
                page = 12;
            }

            // Written once after the chain, so each call sets exactly one page. For example "FCTL"
            // writes 10 and "Fctl" writes 0.
            FsuipcMgt.SetLvar("INI_ecam_active_page", page, 1);
        }

        /// <summary>
        /// Single dispatch for every checklist and flow item. system names the cockpit system and
        /// value the wanted state, both matched exactly against upper-case labels. With flowChk 2
        /// most branches only read the simulator and set CheckListAndFlows._isCheckListItemSet when
        /// the state already matches. With flowChk 1 they write local variables or send controls to
        /// reach the state. In most branches a failed check, an unknown system or a flowChk other
        /// than 1 or 2 does nothing and leaves the flag as it was. Some branches set the flag
        /// whatever flowChk or value is, and a few write to the cockpit in both modes.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            switch (system)
            {
                // Both names share one branch. It is driven by MainWindow.extPwrOn and extPwrAvail
                // plus the INI_gpu_avail variable.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        // Flow mode sends the control only while external power is on, so calling
                        // OFF with power already off sends nothing.
                        case Activities.OFF:
                            if (flowChk == 2 && MainWindow.extPwrOn.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.extPwrOn.Value > 0)
                            {
                                // The same control number and parameter serve both the OFF and ON
                                // branches. The current extPwrOn reading decides whether it is
                                // sent at all.
                                FSUIPCConnection.SendControlToFS(67090, 1);
                            }
                            break;

                        // The check needs only extPwrOn above 0. Flow mode always runs its steps,
                        // even when power is already on.
                        case Activities.ON:
                            if (flowChk == 2 && MainWindow.extPwrOn.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Marks the ground unit available first, then connects it only if
                                // external power is still off.
                                FsuipcMgt.SetLvar("INI_gpu_avail", 1, 3);
                                if (MainWindow.extPwrOn.Value == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67090, 1);

                                    // The 45-second wait runs only in the PREFLIGHT segment and
                                    // uses system 0. It is a plain countdown, ended by time or by
                                    // the bypass key.
                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                    {
                                        WaitForAction(45, "secs for Power Up", 0);
                                    }
                                }

                                // Re-reads extPwrOn after the attempt. If power is still off, the
                                // crew is asked by voice to start the APU.
                                if (MainWindow.extPwrOn.Value == 0)
                                {
                                    await SoundPlayer.PlaySoundHelper(
                                        @"FO\G_P_U_Connection_Failed.wav",
                                        0,
                                        "the G P U won't connect; can you start the A P U"
                                        );

                                    // Waits up to six minutes (360 one-second ticks). It ends as
                                    // soon as APU voltage exceeds 75 or external power comes on.
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }
                            break;

                        // DISCONNECTED checks extPwrAvail rather than extPwrOn, so the item passes
                        // only when power is no longer available at all.
                        case Activities.DISCONNECTED:
                            if (flowChk == 2 && MainWindow.extPwrAvail.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Withdrawing the ground unit is done by clearing INI_gpu_avail.
                                // No control is sent.
                                FsuipcMgt.SetLvar("INI_gpu_avail", 0, 2);
                            }
                            break;
                    }
                    break;

                // Hydraulic items come in two sets. OFF and ON cover seven switches, including
                // both PTUs and the electric pump. ENG_OFF and ENG_ON cover only the four engine
                // pump switches.
                case "HYDRAULIC_PANEL":
                    switch (value)
                    {
                        case Activities.OFF:
                            // Passes only if all seven switches read 0. A single switch left on
                            // fails the item.
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_PTU_blue_status") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_PTU_yellow_status") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_elec_status") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_A_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_B_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_switch_pos") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Switches are written one at a time with 250 ms pauses between
                                // them. The last write uses a different third argument from the
                                // rest.
                                FsuipcMgt.SetLvar("INI_hyd_PTU_blue_status", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_PTU_yellow_status", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_elec_status", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_A_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_B_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_switch_pos", 0, 1);
                            }
                            break;

                        // Mirrors OFF, writing 1 to the same seven switches in the same order.
                        case Activities.ON:
                            // Any value above 0 counts as on, so the check does not depend on the
                            // exact position a switch reports.
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_PTU_blue_status") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_PTU_yellow_status") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_elec_status") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_A_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_B_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_switch_pos") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_hyd_PTU_blue_status", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_PTU_yellow_status", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_elec_status", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_A_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_B_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_switch_pos", 1, 1);
                            }
                            break;

                        // ENG_OFF leaves the PTU and electric pump switches untouched.
                        case "ENG_OFF":
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_A_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_B_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_switch_pos") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Same pacing as the full OFF set: 250 ms between writes, with the
                                // last write using the different third argument.
                                FsuipcMgt.SetLvar("INI_hyd_eng1_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_A_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_B_switch_pos", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_switch_pos", 0, 1);
                            }
                            break;

                        // ENG_ON mirrors ENG_OFF with value 1.
                        case "ENG_ON":
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng1_A_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_B_switch_pos") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_hyd_eng2_switch_pos") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_hyd_eng1_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng1_A_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_B_switch_pos", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_hyd_eng2_switch_pos", 1, 1);
                            }
                            break;
                    }
                    break;

                // APU state is judged from INI_apu_gen_voltage with 50 as the split: below 50
                // counts as off, above 50 as on. A reading of exactly 50 passes neither OFF test,
                // so the check fails and the OFF flow does nothing.
                case "A_P_U":
                    switch (value)
                    {
                        // The flow turns the master switch off only while voltage is above 50, so
                        // a stopped APU is left alone.
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") < 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 50)
                            {
                                // Only the master switch is turned off; the generator and bleed
                                // switches are separate items.
                                FsuipcMgt.SetLvar("INI_apu_master_switch", 0, 1);
                            }
                            break;

                        // The check needs voltage above 50. Flow mode picks a start path from the
                        // engine combustion flags.
                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // With either engine burning fuel, the APU is started directly and
                                // only if its voltage is below 50. This path makes no waits and
                                // never turns on the generator.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") < 50)
                                    {
                                        // Master switch then start button, written back to back
                                        // with no pause.
                                        FsuipcMgt.SetLvar("INI_apu_master_switch", 1, 5);
                                        FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 1);
                                    }
                                }
                                else
                                {
                                    // Cold start: the two left inner tank pumps are switched on
                                    // before the APU master switch.
                                    FsuipcMgt.SetLvar("INI_INNER_TANK1_LEFT", 1, 1);
                                    FsuipcMgt.SetLvar("INI_INNER_TANK2_LEFT", 1, 1);

                                    FsuipcMgt.SetLvar("INI_apu_master_switch", 1, 2);
                                    // Fixed five-second countdown (system 0) between the master
                                    // switch and the start button.
                                    WaitForAction(5, "secs for APU to become available", 0);

                                    FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 1);
                                    // Waits up to two minutes and ends early when the APU voltage
                                    // reads above 75.
                                    WaitForAction(120, "secs for APU to SPOOL", 4);

                                    // After the wait the generator is switched on only if voltage
                                    // is above 75. Otherwise the crew is prompted by voice and
                                    // another wait of up to four minutes follows with the same
                                    // exit condition, and the generator is left off in that path.
                                    if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 75)
                                    {
                                        FsuipcMgt.SetLvar("INI_apu_gen_on", 1, 1);
                                    }
                                    else
                                    {
                                        await SoundPlayer.PlaySoundHelper(
                                        @"FO\Check_A_P_U.wav",
                                        0,
                                        "Check A P U"
                                        );

                                        WaitForAction(240, "Start APU before proceeding", 4);
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // Generator items read and write INI_apu_gen_on directly, with 0 as off and any
                // positive value as on.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        // Flow mode writes 0 on every call without reading the current state
                        // first.
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_gen_on") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_apu_gen_on", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_gen_on") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_apu_gen_on", 1, 1);
                            }
                            break;
                    }
                    break;

                // Bleed items use INI_apu_bleed: 0 off, positive on.
                case "A_P_U_BLEED":
                    switch (value)
                    {
                        // SET counts as done in either mode without reading or changing the bleed
                        // switch.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_bleed") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_apu_bleed", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_apu_bleed") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_apu_bleed", 1, 1);
                            }
                            break;
                    }
                    break;

                // All three batteries must agree for the check to pass. The flow writes them in
                // the order 1, 2, 3 without pauses.
                case "BATTERIES":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_BAT1_ON") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_BAT2_ON") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_BAT3_ON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BAT1_ON", 0, 1);
                                FsuipcMgt.SetLvar("INI_BAT2_ON", 0, 1);
                                FsuipcMgt.SetLvar("INI_BAT3_ON", 0, 1);
                            }
                            break;

                        // Any positive reading counts as on, so partly powered states still pass
                        // if all three are non-zero.
                        case Activities.ON:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_BAT1_ON") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_BAT2_ON") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_BAT3_ON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BAT1_ON", 1, 1);
                                FsuipcMgt.SetLvar("INI_BAT2_ON", 1, 1);
                                FsuipcMgt.SetLvar("INI_BAT3_ON", 1, 1);
                            }
                            break;
                    }
                    break;

                // IRS states: OFF 0, NAV 1, ATT 2. The check requires all three units in the same
                // state.
                case "ADIRS_SELECTORS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 0, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 0, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 0, 1);
                            }
                            break;

                        // NAV is state 1, the same value WaitForAction system 7 and the MCDU
                        // INIT_A item wait for.
                        case Activities.NAV:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1 &&
                                FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1 &&
                                FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 1, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 1, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 1, 1);
                            }
                            break;

                        // ATT writes the units in the order 1, 3, 2. The check reads the same
                        // three values as the other states.
                        case Activities.ATT:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 2 &&
                                FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 2 &&
                                FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 2, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 2, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 2, 1);
                            }
                            break;
                    }
                    break;

                // The ignition selector is one variable with five positions: B 0, A 1, CRANK 2,
                // OFF 3, CONT 4. For example, value "CONT" in flow mode writes 4, and a check for
                // "OFF" needs a reading of exactly 3.
                case "IGNITION_SELECTOR":
                    switch (value)
                    {
                        // B is the 0 position, so a selector that was never moved from 0 already
                        // passes this check.
                        case "B":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_eng_ignition_switch") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_eng_ignition_switch", 0, 1);
                            }
                            break;

                        case "A":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_eng_ignition_switch") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_eng_ignition_switch", 1, 1);
                            }
                            break;

                        case "CRANK":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_eng_ignition_switch") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_eng_ignition_switch", 2, 1);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_eng_ignition_switch") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_eng_ignition_switch", 3, 1);
                            }
                            break;

                        case "CONT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_eng_ignition_switch") == 4)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_eng_ignition_switch", 4, 1);
                            }
                            break;

                        // SET passes at once in either mode and leaves the selector where it is.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // Starter items: STOP writes 0 and START writes 1. Any positive reading counts as
                // started.
                case "ENGINE_1_STARTER":
                    switch (value)
                    {
                        case Activities.STOP:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG1_STARTER") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_STARTER", 0, 1);
                            }
                            break;

                        // The check passes from the starter variable alone and never reads N2.
                        case Activities.START:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG1_STARTER") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // After setting the starter, Ground_Actions.CallEngStart is told
                                // which engine. The thread then waits up to 45 seconds for engine
                                // 1 N2 to exceed 19.
                                FsuipcMgt.SetLvar("INI_ENG1_STARTER", 1, 1);
                                Ground_Actions.CallEngStart("1");
                                WaitForAction(45, "Wait For Engine Start", 5);
                            }
                            break;
                    }
                    break;

                case "ENGINE_2_STARTER":
                    switch (value)
                    {
                        case Activities.STOP:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG2_STARTER") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG2_STARTER", 0, 1);
                            }
                            break;

                        case Activities.START:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG2_STARTER") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG2_STARTER", 1, 1);
                                // Same sequence for engine 2, with WaitForAction system 6 watching
                                // engine 2 N2.
                                Ground_Actions.CallEngStart("2");
                                WaitForAction(45, "Wait For Engine Start", 6);
                            }
                            break;
                    }
                    break;

                // Engine anti-ice checks read only engine 1, while the flows write both engines.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG1_ANTI_ICE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 0, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ENG1_ANTI_ICE") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 1, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 1, 1);
                            }
                            break;

                        // SET chooses the state from conditions: on when outside temperature is 10
                        // °C or lower and precipState is not 2, off otherwise. For example, 5 °C
                        // with precipState 0 turns both on, and 12 °C turns both off. Check mode
                        // passes without reading anything.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // 10 °C itself counts as cold. Both conditions must hold for the
                                // on branch.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 1, 1);
                                    FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 1, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 0, 1);
                                    FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 0, 1);
                                }
                            }
                            break;
                    }
                    break;

                // Wing anti-ice is a single switch. SET uses the same temperature and
                // precipitation rule as engine anti-ice.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 0, 1);
                            }
                            break;

                        // The check passes on any positive value, the same test the engine
                        // anti-ice ON check uses.
                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 1, 0);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 1, 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 0, 0);
                                }
                            }
                            break;
                    }
                    break;

                // Fuel pump checks read only the two outer right pumps, which are the last pumps
                // each flow writes.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_OUTER_TANK1_RIGHT") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_OUTER_TANK2_RIGHT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Pumps are switched off in a fixed order with 250 ms gaps: trim,
                                // centre, inner left, inner right, outer left, outer right.
                                FsuipcMgt.SetLvar("INI_TRIM_TANK1", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_TRIM_TANK2", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK1", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK2", 0, 0);
                                await Task.Delay(250);

                                // The inner left pumps are left running while APU voltage is 50 or
                                // more. The APU ON cold start switches these same two pumps on.
                                if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") < 50)
                                {
                                    FsuipcMgt.SetLvar("INI_INNER_TANK1_LEFT", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("INI_INNER_TANK2_LEFT", 0, 0);
                                    await Task.Delay(250);
                                }

                                FsuipcMgt.SetLvar("INI_INNER_TANK1_RIGHT", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_INNER_TANK2_RIGHT", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK1_LEFT", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK2_LEFT", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK1_RIGHT", 0, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK2_RIGHT", 0, 0);
                            }
                            break;

                        // A passing check means only that the outer right pumps are on; the other
                        // ten are not read.
                        case Activities.ON:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_OUTER_TANK1_RIGHT") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_OUTER_TANK2_RIGHT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // ON writes all twelve pumps in the OFF order with no APU
                                // exception. Only the last write uses third argument 1.
                                FsuipcMgt.SetLvar("INI_TRIM_TANK1", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_TRIM_TANK2", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK1", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK2", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_INNER_TANK1_LEFT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_INNER_TANK2_LEFT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_INNER_TANK1_RIGHT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_INNER_TANK2_RIGHT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK1_LEFT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK2_LEFT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK1_RIGHT", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK2_RIGHT", 1, 1);
                            }
                            break;
                    }
                    break;

                // Pack items write both pack buttons. Any positive reading counts as on.
                case "PACKS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_PACK1_BUTTON") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_PACK2_BUTTON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 0, 1);
                                FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_PACK1_BUTTON") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_PACK2_BUTTON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 1, 1);
                                FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 1, 1);
                            }
                            break;

                        // SET reads FlightPlan.Data.Perf_DepPacks. Text beginning with "NO"
                        // (case-sensitive) turns both packs off, and anything else turns them on.
                        // For example, "NO PACKS" gives off and "ON" gives on. Check mode passes
                        // without reading.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 0, 1);
                                    FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 0, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 1, 1);
                                    FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 1, 1);
                                }
                            }
                            break;
                    }
                    break;

                // Sets the flag before the switch, so the item is reported done in every mode and
                // for any value. The four zone levels are written in both modes: AUTO 50, LOW 25,
                // HIGH 75, MAX 100. An unknown value writes nothing but is still reported done.
                case "AIR_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "AUTO":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 50, 1);
                            break;

                        case "LOW":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 25, 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 75, 1);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 100, 1);
                            break;
                    }
                    break;

                // Same rule and level mapping as AIR_TEMPERATURE, applied to levels 5 and 6.
                case "CARGO_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "AUTO":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_5", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_6", 50, 1);
                            break;

                        case "LOW":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_5", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_6", 25, 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_5", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_6", 75, 1);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_5", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_6", 100, 1);
                            break;
                    }
                    break;

                // Both wipers must show the same position for the check: OFF 0, SLOW 1, HIGH 2,
                // RAIN 3.
                case "WIPERS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("OVH_CPT_WIPER") == 0
                                && FSUIPCConnection.ReadLVar("OVH_FO_WIPER") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 0, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 0, 1);
                            }
                            break;

                        case "SLOW":
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("OVH_CPT_WIPER") == 1
                                && FSUIPCConnection.ReadLVar("OVH_FO_WIPER") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 1, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 1, 1);
                            }
                            break;

                        case "HIGH":
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("OVH_CPT_WIPER") == 2
                                && FSUIPCConnection.ReadLVar("OVH_FO_WIPER") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 2, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 2, 1);
                            }
                            break;

                        case "RAIN":
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("OVH_CPT_WIPER") == 3
                                && FSUIPCConnection.ReadLVar("OVH_FO_WIPER") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 3, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 3, 1);
                            }
                            break;
                    }
                    break;

                // Seatbelt switch: 0 off, positive on. The TAKEOFF_CONFIG_TEST item reads this
                // variable for exactly 1.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                // No-smoking switch values run opposite to the order of the labels: ON 0, AUTO 1,
                // OFF 2.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 2, 1);
                            }
                            break;

                        case Activities.AUTO:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 1, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                // Emergency exit light switch: ON 0, ARM 1, OFF 2.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 2, 1);
                            }
                            break;

                        case Activities.ARM:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 1, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                // Both yaw dampers must agree for the check. Any positive value is on.
                case "YAW_DAMPER":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_yaw_damper1") == 0
                                && FSUIPCConnection.ReadLVar("INI_yaw_damper2") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_yaw_damper1", 0, 1);
                                FsuipcMgt.SetLvar("INI_yaw_damper2", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_yaw_damper1") > 0
                                && FSUIPCConnection.ReadLVar("INI_yaw_damper2") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_yaw_damper1", 1, 1);
                                FsuipcMgt.SetLvar("INI_yaw_damper2", 1, 1);
                            }
                            break;
                    }
                    break;

                // Both pitch trim switches must agree: 0 off, positive on.
                case "PITCH_TRIM":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_pitch_trim1") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_pitch_trim2") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_pitch_trim1", 0, 1);
                                FsuipcMgt.SetLvar("INI_pitch_trim2", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_pitch_trim1") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_pitch_trim2") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_pitch_trim1", 1, 1);
                                FsuipcMgt.SetLvar("INI_pitch_trim2", 1, 1);
                            }
                            break;
                    }
                    break;

                // Galley power is read and written through INI_galley_shed, with 0 as OFF and
                // positive as ON.
                case "GALLEY_POWER":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_galley_shed") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_galley_shed", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_galley_shed") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_galley_shed", 1, 1);
                            }
                            break;
                    }
                    break;

                // Probe heat covers the captain, standby and first officer probes. All three must
                // agree for the check to pass.
                case "PROBE_HEAT":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_CAPT") == 0
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_STANDBY") == 0
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_COPILOT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Captain and standby are written with third argument 0 and the
                                // first officer last with 1, with no pauses.
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_CAPT", 0, 0);
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_STANDBY", 0, 0);
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_COPILOT", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_CAPT") > 0
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_STANDBY") > 0
                                && FSUIPCConnection.ReadLVar("INI_PROBE_HEAT_COPILOT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_CAPT", 1, 0);
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_STANDBY", 1, 0);
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT_COPILOT", 1, 1);
                            }
                            break;
                    }
                    break;

                // Four window heat switches, named by the suffix 1 to 4.
                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT1") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT2") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT3") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT4") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The loop runs i = 1 to 4 and builds each variable name from the
                                // index. It pauses 250 ms after every write, including the last.
                                for (int i = 1; i < 5; i++)
                                {
                                    FsuipcMgt.SetLvar(@"INI_WINDOW_HEAT" + i, 0, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT1") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT2") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT3") > 0 &&
                                FSUIPCConnection.ReadLVar("INI_WINDOW_HEAT4") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                for (int i = 1; i < 5; i++)
                                {
                                    FsuipcMgt.SetLvar(@"INI_WINDOW_HEAT" + i, 1, 0);
                                    await Task.Delay(250);
                                }
                            }
                            break;
                    }
                    break;

                // Check mode passes without reading. Any other mode acts only when value is SET.
                case "LANDING_ELEVATION":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else if (value == "SET")
                    {
                        // The arrival ground altitude from the flight plan is parsed as an
                        // integer.
                        int elev = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvGroundAlt);

                        // Only positive elevations are written as parsed; zero or anything below
                        // writes 0. For example, an arrival altitude of 1200 writes 1200.
                        if (elev > 0)
                        {
                            FsuipcMgt.SetLvar("INI_landing_elevation", elev, 1);
                        }
                        else
                        {
                            FsuipcMgt.SetLvar("INI_landing_elevation", 0, 1);
                        }
                    }
                    break;

                // Gear handle positions: UP 0, OFF 1, DOWN 2.
                case "GEAR":
                    switch (value)
                    {
                        case Activities.UP:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_GEAR_HANDLE_STATUS") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_GEAR_HANDLE_STATUS", 0, 1);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_GEAR_HANDLE_STATUS") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_GEAR_HANDLE_STATUS", 1, 1);
                            }
                            break;

                        case Activities.DOWN:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_GEAR_HANDLE_STATUS") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_GEAR_HANDLE_STATUS", 2, 1);
                            }
                            break;
                    }
                    break;

                // Autobrake levels: OFF 0, LO 1, MED 2, MAX 3. TAKEOFF_CONFIG_TEST expects 3.
                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 0, 1);
                            }
                            break;

                        case Activities.LO:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 1, 1);
                            }
                            break;

                        case Activities.MED:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 2, 1);
                            }
                            break;

                        case Activities.MAX:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 3, 1);
                            }
                            break;

                        // SET writes MED first and overrides it only for a plan value of exactly
                        // "LO" or "MAX". For example, "MAX" writes 2 then 3, while "MED", empty
                        // text or null leaves 2.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The default and the override are written back to back with no
                                // pause.
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 2, 1);

                                switch (FlightPlan.Data.Perf_ArvAutoBrakes)
                                {
                                    case "LO":
                                        FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 1, 1);
                                        break;

                                    case "MAX":
                                        FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 3, 1);
                                        break;
                                }
                            }
                            break;
                    }
                    break;

                // Anti-skid uses INI_brake_system with ON 0 and OFF 2. CHECKED passes at once
                // without reading.
                case "ANTI_SKID":
                    switch (value)
                    {
                        case Activities.CHECKED:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_brake_system") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_brake_system", 2, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_brake_system") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_brake_system", 0, 1);
                            }
                            break;
                    }
                    break;

                // Sets the flag first, so the item is always reported done. The toggle button is
                // pressed only when flowChk is 2; a flow call with 1 writes nothing.
                case "CAPTAINS_CHRONO":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (flowChk == 2)
                    {
                        FsuipcMgt.SetLvar("INI_ET_TOGGLE_BUTTON", 1, 1);
                    }
                    break;

                // Same as the captain's chrono, using the first officer's button.
                case "FIRST_OFFICERS_CHRONO":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (flowChk == 2)
                    {
                        FsuipcMgt.SetLvar("INI_ET_TOGGLE_BUTTON_FO", 1, 1);
                    }
                    break;

                // Check mode sets the flag and returns from the method at once. Flow mode maps
                // TEST 0, ROSE 1, ARC 2, MAP 3, PLAN 4 and writes the first officer's mode switch.
                // Any other value writes 0, the same as TEST.
                case "EFIS_MODE":
                    // Starts at 0, so an unmatched value still writes a defined index.
                    double efis_Value = 0;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    else if (value == "TEST")
                    {
                        efis_Value = 0;
                    }
                    else if (value == "ROSE")
                    {
                        efis_Value = 1;
                    }
                    else if (value == "ARC")
                    {
                        efis_Value = 2;
                    }
                    else if (value == "MAP")
                    {
                        efis_Value = 3;
                    }
                    else if (value == "PLAN")
                    {
                        efis_Value = 4;
                    }

                    FsuipcMgt.SetLvar("INI_map_mode_fo_switch", efis_Value, 1);
                    break;

                // Range labels map to switch indices: 15 to 0, 30 to 1, 60 to 2, 120 to 3, 240 to
                // 4. Any other text, for example "45", keeps index 0 and writes the same as "15".
                // Check mode returns at once.
                case "EFIS_RANGE":
                    double range = 0;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true; return;
                    }
                    else if (value == "15")
                    {
                        range = 0;
                    }
                    else if (value == "30")
                    {
                        range = 1;
                    }
                    else if (value == "60")
                    {
                        range = 2;
                    }
                    else if (value == "120")
                    {
                        range = 3;
                    }
                    else if (value == "240")
                    {
                        range = 4;
                    }

                    // Only the first officer's range switch is written.
                    FsuipcMgt.SetLvar("INI_map_range_fo_switch", range, 1);
                    break;

                // Dome light: 0 off, positive on.
                case "DOME_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_DOME_LIGHT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_DOME_LIGHT_SWITCH") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 1, 1);
                            }
                            break;

                        // SET acts in both modes and sets the flag first. A timeOfDay value equal
                        // to 1 turns the dome light on; any other value turns it off.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 1, 1);
                            }
                            else
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                // Outside mode 2 the flag is set before the switch; in mode 2 OFF and ON set it
                // only when the switch matches. Writes in the OFF and ON branches still depend on
                // flowChk.
                case "STORM_LIGHTS":
                    if (flowChk != 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_STORM_LIGHT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_STORM_LIGHT_SWITCH") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 1, 1);
                            }
                            break;

                        // Same timeOfDay rule as the dome light, written in both modes.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 1, 1);
                            }
                            else
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                // Flag set first, so any call is reported done. The six brightness potentiometers
                // get LOW 25, MED 50, HIGH 75 or MAX 100 in both modes.
                case "INSTRUMENT_BRIGHTNESS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_60", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_61", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_62", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_63", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 25, 1);
                            break;

                        case "MED":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_60", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_61", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_62", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_63", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 50, 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_60", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_61", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_62", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_63", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 75, 1);
                            break;

                        case Activities.MAX:
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_60", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_61", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_62", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_63", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 100, 1);
                            break;
                    }
                    break;

                // Nav and logo light switch: TWO 0, ONE 1, OFF 2.
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "TWO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NAV_LOGO_LIGHT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NAV_LOGO_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case "ONE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NAV_LOGO_LIGHT_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NAV_LOGO_LIGHT_SWITCH", 1, 1);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_NAV_LOGO_LIGHT_SWITCH") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NAV_LOGO_LIGHT_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                // Strobe lights are driven through INI_POTENTIOMETER_24 with ON 0, AUTO 1, OFF 2.
                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_POTENTIOMETER_24") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 2, 1);
                            }
                            break;

                        case Activities.AUTO:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_POTENTIOMETER_24") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 1, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_POTENTIOMETER_24") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 0, 1);
                            }
                            break;
                    }
                    break;

                // Beacon switch: OFF 0, ON 1. Unlike most ON checks, this one requires exactly 1.
                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_BEACON_LIGHT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BEACON_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_BEACON_LIGHT_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BEACON_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                // Landing light switches: ON 0, OFF 1, RETRACT 2. Left and right must match for
                // the check.
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_L_SWITCH") == 1
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_R_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Left is written first with third argument 0, then right with 1;
                                // the same pattern repeats for ON and RETRACT.
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 1, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_L_SWITCH") == 0
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_R_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.RETRACT:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_L_SWITCH") == 2
                                && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_R_SWITCH") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 2, 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                // Nose light switch INI_TAXI_LIGHTS_SWITCH: TO 0, TAXI 1, OFF 2.
                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_TAXI_LIGHTS_SWITCH") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 2, 1);
                            }
                            break;

                        case "TAXI":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_TAXI_LIGHTS_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 1, 1);
                            }
                            break;

                        case "TO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_TAXI_LIGHTS_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                // Runway turnoff lights: OFF 0, positive ON. Left is written before right.
                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_RWY_TURNOFF_L_SWITCH") == 0
                                && FSUIPCConnection.ReadLVar("INI_RWY_TURNOFF_R_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_L_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_R_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_RWY_TURNOFF_L_SWITCH") > 0
                                && FSUIPCConnection.ReadLVar("INI_RWY_TURNOFF_R_SWITCH") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_L_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_R_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                // Wing light switch: OFF 0, ON 1. The ON check requires exactly 1.
                case "WING_LIGHTS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WING_LIGHT_SWITCH") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WING_LIGHT_SWITCH") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 1, 1);
                            }
                            break;

                        // SET sets the flag in every mode but writes only in flow mode. Its rule
                        // is the reverse of the dome light: a timeOfDay of 1 turns the wing light
                        // off, any other value on.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                {
                                    FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 0, 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 1, 0);
                                }
                            }
                            break;
                    }
                    break;

                // Autopilots are engaged and disengaged by pressing buttons, not by writing a
                // state. Most branches therefore read INI_ap1_on or INI_ap2_on first and press
                // only when the state differs. The ON check passes when either autopilot is
                // engaged.
                case "AUTOPILOT":
                    switch (value)
                    {
                        case Activities.ON:
                            if (flowChk == 2 && (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0 || FSUIPCConnection.ReadLVar("INI_ap2_on") > 0))
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                            {
                                // ON presses the AP1 button only while AP1 reads 0, as AP1_ON
                                // does, because a press toggles it.
                                FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_ap1_on") == 0
                                && FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Each engaged autopilot gets its own press. One that is already
                                // off is not touched, so its button is not pressed.
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1);
                                }
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1);
                                }
                            }
                            break;

                        // AP1_ON presses only when AP1 reads 0. AP1_OFF, AP2_ON and AP2_OFF follow
                        // the same read-then-press rule.
                        case Activities.AP1_ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1);
                            }
                            break;

                        case Activities.AP1_OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1);
                            }
                            break;

                        case Activities.AP2_ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1);
                            }
                            break;

                        case Activities.AP2_OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1);
                            }
                            break;
                    }
                    break;

                // Both autothrottle master switches must be positive for ARMED and zero for OFF.
                case "AUTO_THROTTLE":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch1") == 0 &&
                                FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch2") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch1", 0, 1);
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch2", 0, 1);
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch1") > 0 && FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch2") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch1", 1, 1);
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch2", 1, 1);
                            }
                            break;
                    }
                    break;

                // Airspeed SET takes the planned V2 as the target. READBACK speaks the current
                // dial value.
                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            // Parsed before the mode test, so it is computed even in check mode,
                            // where it is not used.
                            int actionValue = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                            if (flowChk == 2)
                            {
                                // The check passes on any dial value above 100, not on a match
                                // with V2. For example, a dial at 142 passes whatever V2 says.
                                if (FSUIPCConnection.ReadLVar("INI_Airspeed_Dial") > 100)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1 && actionValue > 0)
                            {
                                // Written only when the parsed V2 is positive, so a missing V2
                                // leaves the dial as it was.
                                FsuipcMgt.SetLvar("INI_Airspeed_Dial", actionValue, 0);
                            }
                            break;

                        // READBACK does not set the checklist flag. It only announces the value
                        // and stores it.
                        case "READBACK":
                            double readback1 = FSUIPCConnection.ReadLVar("INI_Airspeed_Dial"); ;
                            // F0 formatting drops the decimals, so a reading of 142.4 is spoken as
                            // "142".
                            await SoundPlayer.PlayBackChar(readback1.ToString("F0"), true);
                            // Stored in CheckListAndFlows.readback1 truncated to an int. The
                            // ALTITUDE and HEADING readbacks write the same field, so the most
                            // recent readback is the one kept.
                            CheckListAndFlows.readback1 = (int)readback1;
                            break;
                    }
                    break;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            // Two sources are parsed: the planned initial altitude and the flight
                            // plan altitude.
                            int depInitAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                            int cruiseAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                            if (flowChk == 2)
                            {
                                // The check passes on any dial value above 999.
                                if (FSUIPCConnection.ReadLVar("INI_Altitude_Dial") > 999)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // The initial altitude is used when above 999, else the flight
                                // plan altitude when above 999, else nothing is written. For
                                // example, an initial altitude of 5000 sets 5000, and an empty
                                // initial altitude with a plan altitude of 35000 sets 35000.
                                if (depInitAlt > 999)
                                {
                                    // SetA300Altitude is used here instead of a direct variable
                                    // write.
                                    Controls_Actions.IniBuilds.SetA300Altitude(depInitAlt);
                                }
                                else if (cruiseAlt > 999)
                                {
                                    Controls_Actions.IniBuilds.SetA300Altitude(cruiseAlt);
                                }
                            }
                            break;

                        case "READBACK":
                            // Same readback pattern as airspeed: F0 text is spoken and the
                            // truncated int is stored in readback1.
                            double readback2 = FSUIPCConnection.ReadLVar("INI_Altitude_Dial");
                            await SoundPlayer.PlayBackChar(readback2.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)readback2;
                            break;
                    }
                    break;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // HEADING SET takes the departure runway heading from
                            // FlightPlan.StoredRunwayData.
                            int heading = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                            if (flowChk == 2)
                            {
                                // The check passes in every case without reading the dial.
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FlightPlan.StoredRunwayData.DepRwyHdg != null)
                            {
                                // Written whenever DepRwyHdg is not null, using whatever integer
                                // the parse produced.
                                FsuipcMgt.SetLvar("INI_HEADING_DIAL", heading, 1);
                            }
                            break;

                        case "READBACK":
                            double readback3 = FSUIPCConnection.ReadLVar("INI_HEADING_DIAL");
                            await SoundPlayer.PlayBackChar(readback3.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)readback3;
                            break;
                    }
                    break;

                // Both flight director switches: 0 OFF, positive ON. The flow writes the captain's
                // switch, then the first officer's.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_FDIR_SWITCH_FO") == 0
                                && FSUIPCConnection.ReadLVar("INI_FDIR_SWITCH_CAPT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FDIR_SWITCH_CAPT", 0, 1);
                                FsuipcMgt.SetLvar("INI_FDIR_SWITCH_FO", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_FDIR_SWITCH_FO") > 0
                                && FSUIPCConnection.ReadLVar("INI_FDIR_SWITCH_CAPT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FDIR_SWITCH_CAPT", 1, 1);
                                FsuipcMgt.SetLvar("INI_FDIR_SWITCH_FO", 1, 1);
                            }
                            break;
                    }
                    break;

                // VNAV is read from the INI_MCU_PROFILE_LIGHT lamp and changed by pressing
                // AP3_BUTTON. The flow therefore presses only when the lamp state differs from the
                // target.
                case "VNAV":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") > 0)
                            {
                                FsuipcMgt.SetLvar("AP3_BUTTON", 1, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") == 0)
                            {
                                FsuipcMgt.SetLvar("AP3_BUTTON", 1, 1);
                            }
                            break;
                    }
                    break;

                // Flaps are moved with simulator controls rather than local variables, and their
                // state is read from FLAPS_INTERNAL_CONFIG.
                case "FLAPS":
                    switch (value)
                    {
                        case Activities.UP:
                            // The check needs FLAPS_INTERNAL_CONFIG at exactly 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // After each flap control the task waits one second before
                                // returning.
                                FSUIPCConnection.SendControlToFS(65595, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case Activities.DOWN:
                            // DOWN passes for any flap configuration above 0.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") > 0)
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
                                // The cold weather path applies when outside temperature is 0 °C
                                // or lower and the user's GenOpts_ColdWxOps setting parses as
                                // true. Flap handling is then handed to
                                // ColdWeatherOps.MonitorFlaps and awaited.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0
                                    && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps) == true)
                                {
                                    await ColdWeatherOps.MonitorFlaps();
                                }
                                else
                                {
                                    // Normal path: a planned flap setting of 15 or 0 sends one
                                    // control, 20 sends another, and any other value, for example
                                    // 10, sends nothing.
                                    int flapSetting = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                    if (flapSetting == 15 || flapSetting == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(65599, 1);
                                    }
                                    else if (flapSetting == 20)
                                    {
                                        FSUIPCConnection.SendControlToFS(65601, 1);
                                    }
                                }
                            }
                            break;

                        // COLD_WX repeats the SET mapping without the temperature test and without
                        // looking at flowChk. It never sets the checklist flag.
                        case "COLD_WX":
                            int flapSetting1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            if (flapSetting1 == 15 || flapSetting1 == 0)
                            {
                                FSUIPCConnection.SendControlToFS(65599, 1);
                            }
                            else if (flapSetting1 == 20)
                            {
                                FSUIPCConnection.SendControlToFS(65601, 1);
                            }
                            break;
                    }
                    break;

                // SPOILERS and SPEED_BRAKE share one branch. Arming uses INI_SPOILERS_ARMED, while
                // OFF reads MainWindow.acftSpoilerPosn.
                case "SPOILERS":
                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case Activities.DISARM:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0)
                            {
                                // The same control is sent with parameter 0 to disarm and 1 to
                                // arm, and only when the armed state differs. A one-second wait
                                // follows.
                                FSUIPCConnection.SendControlToFS(66068, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case Activities.ARMED:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") == 0)
                            {
                                FSUIPCConnection.SendControlToFS(66068, 1);
                                await Task.Delay(1000);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // OFF sends its control on every flow call without reading the
                                // spoiler position first, and has no wait after it.
                                FSUIPCConnection.SendControlToFS(66065, 1);
                            }
                            break;
                    }
                    break;

                // Parking brake reads MainWindow.acftParkingBrake and sends one control, with 0 to
                // release or 1 to set. It is sent only when the current state differs and is
                // followed by a one-second wait.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && MainWindow.acftParkingBrake.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftParkingBrake.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(67271, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && MainWindow.acftParkingBrake.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(67271, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                // Throttles are set with two controls, one per lever. The check reads each lever's
                // 3D animation value: 0 at IDLE and 100 at TOGA.
                case "THROTTLES":
                    switch (value)
                    {
                        case Activities.IDLE:
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 0
                                && FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(65967, 1);
                                FSUIPCConnection.SendControlToFS(65972, 1);
                            }
                            break;

                        case "TOGA":
                            if (flowChk == 2
                                && FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 100
                                && FSUIPCConnection.ReadLVar("INI_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 100)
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

                // Engine masters are the INI_MIXTURE_RATIO handles: 0 OFF, 1 ON.
                case "ENGINE_MASTER_1":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO1_HANDLE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO1_HANDLE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 1, 1);
                            }
                            break;
                    }
                    break;

                case "ENGINE_MASTER_2":
                    switch (value)
                    {
                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO2_HANDLE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 0, 1);
                            }
                            break;

                        case Activities.ON:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_MIXTURE_RATIO2_HANDLE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 1, 1);
                            }
                            break;
                    }
                    break;

                // TRANSPONDER and TCAS_MODE share the pedestal mode variable: STBY 0, XPDR 1,
                // TA_RA 2, TA 3.
                case "TRANSPONDER":
                case "TCAS_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 0, 1);
                            }
                            break;

                        case "XPDR":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 1, 1);
                            }
                            break;

                        case "TA_RA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 2, 1);
                            }
                            break;

                        case "TA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_tcas_mode_pedestal") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_tcas_mode_pedestal", 3, 1);
                            }
                            break;

                        // SET passes at once in either mode without reading or writing the mode.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // Weather radar system selector: ONE 0, OFF 1, TWO 2, so OFF sits between the two
                // systems.
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_SYS") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_SYS", 0, 1);
                            }
                            break;

                        case Activities.OFF:
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_SYS") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_SYS", 1, 1);
                            }
                            break;

                        case "TWO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_SYS") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_SYS", 2, 1);
                            }
                            break;
                    }
                    break;

                // Radar mode: TEST 0, WX 1, TURB 2, MAP 3.
                case "WEATHER_MODE":
                    switch (value)
                    {
                        case "TEST":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 0, 1);
                            }
                            break;

                        case "WX":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 1, 1);
                            }
                            break;

                        case "TURB":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 2, 1);
                            }
                            break;

                        case "MAP":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 3, 1);
                            }
                            break;
                    }
                    break;

                // Cockpit door switch: LOCKED 0, NORM 1, UNLOCKED 2.
                case "COCKPIT_DOOR":
                    switch (value)
                    {
                        case "UNLOCKED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_SWITCH_STATE") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_SWITCH_STATE", 2, 1);
                            }
                            break;

                        case "NORM":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_SWITCH_STATE") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_SWITCH_STATE", 1, 1);
                            }
                            break;

                        case "LOCKED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_SWITCH_STATE") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_SWITCH_STATE", 0, 1);
                            }
                            break;
                    }
                    break;

                // CHECKED passes without reading. RESET is the only value that writes.
                case "RUDDER_TRIM":
                    switch (value)
                    {
                        case Activities.CHECKED:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "RESET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // RESET is a momentary press: write 1, wait 250 ms, write 0.
                                FsuipcMgt.SetLvar("INI_RESET_RUDDER_TRIM_COMMAND", 1, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("INI_RESET_RUDDER_TRIM_COMMAND", 0, 1);
                            }
                            break;
                    }
                    break;

                // Check mode reports any MCDU item done and returns before any key is pressed. All
                // keys used here belong to the second MCDU.
                case "M_C_D_U":
                    {
                        if (flowChk == 2)
                        {
                            CheckListAndFlows._isCheckListItemSet = true;
                            return;
                        }

                        switch (value)
                        {
                            case "INIT_A":
                                // The IRS wait is entered when any of the three units is not at
                                // state 1.
                                if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") != 1
                                    || FSUIPCConnection.ReadLVar("INI_IRS2_STATE") != 1
                                    || FSUIPCConnection.ReadLVar("INI_IRS3_STATE") != 1)
                                {
                                    // Waits up to four minutes for all three IRS at state 1
                                    // (WaitForAction system 7).
                                    WaitForAction(240, "SET I R U TO NAV", 7);
                                }

                                // A fixed key sequence with fixed countdowns between steps. Each
                                // countdown is plain time (system 0) and can be cut short with the
                                // bypass key.
                                PushButton("INI_MCDU2_MENU");
                                PushButton("INI_MCDU2_LSK1L");
                                WaitForAction(5, "secs to check nav data", 0);
                                PushButton("INI_MCDU2_MENU");
                                PushButton("INI_MCDU2_LSK1R");
                                PushButton("INI_MCDU2_LSK1L");
                                // Ten-second countdown while the flight plan loads.
                                WaitForAction(10, " SIMBRIEF FLT PLN TO DOWNLOAD", 0);
                                PushButton("INI_MCDU2_MENU");
                                PushButton("INI_MCDU2_LSK1R");
                                PushButton("INI_MCDU2_LSK1R");
                                // Another ten-second countdown while winds load.
                                WaitForAction(10, " for WINDS TO DOWNLOAD", 0);
                                // Two CLR presses, the INIT page, LSK4R and two more CLR presses
                                // finish the entry.
                                PushButton("INI_MCDU2_CLR");
                                PushButton("INI_MCDU2_CLR");
                                PushButton("INI_MCDU2_INIT");
                                PushButton("INI_MCDU2_LSK4R");
                                PushButton("INI_MCDU2_CLR");
                                PushButton("INI_MCDU2_CLR");
                                // Reports the FMC as programmed once the key sequence has run.
                                // Nothing here reads back what the MCDU shows.
                                Ground_Actions.GroundComms.FmcIsProgrammed();
                                break;

                            case "INIT_B":
                                // INIT_B runs only when both planned ZFW and planned fuel parse to
                                // positive numbers. Otherwise an alert is shown and no key is
                                // pressed.
                                if (Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfw) > 0
                                    && Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Fuel) > 0)
                                {
                                    // Moves to a known page before entering data: CLR, MENU,
                                    // LSK1L, INIT, then NEXT.
                                    PushButton("INI_MCDU2_CLR");
                                    PushButton("INI_MCDU2_MENU");
                                    PushButton("INI_MCDU2_LSK1L");
                                    PushButton("INI_MCDU2_INIT");

                                    // enter new data
                                    PushButton("INI_MCDU2_NEXT");
                                    // Reused for fuel and then ZFW, so each value is recomputed
                                    // before it is typed.
                                    double pgValues = 0;
                                    if (!string.IsNullOrWhiteSpace(FlightPlan.Data.FltPln_Fuel))
                                    {
                                        // Converts to thousands with one decimal, truncating. For
                                        // example, 12345 gives floor(123.45) = 123, then 12.3.
                                        pgValues = Math.Floor(Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Fuel) / 100) / 10;

                                        Controls_Actions.IniBuilds.Enter300and330McduKey(pgValues.ToString());
                                        // Each typed value gets one second before its line select
                                        // key is pressed.
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK1R");
                                    }
                                    if (!string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepZfw))
                                    {
                                        // ZFW uses the same conversion; for example, 61879 gives
                                        // 61.8.
                                        pgValues = Math.Floor(Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfw) / 100) / 10;
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(pgValues.ToString());
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK2R");
                                    }
                                    double cg = 0;
                                    // CG sources in order: INI_CUSTOM_CG when positive, else the
                                    // planned ZFW CG, else 30.
                                    if (FSUIPCConnection.ReadLVar("INI_CUSTOM_CG") > 0)
                                    {
                                        cg = FSUIPCConnection.ReadLVar("INI_CUSTOM_CG");
                                    }
                                    if (cg == 0 && !string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepZfwCg))
                                    {
                                        cg = Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfwCg);
                                    }
                                    if (cg == 0)
                                    {
                                        cg = 30;
                                    }
                                    // Formatted with one decimal, so 30 is typed as "30.0" and
                                    // 28.46 as "28.5".
                                    Controls_Actions.IniBuilds.Enter300and330McduKey(cg.ToString("F1"));
                                    await Task.Delay(1000);
                                    PushButton("INI_MCDU2_LSK5R");
                                    // Switches to the TO/APPR page for the speeds.
                                    PushButton("INI_MCDU2_TO_APPR");
                                    // Planned V1, VR and V2 must all parse above 50 for the
                                    // planned V1 and VR to be typed; V2 is tested but not entered
                                    // here. Otherwise the fixed values 140 and 142 go into the
                                    // same two lines.
                                    if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) > 50
                                       && Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) > 50
                                       && Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                                    {
                                        // TrimEnd strips trailing whitespace from the planned text
                                        // before it is typed.
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_DepV1.TrimEnd());
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK1L");
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_DepVR.TrimEnd());
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK2L");
                                    }
                                    else
                                    {
                                        Controls_Actions.IniBuilds.Enter300and330McduKey("140");
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK1L");
                                        Controls_Actions.IniBuilds.Enter300and330McduKey("142");
                                        await Task.Delay(1000);
                                        PushButton("INI_MCDU2_LSK2L");
                                    }

                                    // enter flex temp
                                    int flexTemp = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp);
                                    // Only a positive flex temperature switches INI_TRP_MODE to 6
                                    // and writes the temperature. Otherwise both stay untouched.
                                    if (flexTemp > 0)
                                    {
                                        FsuipcMgt.SetLvar("INI_TRP_MODE", 6, 1);
                                        FsuipcMgt.SetLvar("INI_FLEX_TEMPERATURE", flexTemp, 1);
                                    }
                                }
                                else
                                {
                                    // Shown in fuchsia when fuel or ZFW is missing. The MCDU is
                                    // not touched.
                                    SetFormattedLineInRichTextBox(
                                        CurrentInstance.rtbAlerts,
                                        "\nFSFO DOES NOT HAVE FUEL AND ZFW TO PRGM MCDU",
                                        System.Windows.Media.Brushes.Fuchsia
                                        );
                                }
                                break;

                            // APPR selects arrival data on the TO/APPR page: flaps 20 presses
                            // LSK2L, 40 presses LSK3L, and any other value presses neither.
                            case Activities.APPR:
                                int flapValue = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvFlaps);

                                PushButton("INI_MCDU2_TO_APPR");

                                // A one-second pause lets the page change before the flap key is
                                // pressed.
                                await Task.Delay(1000);

                                if (flapValue == 20)
                                {
                                    PushButton("INI_MCDU2_LSK2L");
                                }
                                else if (flapValue == 40)
                                {
                                    PushButton("INI_MCDU2_LSK3L");
                                }

                                await Task.Delay(1000);

                                // Wind speed and minimums are typed only when the plan has
                                // non-blank text for them. Each is followed by its line select
                                // key, with one-second pauses.
                                if (!string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_ArvWindSpd))
                                {
                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvWindSpd);
                                    await Task.Delay(1000);
                                    PushButton("INI_MCDU2_LSK4L");
                                    await Task.Delay(1000);
                                }

                                if (!string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_ArvMins))
                                {
                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvMins);
                                    await Task.Delay(1000);
                                    PushButton("INI_MCDU2_LSK5R");
                                    await Task.Delay(1000);
                                }
                                break;
                        }
                    }
                    break;

                // Check mode passes and returns. Otherwise MENU and LSK1L are pressed before the
                // page key, for every value.
                case "M_C_D_U_PAGE":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }

                    PushButton("INI_MCDU2_MENU");
                    PushButton("INI_MCDU2_LSK1L");
                    // An unknown page name still leaves the two menu presses done.
                    switch (value)
                    {
                        case "FPLN":
                            PushButton("INI_MCDU2_FPLAN");
                            break;

                        case "PROG":
                            PushButton("INI_MCDU2_PROG");
                            break;

                        case "MODE":
                            PushButton("INI_MCDU2_MODE");
                            break;

                        case "TACT":
                            PushButton("INI_MCDU2_TACT_MODE");
                            break;

                        case "TO_APPR":
                            PushButton("INI_MCDU2_TO_APPR");
                            break;
                    }
                    break;

                // Each test item sets the flag first, so it counts as done in every mode. The test
                // itself runs only for value TEST, in either mode.
                case "C_V_R_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Press, a five-second countdown, then release.
                        FsuipcMgt.SetLvar("INI_CVRD_TEST ", 1, 0);
                        WaitForAction(5, "secs until CVR test is completed", 0);
                        FsuipcMgt.SetLvar("INI_CVRD_TEST ", 0, 1);
                    }
                    break;

                case "OXYGEN_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Oxygen test follows the same press, wait and release pattern.
                        FsuipcMgt.SetLvar("INI_OXY_TEST_BLACK_FO", 1, 0);
                        WaitForAction(5, "secs until Oxygen Test is completed", 0);
                        FsuipcMgt.SetLvar("INI_OXY_TEST_BLACK_FO", 0, 0);
                    }
                    break;

                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The APU fire loop test runs only when INI_apu_available reads 0.
                        if (FSUIPCConnection.ReadLVar("INI_apu_available") == 0)
                        {
                            // Each loop test switch is pulsed 1 then 0 with no pause, and a
                            // five-second countdown follows.
                            FsuipcMgt.SetLvar("INI_APU_LOOP_TEST_SWITCH", 1, 1);
                            FsuipcMgt.SetLvar("INI_APU_LOOP_TEST_SWITCH", 0, 1);
                            WaitForAction(5, " secs for APU LOOP TEST", 0);
                        }

                        // The engine loop tests always run, one after the other, each with its own
                        // five-second countdown.
                        FsuipcMgt.SetLvar("INI_ENGINE1_LOOP_TEST_SWITCH", 1, 1);
                        FsuipcMgt.SetLvar("INI_ENGINE1_LOOP_TEST_SWITCH", 0, 1);
                        WaitForAction(5, " secs for ENG 1 LOOP TEST", 0);

                        FsuipcMgt.SetLvar("INI_ENGINE2_LOOP_TEST_SWITCH", 1, 1);
                        FsuipcMgt.SetLvar("INI_ENGINE2_LOOP_TEST_SWITCH", 0, 1);
                        WaitForAction(5, " secs for ENG 2 LOOP TEST", 0);
                    }
                    break;

                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The annunciator switch goes to 0 for the test and back to 1 after five
                        // seconds.
                        FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 0, 0);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 1, 1);
                    }
                    break;

                case "TAKEOFF_CONFIG_TEST":
                    // The flag is set from the cockpit state in every mode: seatbelts at 1, flaps
                    // above 0 and autobrake at 3 must all hold. For example, flaps up fails the
                    // check even with the other two correct.
                    if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 1
                        && FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") > 0
                        && FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 3)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }

                    if (value == "TEST")
                    {
                        // The test button is pressed and released only for value TEST, whatever
                        // the check found.
                        FsuipcMgt.SetLvar("INI_TAKEOFF_CONFIG_PRESSED", 1, 3);
                        FsuipcMgt.SetLvar("INI_TAKEOFF_CONFIG_PRESSED", 0, 0);
                    }
                    break;

                case "TCAS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The TCAS test is started once and followed by a fixed 55-second
                        // countdown.
                        FsuipcMgt.SetLvar("INI_TCAS_TEST_ACTIVE", 1, 1);
                        WaitForAction(55, "secs for TCAS Test to Complete", 0);
                    }
                    break;

                // Flow mode hands the page name to SetEcamPage. Check mode passes without reading.
                case "ECAM_PAGE":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else if (flowChk == 1)
                    {
                        SetEcamPage(value);
                    }
                    break;

                // PRESS pushes the status button and marks the item done; CHECKED only marks it
                // done. Both ignore flowChk.
                case "ECAM_STATUS":
                    switch (value)
                    {
                        case Activities.CHECKED:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "PRESS":
                            FsuipcMgt.SetLvarNoValueTest("PUSH_EWD_STS", 1, 1);
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // Chocks are written only when the reading differs from the target, in both
                // directions.
                case "CHOCKS":
                    switch (value)
                    {
                        case "REMOVED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") > 0)
                            {
                                FsuipcMgt.SetLvar("INI_CHOCKS_ENABLED", 0, 1);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_CHOCKS_ENABLED") == 0)
                            {
                                FsuipcMgt.SetLvar("INI_CHOCKS_ENABLED", 1, 1);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns one record per line in the form "System;Value1,Value2,...;Yes": three fields
        /// split by semicolons, the second a comma list. System names match the case labels of
        /// FlowAndChecklistActions apart from letter case. For example,
        /// "Anti_Skid;Checked,Off,On;Yes". Records are joined with \n, and the last one has no
        /// trailing line break.
        /// </summary>
        public static string ProfileOptions()
        {
            // Each record spans three string pieces. A new record must start with \n, or it merges
            // into the previous record's last field.
            return "External_Power;"
                 + "Off,On,Disconnected;"
                 + "Yes"

                + "\nGround_Power_Unit;"
                 + "Off,On,Disconnected;"
                 + "Yes"

                + "\nA_P_U;"
                 + "Off,On;"
                 + "Yes"

                + "\nA_P_U_Generator;"
                 + "Off,On;"
                 + "Yes"

                 + "\nA_P_U_Bleed;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nBatteries;"
                 + "Off,On;"
                 + "Yes"

                + "\nHydraulic_Panel;"
                 + "Off,On,Eng_Off,Eng_On;"
                 + "Yes"

                + "\nFuel_Pumps;"
                 + "Off,On;"
                 + "Yes"

                + "\nPacks;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nAir_Temperature;"
                 + "Auto,Low,High,Max;"
                 + "Yes"

                + "\nCargo_Temperature;"
                 + "Auto,Low,High,Max;"
                 + "Yes"

                + "\nAdirs_Selectors;"
                 + "Off,Nav,Att;"
                 + "Yes"

                 + "\nIgnition_Selector;"
                 + "A,B,Crank,Cont,Off,Set;"
                 + "Yes"

                + "\nEngine_Anti_Ice;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nWing_Anti_Ice;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nWipers;"
                 + "Off,Slow,High,Rain;"
                 + "Yes"

                + "\nSeatbelt_Signs;"
                 + "Off,On;"
                 + "Yes"

                + "\nSmoking_Signs;"
                 + "Off,Auto,On;"
                 + "Yes"

                + "\nEmergency_Exit;"
                 + "Off,Arm,On;"
                 + "Yes"

                + "\nGalley_Power;"
                 + "Off,On;"
                 + "Yes"

                + "\nProbe_Heat;"
                 + "Off,On;"
                 + "Yes"

                + "\nWindow_Heat;"
                 + "Off,On;"
                 + "Yes"

                + "\nGear;"
                 + "Up,Off,Down;"
                 + "Yes"

                + "\nAuto_Brakes;"
                 + "Off,Lo,Med,Max,Set;"
                 + "Yes"

                + "\nAnti_Skid;"
                 + "Checked,Off,On;"
                 + "Yes"

                + "\nYaw_Damper;"
                 + "Off,On;"
                 + "Yes"

                + "\nPitch_Trim;"
                 + "Off,On;"
                 + "Yes"

                + "\nCaptains_Chrono;"
                 + "Set;"
                 + "Yes"

                + "\nFirst_Officers_Chrono;"
                 + "Set;"
                 + "Yes"

                + "\nEfis_Mode;"
                 + "Test,Rose,Arc,Map,Plan;"
                 + "Yes"

                + "\nEfis_Range;"
                 + "15,30,60,120,240;"
                 + "Yes"

                + "\nDome_Lights;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nStorm_Lights;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nInstrument_Brightness;"
                 + "Low,Med,High,Max;"
                 + "Yes"

                + "\nNav_Lights;"
                 + "Off,One,Two;"
                 + "Yes"

                + "\nStrobe_Lights;"
                 + "Off,Auto,On;"
                 + "Yes"

                + "\nBeacon_Lights;"
                 + "Off,On;"
                 + "Yes"

                + "\nLanding_Lights;"
                 + "Retract,Off,On;"
                 + "Yes"

                + "\nTurnoff_Lights;"
                 + "Off,On;"
                 + "Yes"

                + "\nNose_Lights;"
                 + "Off,Taxi,To;"
                 + "Yes"

                + "\nWing_Lights;"
                 + "Off,On,Set;"
                 + "Yes"

                + "\nAutopilot;"
                 + "Off,On,Ap1_On,Ap1_Off,Ap2_On,Ap2_Off;"
                 + "Yes"

                + "\nAuto_Throttle;"
                 + "Off,Armed;"
                 + "Yes"

                + "\nAirspeed;"
                 + "Set,Readback;"
                 + "Yes"

                + "\nAltitude;"
                 + "Set,Readback;"
                 + "Yes"

                + "\nHeading;"
                 + "Set,Readback;"
                 + "Yes"

                + "\nFlight_Directors;"
                 + "Off,On;"
                 + "Yes"

                + "\nVnav;"
                 + "Off,On;"
                 + "Yes"

                + "\nFlaps;"
                 + "Up,Down,Set,Cold_Wx;"
                 + "Yes"

                + "\nSpoilers;"
                 + "Disarm,Armed,Off;"
                 + "Yes"

                + "\nSpeed_Brake;"
                 + "Disarm,Armed,Off;"
                 + "Yes"

                + "\nParking_Brake;"
                 + "Off,On;"
                 + "Yes"

                + "\nThrottles;"
                 + "Idle,Toga;"
                 + "Yes"

                + "\nEngine_Master_1;"
                 + "Off,On;"
                 + "Yes"

                + "\nEngine_Master_2;"
                 + "Off,On;"
                 + "Yes"

                + "\nTransponder;"
                 + "Stby,Xpdr,Ta,Ta_Ra,Set;"
                 + "Yes"

                + "\nTcas_Mode;"
                 + "Stby,Xpdr,Ta,Ta_Ra,Set;"
                 + "Yes"

                + "\nWeather_Radar;"
                 + "One,Off,Two;"
                 + "Yes"

                + "\nWeather_Mode;"
                 + "Test,Wx,Turb,Map;"
                 + "Yes"

                + "\nCockpit_Door;"
                 + "Unlocked,Norm,Locked;"
                 + "Yes"

                + "\nRudder_Trim;"
                 + "Checked,Reset;"
                 + "Yes"

                + "\nM_C_D_U;"
                 + "Init_A,Init_B,Appr;"
                 + "Yes"

                + "\nM_C_D_U_Page;"
                 + "Fpln,Prog,Mode,Tact,To_Appr;"
                 + "Yes"

                 + "\nC_V_R_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nOxygen_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nFire_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nLights_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nTakeoff_Config_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nTcas_Test;"
                 + "Test,Completed;"
                 + "Yes"

                + "\nEcam_Page;"
                 + "Eng,Hyd,El_Dc,El_Ac,Bleed,Cond,Press,Fuel,Apu,Fctl,Door,Wheel;"
                 + "Yes"

                + "\nEcam_Status;"
                 + "Checked,Press;"
                 + "Yes"

                + "\nChocks;"
                 + "Set,Removed;"
                 + "Yes"

                + "\nLanding_Elevation;"
                 + "Set;"
                 + "Yes";
        }

        /// <summary>
        /// Builds the default crew-flow profile text: asks up to six yes/no questions, starts from
        /// one fixed profile, edits it with string replacements and returns it. Each profile line
        /// is "n;m;System;VALUE". The second field is 1 or 2, the same two values
        /// FlowAndChecklistActions takes as flowChk, and the first field groups lines by number: 1
        /// to 13, plus 100.
        /// </summary>
        public static string WriteProfile()
        {
            // A yes here later swaps a set of first officer items for Capt_Actions lines.
            bool coordination1 = Utility.YesorNoMessage(
                "Do you want to use realistic crew coordination for your flows?"
                + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.",
                "FSFO Confirm"
                );
            // A no removes the boarding music and safety message lines.
            bool safetyMsgs = Utility.YesorNoMessage(
            "Do you want to include a safety message and boarding music?",
            "FSFO Confirm"
            );
            // A no removes both briefing readback lines.
            bool briefings = Utility.YesorNoMessage(
            "Do you want to include departure and approach briefings?",
            "FSFO Confirm"
            );
            // The answer decides whether any ground service line survives, and whether the GSX
            // questions are asked.
            bool groundservices = Utility.YesorNoMessage(
            "Do you want to include ground services (e.g. catering, pax and luggage loading)?",
            "FSFO Confirm"
            );
            // Both GSX answers default to false. They are asked only when ground services are
            // wanted, and the hide question only after GSX is chosen.
            bool gsx = false;
            bool hideGSX = false;
            if (groundservices)
            {
                gsx = Utility.YesorNoMessage(
                "Do you want to use GSX ground services?",
                "FSFO Confirm"
                );
                if (gsx)
                {
                    hideGSX = Utility.YesorNoMessage(
                "Do you want to hide the GSX menu?",
                "FSFO Confirm"
                );
                }
            }

            #region A300

            // Base profile: two header lines, then item lines in run order within each group.
            // Lines are matched later by exact text, so editing a line here also needs the
            // matching Replace pattern changed, or the option stops affecting it.
            string simplified = @"type;BOEING;;
user;;;
1;1;GSX_Menu;HIDE
1;1;Jetway_Connect;MSFS
1;1;Wipers;OFF
1;1;Gear;DOWN
1;1;Spoilers;OFF
1;1;Throttles;IDLE
1;1;Engine_Master_1;OFF
1;1;Engine_Master_2;OFF
1;1;Parking_Brake;ON
1;1;Weather_Radar;OFF
1;1;Batteries;ON
1;1;Instrument_Brightness;HIGH
1;1;Dome_Lights;SET
1;1;Ground_Power_Unit;ON
1;1;Nav_Lights;ONE
1;1;Fire_Test;TEST
1;1;Lights_Test;TEST
1;1;Oxygen_Test;TEST
1;1;ADIRS_Selectors;NAV
1;1;Seatbelt_Signs;ON
1;1;Smoking_Signs;AUTO
1;1;Hydraulic_Panel;OFF
1;1;M_C_D_U;INIT_A
1;1;Walk_Around;LONG
1;1;Boarding_Music;START
1;1;Boarding;MSFS
1;1;Auto_Throttle;ARMED
1;1;Pitch_Trim;ON
1;1;Yaw_Damper;ON
1;1;Galley_Power;ON
1;1;Fuel_Pumps;OFF
1;1;Window_Heat;ON
1;1;Probe_Heat;ON
1;1;Emergency_Exit;ARM
1;1;Packs;ON
1;1;Flight_Directors;ON
1;1;Airspeed;SET
1;1;Heading;SET
1;1;Altitude;SET
1;1;EFIS_Mode;ARC
1;1;EFIS_Range;30
1;1;Landing_Elevation;SET
1;1;Anti_Skid;ON
1;1;Tcas_Test;TEST
1;1;Rudder_Trim;RESET
1;1;Altimeters;SET
1;1;M_C_D_U;INIT_B
1;1;Departure_Briefing;READBACK
1;1;Wait_For_System;SEATBELT_ON
1;1;Wait_For_Checklist;ASK
1;1;Capt_Actions;IFR CLEARANCE
1;2;Cockpit_Preparation;COMPLETED
1;2;Fuel;READBACK
1;2;Seatbelt_Signs;ON
1;2;ADIRS_Selectors;NAV
1;2;Altimeters;READBACK
1;2;F_M_G_S;SET
2;1;Jetway_Disconnect;MSFS
2;1;Boarding_Music;STOP
2;1;Loadsheet;CONFIRM
2;1;Safety_Message;PLAY
2;1;ECAM_Page;APU
2;1;A_P_U;ON
2;1;A_P_U_Bleed;ON
2;1;Ground_Power_Unit;OFF
2;1;Ground_Power_Unit;DISCONNECTED
2;1;Fuel_Pumps;ON
2;1;Hydraulic_Panel;ENG_ON
2;1;Beacon_Lights;ON
2;1;Throttles;IDLE
2;1;Parking_Brake;ON
2;1;TCAS_Mode;TA_RA
2;1;M_C_D_U_Page;TO_APPR
2;1;Chocks;REMOVED
2;1;Capt_Actions;TAXI CLEARANCE
2;1;Capt_Actions;START ACARS
2;1;GSX_Menu;UNHIDE
2;1;Pushback;GSX
2;2;Doors;CLOSED
2;2;Beacon_Lights;ON
2;2;Parking_Brake;ON
3;1;A_P_U_Bleed;ON
3;1;Ignition_Selector;B
3;1;Standby;5
3;1;Engine_2_Starter;START
3;1;Engine_Master_2;ON
3;1;Standby;30
3;1;Engine_1_Starter;START
3;1;Engine_Master_1;ON
3;1;Standby;30
4;1;GSX_Menu;HIDE
4;1;Confirm_Engine_Start;MSFS
4;1;Ignition_Selector;CONT
4;1;A_P_U;OFF
4;1;A_P_U_Bleed;OFF
4;1;Wing_Anti_Ice;SET
4;1;Engine_Anti_Ice;SET
4;1;Nose_Lights;TAXI
4;1;VNAV;ON
4;1;Spoilers;ARMED
4;1;Rudder_Trim;RESET
4;1;Flaps;SET
4;1;Dome_Lights;OFF
4;1;ECAM_Page;PRESS
4;1;Capt;SET TRIM
4;1;Capt;GET TAXI CLEARANCE
4;2;Trim;SET
4;2;Spoilers;ARMED
4;2;Flaps;SET
4;2;ECAM_Status;CHECKED
4;2;Anti_Ice;SET
5;1;Auto_Brakes;MAX
5;1;Weather_Radar;ONE
5;1;ECAM_Page;FCTL
5;2;Flight_Control_Test;CHECKED
5;2;Briefing;COMPLETED
5;2;Flaps;SET
6;1;Packs;SET
6;1;Strobe_Lights;AUTO
6;1;Landing_Lights;ON
6;1;Nose_Lights;TO
6;1;Takeoff_Config_Test;TEST
6;2;Takeoff_Config_Test;CHECKED
6;2;Transponder;SET
6;2;Cabin_Crew;NOTIFIED
6;2;Packs;SET
7;1;Packs;ON
7;1;Ignition_Selector;OFF
7;1;Nose_Lights;TAXI
7;1;EFIS_Range;60
7;1;Gear;OFF
7;1;Spoilers;DISARM
7;1;ECAM_Page;ENG
8;1;M_C_D_U;APPR
8;1;Auto_Brakes;SET
8;1;Seatbelt_Signs;ON
8;1;Approach_Briefing;READBACK
9;1;Ignition_Selector;CONT
9;1;Minimums;SET
9;1;Altimeters;SET
9;1;EFIS_Mode;ROSE
9;1;EFIS_Range;20
9;1;ECAM_Status;PRESS
9;2;Seatbelt_Signs;ON
9;2;Briefing;COMPLETED
9;2;ECAM_Status;CHECKED
9;2;Altimeters;READBACK
9;2;Minimums;READBACK
9;1;Ignition_Selector;SET
9;1;Landing_Elevation;SET
10;1;Missed_Altitude;SET
10;1;Anti_Skid;ON
10;1;Spoilers;ARMED
10;2;Gear;DOWN
10;2;Auto_Brakes;SET
10;2;Anti_Skid;CHECKED
10;2;Flaps;SET
10;2;Spoilers;ARMED
11;1;Landing_Lights;OFF
11;1;Nose_Lights;TAXI
11;1;Strobe_Lights;OFF
11;1;Engine_Anti_Ice;OFF
11;1;Wing_Anti_Ice;OFF
11;1;Ignition_Selector;OFF
11;1;Flaps;UP
11;1;TCAS_Mode;STBY
11;1;Weather_Radar;OFF
11;1;Spoilers;OFF
11;1;A_P_U;ON
12;1;Parking_Brake;ON
12;1;A_P_U_Generator;ON
12;1;A_P_U_Bleed;ON
12;1;Engine_Master_1;OFF
12;1;Engine_Master_2;OFF
12;1;Wait_For_System;ENG_OFF
12;1;Standby;5
12;1;Jetway_Connect;MSFS
12;1;Dome_Lights;SET
12;1;Window_Heat;OFF
12;1;Probe_Heat;OFF
12;1;Beacon_Lights;OFF
12;1;Wing_Lights;OFF
12;1;Nose_Lights;OFF
12;1;Nav_Lights;ONE
12;1;Fuel_Pumps;OFF
12;1;Seatbelt_Signs;OFF
12;1;TCAS_Mode;STBY
12;1;Wait_For_System;SEATBELT_OFF
12;1;Deboarding;MSFS
12;1;Capt_Actions;SET XPNDR
12;2;A_P_U_Bleed;SET
12;2;Engines;OFF
12;2;Lights;SET
12;2;Fuel_Pumps;OFF
12;2;Window_Heat;OFF
12;2;Probe_Heat;OFF
12;2;Parking_Brake;ON
13;2;Takeoff_Runway;CHECKED
13;2;Flaps;SET
13;2;Takeoff_Speeds;READBACK
13;2;Altitude;READBACK
100;1;Seatbelt_Signs;ON
100;1;M_C_D_U;INIT_A
100;1;Walk_Around;LONG
100;1;Boarding_Music;START
100;1;Boarding;MSFS
100;1;Auto_Throttle;ARMED
100;1;Pitch_Trim;ON
100;1;Yaw_Damper;ON
100;1;Galley_Power;ON
100;1;Fuel_Pumps;OFF
100;1;Window_Heat;ON
100;1;Probe_Heat;ON
100;1;Emergency_Exit;ARM
100;1;Packs;ON
100;1;EFIS_Mode;ARC
100;1;EFIS_Range;30
100;1;Landing_Elevation;SET
100;1;Anti_Skid;ON
100;1;Tcas_Test;TEST
100;1;Rudder_Trim;RESET
100;1;Altimeters;SET
100;1;Flight_Directors;ON
100;1;Airspeed;SET
100;1;Heading;SET
100;1;Altitude;SET
100;1;M_C_D_U;INIT_B
100;1;Departure_Briefing;READBACK
100;1;Wait_For_System;SEATBELT_ON
100;1;Wait_For_Checklist;ASK
100;1;Capt_Actions;IFR CLEARANCE
100;2;Cockpit_Preparation;COMPLETED
100;2;Fuel;READBACK
100;2;Seatbelt_Signs;ON
100;2;ADIRS_Selectors;NAV
100;2;Altimeters;READBACK
100;2;F_M_G_S;SET";

            // Each Replace turns one action line into a Capt_Actions line with spoken text.
            // string.Replace is ordinal and replaces every occurrence of its pattern anywhere in
            // the text, and a pattern that is not found leaves the text unchanged.
            if (coordination1)
            {
                // For example "1;1;Walk_Around;LONG" becomes "1;1;Capt_Actions;WALK AROUND". The
                // group 100 copy has its own replacement.
                simplified = simplified.Replace("1;1;Walk_Around;LONG", "1;1;Capt_Actions;WALK AROUND");
                simplified = simplified.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN");
                simplified = simplified.Replace("100;1;Walk_Around;LONG", "100;1;Capt_Actions;WALK AROUND");
                simplified = simplified.Replace("100;1;Seatbelt_Signs;ON", "100;1;Capt_Actions;SEATBELT SIGN");
                simplified = simplified.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS");
                simplified = simplified.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES");
                simplified = simplified.Replace("\n2;1;Parking_Brake;ON", "\n2;1;Capt_Actions;PARKING BRAKE");
                simplified = simplified.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                simplified = simplified.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                simplified = simplified.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHT TAXI");
                simplified = simplified.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                simplified = simplified.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");
                simplified = simplified.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                simplified = simplified.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHT TO");
                simplified = simplified.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                simplified = simplified.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                simplified = simplified.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHTS TAXI");
                simplified = simplified.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");
                simplified = simplified.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                simplified = simplified.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                simplified = simplified.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                simplified = simplified.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                simplified = simplified.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                simplified = simplified.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                simplified = simplified.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            // Removal patterns include the trailing \n, so the whole line disappears instead of
            // leaving an empty line.
            if (!briefings)
            {
                simplified = simplified.Replace("1;1;Departure_Briefing;READBACK\n", "");
                simplified = simplified.Replace("100;1;Departure_Briefing;READBACK\n", "");
                simplified = simplified.Replace("8;1;Approach_Briefing;READBACK\n", "");
            }

            // Without safety messages, both Boarding_Music start lines, the safety message and the
            // music stop are removed.
            if (!safetyMsgs)
            {
                simplified = simplified.Replace("1;1;Boarding_Music;START\n", "");
                simplified = simplified.Replace("100;1;Boarding_Music;START\n", "");
                simplified = simplified.Replace("2;1;Safety_Message;PLAY\n", "");
                simplified = simplified.Replace("2;1;Boarding_Music;STOP\n", "");
            }

            // Ground service lines start with MSFS as the provider. Choosing GSX rewrites them to
            // GSX before any line is removed.
            if (groundservices)
            {
                if (gsx)
                {
                    simplified = simplified.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    simplified = simplified.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    simplified = simplified.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    simplified = simplified.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    simplified = simplified.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    simplified = simplified.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    simplified = simplified.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    simplified = simplified.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // With the menu hidden, only the UNHIDE line goes and both HIDE lines stay.
                    // With it shown, both HIDE lines go and UNHIDE stays.
                    if (hideGSX)
                    {
                        simplified = simplified.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    }
                    else
                    {
                        simplified = simplified.Replace("1;1;GSX_Menu;HIDE\n", "");
                        simplified = simplified.Replace("4;1;GSX_Menu;HIDE\n", "");
                    }
                }
                else
                {
                    // Ground services without GSX keep the MSFS service lines but drop the GSX
                    // menu and GSX pushback lines.
                    simplified = simplified.Replace("1;1;GSX_Menu;HIDE\n", "");
                    simplified = simplified.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    simplified = simplified.Replace("2;1;Pushback;GSX\n", "");
                    simplified = simplified.Replace("4;1;GSX_Menu;HIDE\n", "");
                }
            }
            else
            {
                // No ground services: every jetway, catering, boarding, deboarding, engine start
                // confirmation and GSX line is removed.
                simplified = simplified.Replace("1;1;GSX_Menu;HIDE\n", "");
                simplified = simplified.Replace("1;1;Jetway_Connect;MSFS\n", "");
                simplified = simplified.Replace("1;1;Catering;MSFS\n", "");
                simplified = simplified.Replace("1;1;Boarding;MSFS\n", "");
                simplified = simplified.Replace("100;1;Boarding;MSFS\n", "");
                simplified = simplified.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                simplified = simplified.Replace("2;1;Pushback;GSX\n", "");
                simplified = simplified.Replace("4;1;GSX_Menu;HIDE\n", "");
                simplified = simplified.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
                simplified = simplified.Replace("12;1;Jetway_Connect;MSFS\n", "");
                simplified = simplified.Replace("12;1;Deboarding;MSFS\n", "");
            }
            #endregion
            #region Configs

            // The edited text is returned as is; nothing here writes it anywhere.
            return simplified;

            #endregion
        }
    }
}
