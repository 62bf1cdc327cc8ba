/*
 * Runs an airliner's cockpit through scripted flows and checks checklist items by reading and
 * writing simulator local variables (L-vars) through FSUIPC. FlowAndChecklistActions is the single
 * entry point. It takes a system label, a wanted value and a mode: mode 1 moves switches, and mode
 * 2 only reads them and raises CheckListAndFlows._isCheckListItemSet when they already match. Long
 * waits go through WaitForAction, which blocks the thread with a one-second countdown in the
 * alerts box until a system condition, a bypass or a timeout ends it. ProfileOptions lists the
 * accepted labels, and WriteProfile builds a default flow script from the user's yes/no answers.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Media;
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds only static members and keeps no state of its own. Results leave through fields owned
    /// elsewhere, mainly CheckListAndFlows._isCheckListItemSet, which this class raises but never
    /// lowers, and CheckListAndFlows.readback1. FlightData flags and MainWindow readings are only
    /// read as inputs, apart from the bypass flag, which WaitForAction clears.
    /// </summary>
    class INI_A310
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds while showing a countdown, then
        /// prints a completion line. The system code picks an early-exit test that runs once a
        /// second: 1 waits for ground power to become available, 2 for APU or AC bus power, 3 for
        /// ground power to go away, 4 for an APU generator reading above 75, 5 and 6 for
        /// engine 1 or engine 2 N2 above 19, and 7 for all three IRS states at 1. Any other code,
        /// such as the 0 most callers pass, runs the full time unless it is bypassed.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The bare message is printed once before the countdown starts, so even a wait that
            // ends on its first tick leaves this header line above the countdown lines.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, 
                "\n" + msg, Brushes.Orange);
            // An early exit works by setting waitTime to 0 inside the body. After the one-second
            // sleep, i is incremented and the test i < 0 fails. For example, with waitTime 180 and
            // the condition met while i is 3, the loop still sleeps once more and exits after
            // about four seconds. A waitTime of 0 or less skips the loop and goes straight to the
            // completion line.
            for (int i = 0; i < waitTime; i++)
            {
                // Each tick prints the remaining time as waitTime - i, so a 45-second wait shows
                // 45, 44, 43 and so on. The line is printed before any early exit on that tick
                // takes effect, so the last number shown can be larger than 1.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);

                // Either the bypass flag or isWaitTimeKilled ends the wait on the current tick.
                // This test runs before the system condition, so a bypass works even when the
                // system code is unknown.
                if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    // Only the bypass flag is consumed, so one press ends exactly one wait.
                    // isWaitTimeKilled is left unchanged, so while it stays true every later
                    // WaitForAction call also ends on its first tick.
                    FlightData.Flags.isByPassBtnPressed = false;
                }

                // The condition is checked on every tick, including the first, so a wait whose
                // condition already holds ends after one sleep. Codes outside 1 to 7 match no
                // case, and the timer and bypass are then the only exits.
                switch (system)
                {
                    case 1:
                        // Used after the crew is asked to connect ground power. Any positive
                        // availability reading ends the wait, not only the value 1 that the
                        // EXTERNAL_POWER ON action later tests for.
                        if (FSUIPCConnection.ReadLVar("A310_gpu_avail") > 0)
                            waitTime = 0;
                        break;

                    case 2:
                        // Either source is enough: an APU generator reading above 75, or an AC bus
                        // reading above 50, the same bus threshold that the EXTERNAL_POWER checks
                        // use. A bus at exactly 50 does not count.
                        if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 75 || FSUIPCConnection.ReadLVar("A310_ac_bus_voltage") > 50)
                            waitTime = 0;
                        break;

                    case 3:
                        // The inverse of code 1. The wait ends once the availability reading is
                        // exactly 0, which is the same value that the DISCONNECTED check tests
                        // for.
                        if (FSUIPCConnection.ReadLVar("A310_gpu_avail") == 0)
                            waitTime = 0;
                        break;

                    case 4:
                        // Like the APU test in code 2, this is a lower bound on 75: any sample
                        // above 75 ends the wait, and 75 or less lets the countdown run on.
                        if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 75)
                            waitTime = 0;
                        break;

                    case 5:
                        // Engine speed comes from the MainWindow reading eng1N2, not from an
                        // L-var. The value must exceed 19, so a reading of exactly 19 keeps
                        // waiting.
                        if (MainWindow.eng1N2.Value >19)
                            waitTime = 0;
                        break;

                    case 6:
                        // Same rule as code 5, applied to engine 2 through MainWindow.eng2N2.
                        if (MainWindow.eng2N2.Value > 19)
                            waitTime = 0;
                        break;

                    case 7:
                        // All three IRS states must read 1 on the same tick, the value that the
                        // ADIRS_SELECTORS NAV action writes. Two units out of three keep the wait
                        // running.
                        if (FSUIPCConnection.ReadLVar("A310_IRS1_STATE") == 1 &&
                            FSUIPCConnection.ReadLVar("A310_IRS2_STATE") == 1 &&
                            FSUIPCConnection.ReadLVar("A310_IRS3_STATE") == 1)
                            waitTime = 0;
                        break;
                }

                // A synchronous sleep, not an await, so the thread running the flow is held for
                // the whole wait. This sleep also runs on the tick where the wait was ended, which
                // adds one second to every early exit.
                System.Threading.Thread.Sleep(1000);
            }

            // Printed in green whether the wait ended by condition, bypass or timeout, so this
            // line alone does not tell the user which of the three happened.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                "\n" + msg + " Completed", Brushes.PaleGreen);
        }

        /// <summary>
        /// Maps an ECAM page label to the number written to A310_ecam_active_page, in the order of
        /// the chain below: ENG is 1, HYD 2, AC 3, DC 4, and so on up to WHEEL at 12. Matching is
        /// exact and case-sensitive.
        /// </summary>
        private static void SetEcamPage(string value)
        {
            // Starts at 0 and stays 0 for any label not in the chain. An unknown label therefore
            // still writes page 0 rather than leaving the current page unchanged.
            int page = 0;

            if (value == "ENG")
                page = 1;
            else if (value == "HYD")
                page = 2;
            else if (value == "AC" || value == "EL_AC")
                page = 3;
            else if (value == "DC" || value == "EL_DC")
                page = 4;
            else if (value == "BLEED")
                page = 5;
            else if (value == "COND")
                page = 6;
            else if (value == "PRESS")
                page = 7;
            else if (value == "FUEL")
                page = 8;
            else if (value == "APU")
                page = 9;
            else if (value == "FCTL")
                page = 10;
            else if (value == "DOOR")
                page = 11;
            else if (value == "WHEEL")
                page = 12;

            // The write always happens. For example, "PRESS" writes 7, "FCTL" writes 10 and "APU"
            // writes 9.
            FsuipcMgt.SetLvar("A310_ecam_active_page", page);
        }

        /// <summary>
        /// Single dispatcher for every flow step and checklist item. system and value are matched
        /// exactly as upper-case labels, so callers must pass them in that form. flowChk 1 performs
        /// the action; flowChk 2 only verifies and raises CheckListAndFlows._isCheckListItemSet
        /// when the cockpit already matches. Most branches do nothing for any other number. The
        /// flag is never lowered here, so the caller must clear it before each check. Unknown
        /// systems or values fall through every switch and change nothing.
        /// </summary>
        public async static Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            // Most blocks share one shape: an inner switch on value, with a flowChk 2 branch that
            // reads L-vars and a flowChk 1 branch that writes them. A few labels, such as
            // AIR_TEMPERATURE, STORM_LIGHTS and the tests, raise the flag before looking at
            // flowChk or the value at all.
            switch (system)
            {
                // Both labels share one block, so a profile may use either name for the same
                // ground power handling.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        case "OFF":
                            // Verification for OFF passes once the AC bus reads below 50. A
                            // reading of exactly 50 passes neither the OFF check nor the ON check.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ac_bus_voltage") < 50)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The OFF action and the ON action send the same control, 67090
                                // with parameter 1. Each one is guarded by a reading so it is sent
                                // only when the bus or unit is in the other state; here it is sent
                                // only while the bus reads above 50.
                                if (FSUIPCConnection.ReadLVar("A310_ac_bus_voltage") > 50)
                                    FSUIPCConnection.SendControlToFS(67090, 1);
                            }
                            break;

                        case "ON":
                            // ON verifies the opposite threshold: the AC bus must be strictly
                            // above 50.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ac_bus_voltage") > 50)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The ON action runs in three stages. If no ground unit is
                                // available, the first officer asks for one and the flow blocks
                                // for up to 180 seconds with code 1. If the unit then reads
                                // exactly 1, the power control is sent, with a 45-second settle
                                // only in the PREFLIGHT segment. Finally, if the bus is still
                                // below 50, the user is asked for APU or GPU power and the flow
                                // blocks for up to 360 seconds with code 2.
                                if (FSUIPCConnection.ReadLVar("A310_gpu_avail") == 0)
                                {
                                    // The spoken prompt is awaited, so the audio call returns
                                    // before the blocking wait begins and the countdown appears
                                    // only after it.
                                    await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav",
                                    0, "can you ask the ground crew to connect the G P U");
                                    WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > PLUG > EXTERNAL UNITS", 1);
                                }

                                // The availability is read again after the wait instead of reusing
                                // the earlier value, because the wait may have ended through
                                // arrival, bypass or timeout. Only a reading of exactly 1 sends
                                // the control; other positive values skip it.
                                if (FSUIPCConnection.ReadLVar("A310_gpu_avail") == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(67090, 1);
                                    // The 45-second wait uses code 0, so only a timeout or a
                                    // bypass can end it. In any other flight segment the step
                                    // moves on at once after sending the control.
                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                        WaitForAction(45, "secs for Power Up", 0);
                                }

                                // This last bus check catches every earlier failure path,
                                // including a declined or timed-out connection. Code 2 ends the
                                // long wait as soon as APU or bus power appears.
                                if (FSUIPCConnection.ReadLVar("A310_ac_bus_voltage") < 50)
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav",
                                    0, "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }
                            break;

                        // DISCONNECTED verifies that availability reads exactly 0. Its action only
                        // prompts the user and waits for up to 180 seconds with code 3; it sends
                        // no control itself.
                        case "DISCONNECTED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_gpu_avail") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The prompt and the wait happen only while a unit still reads as
                                // available, so calling this step with nothing connected returns
                                // at once.
                                if (FSUIPCConnection.ReadLVar("A310_gpu_avail") > 0)
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav",
                                    0, "can you ask the ground crew to disconnect the G P U");
                                    WaitForAction(180, "PLEASE DISCONNECT GPU VIA EFB > PLUG > EXTERNAL UNITS", 3);
                                }
                            }
                            break;
                    }
                    break;

                // Seven hydraulic switches are handled as a group. OFF and ON touch all seven;
                // ENG_OFF and ENG_ON touch only the four engine pump switches and leave the PTU
                // and electric pump as they are.
                case "HYDRAULIC_PANEL":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Every one of the seven must read exactly 0; a single switch
                                // still on keeps the item unset.
                                if (FSUIPCConnection.ReadLVar("A310_hyd_PTU_blue_status") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_PTU_yellow_status") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_elec_status") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_eng1_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_eng1_A_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_eng2_B_switch_pos") == 0 &&
                                FSUIPCConnection.ReadLVar("A310_hyd_eng2_switch_pos") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                // Switches are written one at a time with 250 ms awaits between
                                // them, so the full OFF sequence takes about 1.5 seconds and
                                // yields control between writes. The last call passes no third
                                // argument, while the others pass 0.
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_hyd_PTU_blue_status", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_PTU_yellow_status", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_elec_status", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_A_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_B_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_switch_pos", 0.0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON requires every switch to read above 0, so any non-zero
                                // position counts as on.
                                if (FSUIPCConnection.ReadLVar("A310_hyd_PTU_blue_status") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_PTU_yellow_status") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_elec_status") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng1_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng1_A_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_B_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_switch_pos") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                // The same seven writes as OFF, using 1.0, in the same order and
                                // with the same 250 ms spacing.
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_hyd_PTU_blue_status", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_PTU_yellow_status", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_elec_status", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_A_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_B_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_switch_pos", 1.0);
                                }
                            }
                            break;

                        // ENG_OFF verifies only the four engine-driven switches; the PTU and
                        // electric pump readings do not affect the result.
                        case "ENG_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_hyd_eng1_switch_pos") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng1_A_switch_pos") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_B_switch_pos") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_switch_pos") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // Writes the four engine switches in the same order and with
                                    // the same spacing as the full OFF sequence, leaving the first
                                    // three switches of that sequence untouched.
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_A_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_B_switch_pos", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_switch_pos", 0.0);
                                }
                            }
                            break;

                        case "ENG_ON":
                            if (flowChk == 2)
                            {
                                // ENG_ON needs all four engine switches above 0.
                                if (FSUIPCConnection.ReadLVar("A310_hyd_eng1_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng1_A_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_B_switch_pos") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_hyd_eng2_switch_pos") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng1_A_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_B_switch_pos", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_hyd_eng2_switch_pos", 1.0);
                                }
                            }
                            break;
                    }
                    break;

                // APU handling uses the generator voltage reading, with a threshold of 50 for both
                // verification and action.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF passes below 50, so a reading of exactly 50 passes neither
                                // OFF nor ON.
                                if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") < 50)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else 
                            {
                                if (flowChk == 1)
                                {
                                    // The master switch is written to 0 only while the generator
                                    // reads above 50, so a call made while the APU is already down
                                    // writes nothing.
                                    if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 50)
                                    {
                                        FsuipcMgt.SetLvar("A310_apu_master_switch", 0);
                                    }
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 50)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // The ON action has two paths, chosen by the engine combustion
                                    // flags. With either engine burning, the APU is started only
                                    // if its generator reads below 50: the master is set and the
                                    // start button is pressed, with no wait. With neither engine
                                    // burning, the longer cold start below runs.
                                    if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                    {
                                        if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") < 50)
                                        {
                                            FsuipcMgt.SetLvar("A310_apu_master_switch", 1, 5);
                                            FsuipcMgt.SetLvar("A310_APU_START_BUTTON", 1);
                                        }
                                    }
                                    else
                                    {
                                        // The two left inner tank pumps are switched on before the
                                        // master. The FUEL_PUMPS OFF branch keeps these same two
                                        // pumps on while the APU generator reads 50 or more.
                                        FsuipcMgt.SetLvar("A310_INNER_TANK1_LEFT", 1);
                                        FsuipcMgt.SetLvar("A310_INNER_TANK2_LEFT", 1);
                                        FsuipcMgt.SetLvar("A310_apu_master_switch", 1, 2);
                                        // The pause between the master switch and the start button
                                        // uses code 0, so it always lasts 5 seconds unless it is
                                        // bypassed.
                                        WaitForAction(5, "secs for APU to become available", 0);
                                        FsuipcMgt.SetLvar("A310_APU_START_BUTTON", 1);
                                        // Code 4 ends this wait once the generator reads above
                                        // 75; otherwise it runs the full 120 seconds.
                                        WaitForAction(120, "secs for APU to SPOOL", 4);

                                        // After the spool wait, the generator is connected only on
                                        // a reading strictly above 75. Otherwise the first officer
                                        // asks for a check and the flow waits up to 240 more
                                        // seconds with code 4. This branch does not connect the
                                        // generator afterwards.
                                        if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 75)
                                            FsuipcMgt.SetLvar("A310_apu_gen_on", 1);
                                        else
                                        {
                                            await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                            WaitForAction(240, "Start APU before proceeding", 4);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // Reads and writes A310_apu_gen_on directly, with no voltage test. OFF passes only
                // on exactly 0, and ON passes on any positive reading.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_apu_gen_on") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_apu_gen_on", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_apu_gen_on") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_apu_gen_on", 1);
                            }
                            break;
                    }
                    break;

                // SET marks the item done for every flowChk, without reading or moving the bleed
                // switch.
                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF passes only on exactly 0 and ON on any positive value; the
                                // actions write 0 or 1 with no guard.
                                if (FSUIPCConnection.ReadLVar("A310_apu_bleed") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if(flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_apu_bleed", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_apu_bleed") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_apu_bleed", 1);
                            }
                            break;
                    }
                    break;

                // All three batteries are treated as one item. Verification needs all three in the
                // wanted state, and the action writes all three back to back without delays.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_BAT1_ON") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_BAT2_ON") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_BAT3_ON") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_BAT1_ON", 0);
                                    FsuipcMgt.SetLvar("A310_BAT2_ON", 0);
                                    FsuipcMgt.SetLvar("A310_BAT3_ON", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_BAT1_ON") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_BAT2_ON") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_BAT3_ON") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_BAT1_ON", 1);
                                    FsuipcMgt.SetLvar("A310_BAT2_ON", 1);
                                    FsuipcMgt.SetLvar("A310_BAT3_ON", 1);
                                }
                            }
                            break;
                    }
                    break;

                // Selector positions are written as numbers: OFF is 0, NAV is 1 and ATT is 2. The
                // same value is applied to all three IRS units.
                case "ADIRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_IRS1_STATE") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS2_STATE") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS3_STATE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_IRS1_STATE", 0);
                                    FsuipcMgt.SetLvar("A310_IRS2_STATE", 0);
                                    FsuipcMgt.SetLvar("A310_IRS3_STATE", 0);
                                }
                            }
                            break;

                        case "NAV":
                            if (flowChk == 2)
                            {
                                // The read order differs from the write order. This does not
                                // change the result, because all three units must match.
                                if (FSUIPCConnection.ReadLVar("A310_IRS1_STATE") == 1 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS3_STATE") == 1 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS2_STATE") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_IRS1_STATE", 1);
                                    FsuipcMgt.SetLvar("A310_IRS2_STATE", 1);
                                    FsuipcMgt.SetLvar("A310_IRS3_STATE", 1);
                                }
                            }
                            break;

                        case "ATT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_IRS1_STATE") == 2 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS3_STATE") == 2 &&
                                    FSUIPCConnection.ReadLVar("A310_IRS2_STATE") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_IRS1_STATE", 2);
                                    FsuipcMgt.SetLvar("A310_IRS3_STATE", 2);
                                    FsuipcMgt.SetLvar("A310_IRS2_STATE", 2);
                                }
                            }
                            break;
                    }
                    break;

                // Selector positions are B 0, A 1, CRANK 2, OFF 3 and CONT 4, and each
                // verification is an exact match. SET marks the item done for every flowChk
                // without reading the selector.
                case "IGNITION_SELECTOR":
                    switch (value)
                    {
                        case "B":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_eng_ignition_switch") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_eng_ignition_switch", 0);
                            }
                            break;

                        case "A":
                            if (flowChk == 2)
                            {
                                if(FSUIPCConnection.ReadLVar("A310_eng_ignition_switch") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_eng_ignition_switch", 1);
                            }
                            break;

                        case "CRANK":
                            if (flowChk == 2)
                            {
                                if(FSUIPCConnection.ReadLVar("A310_eng_ignition_switch") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_eng_ignition_switch", 2);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_eng_ignition_switch") == 3)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_eng_ignition_switch", 3);
                            }
                            break;

                        case "CONT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_eng_ignition_switch") == 4)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_eng_ignition_switch", 4);
                            }
                            break;

                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // STOP writes the starter to 0 and checks for exactly 0; START verifies any
                // positive reading.
                case "ENGINE_1_STARTER":
                    switch (value)
                    {
                        case "STOP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG1_STARTER") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_ENG1_STARTER", 0);
                            }
                            break;

                        case "START":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG1_STARTER") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                // START sets the starter, passes the start call to Ground_Actions,
                                // and then blocks for up to 45 seconds with code 5 until engine 1
                                // N2 exceeds 19.
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_ENG1_STARTER", 1);
                                    Ground_Actions.CallEngStart("1");
                                    WaitForAction(45, "Wait For Engine Start", 5);
                                }
                            }
                            break;
                    }
                    break;

                case "ENGINE_2_STARTER":
                    switch (value)
                    {
                        case "STOP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG2_STARTER") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_ENG2_STARTER", 0);
                            }
                            break;

                        case "START":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG2_STARTER") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                // Mirror of engine 1, using code 6 so the wait watches engine 2's
                                // N2 reading.
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_ENG2_STARTER", 1);
                                    Ground_Actions.CallEngStart("2");
                                    WaitForAction(45, "Wait For Engine Start", 6);
                                }
                            }
                            break;
                    }
                    break;

                // Both engines are written together, but verification reads only engine 1, so
                // engine 2's state does not affect the OFF or ON checks.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG1_ANTI_ICE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 0);
                                    FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ENG1_ANTI_ICE") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 1);
                                    FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 1);
                                }
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // SET turns both engines' anti-ice on when the outside
                                    // temperature is 10 °C or lower and precipState is not 2;
                                    // otherwise it turns both off. For example, 5 °C with
                                    // precipState 0 turns them on, 5 °C with precipState 2 turns
                                    // them off, and 12 °C turns them off whatever the
                                    // precipitation. In mode 2 this case passes without reading
                                    // anything.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                    {
                                        FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 1);
                                        FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 1);
                                    }
                                    else
                                    {
                                        FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 0);
                                        FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 0);
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // A single wing switch. ON passes on any positive reading, and SET uses the same
                // temperature and precipitation rule as ENGINE_ANTI_ICE.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WING_ANTI_ICE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WING_ANTI_ICE") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 1, 0);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // Example: −3 °C with precipState 1 writes 1, while 11 °C
                                    // writes 0.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                        FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 1, 0);
                                    else
                                        FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 0, 0);
                                }
                            }
                            break;
                    }
                    break;

                // Verification reads only the two right outer pumps, while the actions write up to
                // twelve pumps. The check therefore reflects only the last two pumps in each
                // sequence.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_OUTER_TANK1_RIGHT") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_OUTER_TANK2_RIGHT") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // Pumps are switched in a fixed order (trim, center, inner,
                                    // outer) with 250 ms between writes, about three seconds in
                                    // all.
                                    FsuipcMgt.SetLvar("A310_TRIM_TANK1", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_TRIM_TANK2", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_CENTER_TANK1", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_CENTER_TANK2", 0, 0);
                                    await Task.Delay(250);

                                    // The left inner pumps are switched off only while the APU
                                    // generator reads below 50. With the APU running they stay on,
                                    // matching the APU cold start path that switches on these same
                                    // two pumps.
                                    if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") < 50)
                                    {
                                        FsuipcMgt.SetLvar("A310_INNER_TANK1_LEFT", 0, 0);
                                        await Task.Delay(250);
                                        FsuipcMgt.SetLvar("A310_INNER_TANK2_LEFT", 0, 0);
                                        await Task.Delay(250);
                                    }

                                    FsuipcMgt.SetLvar("A310_INNER_TANK1_RIGHT", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_INNER_TANK2_RIGHT", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK1_LEFT", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK2_LEFT", 0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK1_RIGHT", 0.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK2_RIGHT", 0.0, 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_OUTER_TANK1_RIGHT") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_OUTER_TANK2_RIGHT") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // ON writes all twelve pumps unconditionally, in the same
                                    // order, including the left inner pumps that the OFF branch
                                    // may have kept on. The final write passes no third argument.
                                    FsuipcMgt.SetLvar("A310_TRIM_TANK1", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_TRIM_TANK2", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_CENTER_TANK1", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_CENTER_TANK2", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_INNER_TANK1_LEFT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_INNER_TANK2_LEFT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_INNER_TANK1_RIGHT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_INNER_TANK2_RIGHT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK1_LEFT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK2_LEFT", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK1_RIGHT", 1.0, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_OUTER_TANK2_RIGHT", 1.0);
                                }
                            }
                            break;
                    }
                    break;

                // Both pack buttons are read and written as a pair. These L-var names carry a
                // different prefix from most of this method and must be used exactly as written.
                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            if(flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_PACK1_BUTTON") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PACK2_BUTTON") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A300_PACK1_BUTTON", 0);
                                    FsuipcMgt.SetLvar("A300_PACK2_BUTTON", 0);
                                }
                            }
                            break;

                        case "ON":
                            if(flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_PACK1_BUTTON") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PACK2_BUTTON") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A300_PACK1_BUTTON", 1);
                                    FsuipcMgt.SetLvar("A300_PACK2_BUTTON", 1);
                                }
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // SET takes the pack setting from the flight plan. A
                                    // Perf_DepPacks value that begins with the upper-case letters
                                    // NO turns both packs off; anything else, including an empty
                                    // string, turns both on. A null value would make StartsWith
                                    // throw.
                                    if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                    {
                                        FsuipcMgt.SetLvar("A300_PACK1_BUTTON", 0);
                                        FsuipcMgt.SetLvar("A300_PACK2_BUTTON", 0);
                                    }
                                    else
                                    {
                                        FsuipcMgt.SetLvar("A300_PACK1_BUTTON", 1);
                                        FsuipcMgt.SetLvar("A300_PACK2_BUTTON", 1);
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // The flag is raised first and flowChk is not checked, so both a flow call and a
                // checklist call write the four zone levels: AUTO is 50, LOW 25, HIGH 75 and MAX
                // 100. An unknown value still marks the item done while writing nothing.
                case "AIR_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "AUTO":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_1", 50);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_2", 50);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_3", 50);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_4", 50);
                            break;
                        case "LOW":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_1", 25);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_2", 25);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_3", 25);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_4", 25);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_1", 75);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_2", 75);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_3", 75);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_4", 75);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_1", 100);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_2", 100);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_3", 100);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_4", 100);
                            break;
                    }
                    break;

                // Same pattern and levels as AIR_TEMPERATURE, applied to levels 5 and 6; it also
                // writes in both modes.
                case "CARGO_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "AUTO":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_5", 50);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_6", 50);
                            break;
                        case "LOW":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_5", 25);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_6", 25);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_5", 75);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_6", 75);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_5", 100);
                            FsuipcMgt.SetLvar("A310_AIRCOND_LVL_6", 100);
                            break;
                    }
                    break;

                // Both wiper knobs move together: OFF is 0, SLOW 1, HIGH 2 and RAIN 3.
                // Verification needs both knobs at that exact value.
                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_CPT_WIPER_KNOB") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_FO_WIPER_KNOB") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 0);
                                    FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 0);
                                }
                            }
                            break;

                        case "SLOW":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_CPT_WIPER_KNOB") == 1 &&
                                    FSUIPCConnection.ReadLVar("A310_FO_WIPER_KNOB") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 1);
                                    FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 1);
                                }
                            }
                            break; 

                        case "HIGH":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_CPT_WIPER_KNOB") == 2 &&
                                    FSUIPCConnection.ReadLVar("A310_FO_WIPER_KNOB") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 2);
                                    FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 2);
                                }
                            }
                            break;

                        case "RAIN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_CPT_WIPER_KNOB") == 3 &&
                                    FSUIPCConnection.ReadLVar("A310_FO_WIPER_KNOB") == 3)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 3);
                                    FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 3);
                                }
                            }
                            break;
                    }
                    break;

                // OFF passes on exactly 0 and ON on any positive reading. Only 0 or 1 is ever
                // written here.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_SEATBELTS_SWITCH", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_SEATBELTS_SWITCH", 1);
                            }
                            break;
                    }
                    break;

                // The numbering runs opposite to the labels: OFF is 2, AUTO 1 and ON 0, each
                // verified by an exact match.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NO_SMOKING_SWITCH") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NO_SMOKING_SWITCH", 2);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NO_SMOKING_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NO_SMOKING_SWITCH", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NO_SMOKING_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NO_SMOKING_SWITCH", 0);
                            }
                            break;
 
                    }
                    break;

                // Same numbering as SMOKING_SIGNS: OFF is 2, ARM 1 and ON 0.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_EMER_EXIT_SWITCH") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_EMER_EXIT_SWITCH", 2);
                            }
                            break;

                        case "ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_EMER_EXIT_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_EMER_EXIT_SWITCH", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_EMER_EXIT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_EMER_EXIT_SWITCH", 0);
                            }
                            break;
                    }
                    break;

                // Both dampers are handled together. ON needs both above 0, and OFF needs both at
                // exactly 0.
                case "YAW_DAMPER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_yaw_damper1") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_yaw_damper2") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_yaw_damper1", 0);
                                    FsuipcMgt.SetLvar("A310_yaw_damper2", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_yaw_damper1") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_yaw_damper2") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_yaw_damper1", 1);
                                    FsuipcMgt.SetLvar("A310_yaw_damper2", 1);
                                }
                            }
                            break;
                    }
                    break;

                // Same pair pattern as YAW_DAMPER, for the two pitch trim switches.
                case "PITCH_TRIM":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_pitch_trim1") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_pitch_trim2") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_pitch_trim1", 0);
                                    FsuipcMgt.SetLvar("A310_pitch_trim2", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_pitch_trim1") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_pitch_trim2") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_pitch_trim1", 1);
                                    FsuipcMgt.SetLvar("A310_pitch_trim2", 1);
                                }
                            }
                            break;
                    }
                    break;

                // A single galley switch. OFF passes on exactly 0 and ON on any positive reading.
                case "GALLEY_POWER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_galley_shed") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_galley_shed", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_galley_shed") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_galley_shed", 1);
                            }
                            break;
                    }
                    break;

                // The captain, standby and copilot probes are written back to back without delays.
                // ON needs all three above 0, and OFF needs all three at exactly 0.
                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_CAPT") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_STANDBY") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_COPILOT") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_CAPT", 0, 0);
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_STANDBY", 0, 0);
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_COPILOT", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_CAPT") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_STANDBY") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_PROBE_HEAT_COPILOT") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_CAPT", 1, 0);
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_STANDBY", 1, 0);
                                    FsuipcMgt.SetLvar("A300_PROBE_HEAT_COPILOT", 1);
                                }
                            }
                            break;
                    }
                    break;

                // Four window heat switches, numbered 1 to 4 in their L-var names. Verification
                // lists all four explicitly, while the actions build the names in a loop.
                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case "ON":

                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT1") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT2") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT3") > 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT4") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // The loop runs i from 1 to 4 and builds each name by
                                    // appending i. A 250 ms await follows each write, including
                                    // the last one.
                                    for (int i = 1; i < 5; i++)
                                    {
                                        FsuipcMgt.SetLvar("A300_WINDOW_HEAT" + i, 1.0, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }

                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT1") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT2") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT3") == 0 &&
                                    FSUIPCConnection.ReadLVar("A300_WINDOW_HEAT4") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    for (int i = 1; i < 5; i++)
                                    {
                                        FsuipcMgt.SetLvar("A300_WINDOW_HEAT" + i, 0, 0);
                                        await Task.Delay(250);
                                    }
                                }
                            }

                            break;
                    }
                    break;

                    // flowChk 2 passes without reading the setting. Any other flowChk, not only 1,
                    // writes the setting when value is SET. The arrival ground altitude from the
                    // flight plan is parsed as an integer and written if it is positive; otherwise
                    // 0.0 is written. For example, "1350" writes 1350, while an entry that parses
                    // to 0 or below writes 0.
                    case "LANDING_ELEVATION":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (value == "SET")
                        {
                            int landingElev = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvGroundAlt);
                            if (landingElev > 0)
                                FsuipcMgt.SetLvar("A310_landing_elevation", landingElev);
                            else
                                FsuipcMgt.SetLvar("A310_landing_elevation", 0.0);
                        }
                    }
                    break;

                // Handle positions: UP is 0, OFF 1 and DOWN 2, each verified by an exact match.
                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_GEAR_HANDLE_STATUS") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_GEAR_HANDLE_STATUS", 0);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_GEAR_HANDLE_STATUS") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_GEAR_HANDLE_STATUS", 1);
                            }
                            break;

                        case "DOWN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_GEAR_HANDLE_STATUS") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_GEAR_HANDLE_STATUS", 2);
                            }
                            break;
                    }
                    break;

                // Levels: OFF is 0, LO 1, MED 2 and MAX 3, each verified by an exact match.
                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_AUTOBRAKE_LEVEL") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 0);
                            }
                            break;

                        case "LO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_AUTOBRAKE_LEVEL") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 1);
                            }
                            break;

                        case "MED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_AUTOBRAKE_LEVEL") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 2);
                            }
                            break;

                        case "MAX":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_AUTOBRAKE_LEVEL") == 3)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 3);
                            }
                            break;

                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // SET writes MED (2) first as the default and overwrites it
                                    // only when Perf_ArvAutoBrakes is exactly "LO" or "MAX". For
                                    // example, "MAX" ends at 3, while "MED", "OFF", an empty
                                    // string or lower-case text all end at 2. A null value matches
                                    // no case and also leaves 2.
                                    FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 2);

                                    switch (FlightPlan.Data.Perf_ArvAutoBrakes)
                                    {
                                        case "LO":
                                            FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 1);
                                            break;
                                        case "MAX":
                                            FsuipcMgt.SetLvar("A310_AUTOBRAKE_LEVEL", 3);
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // CHECKED passes for every flowChk without a read. The brake-system L-var uses 2
                // for OFF and 0 for ON.
                case "ANTI_SKID":
                    switch (value)
                    {
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300DR_brake_system") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A300DR_brake_system", 2);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A300DR_brake_system") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A300DR_brake_system", 0);
                            }
                            break;
                    }
                    break;

                // The item is marked done for every flowChk. The chrono button is written only in
                // mode 2, the checklist mode, and never in flow mode 1.
                case "CAPTAINS_CHRONO":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (flowChk == 2)
                        FsuipcMgt.SetLvar("A310_ET_TOGGLE_BUTTON", 1);
                    break;

                // Same behaviour as CAPTAINS_CHRONO, for the first officer's button.
                case "FIRST_OFFICERS_CHRONO":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (flowChk == 2)
                        FsuipcMgt.SetLvar("A310_ET_TOGGLE_BUTTON_FO", 1);
                    break;

                // flowChk 2 passes at once. Any other flowChk writes the first officer's map mode
                // switch: TEST is 0, ROSE 1, ARC 2, MAP 3 and PLAN 4. Any other label writes 0,
                // like TEST.
                case "EFIS_MODE":
                    double mapMode = 0;
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (value == "TEST")
                            mapMode = 0;
                        else if (value == "ROSE")
                            mapMode = 1;
                        else if (value == "ARC")
                            mapMode = 2;
                        else if (value == "MAP")
                            mapMode = 3;
                        else if (value == "PLAN")
                            mapMode = 4;

                        FsuipcMgt.SetLvar("A310_map_mode_fo_switch", mapMode);
                    }
                    break;

                // Range labels map to positions 0 to 4, in the order 15, 30, 60, 120, 240. A label
                // outside these five writes 0, the same as "15".
                case "EFIS_RANGE":
                    double mapRange = 0;
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (value == "15")
                            mapRange = 0;
                        else if (value == "30")
                            mapRange = 1;
                        else if (value == "60")
                            mapRange = 2;
                        else if (value == "120")
                            mapRange = 3;
                        else if (value == "240")
                            mapRange = 4;

                        FsuipcMgt.SetLvar("A310_map_range_fo_switch", mapRange);
                    }
                    break;

                // OFF passes on exactly 0 and ON on any positive reading. SET marks the item done
                // and writes the switch for every flowChk: on when MainWindow.timeOfDay reads 1,
                // and off for any other value.
                case "DOME_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_DOME_LIGHT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_DOME_LIGHT_SWITCH", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_DOME_LIGHT_SWITCH") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_DOME_LIGHT_SWITCH", 1);
                            }
                            break;

                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1)
                                FsuipcMgt.SetLvar("A310_DOME_LIGHT_SWITCH", 1);
                            else
                                FsuipcMgt.SetLvar("A310_DOME_LIGHT_SWITCH", 0);
                            break;
                    }
                    break;

                case "STORM_LIGHTS":
                    // Outside mode 2 the flag is raised before any value is examined; in mode 2
                    // OFF and ON raise it only when the switch matches. OFF and ON still write
                    // the switch in mode 1, and SET writes it in every mode, using the same
                    // timeOfDay rule as DOME_LIGHTS.
                    if (flowChk != 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_STORM_LIGHT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_STORM_LIGHT_SWITCH", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_STORM_LIGHT_SWITCH") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_STORM_LIGHT_SWITCH", 1);
                            }
                            break;
                        
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value == 1)
                                FsuipcMgt.SetLvar("A310_STORM_LIGHT_SWITCH", 1);
                            else
                                FsuipcMgt.SetLvar("A310_STORM_LIGHT_SWITCH", 0);
                            break;
                    }
                    break;

                // Six lighting potentiometers, numbered 60 to 65, are set to one level: LOW is 25,
                // MED 50, HIGH 75 and MAX 100. The flag is raised first and flowChk is not
                // checked.
                case "INSTRUMENT_BRIGHTNESS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_60", 25);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_61", 25);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_62", 25);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_63", 25);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_64", 25);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_65", 25);
                            break;
                        
                        case "MED":
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_60", 50);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_61", 50);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_62", 50);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_63", 50);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_64", 50);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_65", 50);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_60", 75);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_61", 75);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_62", 75);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_63", 75);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_64", 75);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_65", 75);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_60", 100);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_61", 100);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_62", 100);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_63", 100);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_64", 100);
                            FsuipcMgt.SetLvar("LIGHTING_POTENTIOMETER_65", 100);
                            break;
                    }
                    break;

                // Switch numbering: TWO is 0, ONE 1 and OFF 2, each verified by an exact match.
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "TWO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NAV_LOGO_LIGHT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NAV_LOGO_LIGHT_SWITCH", 0);
                            }
                            break;

                        case "ONE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NAV_LOGO_LIGHT_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NAV_LOGO_LIGHT_SWITCH", 1);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_NAV_LOGO_LIGHT_SWITCH") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_NAV_LOGO_LIGHT_SWITCH", 2);
                            }
                            break;
                    }
                    break;

                // Strobe positions on A310_POTENTIOMETER_24: OFF is 2, AUTO 1 and ON 0.
                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_POTENTIOMETER_24") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 2);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_POTENTIOMETER_24") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_POTENTIOMETER_24") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 0);
                            }
                            break;
                    }
                    break;

                // Beacon: OFF passes on exactly 0, and ON passes only on exactly 1.
                case "BEACON_LIGHTS":
                    switch (value)
                    { 
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_BEACON_LIGHT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_BEACON_LIGHT_SWITCH", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_BEACON_LIGHT_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_BEACON_LIGHT_SWITCH", 1);
                            }
                            break;
                    }
                    break;

                // Both landing light switches are set to one position: OFF writes 1, ON writes 0
                // and RETRACT writes 2. Verification needs both sides at that value.
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_L_SWITCH") == 1 &&
                                    FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_R_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 1, 0);
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 1);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_L_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_R_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 0, 0);
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 0);
                                }
                            }
                            break;

                        case "RETRACT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_L_SWITCH") == 2 &&
                                    FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_R_SWITCH") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 2, 0);
                                    FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 2);
                                }
                            }
                            break;
                    }
                    break;

                // Nose light switch positions: OFF is 2, TAXI 1 and TO 0.
                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_TAXI_LIGHTS_SWITCH") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 2);
                            }
                            break;

                        case "TAXI":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_TAXI_LIGHTS_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 1);
                            }
                            break;

                        case "TO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_TAXI_LIGHTS_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            { 
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 0);
                            }
                            break;
                    }
                    break;

                // Left and right runway turnoff lights are handled together. ON passes on any
                // positive reading of both, and OFF needs both at exactly 0.
                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_RWY_TURNOFF_L_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_RWY_TURNOFF_R_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_RWY_TURNOFF_L_SWITCH", 0, 0);
                                    FsuipcMgt.SetLvar("A310_RWY_TURNOFF_R_SWITCH", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_RWY_TURNOFF_L_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_RWY_TURNOFF_R_SWITCH") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_RWY_TURNOFF_L_SWITCH", 1, 0);
                                    FsuipcMgt.SetLvar("A310_RWY_TURNOFF_R_SWITCH", 1);
                                }
                            }
                            break;
                    }
                    break;

                // OFF passes on exactly 0, and ON passes only on exactly 1.
                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WING_LIGHT_SWITCH") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WING_LIGHT_SWITCH") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 1);
                            }
                            break;

                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            // SET marks the item done in every mode but writes only in mode 1. It
                            // uses the opposite rule from DOME_LIGHTS: timeOfDay 1 turns the wing
                            // light off, and any other value turns it on.
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value == 1)
                                    FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 0, 0);
                                else
                                    FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 1, 0);
                            }
                            break;
                    }
                    break;

                // Engagement is read from A310_ap1_on and A310_ap2_on but changed by pushing
                // buttons through SetLvarNoValueTest. Most pushes are guarded by the engaged
                // reading, so a button is pushed only when its state differs from the wanted one,
                // and a repeated call writes nothing.
                case "AUTOPILOT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ap1_on") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_ap2_on") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // Each autopilot is checked on its own, so with only AP2
                                    // engaged only the AP2 button is pushed.
                                    if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP1_BUTTON", 1);

                                    if (FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP2_BUTTON", 1);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON passes when either autopilot is engaged.
                                if(FSUIPCConnection.ReadLVar("A310_ap1_on") > 0 ||
                                    FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // The ON action pushes the AP1 button without reading its
                                    // state first, unlike AP1_ON below, which pushes only while
                                    // AP1 reads 0.
                                    FsuipcMgt.SetLvarNoValueTest("A310_AP1_BUTTON", 1);
                                }
                            }
                            break;

                        case "AP1_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_ap1_on") == 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP1_BUTTON", 1);
                                }
                            }
                            break;

                        case "AP1_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ap1_on") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP1_BUTTON", 1);
                                }
                            }
                            break;

                        case "AP2_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_ap2_on") == 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP2_BUTTON", 1);
                                }
                            }
                            break;

                        case "AP2_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_ap2_on") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP2_BUTTON", 1);

                                }
                            }
                            break;
                    }
                    break;

                // Both master switches are handled together. ARMED needs both above 0, and OFF
                // needs both at exactly 0.
                case "AUTO_THROTTLE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch1") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch2") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_autothrottle_master_switch1", 0);
                                    FsuipcMgt.SetLvar("A310_autothrottle_master_switch2", 0);
                                }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch1") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch2") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_autothrottle_master_switch1", 1);
                                    FsuipcMgt.SetLvar("A310_autothrottle_master_switch2", 1);
                                }
                            }
                            break;
                    }
                    break;

                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            // V2 is parsed from the flight plan before the mode is checked.
                            // Verification only asks that the dial reads above 100, not that it
                            // equals V2. The action writes the dial only when V2 parses to a
                            // positive number.
                            int targetAirspeed = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);

                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_Airspeed_Dial") > 100)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1 && targetAirspeed > 0)
                                    FsuipcMgt.SetLvar("A310_Airspeed_Dial", targetAirspeed, 0);
                            }
                            break;

                        case "READBACK":
                            // READBACK speaks the dial value rounded to whole units by the F0
                            // format and stores it truncated by the int cast. A reading of 142.6
                            // is spoken as 143 but stored as 142. It ignores flowChk and never
                            // raises the item flag.
                            double readback = FSUIPCConnection.ReadLVar("A310_Airspeed_Dial");
                            await SoundPlayer.PlayBackChar(readback.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)readback;
                            break;
                    }
                    break;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            // Both candidate altitudes are parsed up front. The action uses the
                            // initial departure altitude when it exceeds 999; otherwise it falls
                            // back to the cruise altitude under the same test. For example, a
                            // departure value that parses to 0 with FltPln_Altitude "35000" sets
                            // 35000. If neither exceeds 999, nothing is set. Verification only
                            // asks that the dial reads above 999.
                            int targetDepAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                            int targetFlightAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_Altitude_Dial") > 999)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if(flowChk == 1)
                                {
                                    if (targetDepAlt > 999)
                                        Controls_Actions.IniBuilds.SetA310Altitude(targetDepAlt);
                                    else
                                    {
                                        if (targetFlightAlt > 999)
                                            Controls_Actions.IniBuilds.SetA310Altitude(targetFlightAlt);
                                    }
                                }
                            }
                            break;

                        case "READBACK":
                            // Same readback pattern as AIRSPEED, for the altitude dial: the spoken
                            // value is rounded and the stored value is truncated.
                            double readback = FSUIPCConnection.ReadLVar("A310_Altitude_Dial");
                            await SoundPlayer.PlayBackChar(readback.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)readback;
                            break;
                    }
                    break;
                    
                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // The runway heading is parsed before the mode check. flowChk 2 passes
                            // without reading the dial. The action writes the parsed heading only
                            // when DepRwyHdg is not null.
                            int targetHeading = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                            
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FlightPlan.StoredRunwayData.DepRwyHdg != null)
                                        FsuipcMgt.SetLvar("A310_HEADING_DIAL", targetHeading);
                                }
                            }
                            break;

                        case "READBACK":
                            // The dial is read twice, once for speech and once for the stored
                            // value, so a change between the two reads can make them differ.
                            await SoundPlayer.PlayBackChar(FSUIPCConnection.ReadLVar("A310_HEADING_DIAL").ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("A310_HEADING_DIAL");
                            break;
                    }
                    break;

                // The captain and first officer switches are handled together. Verification needs
                // both in the wanted state, and the actions write both without delay.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_FDIR_SWITCH_FO") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_FDIR_SWITCH_CAPT") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_FDIR_SWITCH_CAPT", 0);
                                    FsuipcMgt.SetLvar("A310_FDIR_SWITCH_FO", 0);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_FDIR_SWITCH_FO") > 0 &&
                                    FSUIPCConnection.ReadLVar("A310_FDIR_SWITCH_CAPT") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FsuipcMgt.SetLvar("A310_FDIR_SWITCH_CAPT", 1);
                                    FsuipcMgt.SetLvar("A310_FDIR_SWITCH_FO", 1);
                                }
                            }
                            break;
                    }
                    break;

                // The profile light L-var shows the mode, and the change is made by writing
                // AP3_BUTTON, whose name has no aircraft prefix. Each action writes the button
                // only while the light is in the other state, so a repeated call writes nothing.
                case "VNAV":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") > 0)
                                    FsuipcMgt.SetLvar("AP3_BUTTON", 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") == 0)
                                    FsuipcMgt.SetLvar("AP3_BUTTON", 1);
                            }
                            break;
                    }
                    break;

                // UP and DOWN send simulator controls 65595 and 65603 with parameter 0, each
                // followed by a one-second await. Verification reads FLAPS_INTERNAL_CONFIG: UP
                // needs 0, and DOWN needs any positive value.
                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65595, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break;

                        case "DOWN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65603, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break; 

                        case "SET":
                            if (flowChk == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                            else
                            {
                                if(flowChk == 1)
                                {
                                    // SET awaits CrewActions.ColdWeatherOps.MonitorFlaps when the
                                    // outside temperature is 0 °C or lower and the cold weather
                                    // option parses as true. Otherwise it picks a control from
                                    // Perf_DepFlaps: 0 or 15 sends 65599, 20 sends 65601, and any
                                    // other value sends nothing. For example, a plan value of "15"
                                    // at 5 °C sends 65599.
                                    if (FsuipcMgt.CalculatedData.outSideTempC <= 0 &&
                                        Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                        await CrewActions.ColdWeatherOps.MonitorFlaps();
                                    else
                                    { 
                                        switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                                        {
                                            case 0:
                                            case 15:
                                                FSUIPCConnection.SendControlToFS(65599, 1);
                                                break;
                                            case 20:
                                                FSUIPCConnection.SendControlToFS(65601, 1);
                                                break;
                                        }
                                    }
                                }
                            }
                            break;

                        // COLD_WX applies the same flap mapping as SET but runs for every flowChk
                        // and never raises the item flag.
                        case "COLD_WX":
                            switch (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps))
                            {
                                case 0:
                                case 15:
                                    FSUIPCConnection.SendControlToFS(65599, 1);
                                    break;
                                case 20:
                                    FSUIPCConnection.SendControlToFS(65601, 1);
                                    break;
                            }
                            break;
                    }
                    break;

                // Both labels share this block. Arming and disarming send control 66068 with
                // parameter 1 or 0, each only when A310_SPOILERS_ARMED reads the other state,
                // followed by a one-second await. OFF is verified from MainWindow.acftSpoilerPosn,
                // and its action sends control 66065 without a prior read.
                case "SPOILERS":
                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2)
                            {
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") > 0)  
                                    {
                                        FSUIPCConnection.SendControlToFS(66068, 0);
                                        await Task.Delay(1000);
                                    }
                                }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2)
                            {
                                if (flowChk == 2)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") > 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") == 0)  
                                    {
                                        FSUIPCConnection.SendControlToFS(66068, 1);
                                        await Task.Delay(1000);
                                    }
                                }
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (flowChk == 2)
                                {
                                    if (MainWindow.acftSpoilerPosn.Value == 0)
                                        CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else
                            {
                                if (flowChk == 1)
                                 FSUIPCConnection.SendControlToFS(66065, 1);
                            }
                            break;
                    }
                    break;

                // The brake state comes from MainWindow.acftParkingBrake. Control 67271 is sent
                // with 0 or 1 only when the brake is in the other state, followed by a one-second
                // await.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftParkingBrake.Value == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1 && MainWindow.acftParkingBrake.Value > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67271, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftParkingBrake.Value > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67271, 1);
                                    await Task.Delay(1000);
                                }
                            }
                            break;
                    }
                    break;
    
                // Verification reads the lever animation values for both engines: IDLE needs
                // exactly 0 and TOGA exactly 100. Each action sends two controls back to back
                // without reading first.
                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 0 &&
                                    FSUIPCConnection.ReadLVar("A310_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65967, 1);
                                    FSUIPCConnection.SendControlToFS(65972, 1);
                                }
                            }
                            break;

                        case "TOGA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_3D_THROTTLE_LEVER_POSITION_1_ANIMATION") == 100 &&
                                    FSUIPCConnection.ReadLVar("A310_3D_THROTTLE_LEVER_POSITION_2_ANIMATION") == 100)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    FSUIPCConnection.SendControlToFS(65963, 1);
                                    FSUIPCConnection.SendControlToFS(65968, 1);
                                }
                            }
                            break;
                    }
                    break;

                // The engine master is represented by the mixture handle L-var: OFF is 0 and ON is
                // exactly 1.
                case "ENGINE_MASTER_1":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MIXTURE_RATIO1_HANDLE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_MIXTURE_RATIO1_HANDLE", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MIXTURE_RATIO1_HANDLE") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_MIXTURE_RATIO1_HANDLE", 1);
                            }
                            break;
                    }
                    break;

                // Mirror of ENGINE_MASTER_1, using the second mixture handle.
                case "ENGINE_MASTER_2":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MIXTURE_RATIO2_HANDLE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_MIXTURE_RATIO2_HANDLE", 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_MIXTURE_RATIO2_HANDLE") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_MIXTURE_RATIO2_HANDLE", 1);
                            }
                            break;
                    }
                    break;

                // Both labels drive the same pedestal L-var: STBY is 0, XPDR 1, TA_RA 2 and TA 3.
                // SET marks the item done for every flowChk without a read.
                case "TRANSPONDER":
                case "TCAS_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_tcas_mode_pedestal") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_tcas_mode_pedestal", 0);
                            }
                            break;

                        case "XPDR":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_tcas_mode_pedestal") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_tcas_mode_pedestal", 1);
                            }
                            break;

                        case "TA_RA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_tcas_mode_pedestal") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_tcas_mode_pedestal", 2);
                            }
                            break;

                        case "TA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_tcas_mode_pedestal") == 3)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_tcas_mode_pedestal", 3);
                            }
                            break;

                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                // Radar system selector: ONE is 0, OFF 1 and TWO 2, each verified by an exact
                // match.
                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_SYS") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_SYS", 0);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_SYS") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_SYS", 1);
                            }
                            break;

                        case "TWO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_SYS") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_SYS", 2);
                            }
                            break;
                    }
                    break;

                // Radar mode: TEST is 0, WX 1, TURB 2 and MAP 3.
                case "WEATHER_MODE":
                    switch (value)
                    {
                        case "TEST":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_MODE") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_MODE", 0);
                            }
                            break;

                        case "WX":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_MODE") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_MODE", 1);
                            }
                            break;

                        case "TURB":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_MODE") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_MODE", 2);
                            }
                            break;

                        case "MAP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A310_WXR_MODE") == 3)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("A310_WXR_MODE", 3);
                            }
                            break;
                    }
                    break;

                // Door switch positions: UNLOCKED is 2, NORM 1 and LOCKED 0.
                case "COCKPIT_DOOR":
                    switch (value)
                    {
                        case "UNLOCKED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("INI_CKPT_DOOR", 2);
                            }
                            break;

                        case "NORM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 1)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("INI_CKPT_DOOR", 1);
                            }
                            break;

                        case "LOCKED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CKPT_DOOR") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                    FsuipcMgt.SetLvar("INI_CKPT_DOOR", 0);
                            }
                            break;
                    }
                    break;

                case "RUDDER_TRIM":
                    switch (value)
                    {
                        // CHECKED passes for every flowChk without reading the trim.
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "RESET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else
                            {
                                if (flowChk == 1)
                                {
                                    // RESET pulses the reset command: it writes 1, awaits 250 ms,
                                    // then writes 0. Verification passes without reading.
                                    FsuipcMgt.SetLvar("A310_RESET_RUDDER_TRIM_COMMAND", 1, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("A310_RESET_RUDDER_TRIM_COMMAND", 0);
                                }
                            }
                            break;
                    }
                    break;

                // flowChk 2 passes at once. Every other flowChk, including 0, runs the key
                // sequences below. They push MCDU keys in a fixed order and rely on each page
                // appearing as expected; the display is never read back.
                case "M_C_D_U":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else
                    {
                        switch (value)
                        {
                            case "INIT_A":
                                // The IRS wait runs when any of the three units does not read 1.
                                // For example, states 1, 0, 0 and 0, 0, 0 both wait up to 240
                                // seconds with code 7, which needs all three at 1 to end early.
                                if (FSUIPCConnection.ReadLVar("A310_IRS1_STATE") != 1 ||
                                    FSUIPCConnection.ReadLVar("A310_IRS2_STATE") != 1 ||
                                    FSUIPCConnection.ReadLVar("A310_IRS3_STATE") != 1)
                                {
                                    WaitForAction(240, "SET I R U TO NAV", 7);
                                }

                                // MENU then LSK1L, followed by a fixed 5-second pause with code 0
                                // before the next key sequence.
                                Controls_Actions.PushButton("A310_MCDU2_MENU");
                                Controls_Actions.PushButton("A310_MCDU2_LSK1L");

                                WaitForAction(5, "secs to check nav data", 0);

                                // MENU and two presses of LSK1R, then a wait of up to 10 seconds
                                // for the flight plan to load. Only a timeout or a bypass can end
                                // this wait.
                                Controls_Actions.PushButton("A310_MCDU2_MENU");
                                Controls_Actions.PushButton("A310_MCDU2_LSK1R");
                                Controls_Actions.PushButton("A310_MCDU2_LSK1R");

                                WaitForAction(10, " SIMBRIEF FLT PLN TO DOWNLOAD", 0);

                                // Two CLR presses, then INIT and LSK4R, after which the cost index
                                // is typed.
                                Controls_Actions.PushButton("A310_MCDU2_CLR");
                                Controls_Actions.PushButton("A310_MCDU2_CLR");
                                Controls_Actions.PushButton("A310_MCDU2_INIT");
                                Controls_Actions.PushButton("A310_MCDU2_LSK4R");

                                // The cost index is typed when it parses above 0; otherwise the
                                // fixed entry "35" is typed.
                                int ci = Utility.CheckStringForInt(FlightPlan.Data.Perf_CostIndex);
                                if (ci > 0)
                                    Controls_Actions.IniBuilds.Enter310McduKey(ci.ToString());
                                else
                                    Controls_Actions.IniBuilds.Enter310McduKey("35");

                                // LSK4L is pressed, then after a one-second await the flight
                                // number is typed, or the fixed entry "1234" when the plan has
                                // none or only whitespace.
                                Controls_Actions.PushButton("A310_MCDU2_LSK4L");

                                await Task.Delay(1000);

                                if (!String.IsNullOrWhiteSpace(FlightPlan.Data.Fltpln_FltNumber))
                                    Controls_Actions.IniBuilds.Enter310McduKey(FlightPlan.Data.Fltpln_FltNumber);
                                else
                                    Controls_Actions.IniBuilds.Enter310McduKey("1234");

                                // LSK6L, a one-second await and two CLR presses.
                                // Ground_Actions.GroundComms.FmcIsProgrammed is then called, so
                                // that notice always follows the whole INIT_A sequence.
                                Controls_Actions.PushButton("A310_MCDU2_LSK6L");

                                await Task.Delay(1000);

                                Controls_Actions.PushButton("A310_MCDU2_CLR");
                                Controls_Actions.PushButton("A310_MCDU2_CLR");
                                Ground_Actions.GroundComms.FmcIsProgrammed();
                                break;

                            case "INIT_B":
                                // INIT_B runs only when both zero fuel weight and block fuel parse
                                // above 0; otherwise an alert line is printed and no keys are
                                // pressed. The page is reached with MENU, LSK1L, INIT and NEXT
                                // before any values are typed.
                                if (Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfw) > 0 &&
                                    Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Fuel) > 0)
                                {
                                    Controls_Actions.PushButton("A310_MCDU2_MENU");
                                    Controls_Actions.PushButton("A310_MCDU2_LSK1L");
                                    Controls_Actions.PushButton("A310_MCDU2_INIT");
                                    Controls_Actions.PushButton("A310_MCDU2_NEXT");

                                    double gw = 0;
                                    if (!String.IsNullOrWhiteSpace(FlightPlan.Data.FltPln_Fuel))
                                    {
                                        // Weights are typed in thousands with one decimal, cut
                                        // rather than rounded: divide by 100, floor, then divide
                                        // by 10. For example, 23456 becomes 234.56, then 234, then
                                        // 23.4. Fuel goes to LSK1R and zero fuel weight to LSK2R,
                                        // each after a one-second await.
                                        gw = Utility.CheckStringForDouble(FlightPlan.Data.FltPln_Fuel) / 100;
                                        gw = Math.Floor(gw) / 10;
                                        Controls_Actions.IniBuilds.Enter310McduKey(gw.ToString());
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK1R");
                                    }

                                    if (!String.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepZfw))
                                    {
                                        gw = Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfw) / 100;
                                        gw = Math.Floor(gw) / 10;
                                        Controls_Actions.IniBuilds.Enter310McduKey(gw.ToString());
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK2R");
                                    }

                                    // The centre of gravity comes from the first usable source: a
                                    // positive A310_CUSTOM_CG L-var, then a non-zero ZFW CG from
                                    // the flight plan, then a fixed 30.0. It is typed with one
                                    // decimal, so 28.12 is entered as 28.1, and placed with LSK5R.
                                    double cg = 0;
                                    if(FSUIPCConnection.ReadLVar("A310_CUSTOM_CG") > 0)
                                        cg = FSUIPCConnection.ReadLVar("A310_CUSTOM_CG");
                                    if (cg == 0)
                                        if (!String.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepZfwCg))
                                            cg = Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepZfwCg);
                                    if(cg == 0)
                                        cg = 30.0;
                                    Controls_Actions.IniBuilds.Enter310McduKey(cg.ToString("F1"));
                                    await Task.Delay(1000);
                                    Controls_Actions.PushButton("A310_MCDU2_LSK5R");
                                    // After LSK5R the TO_APPR page is opened. V1 goes to LSK1L and
                                    // VR to LSK2L only when V1, VR and V2 all parse above 50;
                                    // otherwise the fixed entries 140 and 142 are used. V2 is
                                    // checked but not typed here, and trailing whitespace is
                                    // trimmed from the plan strings.
                                    Controls_Actions.PushButton("A310_MCDU2_TO_APPR");

                                    if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) > 50 &&
                                        Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) > 50 &&
                                        Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                                    {
                                        Controls_Actions.IniBuilds.Enter310McduKey(FlightPlan.Data.Perf_DepV1.TrimEnd());
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK1L");
                                        Controls_Actions.IniBuilds.Enter310McduKey(FlightPlan.Data.Perf_DepVR.TrimEnd());
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK2L");
                                    }
                                    else
                                    {
                                        Controls_Actions.IniBuilds.Enter310McduKey("140");
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK1L");
                                        Controls_Actions.IniBuilds.Enter310McduKey("142");
                                        await Task.Delay(1000);
                                        Controls_Actions.PushButton("A310_MCDU2_LSK2L");
                                    }

                                    // A positive flex temperature writes A310_TRP_MODE as 6 and
                                    // then the temperature itself. A value of 0 or less leaves
                                    // both unchanged.
                                    int temp = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp);
                                    if (temp > 0)
                                    {
                                        FsuipcMgt.SetLvar("A310_TRP_MODE", 6);
                                        FsuipcMgt.SetLvar("A310_FLEX_TEMPERATURE", temp);
                                    }
                                }
                                else
                                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                        "\nFSFO DOES NOT HAVE FUEL AND ZFW TO PRGM MCDU", Brushes.Fuchsia);
                                break;

                            // APPR opens the TO_APPR page and, after a one-second await, presses
                            // LSK2L for landing flaps 20 or LSK3L for 40. Any other flap value
                            // presses neither. Wind speed and minimums are typed only when
                            // present, into LSK4L and LSK5R, with one-second awaits around each
                            // press.
                            case "APPR":
                                int flaps = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvFlaps);

                                Controls_Actions.PushButton("A310_MCDU2_TO_APPR");

                                await Task.Delay(1000);
                                if (flaps == 20)
                                    Controls_Actions.PushButton("A310_MCDU2_LSK2L");
                                else if (flaps == 40)
                                    Controls_Actions.PushButton("A310_MCDU2_LSK3L");
                                
                                await Task.Delay(1000);
                                if (!String.IsNullOrWhiteSpace(FlightPlan.Data.Perf_ArvWindSpd))
                                {
                                    Controls_Actions.IniBuilds.Enter310McduKey(FlightPlan.Data.Perf_ArvWindSpd);
                                    await Task.Delay(1000);
                                    Controls_Actions.PushButton("A310_MCDU2_LSK4L");
                                    await Task.Delay(1000);
                                }

                                if (!String.IsNullOrWhiteSpace(FlightPlan.Data.Perf_ArvMins))
                                {
                                    Controls_Actions.IniBuilds.Enter310McduKey(FlightPlan.Data.Perf_ArvMins);
                                    await Task.Delay(1000);
                                    Controls_Actions.PushButton("A310_MCDU2_LSK5R");
                                    await Task.Delay(1000);
                                }
                                break;
                        }
                    }
                    break;

                // flowChk 2 passes at once. Every other flowChk first presses MENU and LSK1L and
                // then the page key for the label. An unknown label leaves the MCDU on the page
                // those two presses reach.
                case "M_C_D_U_PAGE":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        Controls_Actions.PushButton("A310_MCDU2_MENU");
                        Controls_Actions.PushButton("A310_MCDU2_LSK1L");

                        switch (value)
                        {
                            case "FPLN":
                                Controls_Actions.PushButton("A310_MCDU2_FPLAN");
                                break;
                            case "PROG":
                                Controls_Actions.PushButton("A310_MCDU2_PROG");
                                break;
                            case "MODE":
                                Controls_Actions.PushButton("A310_MCDU2_MODE");
                                break;
                            case "TACT":
                                Controls_Actions.PushButton("A310_MCDU2_TACT_MODE");
                                break;
                            case "TO_APPR":
                                Controls_Actions.PushButton("A310_MCDU2_TO_APPR");
                                break;
                        }
                    }
                    break;

                // The item is marked done for every value. TEST writes 1, blocks for 5 seconds
                // with code 0, then writes 0. Both writes use the same name string, spaces
                // included, so any change to it must be made in both.
                case "C_V_R_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("INI_CVR_TEST ", 1.0, 0);
                        WaitForAction(5, "secs until CVR test is completed", 0);
                        FsuipcMgt.SetLvar("INI_CVR_TEST ", 0);
                    }
                    break;

                // TEST writes the oxygen test L-var to 1 and blocks for 5 seconds. This block does
                // not write it back to 0.
                case "OXYGEN_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A310_OXYGEN_TEST", 1, 0);
                        WaitForAction(5, "secs until Oxygen Test is completed", 0);
                    }
                    break;

                // The APU loop test runs only when A310_apu_available reads 0. Each loop test
                // switch is written 1 and then 0 at once, before its 5-second wait, so the test is
                // a pulse rather than a held switch. Engine 1 and engine 2 are tested in that
                // order every time.
                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        if (FSUIPCConnection.ReadLVar("A310_apu_available") == 0)
                        {
                            FsuipcMgt.SetLvar("A310_APU_LOOP_TEST_SWITCH", 1);
                            FsuipcMgt.SetLvar("A310_APU_LOOP_TEST_SWITCH", 0);
                            WaitForAction(5, " secs for APU LOOP TEST", 0);
                        }
                        FsuipcMgt.SetLvar("A310_ENGINE1_LOOP_TEST_SWITCH", 1);
                        FsuipcMgt.SetLvar("A310_ENGINE1_LOOP_TEST_SWITCH", 0);
                        WaitForAction(5, " secs for ENG 1 LOOP TEST", 0);
                        FsuipcMgt.SetLvar("A310_ENGINE2_LOOP_TEST_SWITCH", 1);
                        FsuipcMgt.SetLvar("A310_ENGINE2_LOOP_TEST_SWITCH", 0);
                        WaitForAction(5, " secs for ENG 2 LOOP TEST", 0);
                    }
                    break;

                // TEST writes the annunciator switch to 0, holds it there for 5 seconds, then
                // writes 1.
                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A310_ANNLT_SWITCH", 0, 0);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("A310_ANNLT_SWITCH", 1);
                    }
                    break;

                // The flag here depends on cockpit state, not on flowChk. It is raised only when
                // the seatbelt switch reads exactly 1, flaps read positive and autobrake reads
                // exactly 3, the value the MAX case writes. TEST then presses the config button
                // with 1 and releases it with 0, in every mode.
                case "TAKEOFF_CONFIG_TEST":
                    if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") == 1 &&
                        FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") > 0 &&
                        FSUIPCConnection.ReadLVar("A310_AUTOBRAKE_LEVEL") == 3)
                        CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A310_TAKEOFF_CONFIG_PRESSED", 1, 3);
                        FsuipcMgt.SetLvar("A310_TAKEOFF_CONFIG_PRESSED", 0, 0);
                    }
                    break;

                // TEST starts the TCAS self test and blocks for up to 55 seconds with code 0; it
                // does not reset the L-var afterwards.
                case "TCAS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("A310_TCAS_TEST_ACTIVE", 1);
                        WaitForAction(55, "secs for TCAS Test to Complete", 0);
                    }
                    break;

                // Page selection goes through SetEcamPage only in mode 1. Mode 2 passes without
                // reading the active page.
                case "ECAM_PAGE":
                    if (flowChk == 2)
                        CheckListAndFlows._isCheckListItemSet = true;
                    else
                    {
                        if (flowChk == 1)
                            SetEcamPage(value);
                    }
                    break;

                // CHECKED passes without a read. PRESS pushes the status button and also marks the
                // item done, in every mode.
                case "ECAM_STATUS":
                    switch (value)
                    {
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;

                        case "PRESS":
                            FsuipcMgt.SetLvarNoValueTest("PUSH_ECAM_STS", 1);
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the list of labels that FlowAndChecklistActions understands, one per line, in
        /// the form SYSTEM;Value1,Value2,...;Yes. Values are written in mixed case, while the
        /// dispatcher matches upper case. The string is built fresh on each call.
        /// </summary>
        public static string ProfileOptions()
        {
            // Each line ends with a newline inside its own literal except the last. A line added
            // at the end needs the current last line to gain a newline first.
            string ProfileList =
                "EXTERNAL_POWER;Off,On,Disconnected;Yes\n" +
                "GROUND_POWER_UNIT;Off,On,Disconnected;Yes\n" +
                "A_P_U;Off,On;Yes\n" +
                "A_P_U_GENERATOR;Off,On;Yes\n" +
                "A_P_U_BLEED;Off,On,Set;Yes\n" +
                "BATTERIES;Off,On;Yes\n" +
                "HYDRAULIC_PANEL;Off,On,Eng_Off,Eng_On;Yes\n" +
                "FUEL_PUMPS;Off,On;Yes\n" +
                "PACKS;Off,On,Set;Yes\n" +
                "AIR_TEMPERATURE;Auto,Low,High,Max;Yes\n" +
                "CARGO_TEMPERATURE;Auto,Low,High,Max;Yes\n" +
                "ADIRS_SELECTORS;Off,Nav,Att;Yes\n" +
                "IGNITION_SELECTOR;A,B,Crank,Cont,Off,Set;Yes\n" +
                "ENGINE_ANTI_ICE;Off,On,Set;Yes\n" +
                "WING_ANTI_ICE;Off,On,Set;Yes\n" +
                "WIPERS;Off,Slow,High,Rain;Yes\n" +
                "SEATBELT_SIGNS;Off,On;Yes\n" +
                "SMOKING_SIGNS;Off,Auto,On;Yes\n" +
                "EMERGENCY_EXIT;Off,Arm,On;Yes\n" +
                "GALLEY_POWER;Off,On;Yes\n" +
                "PROBE_HEAT;Off,On;Yes\n" +
                "WINDOW_HEAT;Off,On;Yes\n" +
                "GEAR;Up,Off,Down;Yes\n" +
                "AUTO_BRAKES;Off,Lo,Med,Max,Set;Yes\n" +
                "ANTI_SKID;Checked,Off,On;Yes\n" +
                "YAW_DAMPER;Off,On;Yes\n" +
                "PITCH_TRIM;Off,On;Yes\n" +
                "CAPTAINS_CHRONO;Set;Yes\n" +
                "FIRST_OFFICERS_CHRONO;Set;Yes\n" +
                "EFIS_MODE;Test,Rose,Arc,Map,Plan;Yes\n" +
                "EFIS_RANGE;15,30,60,120,240;Yes\n" +
                "DOME_LIGHTS;Off,On,Set;Yes\n" +
                "STORM_LIGHTS;Off,On,Set;Yes\n" +
                "INSTRUMENT_BRIGHTNESS;Low,Med,High,Max;Yes\n" +
                "NAV_LIGHTS;Off,One,Two;Yes\n" +
                "STROBE_LIGHTS;Off,Auto,On;Yes\n" +
                "BEACON_LIGHTS;Off,On;Yes\n" +
                "LANDING_LIGHTS;Retract,Off,On;Yes\n" +
                "TURNOFF_LIGHTS;Off,On;Yes\n" +
                "NOSE_LIGHTS;Off,Taxi,To;Yes\n" +
                "WING_LIGHTS;Off,On,Set;Yes\n" +
                "AUTOPILOT;Off,On,AP1_On,AP1_Off,AP2_On,AP2_Off;Yes\n" +
                "AUTO_THROTTLE;Off,Armed;Yes\n" +
                "AIRSPEED;Set,Readback;Yes\n" +
                "ALTITUDE;Set,Readback;Yes\n" +
                "HEADING;Set,Readback;Yes\n" +
                "FLIGHT_DIRECTORS;Off,On;Yes\n" +
                "VNAV;Off,On;Yes\n" +
                "FLAPS;Up,Down,Set,Cold_Wx;Yes\n" +
                "SPOILERS;Disarm,Armed,Off;Yes\n" +
                "SPEED_BRAKE;Disarm,Armed,Off;Yes\n" +
                "PARKING_BRAKE;Off,On;Yes\n" +
                "THROTTLES;Idle,Toga;Yes\n" +
                "ENGINE_MASTER_1;Off,On;Yes\n" +
                "ENGINE_MASTER_2;Off,On;Yes\n" +
                "TRANSPONDER;Stby,Xpdr,Ta,Ta_Ra,Set;Yes\n" +
                "TCAS_MODE;Stby,Xpdr,Ta,Ta_Ra,Set;Yes\n" +
                "WEATHER_RADAR;One,Off,Two;Yes\n" +
                "WEATHER_MODE;Test,Wx,Turb,Map;Yes\n" +
                "COCKPIT_DOOR;Unlocked,Norm,Locked;Yes\n" +
                "RUDDER_TRIM;Checked,Reset;Yes\n" +
                "M_C_D_U;Init_A,Init_B,Appr;Yes\n" +
                "M_C_D_U_PAGE;Fpln,Prog,Mode,Tact,To_Appr;Yes\n" +
                "C_V_R_TEST;Test,Completed;Yes\n" +
                "OXYGEN_TEST;Test,Completed;Yes\n" +
                "FIRE_TEST;Test,Completed;Yes\n" +
                "LIGHTS_TEST;Test,Completed;Yes\n" +
                "TAKEOFF_CONFIG_TEST;Test,Completed;Yes\n" +
                "TCAS_TEST;Test,Completed;Yes\n" +
                "ECAM_PAGE;Eng,Hyd,El_Dc,El_Ac,Bleed,Cond,Press,Fuel,Apu,Fctl,Door,Wheel;Yes\n" +
                "ECAM_STATUS;Checked,Press;Yes\n" +
                "LANDING_ELEVATION;Set;Yes";

            return ProfileList;
        }

        /// <summary>
        /// Asks the user up to six yes/no questions through Utility.YesorNoMessage, then edits a
        /// fixed flow template with string replacements and returns it. After the two header lines,
        /// each template line reads flow;mode;SYSTEM;VALUE, where mode is 1 or 2, the same two
        /// values FlowAndChecklistActions takes as flowChk. The edits only swap or delete whole
        /// lines by exact text, so the template and the replacement patterns must be kept in step.
        /// </summary>
        public static string WriteProfile()
        { 
            // The questions are asked in a fixed order, and each call waits for an answer. The
            // last two are asked only if the answer before them was yes.
            bool useRealisticCrewCoordination = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" +
                Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");

            bool useBoardingMusicAndSafetyMsg = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?",
                "FSFO Confirm");

            bool useBriefings = Utility.YesorNoMessage("Do you want to include departure and approach briefings?",
                "FSFO Confirm");

            bool useGroundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?",
                "FSFO Confirm");

            // Both default to false and stay false when ground services are declined, so neither
            // follow-up question is shown in that case.
            bool useGsx = false;
            bool hideGsxMenu = false;

            if (useGroundServices)
            {
                useGsx = Utility.YesorNoMessage("Do you want to use GSX ground services?",
                    "FSFO Confirm");

                if (useGsx)
                    hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?",
                    "FSFO Confirm");
            }


            // The template opens with the header lines "type;BOEING;;" and "user;;;", then lists
            // steps grouped by number, 1 to 13 and then 100. Group 100 repeats group 1 from its
            // seatbelt step onward, together with group 1's mode 2 lines. Some labels here, such
            // as Walk_Around, Capt_Actions and Standby, do not appear in FlowAndChecklistActions.
            // Every line but the last ends in a newline, which the line-deleting replacements
            // below depend on.
            string flowConfig =
                "type;BOEING;;\n" +
                "user;;;\n" +

                "1;1;GSX_Menu;HIDE\n" +
                "1;1;Jetway_Connect;MSFS\n" +
                "1;1;Wipers;OFF\n" +
                "1;1;Gear;DOWN\n" +
                "1;1;Spoilers;OFF\n" +
                "1;1;Throttles;IDLE\n" +
                "1;1;Engine_Master_1;OFF\n" +
                "1;1;Engine_Master_2;OFF\n" +
                "1;1;Parking_Brake;ON\n" +
                "1;1;Weather_Radar;OFF\n" +
                "1;1;Batteries;ON\n" +
                "1;1;Instrument_Brightness;HIGH\n" +
                "1;1;Dome_Lights;SET\n" +
                "1;1;Ground_Power_Unit;ON\n" +
                "1;1;Nav_Lights;ONE\n" +
                "1;1;Fire_Test;TEST\n" +
                "1;1;Lights_Test;TEST\n" +
                "1;1;Oxygen_Test;TEST\n" +
                "1;1;ADIRS_Selectors;NAV\n" +
                "1;1;Seatbelt_Signs;ON\n" +
                "1;1;Smoking_Signs;AUTO\n" +
                "1;1;Hydraulic_Panel;OFF\n" +
                "1;1;M_C_D_U;INIT_A\n" +
                "1;1;Walk_Around;LONG\n" +
                "1;1;Boarding_Music;START\n" +
                "1;1;Boarding;MSFS\n" +
                "1;1;Auto_Throttle;ARMED\n" +
                "1;1;Pitch_Trim;ON\n" +
                "1;1;Yaw_Damper;ON\n" +
                "1;1;Galley_Power;ON\n" +
                "1;1;Fuel_Pumps;OFF\n" + 
                "1;1;Window_Heat;ON\n" + 
                "1;1;Probe_Heat;ON\n" +
                "1;1;Emergency_Exit;ARM\n" +
                "1;1;Packs;ON\n" +
                "1;1;Flight_Directors;ON\n" + 
                "1;1;Airspeed;SET\n" +
                "1;1;Heading;SET\n" +
                "1;1;Altitude;SET\n" +
                "1;1;EFIS_Mode;ARC\n" +
                "1;1;EFIS_Range;30\n" + 
                "1;1;Landing_Elevation;SET\n" +
                "1;1;Anti_Skid;ON\n" +
                "1;1;Tcas_Test;TEST\n" +
                "1;1;Rudder_Trim;RESET\n" +
                "1;1;Altimeters;SET\n" + 
                "1;1;M_C_D_U;INIT_B\n" +
                "1;1;Departure_Briefing;READBACK\n" +
                "1;1;Wait_For_System;SEATBELT_ON\n" +
                "1;1;Wait_For_Checklist;ASK\n" + 
                "1;1;Capt_Actions;IFR CLEARANCE\n" +

                "1;2;Cockpit_Preparation;COMPLETED\n" +
                "1;2;Fuel;READBACK\n" +
                "1;2;Seatbelt_Signs;ON\n" +
                "1;2;ADIRS_Selectors;NAV\n" +
                "1;2;Altimeters;READBACK\n" +
                "1;2;F_M_G_S;SET\n" +

                "2;1;Jetway_Disconnect;MSFS\n" +
                "2;1;Boarding_Music;STOP\n" +
                "2;1;Loadsheet;CONFIRM\n" +
                "2;1;Safety_Message;PLAY\n" +
                "2;1;ECAM_Page;APU\n" +
                "2;1;A_P_U;ON\n" +
                "2;1;A_P_U_Bleed;ON\n" +
                "2;1;Ground_Power_Unit;OFF\n" +
                "2;1;Ground_Power_Unit;DISCONNECTED\n" +
                "2;1;Fuel_Pumps;ON\n" +
                "2;1;Hydraulic_Panel;ENG_ON\n" +
                "2;1;Beacon_Lights;ON\n" +
                "2;1;Throttles;IDLE\n" +
                "2;1;Parking_Brake;ON\n" + 
                "2;1;TCAS_Mode;TA_RA\n" +
                "2;1;M_C_D_U_Page;TO_APPR\n" +
                "2;1;Capt_Actions;TAXI CLEARANCE\n" +
                "2;1;Capt_Actions;START ACARS\n" +
                "2;1;GSX_Menu;UNHIDE\n" +
                "2;1;Pushback;GSX\n" +

                "2;2;Doors;CLOSED\n" +
                "2;2;Beacon_Lights;ON\n" +
                "2;2;Parking_Brake;ON\n" +

                "3;1;A_P_U_Bleed;ON\n" +
                "3;1;Ignition_Selector;B\n" +
                "3;1;Standby;5\n" +
                "3;1;Engine_2_Starter;START\n" +
                "3;1;Engine_Master_2;ON\n" +
                "3;1;Standby;30\n" +
                "3;1;Engine_1_Starter;START\n" +
                "3;1;Engine_Master_1;ON\n" +
                "3;1;Standby;30\n" +

                "4;1;GSX_Menu;HIDE\n" + 
                "4;1;Confirm_Engine_Start;MSFS\n" + 
                "4;1;Ignition_Selector;CONT\n" +
                "4;1;A_P_U;OFF\n" +
                "4;1;A_P_U_Bleed;OFF\n" +
                "4;1;Wing_Anti_Ice;SET\n" +
                "4;1;Engine_Anti_Ice;SET\n" +
                "4;1;Nose_Lights;TAXI\n" +
                "4;1;VNAV;ON\n" +
                "4;1;Spoilers;ARMED\n" +
                "4;1;Rudder_Trim;RESET\n" +
                "4;1;Flaps;SET\n" +
                "4;1;Dome_Lights;OFF\n" +
                "4;1;ECAM_Page;PRESS\n" + 
                "4;1;Capt;SET TRIM\n" +
                "4;1;Capt;GET TAXI CLEARANCE\n" +

                "4;2;Trim;SET\n" + 
                "4;2;Spoilers;ARMED\n" +
                "4;2;Flaps;SET\n" + 
                "4;2;ECAM_Status;CHECKED\n" +
                "4;2;Anti_Ice;SET\n" + 

                "5;1;Auto_Brakes;MAX\n" + 
                "5;1;Weather_Radar;ONE\n" +
                "5;1;Flaps;SET\n" +
                "5;1;ECAM_Page;FCTL\n" +

                "5;2;Flight_Control_Test;CHECKED\n" +
                "5;2;Briefing;COMPLETED\n" +
                "5;2;Flaps;SET\n" +

                "6;1;Packs;SET\n" +
                "6;1;Strobe_Lights;AUTO\n" +
                "6;1;Landing_Lights;ON\n" +
                "6;1;Nose_Lights;TO\n" +
                "6;1;Takeoff_Config_Test;TEST\n" +

                "6;2;Takeoff_Config_Test;CHECKED\n" +
                "6;2;Transponder;SET\n" + 
                "6;2;Cabin_Crew;NOTIFIED\n" +
                "6;2;Packs;SET\n" +

                "7;1;Packs;ON\n" +
                "7;1;Ignition_Selector;OFF\n" +
                "7;1;Nose_Lights;TAXI\n" +
                "7;1;EFIS_Range;60\n" +
                "7;1;Gear;OFF\n" +
                "7;1;Spoilers;DISARM\n" +
                "7;1;ECAM_Page;ENG\n" + 

                "8;1;M_C_D_U;APPR\n" +
                "8;1;Auto_Brakes;SET\n" + 
                "8;1;Seatbelt_Signs;ON\n" +
                "8;1;Approach_Briefing;READBACK\n" + 

                "9;1;Ignition_Selector;CONT\n" +
                "9;1;Minimums;SET\n" + 
                "9;1;Altimeters;SET\n" + 
                "9;1;EFIS_Mode;ROSE\n" +
                "9;1;EFIS_Range;20\n" + 
                "9;1;ECAM_Status;PRESS\n" +

                "9;2;Seatbelt_Signs;ON\n" + 
                "9;2;Briefing;COMPLETED\n" +
                "9;2;ECAM_Status;CHECKED\n" +
                "9;2;Altimeters;READBACK\n" +
                "9;2;Minimums;READBACK\n" +

                "9;1;Ignition_Selector;SET\n" +
                "9;1;Landing_Elevation;SET\n" +

                "10;1;Missed_Altitude;SET\n" + 
                "10;1;Anti_Skid;ON\n" +
                "10;1;Spoilers;ARMED\n" +

                "10;2;Gear;DOWN\n" +
                "10;2;Auto_Brakes;SET\n" + 
                "10;2;Anti_Skid;CHECKED\n" +
                "10;2;Flaps;SET\n" + 
                "10;2;Spoilers;ARMED\n" + 

                "11;1;Landing_Lights;OFF\n" +
                "11;1;Nose_Lights;TAXI\n" +
                "11;1;Strobe_Lights;OFF\n" +
                "11;1;Engine_Anti_Ice;OFF\n" +
                "11;1;Wing_Anti_Ice;OFF\n" +
                "11;1;Ignition_Selector;OFF\n" +
                "11;1;Flaps;UP\n" +
                "11;1;TCAS_Mode;STBY\n" +
                "11;1;Weather_Radar;OFF\n" +
                "11;1;Spoilers;OFF\n" +
                "11;1;A_P_U;ON\n" + 

                "12;1;Parking_Brake;ON\n" +
                "12;1;A_P_U_Generator;ON\n" +
                "12;1;A_P_U_Bleed;ON\n" +
                "12;1;Engine_Master_1;OFF\n" +
                "12;1;Engine_Master_2;OFF\n" +
                "12;1;Wait_For_System;ENG_OFF\n" + 
                "12;1;Standby;5\n" + 
                "12;1;Jetway_Connect;MSFS\n" +
                "12;1;Dome_Lights;SET\n" + 
                "12;1;Window_Heat;OFF\n" + 
                "12;1;Probe_Heat;OFF\n" +
                "12;1;Beacon_Lights;OFF\n" +
                "12;1;Wing_Lights;OFF\n" +
                "12;1;Nose_Lights;OFF\n" +
                "12;1;Nav_Lights;ONE\n" +
                "12;1;Fuel_Pumps;OFF\n" + 
                "12;1;Seatbelt_Signs;OFF\n" +
                "12;1;TCAS_Mode;STBY\n" + 
                "12;1;Wait_For_System;SEATBELT_OFF\n" +
                "12;1;Deboarding;MSFS\n" +
                "12;1;Capt_Actions;SET XPNDR\n" +

                "12;2;A_P_U_Bleed;SET\n" +
                "12;2;Engines;OFF\n" +
                "12;2;Lights;SET\n" + 
                "12;2;Fuel_Pumps;OFF\n" +
                "12;2;Window_Heat;OFF\n" +
                "12;2;Probe_Heat;OFF\n" + 
                "12;2;Parking_Brake;ON\n" + 

                "13;2;Takeoff_Runway;CHECKED\n" + 
                "13;2;Flaps;SET\n" + 
                "13;2;Takeoff_Speeds;READBACK\n" + 
                "13;2;Altitude;READBACK\n" +


                "100;1;Seatbelt_Signs;ON\n" +
                "100;1;M_C_D_U;INIT_A\n" +
                "100;1;Walk_Around;LONG\n" +
                "100;1;Boarding_Music;START\n" +
                "100;1;Boarding;MSFS\n" +
                "100;1;Auto_Throttle;ARMED\n" +
                "100;1;Pitch_Trim;ON\n" +
                "100;1;Yaw_Damper;ON\n" +
                "100;1;Galley_Power;ON\n" +
                "100;1;Fuel_Pumps;OFF\n" +
                "100;1;Window_Heat;ON\n" +
                "100;1;Probe_Heat;ON\n" +
                "100;1;Emergency_Exit;ARM\n" +
                "100;1;Packs;ON\n" +
                "100;1;EFIS_Mode;ARC\n" +
                "100;1;EFIS_Range;30\n" +
                "100;1;Landing_Elevation;SET\n" +
                "100;1;Anti_Skid;ON\n" +
                "100;1;Tcas_Test;TEST\n" +
                "100;1;Rudder_Trim;RESET\n" +
                "100;1;Altimeters;SET\n" +
                "100;1;Flight_Directors;ON\n" +
                "100;1;Airspeed;SET\n" +
                "100;1;Heading;SET\n" +
                "100;1;Altitude;SET\n" +
                "100;1;M_C_D_U;INIT_B\n" +
                "100;1;Departure_Briefing;READBACK\n" +
                "100;1;Wait_For_System;SEATBELT_ON\n" +
                "100;1;Wait_For_Checklist;ASK\n" +
                "100;1;Capt_Actions;IFR CLEARANCE\n" +

                "100;2;Cockpit_Preparation;COMPLETED\n" +
                "100;2;Fuel;READBACK\n" +
                "100;2;Seatbelt_Signs;ON\n" +
                "100;2;ADIRS_Selectors;NAV\n" +
                "100;2;Altimeters;READBACK\n" +
                "100;2;F_M_G_S;SET";

            // Realistic crew coordination swaps selected first officer steps for Capt_Actions
            // lines that name the task instead. String.Replace changes every match anywhere in the
            // text, including matches inside a longer line whose leading number ends in the same
            // digits. Each pattern must therefore be checked against all groups before it is
            // changed.
            if (useRealisticCrewCoordination)
            {
                // The group 1 and group 100 copies are replaced separately because their leading
                // numbers differ.
                flowConfig = flowConfig.Replace("1;1;Walk_Around;LONG", "1;1;Capt_Actions;WALK AROUND");
                flowConfig = flowConfig.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN");

                flowConfig = flowConfig.Replace("100;1;Walk_Around;LONG", "100;1;Capt_Actions;WALK AROUND");
                flowConfig = flowConfig.Replace("100;1;Seatbelt_Signs;ON", "100;1;Capt_Actions;SEATBELT SIGN");

                // Group 2 steps handed to the captain: beacon, throttles and parking brake.
                flowConfig = flowConfig.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS");
                flowConfig = flowConfig.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES");
                flowConfig = flowConfig.Replace("\n2;1;Parking_Brake;ON", "\n2;1;Capt_Actions;PARKING BRAKE");

                // Group 4 steps handed over: both anti-ice steps, the taxi nose light, APU
                // shutdown and APU bleed off.
                flowConfig = flowConfig.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                flowConfig = flowConfig.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                flowConfig = flowConfig.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHT TAXI");
                flowConfig = flowConfig.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                flowConfig = flowConfig.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");

                // Group 6 light changes go to the captain, and so do the group 11 light changes
                // and spoilers off.
                flowConfig = flowConfig.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                flowConfig = flowConfig.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHT TO");

                flowConfig = flowConfig.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                flowConfig = flowConfig.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                flowConfig = flowConfig.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHTS TAXI");
                flowConfig = flowConfig.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");

                // Group 12 steps handed over: parking brake, both engine masters, beacon, wing and
                // nose lights, and the seatbelt sign.
                flowConfig = flowConfig.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                flowConfig = flowConfig.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                flowConfig = flowConfig.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                flowConfig = flowConfig.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                flowConfig = flowConfig.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                flowConfig = flowConfig.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                flowConfig = flowConfig.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            // Declining briefings deletes the group 1 and group 100 departure and group 8
            // approach briefing lines. The patterns include the trailing newline, so no blank
            // line is left.
            if (!useBriefings)
            {
                flowConfig = flowConfig.Replace("1;1;Departure_Briefing;READBACK\n", "");
                flowConfig = flowConfig.Replace("100;1;Departure_Briefing;READBACK\n", "");
                flowConfig = flowConfig.Replace("8;1;Approach_Briefing;READBACK\n", "");
            }

            // Declining music and the safety message deletes the music start lines in groups 1 and
            // 100 and the stop and play lines in group 2, each with its newline.
            if (!useBoardingMusicAndSafetyMsg)
            {
                flowConfig = flowConfig.Replace("1;1;Boarding_Music;START\n", "");
                flowConfig = flowConfig.Replace("100;1;Boarding_Music;START\n", "");

                flowConfig = flowConfig.Replace("2;1;Safety_Message;PLAY\n", "");
                flowConfig = flowConfig.Replace("2;1;Boarding_Music;STOP\n", "");
            }

            // With ground services, useGsx chooses between retagging the MSFS
            // service lines with the alternate tag and deleting the menu and pushback lines.
            // Without ground services, every service line is deleted.
            if (useGroundServices)
            {
                if (useGsx)
                {
                    // Retagging keeps each line in place and changes only its last field, so these
                    // patterns carry no newline.
                    flowConfig = flowConfig.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    flowConfig = flowConfig.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    flowConfig = flowConfig.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    flowConfig = flowConfig.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    flowConfig = flowConfig.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    flowConfig = flowConfig.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    flowConfig = flowConfig.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    flowConfig = flowConfig.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // When hideGsxMenu is true, only the group 2 UNHIDE line is removed and the
                    // HIDE lines stay. Otherwise both HIDE lines are removed and the UNHIDE line
                    // stays.
                    if (hideGsxMenu)
                        flowConfig = flowConfig.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    else
                    {
                        flowConfig = flowConfig.Replace("1;1;GSX_Menu;HIDE\n", "");
                        flowConfig = flowConfig.Replace("4;1;GSX_Menu;HIDE\n", "");
                    }
                }
                else
                {
                    // Ground services through MSFS only: the menu lines and the Pushback line are
                    // deleted, while the MSFS-tagged service lines stay as written.
                    flowConfig = flowConfig.Replace("1;1;GSX_Menu;HIDE\n", "");
                    flowConfig = flowConfig.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    flowConfig = flowConfig.Replace("2;1;Pushback;GSX\n", "");
                    flowConfig = flowConfig.Replace("4;1;GSX_Menu;HIDE\n", "");
                }
            }
            else
            {
                // No ground services: all menu, jetway, boarding, deboarding, pushback and
                // engine-start confirmation lines are deleted, each with its newline.
                flowConfig = flowConfig.Replace("1;1;GSX_Menu;HIDE\n", "");
                flowConfig = flowConfig.Replace("1;1;Jetway_Connect;MSFS\n", "");
                flowConfig = flowConfig.Replace("1;1;Catering;MSFS\n", "");
                flowConfig = flowConfig.Replace("1;1;Boarding;MSFS\n", "");
                flowConfig = flowConfig.Replace("100;1;Boarding;MSFS\n", "");
                flowConfig = flowConfig.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                flowConfig = flowConfig.Replace("2;1;Pushback;GSX\n", "");
                flowConfig = flowConfig.Replace("4;1;GSX_Menu;HIDE\n", "");
                flowConfig = flowConfig.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
                flowConfig = flowConfig.Replace("12;1;Jetway_Connect;MSFS\n", "");
                flowConfig = flowConfig.Replace("12;1;Deboarding;MSFS\n", "");
            }

            // The result is the edited template. Nothing is written to disk or shown to the user
            // here.
            return flowConfig;
        }
    }
}
