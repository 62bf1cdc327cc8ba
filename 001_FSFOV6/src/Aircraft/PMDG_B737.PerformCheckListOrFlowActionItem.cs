/*
 * Turns one checklist or flow item, given as a system name and a wanted value, into reads and
 * commands for the add-on 737 cockpit through FSUIPC. The single entry point switches first on the
 * system and then on the value. With flowChk 2 it only reads local variables and, when the cockpit
 * already matches, raises the shared CheckListAndFlows._isCheckListItemSet flag. With flowChk 1 it
 * moves switches, pushes buttons, types into the CDU or HGS, or sends simulator controls. Some
 * items read flight-plan data, user settings, weather and aircraft state from FlightPlan,
 * UsersConfigs, FsuipcMgt and MainWindow to choose what to set, and the long sequences call
 * WaitForAction, play spoken prompts or hand off to ground and crew helpers.
 */
using System;
using System.Threading.Tasks;
using FSFO_V6.Classes;
using static FSFO_V6.Classes.Controls_Actions;
using static FSFO_V6.Classes.Ground_Actions;

namespace FSFO_V6.Aircraft
{
    internal partial class PMDG_B737
    {
        // set/confirm switch \ system setting
        static public async Task PerformCheckListOrFlowActionItem(string system, string value, int flowChk)
        {
            // flowChk picks the mode: 2 confirms and 1 performs. For most systems any other number
            // does nothing, but some cases below act on every value except 2. This method only
            // ever sets CheckListAndFlows._isCheckListItemSet to true and never clears it, so the
            // caller has to reset the flag before a check and read it afterwards. A system or
            // value string that matches no case reaches the end of the method without touching the
            // cockpit or the flag. Matching is exact and case-sensitive, so "on" is not "ON".
            switch (system)
            {
                // Each system follows the same shape: an inner switch on value, a check branch
                // guarded by flowChk == 2 that returns early on success, then a perform branch
                // guarded by flowChk == 1, and a return after each case.
                case "BATTERY":
                    switch (value)
                    {
                        case "OFF":
                            // The check reads switch_01_73X, where 0 means OFF. If it reads
                            // anything other than 0, the code falls through to the flowChk == 1
                            // test, which is false in check mode, so the flag stays down.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_01_73X") == 0) // 0 = OFF, 1 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The flow opens the guard on switch_02_73X before it commands
                                // switch_01_73X. No read precedes these calls, so the commands are
                                // sent even when the battery already reads OFF.
                                PMDG.ToggleSwitch("switch_02_73X", 100, 201, 500); // open guard
                                PMDG.ToggleSwitch("switch_01_73X", 0, 101, 1000);
                            }
                            return;
                        case "ON":
                            // Any reading above zero counts as ON, so the check passes for 1 and
                            // for any other positive value.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_01_73X") > 0) // 0 = OFF, 1 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The ON flow also starts by setting switch_02_73X to 100, the
                                // same first step as in OFF.
                                PMDG.ToggleSwitch("switch_02_73X", 100, 201, 500); // open guard
                                PMDG.ToggleSwitch("switch_01_73X", 100, 101, 1000);
                            }
                            return;
                    }
                    return;

                // EXTERNAL_POWER falls through to GROUND_POWER_UNIT, so both names run one body
                // and use the same hose and light variables.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED passes only when both the D and the S hose variables read 0.
                            // Either hose still reading above 0 fails the check.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("GPU_D_Hose_NGXu") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("GPU_S_Hose_NGXu") == 0) // 0 = Disconnected, 2 = Connected
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            // The flow runs only while at least one hose still reads above 0. A
                            // call after removal sends nothing and skips the 30-second wait.
                            if (flowChk == 1 && (FSUIPC.FSUIPCConnection.ReadLVar("GPU_D_Hose_NGXu") > 0 || FSUIPC.FSUIPCConnection.ReadLVar("GPU_S_Hose_NGXu") > 0))
                            {
                                // These four pushes run in a fixed order, each with its own
                                // trailing value. The 62301, 61601, 61201 opening also begins the
                                // GPU connect path below and both CHOCKS sequences, so a change to
                                // one of these ids may be needed in those places too.
                                PMDG.SinglePushSwitch(62301, 2000);
                                PMDG.SinglePushSwitch(61601, 750);
                                PMDG.SinglePushSwitch(61201, 750);
                                PMDG.SinglePushSwitch(60701, 750);
                                // wait for the GPU to disconnect
                                PMDG_B737.WaitForAction(30, "secs for GPU to disconnect", 2);
                            }
                            return;
                        case "OFF":
                            // OFF and ON are judged by the ground-power connected light variable,
                            // not by a switch position.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("7X7X_Ground_Power_Light_Connected") == 0) // 0 = OFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The OFF flow commands the light variable to 0 with event 1701
                                // and reads nothing first.
                                PMDG.ToggleSwitch("7X7X_Ground_Power_Light_Connected", 0, 1701, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("7X7X_Ground_Power_Light_Connected") > 0) // 1 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // switch_16_73X reading 0 selects the long path: ROTOR_BRAKE
                                // sends, a 2000 ms await, three pushes, a wait of up to 30
                                // seconds, then the 1701 push. Any other reading goes straight to
                                // the 1701 push.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("switch_16_73X") == 0)
                                {
                                    // Here the 62301 id is sent as a raw ROTOR_BRAKE control
                                    // parameter, four times with no delay between sends. The
                                    // awaited 2000 ms pause follows only after the fourth.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, 62301);
                                    }
                                    await Task.Delay(2000);
                                    PMDG.SinglePushSwitch(61601, 750);
                                    PMDG.SinglePushSwitch(61201, 750);
                                    PMDG.SinglePushSwitch(60701, 750);
                                    // WaitForAction gets 30 seconds with code 6. REMOVED uses code
                                    // 2 for its own 30-second wait, so the two paths pass
                                    // different codes.
                                    PMDG_B737.WaitForAction(30, "secs for GPU to connect", 6);
                                    PMDG.SinglePushSwitch(1701, 1000);
                                }
                                else
                                    PMDG.SinglePushSwitch(1701, 1000);
                                // The light is read again after either path. If it still reads 0,
                                // the pilot hears the spoken prompt and WaitForAction is given 360
                                // seconds with code 8. If it reads above 0, the case returns at
                                // once.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("7X7X_Ground_Power_Light_Connected") == 0) // 1 = ON
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                    PMDG_B737.WaitForAction(360, "PLEASE START APU OR GPU", 8); // 6 minute wait starting the apu, or for user intervention
                                }
                            }
                            return;
                    }
                    return;

                // The APU item uses switch_35_73X for its state and works switch_118_73X with the
                // 1180 event or repeated 11801 pushes.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            // switch_35_73X is compared with 50, not 0. OFF needs a reading below
                            // 50 and ON a reading above 50, so exactly 50 satisfies neither check.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") < 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            // The OFF flow acts only while switch_35_73X reads above 50. It then
                            // moves switch_118_73X to 0. At 50 or below, nothing is sent.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") > 50)
                            {
                                PMDG.MoveUpDownSwitch("switch_118_73X", 0, 1180, 1000);
                                return;
                            }
                            return;
                        case "ON":
                            // This check has no return of its own. With flowChk 2, the flowChk ==
                            // 1 test that follows is false, so control still reaches the return at
                            // the end of the case.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") > 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            if (flowChk == 1)
                            {
                                // If either engine combustion flag from MainWindow reads above
                                // zero, only the 11801 pushes are sent, and only while
                                // switch_35_73X is below 50. The switch_38_73X step, the spool
                                // wait, the generator pushes and the spoken prompt are all
                                // skipped.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") < 50)
                                    {
                                        // The number of 11801 pushes depends on where
                                        // switch_118_73X starts. At 0 it gets two pushes, 500 then
                                        // 1000. At 50 it gets one push. Any other reading gets no
                                        // push at all.
                                        if (FSUIPC.FSUIPCConnection.ReadLVar("switch_118_73X") == 0)
                                        {
                                            PMDG.SinglePushSwitch(11801, 500);
                                            PMDG.SinglePushSwitch(11801, 1000);
                                        }
                                        else if (FSUIPC.FSUIPCConnection.ReadLVar("switch_118_73X") == 50)
                                        {
                                            PMDG.SinglePushSwitch(11801, 1000);
                                        }
                                    }
                                }
                                else
                                {
                                    // start the apu
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") < 50)
                                    {
                                        // switch_38_73X is set to 100 before the APU switch is
                                        // worked. It is also one of the FUEL_PUMPS switches, and
                                        // FUEL_PUMPS OFF leaves it alone while switch_35_73X reads
                                        // 50 or more.
                                        PMDG.ToggleSwitch("switch_38_73X", 100, 3801, 2000);

                                        // The same push count rule applies as in the
                                        // engine-running branch: two pushes from 0, one push from
                                        // 50, none otherwise.
                                        if (FSUIPC.FSUIPCConnection.ReadLVar("switch_118_73X") == 0)
                                        {
                                            PMDG.SinglePushSwitch(11801, 500);
                                            PMDG.SinglePushSwitch(11801, 1000);
                                        }
                                        else if (FSUIPC.FSUIPCConnection.ReadLVar("switch_118_73X") == 50)
                                        {
                                            PMDG.SinglePushSwitch(11801, 1000);
                                        }

                                        // loop to wait for the apu to start
                                        PMDG_B737.WaitForAction(120, "secs for APU to SPOOL", 9);

                                        // After the spool wait, switch_25_73X is read. Above 0
                                        // leads to the same 2801 and 2901 pushes as
                                        // A_P_U_GENERATOR ON. Otherwise the pilot is asked to
                                        // check the APU and gets up to 240 more seconds with code
                                        // 9.
                                        if (FSUIPC.FSUIPCConnection.ReadLVar("switch_25_73X") > 0)
                                        {
                                            PMDG.SinglePushSwitch(2801, 1000);
                                            PMDG.SinglePushSwitch(2901, 1000);
                                            return;
                                        }
                                        else
                                        {
                                            await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                            PMDG_B737.WaitForAction(240, "Start APU before proceeding", 9); // wait 4 mins to allow user to check apu start
                                        }
                                    }
                                }
                            }
                            return;
                    }
                    return;

                // The generator item never reads a switch in check mode.
                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            // The check passes for OFF and for ON without reading any variable.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // OFF pushes the 2802 and 2902 pair, while ON uses 2801 and 2901.
                                // No state is read before pushing.
                                PMDG.SinglePushSwitch(2802, 1000);
                                PMDG.SinglePushSwitch(2902, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            // The ON flow pushes only while switch_25_73X reads above 0, the same
                            // condition the A_P_U ON path uses after spool-up. Otherwise nothing
                            // is sent and nothing is said.
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_25_73X") > 0)
                            {
                                PMDG.SinglePushSwitch(2801, 1000);
                                PMDG.SinglePushSwitch(2901, 1000);
                            }
                            return;
                    }
                    return;

                case "GENERATORS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both switch_27_73X and switch_30_73X at 0, and ON needs
                            // both above 0. A split state, one on and one off, fails both checks.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_27_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_30_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The flow sets both generator switches regardless of their
                                // current state. The 0 and 100 targets are the same positions the
                                // checks read back.
                                PMDG.ToggleSwitch("switch_27_73X", 0, 2701, 1000);
                                PMDG.ToggleSwitch("switch_30_73X", 0, 3001, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_27_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_30_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // ON moves switch_27_73X first and switch_30_73X second, each with
                                // a trailing 1000.
                                PMDG.ToggleSwitch("switch_27_73X", 100, 2701, 1000);
                                PMDG.ToggleSwitch("switch_30_73X", 100, 3001, 1000);
                            }
                            return;
                    }
                    return;

                case "YAW_DAMPER":
                    switch (value)
                    {
                        case "OFF":
                            // The same two-state pattern is used for many single switches below: 0
                            // is checked exactly for OFF, any positive reading passes ON, and the
                            // flow toggles to 0 or 100.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_63_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The value passed to ToggleSwitch, 0 or 100, is the position the
                                // matching check reads from switch_63_73X.
                                PMDG.ToggleSwitch("switch_63_73X", 0, 6301, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_63_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_63_73X", 100, 6301, 1000);
                            }
                            return;
                    }
                    return;

                // Both IRS selectors use four detents, 0, 10, 20 and 30, and every value checks
                // and sets the two selectors together.
                case "IRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            // Both selectors must sit on the same detent for any check to pass.
                            // For example, switch_255_73X at 20 with switch_256_73X at 10
                            // satisfies none of OFF, ALIGN, NAV or ATT.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_255_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_256_73X") == 0) // 0 = OFF, 10 = ALIGN, 20 = NAV, 30 = ATT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // RotateLeftRightSwitch receives the detent value directly, on the
                                // same 0 to 30 scale the checks compare with.
                                PMDG.RotateLeftRightSwitch("switch_255_73X", 0, 2550, 1000);
                                PMDG.RotateLeftRightSwitch("switch_256_73X", 0, 2560, 1000);
                            }
                            return;
                        case "ALIGN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_255_73X") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("switch_256_73X") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // ALIGN writes 10 to both selectors. F_M_C POS_INIT later waits up
                                // to 600 seconds while neither selector reads 20, so a flow that
                                // leaves them in ALIGN reaches that wait.
                                PMDG.RotateLeftRightSwitch("switch_255_73X", 10, 2550, 1000);
                                PMDG.RotateLeftRightSwitch("switch_256_73X", 10, 2560, 1000);
                            }
                            return;
                        case "NAV":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_255_73X") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("switch_256_73X") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // NAV writes 20 to both selectors, which is the reading POS_INIT
                                // looks for before it types into the CDU.
                                PMDG.RotateLeftRightSwitch("switch_255_73X", 20, 2550, 1000);
                                PMDG.RotateLeftRightSwitch("switch_256_73X", 20, 2560, 1000);
                            }
                            return;
                        case "ATT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_255_73X") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("switch_256_73X") == 30)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_255_73X", 30, 2550, 1000);
                                PMDG.RotateLeftRightSwitch("switch_256_73X", 30, 2560, 1000);
                            }
                            return;
                    }
                    return;

                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF requires five switches at 0: 37, 45, 46, 39 and 40. It
                                // leaves switch_38_73X out, matching the flow below, which may
                                // leave that switch on.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("switch_37_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_45_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_46_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_39_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_40_73X") == 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The pumps are switched in the order 37, 38, 45, 46, 39, 40. The
                                // last one gets a trailing 1000 and the others 500.
                                PMDG.ToggleSwitch("switch_37_73X", 0, 3701, 500);
                                // switch_38_73X is turned off only while switch_35_73X reads below
                                // 50. At 50 or above it is left as it is. switch_35_73X is the
                                // reading the A_P_U case uses for its OFF and ON checks.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("switch_35_73X") < 50)
                                    PMDG.ToggleSwitch("switch_38_73X", 0, 3801, 500);
                                PMDG.ToggleSwitch("switch_45_73X", 0, 4501, 500);
                                PMDG.ToggleSwitch("switch_46_73X", 0, 4601, 500);
                                PMDG.ToggleSwitch("switch_39_73X", 0, 3901, 500);
                                PMDG.ToggleSwitch("switch_40_73X", 0, 4001, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON passes on switch_37, 38, 39 and 40 alone. The centre pumps
                                // switch_45 and switch_46 are not required, because the flow may
                                // set them off when the centre tank holds 1000 lbs or less.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("switch_37_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_38_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_39_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_40_73X") > 0)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // RefreshData is called before FuelTanks is read, so the centre
                                // tank weight used below comes from a current read and not from an
                                // earlier one.
                                FSUIPC.PayloadServices payload = FSUIPC.FSUIPCConnection.PayloadServices;
                                payload.RefreshData();
                                // The centre tank weight decides the centre pumps. Above 1000 lbs,
                                // for example 4500, switch_45 and switch_46 go to 100. At 1000 lbs
                                // or less, for example exactly 1000 or an empty tank, they go to
                                // 0.
                                double centreTankLbs = payload.FuelTanks[FSUIPC.FSFuelTanks.Centre_Main].WeightLbs;
                                PMDG.ToggleSwitch("switch_37_73X", 100, 3701, 500);
                                PMDG.ToggleSwitch("switch_38_73X", 100, 3801, 500);
                                // centre tank pumps only when the centre tank holds fuel
                                if (centreTankLbs > 1000)
                                {
                                    PMDG.ToggleSwitch("switch_45_73X", 100, 4501, 500);
                                    PMDG.ToggleSwitch("switch_46_73X", 100, 4601, 500);
                                }
                                else
                                {
                                    // The centre pumps are set to 0 explicitly, not left alone. A
                                    // centre pump left on by an earlier flow is therefore turned
                                    // off when the tank is light.
                                    PMDG.ToggleSwitch("switch_45_73X", 0, 4501, 500);
                                    PMDG.ToggleSwitch("switch_46_73X", 0, 4601, 500);
                                }
                                PMDG.ToggleSwitch("switch_39_73X", 100, 3901, 500);
                                PMDG.ToggleSwitch("switch_40_73X", 100, 4001, 1000);
                            }
                            return;
                    }
                    return;

                case "GALLEY_POWER":
                    switch (value)
                    {
                        case "OFF":
                            // OFF checks switch_887_73X at 0 and ON accepts any positive reading.
                            // The flows use event 88701.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_887_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_887_73X", 0, 88701, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_887_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_887_73X", 100, 88701, 1000);
                            }
                            return;
                    }
                    return;

                case "EQUIPMENT_COOLING":
                    switch (value)
                    {
                        case "NORM":
                            // NORM needs switch_96_73X and switch_97_73X both at 0, and ALTN needs
                            // both above 0. Any mixed state fails both checks.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_96_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_97_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // NORM sets both switches to 0 and ALTN sets both to 100, in the
                                // order 96 then 97.
                                PMDG.ToggleSwitch("switch_96_73X", 0, 9601, 1000);
                                PMDG.ToggleSwitch("switch_97_73X", 0, 9701, 1000);
                            }
                            return;
                        case "ALTN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_96_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_97_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_96_73X", 100, 9601, 1000);
                                PMDG.ToggleSwitch("switch_97_73X", 100, 9701, 1000);
                            }
                            return;
                    }
                    return;

                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "OFF":
                            // The three positions, 0, 50 and 100, are compared exactly. A reading
                            // between them fails all three checks.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_100_73X") == 0) // 0 = OFF, 50 = ARM, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_101_73X", 100, 10101, 1000); // open guard
                                // OFF and ON use MoveUpDownSwitch with event 1000 and a trailing
                                // 1000. The two branches differ only in the target, 0 or 100.
                                PMDG.MoveUpDownSwitch("switch_100_73X", 0, 1000, 1000);
                            }
                            return;
                        case "ARM":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_100_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_101_73X", 100, 10101, 1000);
                                PMDG.ToggleSwitch("switch_101_73X", 0, 10101, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_100_73X") == 100)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_101_73X", 100, 10101, 1000);
                                PMDG.MoveUpDownSwitch("switch_100_73X", 100, 1000, 1000);
                            }
                            return;
                    }
                    return;

                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            // The seatbelt selector is checked and moved on the exact values 0, 50
                            // and 100 through MoveUpDownSwitch with event 1040. No flow reads the
                            // switch before moving it.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_104_73X") == 0) // 0 = OFF, 50 = AUTO, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // OFF moves the selector to 0.
                                PMDG.MoveUpDownSwitch("switch_104_73X", 0, 1040, 1000);
                            }
                            return;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_104_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_104_73X", 50, 1040, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_104_73X") == 100)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_104_73X", 100, 1040, 1000);
                            }
                            return;
                    }
                    return;

                case "IGNITION_SELECTOR":
                    switch (value)
                    {
                        case "IGN_L":
                            // The ignition selector checks and sets the exact positions 0, 50 and
                            // 100 with event 1200.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_120_73X") == 0) // 0 = IGN L, 50 = BOTH, 100 = IGN R
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_120_73X", 0, 1200, 1000);
                            }
                            return;
                        case "BOTH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_120_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_120_73X", 50, 1200, 1000);
                            }
                            return;
                        case "IGN_R":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_120_73X") == 100)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_120_73X", 100, 1200, 1000);
                            }
                            return;
                        case "SET":
                            // The SET check passes without reading the selector.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // RandomNbrGenerated(1, 4) picks the side. Results 1, 2 and 3 map
                                // to 0, 50 and 100. Any other result leaves the selector where it
                                // was.
                                int ignitionSide = Utility.RandomNbrGenerated(1, 4);
                                if (ignitionSide == 1)
                                    PMDG.RotateLeftRightSwitch("switch_120_73X", 0, 1200, 1000);
                                else if (ignitionSide == 2)
                                    PMDG.RotateLeftRightSwitch("switch_120_73X", 50, 1200, 1000);
                                else if (ignitionSide == 3)
                                    PMDG.RotateLeftRightSwitch("switch_120_73X", 100, 1200, 1000);
                            }
                            return;
                    }
                    return;

                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            // All four heat switches, 135, 136, 138 and 139, must agree: all at 0
                            // for OFF, all above 0 for ON.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_135_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_136_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_138_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_139_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The four switches are moved in numeric order. Only the last one
                                // gets a trailing 1000.
                                PMDG.ToggleSwitch("switch_135_73X", 0, 13501, 500);
                                PMDG.ToggleSwitch("switch_136_73X", 0, 13601, 500);
                                PMDG.ToggleSwitch("switch_138_73X", 0, 13801, 500);
                                PMDG.ToggleSwitch("switch_139_73X", 0, 13901, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_135_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_136_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_138_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_139_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_135_73X", 100, 13501, 500);
                                PMDG.ToggleSwitch("switch_136_73X", 100, 13601, 500);
                                PMDG.ToggleSwitch("switch_138_73X", 100, 13801, 500);
                                PMDG.ToggleSwitch("switch_139_73X", 100, 13901, 1000);
                            }
                            return;
                    }
                    return;

                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            // Both probe heat switches, 140 and 141, must agree for either check
                            // to pass.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_140_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_141_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // OFF sets switch_140_73X and then switch_141_73X to 0. ON sets
                                // them to 100 in the same order.
                                PMDG.ToggleSwitch("switch_140_73X", 0, 14001, 500);
                                PMDG.ToggleSwitch("switch_141_73X", 0, 14101, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_140_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_141_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_140_73X", 100, 14001, 500);
                                PMDG.ToggleSwitch("switch_141_73X", 100, 14101, 1000);
                            }
                            return;
                    }
                    return;

                case "HYDRAULIC_PUMPS":
                    switch (value)
                    {
                        case "A_OFF":
                            // The A pair is switch_165_73X and switch_167_73X, and the B pair is
                            // switch_166_73X and switch_168_73X. Every value in this case works on
                            // one pair or on both.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_165_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_167_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_165_73X", 0, 16501, 500);
                                PMDG.ToggleSwitch("switch_167_73X", 0, 16701, 1000);
                            }
                            return;
                        case "B_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_166_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_168_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The B switches are worked in the order 168 then 166. The B_ON,
                                // OFF, ON and ELEC_OFF flows keep that order.
                                PMDG.ToggleSwitch("switch_168_73X", 0, 16801, 500);
                                PMDG.ToggleSwitch("switch_166_73X", 0, 16601, 1000);
                            }
                            return;
                        case "A_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_165_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_167_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_165_73X", 100, 16501, 500);
                                PMDG.ToggleSwitch("switch_167_73X", 100, 16701, 1000);
                            }
                            return;
                        case "B_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_166_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_168_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_168_73X", 100, 16801, 500);
                                PMDG.ToggleSwitch("switch_166_73X", 100, 16601, 1000);
                            }
                            return;
                        case "OFF":
                            // OFF and ON need all four switches to agree. A_OFF or B_OFF alone
                            // passes only for its own pair.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_165_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_167_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_168_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_166_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_165_73X", 0, 16501, 500);
                                PMDG.ToggleSwitch("switch_167_73X", 0, 16701, 500);
                                PMDG.ToggleSwitch("switch_168_73X", 0, 16801, 500);
                                PMDG.ToggleSwitch("switch_166_73X", 0, 16601, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_165_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_167_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_168_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_166_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_165_73X", 100, 16501, 500);
                                PMDG.ToggleSwitch("switch_167_73X", 100, 16701, 500);
                                PMDG.ToggleSwitch("switch_168_73X", 100, 16801, 500);
                                PMDG.ToggleSwitch("switch_166_73X", 100, 16601, 1000);
                            }
                            return;
                        case "ELEC_OFF":
                            // ELEC_OFF expects 165 and 166 above 0 and 167 and 168 at 0. That is a
                            // mixed state, one switch of each pair on and the other off, so it
                            // differs from both OFF and ON.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_165_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_167_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_168_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_166_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The ELEC_OFF flow sets all four switches explicitly in the order
                                // 165, 167, 168, 166, so the starting state does not matter.
                                PMDG.ToggleSwitch("switch_165_73X", 100, 16501, 500);
                                PMDG.ToggleSwitch("switch_167_73X", 0, 16701, 500);
                                PMDG.ToggleSwitch("switch_168_73X", 0, 16801, 500);
                                PMDG.ToggleSwitch("switch_166_73X", 100, 16601, 1000);
                            }
                            return;
                    }
                    return;

                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            // Both packs use the exact values 0, 50 and 100 for OFF, AUTO and
                            // HIGH. Both must match for those three checks to pass.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_200_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_201_73X") == 0) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_200_73X", 0, 2000, 1000);
                                PMDG.MoveUpDownSwitch("switch_201_73X", 0, 2010, 1000);
                            }
                            return;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_200_73X") == 50 && FSUIPC.FSUIPCConnection.ReadLVar("switch_201_73X") == 50) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_200_73X", 50, 2000, 1000);
                                PMDG.MoveUpDownSwitch("switch_201_73X", 50, 2010, 1000);
                            }
                            return;
                        case "HIGH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_200_73X") == 100 && FSUIPC.FSUIPCConnection.ReadLVar("switch_201_73X") == 100) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_200_73X", 100, 2000, 1000);
                                PMDG.MoveUpDownSwitch("switch_201_73X", 100, 2010, 1000);
                            }
                            return;
                        case "L_ON":
                            // L_ON and R_ON each check only one pack and accept any positive
                            // reading, so AUTO (50) passes. Their flows still move the pack to
                            // 100.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_200_73X") > 0) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_200_73X", 100, 2000, 1000);
                            }
                            return;
                        case "R_ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_201_73X") > 0) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_201_73X", 100, 2010, 1000);
                            }
                            return;
                        case "L_OFF":
                            // L_OFF and R_OFF check and move only their own pack, to 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_200_73X") == 0) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_200_73X", 0, 2000, 1000);
                            }
                            return;
                        case "R_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_201_73X") == 0) // 0 = OFF, 50 = AUTO, 100 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_201_73X", 0, 2010, 1000);
                            }
                            return;
                        case "SET":
                            // The SET check passes without reading either pack.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // Perf_DepPacks is matched on its start. A value starting with NO,
                                // such as NO or NOPACKS, sets both packs to 0. Anything else sets
                                // both to 50. StartsWith is called on the value, so it must not be
                                // null here.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    PMDG.MoveUpDownSwitch("switch_200_73X", 0, 2000, 1000);
                                    PMDG.MoveUpDownSwitch("switch_201_73X", 0, 2010, 1000);
                                }
                                else
                                {
                                    PMDG.MoveUpDownSwitch("switch_200_73X", 50, 2000, 1000);
                                    PMDG.MoveUpDownSwitch("switch_201_73X", 50, 2010, 1000);
                                }
                            }
                            return;
                    }
                    return;

                case "ISOLATION_VALVE":
                    switch (value)
                    {
                        case "OFF":
                            // The value OFF is checked against 0 and moved to 0 with
                            // MoveUpDownSwitch and event 2020. AUTO and OPEN use 50 and 100.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_202_73X") == 0) // 0 = CLOSE, 50 = AUTO, 100 = OPEN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_202_73X", 0, 2020, 1000);
                            }
                            return;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_202_73X") == 50) // 0 = CLOSE, 50 = AUTO, 100 = OPEN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_202_73X", 50, 2020, 1000);
                            }
                            return;
                        case "OPEN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_202_73X") == 100) // 0 = CLOSE, 50 = AUTO, 100 = OPEN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_202_73X", 100, 2020, 1000);
                            }
                            return;
                    }
                    return;

                case "ENGINE_BLEEDS":
                    switch (value)
                    {
                        case "OFF":
                            // The engine bleed pair is switch_210_73X and switch_212_73X.
                            // switch_211_73X, numbered between them, belongs to A_P_U_BLEED below.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_210_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_212_73X") == 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The bleed events are 2100 and 2120 here, while A_P_U_BLEED uses
                                // 21101.
                                PMDG.ToggleSwitch("switch_210_73X", 0, 2100, 1000);
                                PMDG.ToggleSwitch("switch_212_73X", 0, 2120, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_210_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_212_73X") > 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if(flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_210_73X", 100, 2100, 1000);
                                PMDG.ToggleSwitch("switch_212_73X", 100, 2120, 1000);
                            }
                            return;
                    }
                    return;

                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            // The APU bleed is a single two-state switch: 0 for OFF and any
                            // positive reading for ON.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_211_73X") == 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_211_73X", 0, 21101, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_211_73X") > 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_211_73X", 100, 21101, 1000);
                            }
                            return;
                    }
                    return;

                case "RECIRCULATION_FANS":
                    switch (value)
                    {
                        case "OFF":
                            // The checks read only switch_196_73X, while both flows also set
                            // switch_872_73X to the same value.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_196_73X") == 0) // 0 = OFF, 100 = AUTO
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_196_73X", 0, 19601, 1000);
                                PMDG.ToggleSwitch("switch_872_73X", 0, 87201, 1000);
                            }
                            return;
                        case "AUTO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_196_73X") > 0) // 0 = OFF, 100 = AUTO
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_196_73X", 100, 19601, 1000);
                                PMDG.ToggleSwitch("switch_872_73X", 100, 87201, 1000);
                            }
                            return;
                    }
                    return;

                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            // Both engine anti-ice switches, 157 and 158, must agree for OFF or ON
                            // to pass.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_157_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_158_73X") == 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if(flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_157_73X", 0, 15701, 500);
                                PMDG.ToggleSwitch("switch_158_73X", 0, 15801, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_157_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_158_73X") > 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_157_73X", 100, 15701, 500);
                                PMDG.ToggleSwitch("switch_158_73X", 100, 15801, 1000);
                            }
                            return;
                        case "SET": // set for ice conditions
                            // The SET check passes without reading either switch.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // Both conditions must hold: outSideTempC at or below 10 and
                                // precipState not equal to 2. For example, 5 °C with precipState 0
                                // turns both on, 5 °C with precipState 2 turns both off, and 12 °C
                                // turns both off whatever the precipitation.
                                if ((FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2))
                                {
                                    PMDG.ToggleSwitch("switch_157_73X", 100, 15701, 500);
                                    PMDG.ToggleSwitch("switch_158_73X", 100, 15801, 1000);
                                }
                                else
                                {
                                    PMDG.ToggleSwitch("switch_157_73X", 0, 15701, 500);
                                    PMDG.ToggleSwitch("switch_158_73X", 0, 15801, 1000);
                                }
                            }
                            return;
                    }
                    return;

                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_156_73X") == 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_156_73X", 0, 15601, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_156_73X") > 0) // 0 = OFF, 100 = ON
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_156_73X", 100, 15601, 1000);
                            }
                            return;
                        case "SET": // set for ice conditions
                            // As for engine anti-ice, the SET check passes without a read.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // This uses the same temperature and precipState test as
                                // ENGINE_ANTI_ICE SET. A change to the 10 °C threshold or the
                                // precipState value should be made in both places.
                                if ((FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2))
                                {
                                    PMDG.ToggleSwitch("switch_156_73X", 100, 15601, 1000);
                                }
                                else
                                {
                                    PMDG.ToggleSwitch("switch_156_73X", 0, 15601, 1000);
                                }
                            }
                            return;
                    }
                    return;

                case "COCKPIT_LIGHTS":
                    switch (value)
                    {
                        case "DIM":
                            // On this selector OFF is the middle position. The OFF check therefore
                            // compares with 50, not 0, and DIM is the 0 end.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_258_73X") == 0) // 0 = DIM, 50 = OFF, 100 = BRIGHT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // Each value moves switch_258_73X straight to its exact position
                                // with event 2580.
                                PMDG.MoveUpDownSwitch("switch_258_73X", 0, 2580, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_258_73X") == 50) // 0 = DIM, 50 = OFF, 100 = BRIGHT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_258_73X", 50, 2580, 1000);
                            }
                            return;
                        case "BRIGHT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_258_73X") == 100) // 0 = DIM, 50 = OFF, 100 = BRIGHT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_258_73X", 100, 2580, 1000);
                            }
                            return;
                        case "SET":
                            // SET raises the flag before anything else and never reads flowChk, so
                            // a check call also moves the switch. timeOfDay other than 1 gives
                            // 100, and exactly 1 gives 50.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1) // NGX => 0 = NIGHT, 1 = DAY
                                PMDG.MoveUpDownSwitch("switch_258_73X", 100, 2580, 1000);
                            else
                                PMDG.MoveUpDownSwitch("switch_258_73X", 50, 2580, 1000);
                            return;
                    }
                    return;

                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "RETRACT":
                            // RETRACT checks switch_111_73X and switch_112_73X. OFF, PULSE and ON
                            // check switch_113_73X and switch_114_73X. OFF and ON move all four,
                            // while PULSE and RETRACT move only their own pair.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_111_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_112_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The first switch of each pair is called with a trailing 0 and
                                // the second with 1000.
                                PMDG.MoveUpDownSwitch("switch_111_73X", 0, 1110, 0);
                                PMDG.MoveUpDownSwitch("switch_112_73X", 0, 1120, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_113_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_114_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_111_73X", 0, 1110, 0);
                                PMDG.MoveUpDownSwitch("switch_112_73X", 0, 1120, 1000);
                                PMDG.MoveUpDownSwitch("switch_113_73X", 0, 1130, 0);
                                PMDG.MoveUpDownSwitch("switch_114_73X", 0, 1140, 1000);
                            }
                            return;
                        case "PULSE":
                            // PULSE needs both switch_113_73X and switch_114_73X at exactly 50.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_113_73X") == 50 && FSUIPC.FSUIPCConnection.ReadLVar("switch_114_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_113_73X", 50, 1130, 0);
                                PMDG.MoveUpDownSwitch("switch_114_73X", 50, 1140, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_113_73X") == 100 && FSUIPC.FSUIPCConnection.ReadLVar("switch_114_73X") == 100)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_111_73X", 100, 1110, 0);
                                PMDG.MoveUpDownSwitch("switch_112_73X", 100, 1120, 1000);
                                PMDG.MoveUpDownSwitch("switch_113_73X", 100, 1130, 0);
                                PMDG.MoveUpDownSwitch("switch_114_73X", 100, 1140, 1000);
                            }
                            return;
                    }
                    return;

                case "TAXI_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // A single two-state switch, switch_117_73X, is moved with event
                            // 11701.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_117_73X") == 0) // 0 = OFF = NO LIGHT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_117_73X", 0, 11701, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_117_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_117_73X", 100, 11701, 1000);
                            }
                            return;
                    }
                    return;

                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Both turnoff switches, 115 and 116, must agree for either check. The
                            // flows give the first a trailing 0 and the second 1000.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_115_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_116_73X") == 0) // 0 = OFF = NO LIGHTS
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_115_73X", 0, 11501, 0);
                                PMDG.ToggleSwitch("switch_116_73X", 0, 11601, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_115_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_116_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_115_73X", 100, 11501, 0);
                                PMDG.ToggleSwitch("switch_116_73X", 100, 11601, 1000);
                            }
                            return;
                    }
                    return;

                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // A single two-state switch is checked at 0 or above 0 and toggled
                            // with event 12501.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_125_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_125_73X", 0, 12501, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_125_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_125_73X", 100, 12501, 1000);
                            }
                            return;
                        case "SET":
                            // SET raises the flag unconditionally, so its check always passes.
                            // Only flowChk 1 moves the switch: to 100 unless timeOfDay is 1, in
                            // which case to 0.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value != 1) // NGX => 0 = NIGHT, 1 = DAY
                                    PMDG.ToggleSwitch("switch_125_73X", 100, 12501, 1000);
                                else
                                    PMDG.ToggleSwitch("switch_125_73X", 0, 12501, 1000);
                            }
                            return;
                    }
                    return;

                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // The logo switch follows the same two-state pattern with event 12201.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_122_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_122_73X", 0, 12201, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_122_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_122_73X", 100, 12201, 1000);
                            }
                            return;
                        case "SET":
                            // This follows the same pattern as WING_LIGHTS SET: the flag is always
                            // raised and the switch moves only with flowChk 1, keyed on timeOfDay.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value != 1) // NGX => 0 = NIGHT, 1 = DAY
                                    PMDG.ToggleSwitch("switch_122_73X", 100, 12201, 1000);
                                else
                                    PMDG.ToggleSwitch("switch_122_73X", 0, 12201, 1000);
                            }
                            return;
                    }
                    return;

                case "POSITION_LIGHTS":
                    switch (value)
                    {
                        case "STROBE":
                            // The position selector moves with MoveUpDownSwitch and event 1230.
                            // Each check compares the exact value, so a reading between detents
                            // passes none.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_123_73X") == 0) // 0 = STROBES, 50 = OFF, 100 = STEADY
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_123_73X", 0, 1230, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_123_73X") == 50) // 0 = STROBES, 50 = OFF, 100 = STEADY
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_123_73X", 50, 1230, 1000);
                            }
                            return;
                        case "STEADY":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_123_73X") == 100) // 0 = STROBES, 50 = OFF, 100 = STEADY
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.MoveUpDownSwitch("switch_123_73X", 100, 1230, 1000);
                            }
                            return;
                    }
                    return;

                case "ANTI_COLLISION_LIGHT":
                    switch (value)
                    {
                        case "OFF":
                            // The anti-collision switch is checked at 0 or above 0 and toggled
                            // with event 12401.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_124_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_124_73X", 0, 12401, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_124_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_124_73X", 100, 12401, 1000);
                            }
                            return;
                    }
                    return;

                case "WHEEL_WELL_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // The wheel well switch follows the same two-state pattern with event
                            // 12601.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_126_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_126_73X", 0, 12601, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_126_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_126_73X", 100, 12601, 1000);
                            }
                            return;

                        case "SET":
                            // SET works like WING_LIGHTS SET: the flag is always raised and only
                            // flowChk 1 moves switch_126_73X, keyed on timeOfDay.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value != 1) // NGX => 0 = NIGHT, 1 = DAY
                                    PMDG.ToggleSwitch("switch_126_73X", 100, 12601, 1000);
                                else
                                    PMDG.ToggleSwitch("switch_126_73X", 0, 12601, 1000);
                            }
                            return;
                    }
                    return;

                case "INSTRUMENT_BRIGHTNESS":
                    {
                        // The flag is raised first and flowChk is never read, so even a check call
                        // sends all eight brightness controls.
                        CheckListAndFlows._isCheckListItemSet = true;

                        // brightnessValue lives inside the braces after the case label, so its
                        // scope ends with this case. An unknown value keeps 0, while LOW, MED,
                        // HIGH and MAX give 75, 150, 225 and 300.
                        int brightnessValue = 0;
                        if (value == "LOW")
                            brightnessValue = 75;
                        else if (value == "MED")
                            brightnessValue = 150;
                        else if (value == "HIGH")
                            brightnessValue = 225;
                        else if (value == "MAX")
                            brightnessValue = 300;

                        // The same value is sent to eight control numbers in turn. The awaited
                        // delays add up to 5000 ms (six of 500 and two of 1000), so this item
                        // takes about five seconds.
                        FSUIPC.FSUIPCConnection.SendControlToFS(69960, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(69961, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(69962, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(69969, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(69964, brightnessValue);
                        await Task.Delay(1000);
                        FSUIPC.FSUIPCConnection.SendControlToFS(70142, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(70141, brightnessValue);
                        await Task.Delay(500);
                        FSUIPC.FSUIPCConnection.SendControlToFS(70139, brightnessValue);
                        await Task.Delay(1000);
                    }
                    return;

                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both switch_378_73X and switch_407_73X at 0, and ON needs
                            // both above 0.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_378_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_407_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_378_73X", 0, 37801, 1000);
                                PMDG.ToggleSwitch("switch_407_73X", 0, 40701, 1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_378_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_407_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_378_73X", 100, 37801, 1000);
                                PMDG.ToggleSwitch("switch_407_73X", 100, 40701, 1000);
                            }
                            return;
                    }
                    return;

                case "AUTO_THROTTLE":
                    switch (value)
                    {
                        case "OFF":
                            // The autothrottle item uses the single switch switch_380_73X with
                            // event 38001.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_380_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_380_73X", 0, 38001, 1000);
                            }
                            return;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_380_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_380_73X", 100, 38001, 1000);
                            }
                            return;
                    }
                    return;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // The SET check passes without comparing the MCP heading to the runway
                            // heading.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // DepRwyHdg is a string parsed by CheckStringForInt. For example,
                                // "270" sends 270 through control 84136. No range check is done,
                                // so whatever the parse returns is sent.
                                int heading = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                                FSUIPC.FSUIPCConnection.SendControlToFS(84136, heading); // MCP heading set
                                await Task.Delay(1000);
                            }
                            return;
                        case "ON":
                            // switch_3921_73X is a lamp reading. ON and OFF both use the 39201
                            // push, and each flow sends it only when the lamp differs from the
                            // wanted state, so a repeated call does not undo the previous one.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3921_73X") > 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3921_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(39201, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3921_73X") == 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3921_73X") > 0)
                            {
                                PMDG.SinglePushSwitch(39201, 1000);
                            }
                            return;
                        case "READBACK":
                            {
                                // READBACK never reads flowChk and never raises the flag. It only
                                // speaks the value and stores it. The braces give readback its own
                                // scope, so the AIRSPEED and ALTITUDE READBACK cases can reuse the
                                // name.
                                int readback = Convert.ToInt32(FSUIPC.FSUIPCConnection.ReadLVar("ngx_HDGwindow"));
                                // The window variable is used when it reads above 0. A reading of
                                // 0 or below falls back to MCP_Heading from pmdg737 after
                                // RefreshData.
                                if (readback > 0)
                                {
                                    await SoundPlayer.PlayBackChar(readback.ToString(), true);
                                    // readback1 is a shared static field on CheckListAndFlows.
                                    // Each READBACK branch writes its spoken number there, where
                                    // other code can read it.
                                    CheckListAndFlows.readback1 = readback;
                                }
                                else
                                {
                                    pmdg737.RefreshData();
                                    ushort headingValue = pmdg737.MCP_Heading.Value;
                                    // For a ushort, ToString("F0") prints the whole number with no
                                    // decimals. For example, 90 is spoken from "90".
                                    await SoundPlayer.PlayBackChar(headingValue.ToString("F0"), true);
                                    CheckListAndFlows.readback1 = Convert.ToInt32(pmdg737.MCP_Heading.Value);
                                }
                            }
                            return;
                    }
                    return;

                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            // The SET check passes without reading the MCP speed.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // RefreshData runs before FMC_V2 is read, so the FMC value comes
                                // from a current read.
                                pmdg737.RefreshData();
                                // A nonzero FMC_V2 takes priority over the plan's Perf_DepV2, and
                                // the plan value is used only above 50. If neither is usable,
                                // nothing is sent. For example, FMC_V2 0 with plan "152" sends
                                // 152, and FMC_V2 148 sends 148 whatever the plan says.
                                int speed = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                                if (pmdg737.FMC_V2.Value > 0)
                                {
                                    speed = Convert.ToInt32(pmdg737.FMC_V2.Value); // V2 from the FMC
                                    FSUIPC.FSUIPCConnection.SendControlToFS(84134, speed); // MCP IAS set
                                    await Task.Delay(1000);
                                    return;
                                }
                                else if (speed > 50)
                                {
                                    FSUIPC.FSUIPCConnection.SendControlToFS(84134, speed); // MCP IAS set
                                    await Task.Delay(1000);
                                    return;
                                }
                            }
                            return;
                        case "ON":
                            // The speed lamp switch_3821_73X uses the same push-only-if-different
                            // pattern as HEADING, with the 38201 push.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3821_73X") > 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3821_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(38201, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3821_73X") == 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3821_73X") > 0)
                            {
                                PMDG.SinglePushSwitch(38201, 1000);
                            }
                            return;
                        case "READBACK":
                            {
                                // This uses the same readback pattern as HEADING, with
                                // ngx_SPDwindow first and MCP_IASMach as the fallback.
                                int readback = Convert.ToInt32(FSUIPC.FSUIPCConnection.ReadLVar("ngx_SPDwindow"));
                                if (readback > 0)
                                {
                                    await SoundPlayer.PlayBackChar(readback.ToString(), true);
                                    CheckListAndFlows.readback1 = readback;
                                }
                                else
                                {
                                    pmdg737.RefreshData();
                                    // MCP_IASMach is a float. ToString("F0") drops the fraction
                                    // for speech, and Convert.ToInt32 rounds the value to the
                                    // nearest integer for readback1.
                                    float iasValue = pmdg737.MCP_IASMach.Value;
                                    await SoundPlayer.PlayBackChar(iasValue.ToString("F0"), true);
                                    CheckListAndFlows.readback1 = Convert.ToInt32(pmdg737.MCP_IASMach.Value);
                                }
                            }
                            return;
                    }
                    return;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            // The SET check passes without reading the MCP altitude.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // Perf_DepInitAlt is used if above 999, otherwise FltPln_Altitude
                                // if above 999. If neither is, nothing is sent, but the 1000 ms
                                // delay still runs. Examples: "5000" and "35000" send 5000; "0"
                                // and "35000" send 35000; "800" and "900" send nothing.
                                int altitude = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                int planAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                if (altitude > 999)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(84137, altitude); // MCP altitude set
                                else if (planAlt > 999)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(84137, planAlt);
                                await Task.Delay(1000);
                            }
                            return;
                        case "ON":
                            // The altitude lamp switch_3941_73X follows the same pattern with the
                            // 39401 push.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3941_73X") > 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3941_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(39401, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3941_73X") == 0) // 0 = OFF, 1 = ON (lamp lit)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3941_73X") > 0)
                            {
                                PMDG.SinglePushSwitch(39401, 1000);
                            }
                            return;
                        case "READBACK":
                            {
                                // This uses the same readback pattern with ngx_ALTwindow first and
                                // MCP_Altitude, a ushort, as the fallback.
                                int readback = Convert.ToInt32(FSUIPC.FSUIPCConnection.ReadLVar("ngx_ALTwindow"));
                                if (readback > 0)
                                {
                                    await SoundPlayer.PlayBackChar(readback.ToString(), true);
                                    CheckListAndFlows.readback1 = readback;
                                }
                                else
                                {
                                    pmdg737.RefreshData();
                                    ushort altValue = pmdg737.MCP_Altitude.Value;
                                    await SoundPlayer.PlayBackChar(altValue.ToString("F0"), true);
                                    CheckListAndFlows.readback1 = Convert.ToInt32(pmdg737.MCP_Altitude.Value);
                                }
                            }
                            return;
                    }
                    return;

                case "LNAV":
                    switch (value)
                    {
                        case "OFF":
                            // One 39701 push serves both OFF and ARMED. Each flow pushes only when
                            // the current reading differs, so ARMED on an LNAV that is already
                            // armed sends nothing.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3971_73X") == 0) // value - 0 - not armed, 1 - armed
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3971_73X") > 0) // value - 0 - not armed, 1 - armed
                            {
                                PMDG.SinglePushSwitch(39701, 1000);
                            }
                            return;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3971_73X") > 0) // value - 0 - not armed, 1 - armed
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3971_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(39701, 1000);
                            }
                            return;
                    }
                    return;

                case "VNAV":
                    switch (value)
                    {
                        case "OFF":
                            // VNAV works the same way as LNAV with switch_3861_73X and the 38601
                            // push.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") == 0) // value - 0 - not armed, 1 - armed
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") > 0) // value - 0 - not armed, 1 - armed
                            {
                                PMDG.SinglePushSwitch(38601, 1000);
                            }
                            return;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") > 0) // value - 0 - not armed, 1 - armed
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(38601, 1000);
                            }
                            return;
                    }
                    return;

                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            // IN needs both switch_422_73X and switch_366_73X at 0, and HPA needs
                            // both above 0. The flows move both switches to the same value.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_422_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_366_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_422_73X", 0, 42201, 1000);
                                PMDG.ToggleSwitch("switch_366_73X", 0, 36601, 1000);
                            }
                            return;
                        case "HPA":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_422_73X") > 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_366_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_422_73X", 100, 42201, 1000);
                                PMDG.ToggleSwitch("switch_366_73X", 100, 36601, 1000);
                            }
                            return;
                    }
                    return;

                case "EFIS_RANGE":
                    // range is declared directly in a case of the outer switch, so its scope is
                    // the whole system switch block and no other case may declare a variable
                    // called range. The same holds for rotaryValue and buttonId. It starts at 30,
                    // the same number "40" maps to, so an unrecognised value such as "25" selects
                    // that.
                    int range = 30;
                    // The check for EFIS range, mode and filter always passes without reading any
                    // selector.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    // Each step up the range list adds 10 to the rotary value: "5" gives 0, "10"
                    // gives 10, "20" gives 20, "40" gives 30, and so on up to "640", which gives
                    // 70.
                    if (value == "5")
                        range = 0;
                    else if (value == "10")
                        range = 10;
                    else if (value == "20")
                        range = 20;
                    else if (value == "40")
                        range = 30;
                    else if (value == "80")
                        range = 40;
                    else if (value == "160")
                        range = 50;
                    else if (value == "320")
                        range = 60;
                    else if (value == "640")
                        range = 70;
                    // Every flowChk other than 2, not just 1, reaches this call.
                    PMDG.RotateLeftRightSwitch("switch_417_73X", range, 4170, 1000);
                    return;

                case "EFIS_MODE":
                    // rotaryValue defaults to 20, the MAP position, so an unknown mode string sets
                    // MAP.
                    int rotaryValue = 20;
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    if (value == "APP") // Approach
                        rotaryValue = 0;
                    else if (value == "VOR") // VOR
                        rotaryValue = 10;
                    else if (value == "MAP") // Map
                        rotaryValue = 20;
                    else if (value == "PLN") // Planning
                        rotaryValue = 30;
                    // As with range, every flowChk except 2 moves the mode selector.
                    PMDG.RotateLeftRightSwitch("switch_415_73X", rotaryValue, 4150, 1000);
                    return;

                case "EFIS_FILTER":
                    int buttonId = 41801; // initialize to TFC
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    // Each filter is a single push, and no reading is taken first, so calling the
                    // item twice sends two pushes of the same button.
                    if (value == "TFC") // Traffic
                        buttonId = 41801;
                    else if (value == "WXR") // Weather
                        buttonId = 42501;
                    else if (value == "STA") // Stations
                        buttonId = 42601;
                    else if (value == "WPT") // Way Point Fix
                        buttonId = 42701;
                    else if (value == "ARPT") // Airports
                        buttonId = 42801;
                    else if (value == "DATA") // Data
                        buttonId = 42901;
                    else if (value == "POS") // Position
                        buttonId = 43001;
                    else if (value == "TERR") // Terrain
                        buttonId = 43101;
                    // An unknown filter name pushes the initial 41801.
                    PMDG.SinglePushSwitch(buttonId, 1000);
                    return;

                case "CLOCK":
                    // Check mode returns before the value switch. Any other flowChk, including 0,
                    // presses the buttons.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    switch (value)
                    {
                        case "START_CAPT":
                            // START_CAPT pushes 32001 and then 32101, while STOP_CAPT pushes only
                            // 32101. The FO values follow the same pattern with 52901 and 53001.
                            PMDG.SinglePushSwitch(32001, 1000);
                            PMDG.SinglePushSwitch(32101, 1000);
                            return;
                        case "STOP_CAPT":
                            PMDG.SinglePushSwitch(32101, 1000);
                            return;
                        case "START_FO":
                            PMDG.SinglePushSwitch(52901, 1000);
                            PMDG.SinglePushSwitch(53001, 1000);
                            return;
                        case "STOP_FO":
                            PMDG.SinglePushSwitch(53001, 1000);
                            return;
                    }
                    return;

                case "FUEL_FLOW":
                    switch (value)
                    {
                        case "RESET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // RESET pushes 46802 and then 46801, and reads nothing first.
                                PMDG.SinglePushSwitch(46802, 500);
                                PMDG.SinglePushSwitch(46801, 1000);
                            }
                            return;
                        case "RATE":
                            // RATE is check-only. It raises the flag when switch_468_73X reads
                            // exactly 50, and with flowChk 1 it does nothing.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_468_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            return;
                    }
                    return;

                case "LOWER_DISPLAY_UNIT":
                    // The check always passes. Any other flowChk runs the push sequence for the
                    // value.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    switch (value)
                    {
                        case "ENG":
                            // Each value is a fixed three-push sequence over 46201 and 46301, with
                            // 250 after the first two pushes. The starting state of the display is
                            // not read.
                            PMDG.SinglePushSwitch(46201, 250);
                            PMDG.SinglePushSwitch(46201, 250);
                            PMDG.SinglePushSwitch(46301, 1000);
                            return;
                        case "SYS":
                            PMDG.SinglePushSwitch(46301, 250);
                            PMDG.SinglePushSwitch(46301, 250);
                            PMDG.SinglePushSwitch(46201, 1000);
                            return;
                        case "BLANK":
                            PMDG.SinglePushSwitch(46301, 250);
                            PMDG.SinglePushSwitch(46201, 250);
                            PMDG.SinglePushSwitch(46201, 1000);
                            return;
                    }
                    return;

                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "RTO":
                            // switch_460_73X uses steps of 10 from 0. RTO checks for 0 and OFF for
                            // 10.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_460_73X") == 0) // 0 = RTO, 10 = OFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_460_73X", 0, 4600, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_460_73X") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_460_73X", 10, 4600, 1000);
                            }
                            return;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // The plan setting becomes a rotary value by adding 1 and
                                // multiplying by 10: "1" gives 20, "2" gives 30, "3" gives 40. A
                                // result of 10 or less, such as plan "0" giving 10, takes the else
                                // branch and sets 40.
                                int autoBrakeSetting = (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvAutoBrakes) + 1) * 10;
                                if (autoBrakeSetting > 10)
                                    PMDG.RotateLeftRightSwitch("switch_460_73X", autoBrakeSetting, 4600, 1000);
                                else
                                    PMDG.RotateLeftRightSwitch("switch_460_73X", 40, 4600, 1000);
                            }
                            return;
                    }
                    return;

                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            // switch_455_73X uses 0, 30 and 60. UP and DOWN move the gear through
                            // the simulator's GEAR_UP and GEAR_DOWN controls rather than the lever
                            // variable, and only the checks read switch_455_73X.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_455_73X") == 0) // 0 = UP, 30 = OFF, 60 = DOWN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.GEAR_UP, 1);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_455_73X") == 30)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // There are three outcomes. Lever not at 30 with acftLndgGear 0
                                // gets a single 455101 push. acftLndgGear above 1000 first sends
                                // GEAR_UP, waits 1500 ms, then pushes 455101. acftLndgGear from 1
                                // to 1000, or lever already at 30 with gear at 0, sends nothing.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("switch_455_73X") != 30 && MainWindow.acftLndgGear.Value == 0)
                                {
                                    PMDG.SinglePushSwitch(455101, 1000);
                                }
                                else if (MainWindow.acftLndgGear.Value > 1000)
                                {
                                    FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.GEAR_UP, 1);
                                    await Task.Delay(1500);
                                    PMDG.SinglePushSwitch(455101, 1000);
                                }
                            }
                            return;
                        case "DOWN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_455_73X") == 60)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.GEAR_DOWN, 1);
                            }
                            return;
                    }
                    return;

                case "WARNINGS":
                    // The flag is raised and 43801 is pushed for every flowChk, including check
                    // mode, and for every value.
                    CheckListAndFlows._isCheckListItemSet = true;
                    PMDG.SinglePushSwitch(43801, 1000);
                    return;

                case "DOORS":
                    // Every flowChk except 2 runs the push sequence. The three opening pushes are
                    // sent for any value, so an unknown value stops after them.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    PMDG.SinglePushSwitch(62301, 2000);
                    PMDG.SinglePushSwitch(61201, 750);
                    PMDG.SinglePushSwitch(60801, 750);
                    // The value picks one last push. FWD_L, FWD_R, AFT_L and AFT_R push a single
                    // id each.
                    if (value == "FWD_L")
                        PMDG.SinglePushSwitch(60601, 1000);
                    else if (value == "FWD_R")
                        PMDG.SinglePushSwitch(61201, 1000);
                    else if (value == "AFT_L")
                        PMDG.SinglePushSwitch(60701, 1000);
                    else if (value == "AFT_R")
                        PMDG.SinglePushSwitch(61301, 1000);
                    else if (value == "CARGO_F")
                    {
                        // CARGO_F and CARGO_A each add a 61301 push before their own id.
                        PMDG.SinglePushSwitch(61301, 1000);
                        PMDG.SinglePushSwitch(60601, 1000);
                    }
                    else if (value == "CARGO_A")
                    {
                        PMDG.SinglePushSwitch(61301, 1000);
                        PMDG.SinglePushSwitch(60701, 1000);
                    }
                    return;

                case "CHOCKS":
                    switch (value)
                    {
                        case "REMOVED":
                            // REMOVED and SET send the same four-push sequence. Which one runs is
                            // decided only by the NGXWheelChocks reading, so the sequence is sent
                            // only when the chocks are in the opposite state from the one asked
                            // for.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("NGXWheelChocks") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("NGXWheelChocks") > 0)
                            {
                                PMDG.SinglePushSwitch(62301, 2000);
                                PMDG.SinglePushSwitch(61601, 750);
                                PMDG.SinglePushSwitch(61201, 750);
                                PMDG.SinglePushSwitch(61701, 1000);
                            }
                            return;
                        case "SET":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("NGXWheelChocks") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("NGXWheelChocks") == 0)
                            {
                                PMDG.SinglePushSwitch(62301, 2000);
                                PMDG.SinglePushSwitch(61601, 750);
                                PMDG.SinglePushSwitch(61201, 750);
                                PMDG.SinglePushSwitch(61701, 1000);
                            }
                            return;
                    }
                    return;

                case "F_M_C":
                    // The FMC check always passes. Any other flowChk runs the chosen sequence.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    switch (value)
                    {
                        case "POS_INIT":
                            // The 600-second wait with code 11 runs only when neither selector
                            // reads 20. If either one already reads 20, the sequence goes straight
                            // on.
                            if (FSUIPC.FSUIPCConnection.ReadLVar("switch_255_73X") != 20 && FSUIPC.FSUIPCConnection.ReadLVar("switch_256_73X") != 20)
                                PMDG_B737.WaitForAction(600, "SET IRS TO NAV", 11);
                            PMDG.SinglePushSwitch(62301, 2000);
                            PMDG.SinglePushSwitch(60601, 2000);
                            PMDG.SinglePushSwitch(61801, 1000);
                            PMDG.ClearCdu("737");
                            // The departure ICAO comes from FlightPlan.Data.Fltpln_DepIcoa, so
                            // POS_INIT needs the flight plan data filled in before it runs. A 1500
                            // ms await follows the typing.
                            PMDG.Enter737CduKey(FlightPlan.Data.Fltpln_DepIcoa);
                            await Task.Delay(1500);
                            PMDG.SinglePushSwitch(60701, 1000);
                            PMDG.SinglePushSwitch(61301, 1000);
                            PMDG.SinglePushSwitch(61501, 1000);
                            return;
                        // LOAD separates its push groups with three WaitForAction calls of 5, 25
                        // and 15 seconds. The pushes just before each wait carry a trailing 0. The
                        // CDU is cleared twice along the way.
                        case "LOAD":
                            PMDG.SinglePushSwitch(62301, 2000);
                            PMDG.SinglePushSwitch(60601, 0);
                            PMDG_B737.WaitForAction(5, "secs to check nav data", 0);
                            PMDG.SinglePushSwitch(61901, 1000);
                            PMDG.ClearCdu("737");
                            PMDG.SinglePushSwitch(61401, 750);
                            PMDG.SinglePushSwitch(60701, 750);
                            PMDG.SinglePushSwitch(61001, 2000);
                            PMDG.SinglePushSwitch(61601, 2000);
                            PMDG.ClearCdu("737");
                            PMDG.SinglePushSwitch(61701, 0);
                            PMDG_B737.WaitForAction(25, "secs for flight plan to download", 0);
                            PMDG.SinglePushSwitch(61101, 0);
                            PMDG_B737.WaitForAction(15, "secs for flight plan to load", 0);
                            PMDG.SinglePushSwitch(61701, 1500);
                            PMDG.SinglePushSwitch(62801, 1000);
                            // GroundComms.FmcIsProgrammed is called after the last push, once
                            // every wait above has returned.
                            Ground_Actions.GroundComms.FmcIsProgrammed();
                            return;
                        case "PERF":
                            {
                                // PERF types a long series of CDU entries, each followed by a
                                // line-select push. Every entry has a literal fallback that is
                                // typed when the plan value parses to 0 or less.
                                PMDG.SinglePushSwitch(62301, 2000);
                                PMDG.ClearCdu("737");
                                PMDG.SinglePushSwitch(60601, 1000);
                                PMDG.SinglePushSwitch(61801, 1000);
                                PMDG.SinglePushSwitch(60801, 2000);
                                PMDG.SinglePushSwitch(60801, 1000);

                                // reserve fuel
                                int entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ResvFuel);
                                // The reserve value goes through RemoveLastNDigits(entry, 3)
                                // before typing. With no reserve in the plan, "6" is typed
                                // instead.
                                if (entry > 0)
                                    PMDG.Enter737CduKey(Utility.RemoveLastNDigits(entry, 3).ToString());
                                else
                                    PMDG.Enter737CduKey("6");
                                PMDG.SinglePushSwitch(60901, 1000);

                                // cost index
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_CostIndex);
                                // Cost index falls back to "35" when the plan value is 0 or does
                                // not parse to a positive number.
                                if (entry > 0)
                                    PMDG.Enter737CduKey(entry.ToString());
                                else
                                    PMDG.Enter737CduKey("35");
                                PMDG.SinglePushSwitch(61001, 1000);

                                // cruise altitude
                                entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                // Cruise altitude is typed as a plain number, for example 35000 as
                                // "35000". The fallback is "24000".
                                if (entry > 0)
                                    PMDG.Enter737CduKey(entry.ToString());
                                else
                                    PMDG.Enter737CduKey("24000");
                                PMDG.SinglePushSwitch(61201, 1500);
                                PMDG.SinglePushSwitch(62801, 1000);

                                // wind
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvWindSpd);
                                // The entry is built from the raw heading and speed strings joined
                                // by a slash, so "270" and "15" give "270/15". Only the speed is
                                // parsed, so a blank heading still gives "/15". A speed of 0 types
                                // "000/00".
                                if (entry > 0)
                                    PMDG.Enter737CduKey(FlightPlan.Data.Perf_ArvWindHdg + "/" + FlightPlan.Data.Perf_ArvWindSpd);
                                else
                                    PMDG.Enter737CduKey("000/00");
                                PMDG.SinglePushSwitch(61301, 1500);

                                // transition altitude
                                entry = Utility.CheckStringForInt(FlightPlan.Data.FltPln_DepTransAlt);
                                // 18000 and 0 both count as no entry. For example, 6000 is typed
                                // and line-selected, while 18000 skips the typing, but the 61701
                                // push that follows still runs.
                                if (entry != 18000 && entry != 0)
                                {
                                    PMDG.Enter737CduKey(entry.ToString());
                                    PMDG.SinglePushSwitch(61501, 1500);
                                }
                                PMDG.SinglePushSwitch(61701, 1500);

                                // assumed temperature
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp);
                                // Assumed temperature is typed only when above 0, so 0 or a
                                // negative value such as -5 is not entered.
                                if (entry > 0)
                                {
                                    PMDG.Enter737CduKey(entry.ToString());
                                    PMDG.SinglePushSwitch(60601, 1500);
                                }
                                // Perf_DepThrust is compared exactly. Only D-TO1, D-TO2 and D-TOB
                                // select a derate push, and any other text, including lower case,
                                // selects none.
                                if (FlightPlan.Data.Perf_DepThrust == "D-TO1")
                                    PMDG.SinglePushSwitch(60801, 1000);
                                if (FlightPlan.Data.Perf_DepThrust == "D-TO2")
                                    PMDG.SinglePushSwitch(60901, 1000);
                                if (FlightPlan.Data.Perf_DepThrust == "D-TOB")
                                    PMDG.SinglePushSwitch(61001, 1000);
                                PMDG.SinglePushSwitch(61701, 1500);

                                // takeoff flaps
                                entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                // Takeoff flaps fall back to "1" when the plan gives none. Two
                                // 60801 pushes follow the entry.
                                if (entry > 0)
                                    PMDG.Enter737CduKey(entry.ToString());
                                else
                                    PMDG.Enter737CduKey("1");
                                PMDG.SinglePushSwitch(60601, 1500);
                                PMDG.SinglePushSwitch(60801, 1000);
                                PMDG.SinglePushSwitch(60801, 1000);

                                // v speeds
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseFmcVspeeds))
                                {
                                    // With GenOpts_UseFmcVspeeds true, only the three line-select
                                    // pushes 61201, 61301 and 61401 are sent and nothing is typed.
                                    // Otherwise the plan's V1, VR and V2 are typed before each
                                    // push.
                                    PMDG.SinglePushSwitch(61201, 1000);
                                    PMDG.SinglePushSwitch(61301, 1000);
                                    PMDG.SinglePushSwitch(61401, 1000);
                                }
                                else
                                {
                                    // The fallbacks are 140, 145 and 150, and each is applied on
                                    // its own. A plan that has only V1 types plan V1, then 145 and
                                    // 150.
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1);
                                    if (entry > 0)
                                        PMDG.Enter737CduKey(entry.ToString());
                                    else
                                        PMDG.Enter737CduKey("140");
                                    PMDG.SinglePushSwitch(61201, 1000);
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR);
                                    if (entry > 0)
                                        PMDG.Enter737CduKey(entry.ToString());
                                    else
                                        PMDG.Enter737CduKey("145");
                                    PMDG.SinglePushSwitch(61301, 1000);
                                    entry = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                                    if (entry > 0)
                                        PMDG.Enter737CduKey(entry.ToString());
                                    else
                                        PMDG.Enter737CduKey("150");
                                    PMDG.SinglePushSwitch(61401, 1000);
                                }

                                // wind data
                                PMDG.SinglePushSwitch(62301, 2000);
                                // The wind-data part waits 20 and then 10 seconds between pushes,
                                // and the pushes just before each wait carry a trailing 0.
                                PMDG.SinglePushSwitch(60601, 1500);
                                PMDG.SinglePushSwitch(62401, 1500);
                                PMDG.SinglePushSwitch(61701, 1500);
                                PMDG.SinglePushSwitch(61701, 0);
                                PMDG_B737.WaitForAction(20, "secs for wind data to download", 0);
                                PMDG.SinglePushSwitch(61101, 0);
                                PMDG_B737.WaitForAction(10, "secs for wind data to load", 0);
                                PMDG.SinglePushSwitch(62801, 2500);
                                PMDG.ClearCdu("737");
                                PMDG.SinglePushSwitch(62201, 1500);
                                PMDG.SinglePushSwitch(61101, 2000);
                                PMDG.SinglePushSwitch(61101, 2000);
                                // 61701 gets 5000 here, the largest trailing value in the PERF
                                // sequence.
                                PMDG.SinglePushSwitch(61701, 5000);
                                PMDG.SinglePushSwitch(62801, 1000);
                            }
                            return;
                        case "APPR":
                            {
                                PMDG.SinglePushSwitch(62301, 2000);
                                PMDG.ClearCdu("737");
                                PMDG.SinglePushSwitch(60601, 1000);
                                PMDG.SinglePushSwitch(61801, 1000);
                                // Perf_ArvFlaps 25 pushes 61201 and 30 pushes 61301. Any other
                                // value, including 15, 40 or an unparsed 0, pushes 61401.
                                int landingFlaps = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvFlaps);
                                if (landingFlaps == 25)
                                    PMDG.SinglePushSwitch(61201, 1000);
                                else if (landingFlaps == 30)
                                    PMDG.SinglePushSwitch(61301, 1000);
                                else
                                    PMDG.SinglePushSwitch(61401, 1000);
                                PMDG.SinglePushSwitch(61501, 1000);
                                PMDG.ClearCdu("737");
                            }
                            return;
                    }
                    return;

                case "F_M_C_PAGE":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    // ClearCdu runs for every page, including DOOR and an unknown page.
                    PMDG.ClearCdu("737");
                    // Every page except DOOR gets the 62301 and 60601 opening. DOOR sends its own
                    // 62301 followed by 61601 and 60801, so it never gets 60601.
                    if (value != "DOOR")
                    {
                        PMDG.SinglePushSwitch(62301, 2000);
                        PMDG.SinglePushSwitch(60601, 1000);
                    }
                    // An unknown page still clears the CDU and sends the opening pushes, then
                    // returns.
                    switch (value)
                    {
                        case "INIT":
                            PMDG.SinglePushSwitch(61801, 1000);
                            return;
                        case "PROG":
                            PMDG.SinglePushSwitch(62701, 1000);
                            return;
                        case "LEGS":
                            PMDG.SinglePushSwitch(62401, 1000);
                            return;
                        case "DOOR":
                            PMDG.SinglePushSwitch(62301, 2000);
                            PMDG.SinglePushSwitch(61601, 1000);
                            PMDG.SinglePushSwitch(60801, 1000);
                            return;
                        case "CLB":
                            PMDG.SinglePushSwitch(62001, 1000);
                            return;
                        case "CRZ":
                            PMDG.SinglePushSwitch(62101, 1000);
                            return;
                        case "DES":
                            PMDG.SinglePushSwitch(62201, 1000);
                            return;
                        case "DEP_ARR":
                            PMDG.SinglePushSwitch(62501, 1000);
                            return;
                    }
                    return;

                case "CARGO_SMOKE_TEST":
                    // Each test case raises the flag first and never reads flowChk, so with value
                    // TEST the test also runs in check mode. Any other value only raises the flag.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The same 76901 push starts and ends the cargo test, with a 5-second wait
                        // in between.
                        PMDG.SinglePushSwitch(76901, 0);
                        PMDG_B737.WaitForAction(5, "secs until Cargo Smoke test to Complete", 0);
                        PMDG.SinglePushSwitch(76901, 0);
                    }
                    return;

                case "FIRE_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The fire test sets switch_696_73X to 100, then switch_715_73X to 0 and
                        // then to 100, with a 5-second wait after each step. Every call here has a
                        // trailing 0.
                        PMDG.RotateLeftRightSwitch("switch_696_73X", 100, 6960, 0);
                        PMDG_B737.WaitForAction(5, "secs until OVHT/FIRE Fire Test to Complete", 0);
                        PMDG.RotateLeftRightSwitch("switch_715_73X", 0, 7150, 0);
                        PMDG_B737.WaitForAction(5, "secs until ENG 1 Fire Test to Complete", 0);
                        PMDG.RotateLeftRightSwitch("switch_715_73X", 100, 7150, 0);
                        PMDG_B737.WaitForAction(5, "secs until ENG  Fire Test to Complete", 0);
                    }
                    return;

                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // 34607 and 34608 are two different ids, sent 5 seconds apart.
                        PMDG.SinglePushSwitch(34607, 0);
                        PMDG_B737.WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        PMDG.SinglePushSwitch(34608, 0);
                    }
                    return;

                case "TAKEOFF_CONFIG_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Throttle 1 goes to full and then to cut before throttle 2 moves, with a
                        // 2000 ms await between them, so the two throttles are never at full
                        // together in this sequence.
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_FULL, 1);
                        PMDG_B737.WaitForAction(5, "sec for eng 1 throttle test", 0);
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_CUT, 1);
                        await Task.Delay(2000);
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_FULL, 1);
                        PMDG_B737.WaitForAction(5, "sec for eng 2 throttle test", 0);
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_CUT, 1);
                    }
                    return;

                case "STALL_WARNING_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // Each side pushes its x01 id, waits 4 seconds, then pushes its x04 id.
                        // The first side's x04 push carries 1500 before the second side starts.
                        PMDG.SinglePushSwitch(30301, 0);
                        PMDG_B737.WaitForAction(4, "sec until Stall Warn Test NO 1 is Completed", 0);
                        PMDG.SinglePushSwitch(30304, 1500);
                        PMDG.SinglePushSwitch(30401, 0);
                        PMDG_B737.WaitForAction(4, "sec until Stall Warn Test NO 2 is Completed", 0);
                        PMDG.SinglePushSwitch(30404, 0);
                    }
                    return;

                case "MACH_OVERSPEED_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // This follows the stall test pattern with the 301 and 302 ids, but the
                        // second wait is 3 seconds, not 4.
                        PMDG.SinglePushSwitch(30101, 0);
                        PMDG_B737.WaitForAction(4, "sec until Mach Airspeed Warn Test NO 1 is Completed", 0);
                        PMDG.SinglePushSwitch(30104, 1500);
                        PMDG.SinglePushSwitch(30201, 0);
                        PMDG_B737.WaitForAction(3, "sec until Mach Airspeed Warn Test NO 2 is Completed", 0);
                        PMDG.SinglePushSwitch(30204, 0);
                    }
                    return;

                case "GPWS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The single id 50001 is pushed twice, 5 seconds apart.
                        PMDG.SinglePushSwitch(50001, 0);
                        PMDG_B737.WaitForAction(5, "secs until to check for sys faults", 0);
                        PMDG.SinglePushSwitch(50001, 0);
                    }
                    return;

                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            // switch_714_73X at 0 is UP, and any reading above 0 counts as DOWN,
                            // so DOWN passes for any extended setting.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_714_73X") == 0) // 0 = UP
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // UP and DOWN go through simulator controls 65595 and 65603 rather
                                // than the detent pushes that SET uses, and they read nothing
                                // first.
                                FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                            }
                            return;
                        case "DOWN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_714_73X") > 0) // 0 = UP
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(65603, 0);
                            }
                            return;
                        case "SET":
                            // The SET check passes without comparing the flap lever to the planned
                            // setting.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // Cold-weather handling takes over when outSideTempC is at or
                                // below 0 and GenOpts_ColdWxOps is true. MonitorFlaps is awaited
                                // and SET returns without pushing a detent itself.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps)) // monitor flaps over to avoid bug
                                {
                                    await CrewActions.ColdWeatherOps.MonitorFlaps();
                                    return;
                                }
                                int flapAngle = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                // Plan flaps map to detent ids 714201 through 714801, in the order
                                // 1, 2, 5, 10, 15, 20, 25. Any other number, such as "7" or an
                                // unparsed 0, falls back to 714601, the id used for 15.
                                if (flapAngle == 1 || flapAngle == 2 || flapAngle == 5 || flapAngle == 10 || flapAngle == 15 || flapAngle == 20 || flapAngle == 25)
                                {
                                    switch (flapAngle)
                                    {
                                        case 1:
                                            PMDG.SinglePushSwitch(714201, 1000);
                                            break;
                                        case 2:
                                            PMDG.SinglePushSwitch(714301, 1000);
                                            break;
                                        case 5:
                                            PMDG.SinglePushSwitch(714401, 1000);
                                            break;
                                        case 10:
                                            PMDG.SinglePushSwitch(714501, 1000);
                                            break;
                                        case 15:
                                            PMDG.SinglePushSwitch(714601, 1000);
                                            break;
                                        case 20:
                                            PMDG.SinglePushSwitch(714701, 1000);
                                            break;
                                        case 25:
                                            PMDG.SinglePushSwitch(714801, 1000);
                                            break;
                                    }
                                }
                                else
                                    PMDG.SinglePushSwitch(714601, 1000);
                            }
                            return;
                        case "COLD_WX":
                            // COLD_WX repeats the SET mapping without reading flowChk or the
                            // temperature, so it always pushes a detent. Its table should stay the
                            // same as SET's. flapSetting is scoped to the inner switch, so the
                            // name cannot be reused elsewhere within this inner switch.
                            int flapSetting = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            if (flapSetting == 1 || flapSetting == 2 || flapSetting == 5 || flapSetting == 10 || flapSetting == 15 || flapSetting == 20 || flapSetting == 25)
                            {
                                switch (flapSetting)
                                {
                                    case 1:
                                        PMDG.SinglePushSwitch(714201, 1000);
                                        break;
                                    case 2:
                                        PMDG.SinglePushSwitch(714301, 1000);
                                        break;
                                    case 5:
                                        PMDG.SinglePushSwitch(714401, 1000);
                                        break;
                                    case 10:
                                        PMDG.SinglePushSwitch(714501, 1000);
                                        break;
                                    case 15:
                                        PMDG.SinglePushSwitch(714601, 1000);
                                        break;
                                    case 20:
                                        PMDG.SinglePushSwitch(714701, 1000);
                                        break;
                                    case 25:
                                        PMDG.SinglePushSwitch(714801, 1000);
                                        break;
                                }
                            }
                            else
                                PMDG.SinglePushSwitch(714601, 1000);
                            return;
                    }
                    return;

                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "DISARM":
                            // DISARM and ARMED send the same ROTOR_BRAKE 679201 control. Each flow
                            // sends it only when switch_343_73X shows the other state, so repeated
                            // calls do not flip it back.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_343_73X") == 0) // 0 = DOWN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_343_73X") > 0)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, 679201);
                                await Task.Delay(1000);
                            }
                            return;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_343_73X") > 0) // 1 = ARMED
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_343_73X") == 0)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, 679201);
                                await Task.Delay(1000);
                            }
                            return;
                        case "OFF":
                            // OFF is judged by acftSpoilerPosn from MainWindow, not by
                            // switch_343_73X, and only exactly 0 passes. The flow sends control
                            // 66065 without reading anything first.
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0) // 0-100
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(66065, 1);
                                await Task.Delay(1000);
                            }
                            return;
                    }
                    return;

                case "ENGINE_START_LEVERS":
                    switch (value)
                    {
                        case "OFF":
                            // Here 100 is the cutoff position and 0 is RUN, the reverse of the 0 =
                            // OFF rule most switches follow, so the OFF check looks for 100 on
                            // both levers.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_688_73X") == 100 && FSUIPC.FSUIPCConnection.ReadLVar("switch_689_73X") == 100) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // In the two-lever flows, engine 1's lever gets a trailing 2000
                                // before engine 2's lever is moved. The single-engine values use
                                // 1000.
                                PMDG.ToggleSwitch("switch_688_73X", 100, 68801, 2000);
                                PMDG.ToggleSwitch("switch_689_73X", 100, 68901, 1000);
                            }
                            return;
                        case "RUN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_688_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_689_73X") == 0) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_688_73X", 0, 68801, 2000);
                                PMDG.ToggleSwitch("switch_689_73X", 0, 68901, 1000);
                            }
                            return;
                        case "ENG1_RUN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_688_73X") == 0) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_688_73X", 0, 68801, 1000);
                            }
                            return;
                        case "ENG1_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_688_73X") == 100) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_688_73X", 100, 68801, 1000);
                            }
                            return;
                        case "ENG2_RUN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_689_73X") == 0) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_689_73X", 0, 68901, 1000);
                            }
                            return;
                        case "ENG2_OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_689_73X") == 100) // 0 = RUN, 100 = CUTOFF
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_689_73X", 100, 68901, 1000);
                            }
                            return;
                    }
                    return;

                case "ENGINE_START_SWITCHES":
                    switch (value)
                    {
                        case "GRD":
                            // Both start selectors must sit on the same detent: 0, 10, 20 or 30.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_119_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_121_73X") == 0) // 0 = GRD, 10 = OFF, 20 = CONT, 30 = FLT
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_119_73X", 0, 1190, 1000);
                                PMDG.RotateLeftRightSwitch("switch_121_73X", 0, 1210, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_119_73X") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("switch_121_73X") == 10)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_119_73X", 10, 1190, 1000);
                                PMDG.RotateLeftRightSwitch("switch_121_73X", 10, 1210, 1000);
                            }
                            return;
                        case "CONT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_119_73X") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("switch_121_73X") == 20)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_119_73X", 20, 1190, 1000);
                                PMDG.RotateLeftRightSwitch("switch_121_73X", 20, 1210, 1000);
                            }
                            return;
                        case "FLT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_119_73X") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("switch_121_73X") == 30)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_119_73X", 30, 1190, 1000);
                                PMDG.RotateLeftRightSwitch("switch_121_73X", 30, 1210, 1000);
                            }
                            return;
                        case "START_1":
                            // START_1 and START_2 never read flowChk. Each rotates its own
                            // selector to 0, calls CallEngStart for its engine and gives
                            // WaitForAction 15 seconds, with code 3 for START_1 and 4 for START_2.
                            PMDG.RotateLeftRightSwitch("switch_119_73X", 0, 1190, 1000);
                            Ground_Actions.CallEngStart("1"); // refreshes fsuipcData and checks for button press
                            PMDG_B737.WaitForAction(15, "secs for N2 to rise", 3);
                            return;
                        case "START_2":
                            PMDG.RotateLeftRightSwitch("switch_121_73X", 0, 1210, 1000);
                            Ground_Actions.CallEngStart("2"); // refreshes fsuipcData and checks for button press
                            PMDG_B737.WaitForAction(15, "secs for N2 to rise", 4);
                            return;
                    }
                    return;

                case "WIPERS":
                    switch (value)
                    {
                        case "PARK":
                            // Both wiper selectors must sit on the same detent. The flows rotate
                            // both to 0, 10, 20 or 30, with events 360 and 1090.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_36_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_109_73X") == 0) // 0 = PARK, 10 = INT, 20 = LOW & 30 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 0, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_109_73X", 0, 1090, 1000);
                            }
                            return;
                        case "INT":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_36_73X") == 10 && FSUIPC.FSUIPCConnection.ReadLVar("switch_109_73X") == 10) // 0 = PARK, 10 = INT, 20 = LOW & 30 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 10, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_109_73X", 10, 1090, 1000);
                            }
                            return;
                        case "LOW":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_36_73X") == 20 && FSUIPC.FSUIPCConnection.ReadLVar("switch_109_73X") == 20) // 0 = PARK, 10 = INT, 20 = LOW & 30 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 20, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_109_73X", 20, 1090, 1000);
                            }
                            return;
                        case "HIGH":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_36_73X") == 30 && FSUIPC.FSUIPCConnection.ReadLVar("switch_109_73X") == 30) // 0 = PARK, 10 = INT, 20 = LOW & 30 = HIGH
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 30, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_109_73X", 30, 1090, 1000);
                            }
                            return;
                    }
                    return;

                case "COCKPIT_DOOR":
                    // This item always raises the flag and sends nothing, for any value and any
                    // flowChk.
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;

                case "PRESSURIZATION":
                    // The check always passes. Otherwise FLT or LAND sends an altitude, and any
                    // other value sends nothing.
                    if(flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    switch (value)
                    {
                        case "FLT":
                            // FltPln_Altitude is sent as parsed through control 84139. For
                            // example, "35000" sends 35000.
                            FSUIPC.FSUIPCConnection.SendControlToFS(84139, Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude)); // flight altitude set
                            await Task.Delay(1000);
                            break;
                        case "LAND":
                            int landingAltitude = 0;
                            // Ground altitude is rounded to the nearest hundred: 1234.5 / 100 =
                            // 12.345, rounded to 12, times 100 gives 1200. Math.Round rounds
                            // halves to even by default, so 1250 gives 12.5, which becomes 12
                            // (1200), while 1350 gives 13.5, which becomes 14 (1400).
                            landingAltitude = Convert.ToInt32((Math.Round((Utility.CheckStringForDouble(FlightPlan.Data.FltPln_ArvGroundAlt)) / 100)) * 100);
                            FSUIPC.FSUIPCConnection.SendControlToFS(84140, landingAltitude); // landing altitude set
                            await Task.Delay(1000);
                            break;
                    }
                    return;

                case "PRESS_MODE_SELECTOR":
                    switch (value)
                    {
                        case "AUTO":
                            // The mode selector checks and sets the exact positions 0, 50 and 100
                            // with event 2230.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_223_73X") == 0) // 0 = AUTO, 50 = ALTN, 100 = MAN
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_223_73X", 0, 2230, 1000);
                            }
                            return;
                        case "ALTN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_223_73X") == 50)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_223_73X", 50, 2230, 1000);
                            }
                            return;
                        case "MAN":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_223_73X") == 100)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_223_73X", 100, 2230, 1000);
                            }
                            return;
                    }
                    return;

                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            // The flows send control 67271 with 0 to release and 1 to set, and
                            // only when switch_693_73X shows the opposite state.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_693_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_693_73X") > 0)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(67271, 0);
                                await Task.Delay(1000);
                            }
                            return;
                        case "ON":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_693_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_693_73X") == 0)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(67271, 1);
                                await Task.Delay(1000);
                            }
                            return;
                    }
                    return;

                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            if (flowChk == 2)
                            {
                                // The check reads the left and right throttle input variables.
                                // Both must equal 2 for IDLE and both must equal 5 for FULL, so a
                                // split between the two sides fails.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 2 && FSUIPC.FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 2)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                // IDLE sends THROTTLE1_CUT and THROTTLE2_CUT back to back with
                                // parameter 0. TAKEOFF_CONFIG_TEST sends the same controls with 1.
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_CUT, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_CUT, 0);
                                await Task.Delay(1000);
                            }
                            return;
                        case "FULL":
                            if (flowChk == 2)
                            {
                                if (FSUIPC.FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 5 && FSUIPC.FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 5)
                                    CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE1_FULL, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.THROTTLE2_FULL, 0);
                                await Task.Delay(1000);
                            }
                            return;
                    }
                    return;

                case "ALT_REPORTING":
                    switch (value)
                    {
                        case "ONE":
                            // A two-state selector: ONE is exactly 0 and TWO is any positive
                            // reading. The flows toggle to 0 or 100 with event 80301.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_803_73X") == 0) // 0 = ONE, 100 = TWO
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_803_73X", 0, 80301, 1000);
                            }
                            return;
                        case "TWO":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_803_73X") > 0) // 0 = ONE, 100 = TWO
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.ToggleSwitch("switch_803_73X", 100, 80301, 1000);
                            }
                            return;
                    }
                    return;

                case "TRANSPONDER":
                    switch (value)
                    {
                        case "STBY":
                            // The transponder selector has five detents 10 apart. Each flow
                            // rotates straight to its value with event 8000 and does not read the
                            // selector first.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_800_73X") == 0) // 0 = STBY, 10 = OFF, 20 = XPNDR, 30 = TA_ONLY, 40 = TA_RA
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_800_73X", 0, 8000, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_800_73X") == 10) // 0 = STBY, 10 = OFF, 20 = XPNDR, 30 = TA_ONLY, 40 = TA_RA
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_800_73X", 10, 8000, 1000);
                            }
                            return;
                        case "XPNDR":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_800_73X") == 20) // 0 = STBY, 10 = OFF, 20 = XPNDR, 30 = TA_ONLY, 40 = TA_RA
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_800_73X", 20, 8000, 1000);
                            }
                            return;
                        case "TA_ONLY":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_800_73X") == 30) // 0 = STBY, 10 = OFF, 20 = XPNDR, 30 = TA_ONLY, 40 = TA_RA
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_800_73X", 30, 8000, 1000);
                            }
                            return;
                        case "TA_RA":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_800_73X") == 40) // 0 = STBY, 10 = OFF, 20 = XPNDR, 30 = TA_ONLY, 40 = TA_RA
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1)
                            {
                                PMDG.RotateLeftRightSwitch("switch_800_73X", 40, 8000, 1000);
                            }
                            return;
                    }
                    return;

                case "H_G_S":
                    // The HGS check passes without reading anything.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        return;
                    }
                    switch (value)
                    {
                        case "DEP":
                            // The early return needs both length and altitude to parse to 0. If
                            // only one is 0, the entry still goes ahead. For example, length
                            // "10000" with altitude "0" types both values.
                            if (Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyLength) == 0 && Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyAlt) == 0) // no runway data
                            {
                                return;
                            }
                            // 77201 is pushed before each typed value and once more after the
                            // second value, and 78701 ends the sequence. Length and altitude are
                            // passed to EnterHgsKey as their raw strings.
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.EnterHgsKey(FlightPlan.StoredRunwayData.DepRwyLength);
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.EnterHgsKey(FlightPlan.StoredRunwayData.DepRwyAlt);
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.SinglePushSwitch(78701, 1000);
                            return;
                        case "APR":
                            // APR runs the same sequence as DEP, fed with the arrival runway
                            // length and altitude and with the same both-zero early return.
                            if (Utility.CheckStringForInt(FlightPlan.StoredRunwayData.ArvRwyLength) == 0 && Utility.CheckStringForInt(FlightPlan.StoredRunwayData.ArvRwyAlt) == 0) // no runway data
                            {
                                return;
                            }
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.EnterHgsKey(FlightPlan.StoredRunwayData.ArvRwyLength);
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.EnterHgsKey(FlightPlan.StoredRunwayData.ArvRwyAlt);
                            PMDG.SinglePushSwitch(77201, 750);
                            PMDG.SinglePushSwitch(78701, 1000);
                            return;
                    }
                    return;

                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ON":
                            // ON pushes three ids, 91701, 91601 and 92001, but only while
                            // switch_917_73X reads 0. OFF pushes 91701 alone, and only while it
                            // reads above 0, so 91701 is used in both directions.
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_917_73X") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_917_73X") == 0)
                            {
                                PMDG.SinglePushSwitch(91701, 1000);
                                PMDG.SinglePushSwitch(91601, 1000);
                                PMDG.SinglePushSwitch(92001, 1000);
                            }
                            return;
                        case "OFF":
                            if (flowChk == 2 && FSUIPC.FSUIPCConnection.ReadLVar("switch_917_73X") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                return;
                            }
                            if (flowChk == 1 && FSUIPC.FSUIPCConnection.ReadLVar("switch_917_73X") > 0)
                            {
                                PMDG.SinglePushSwitch(91701, 1000);
                            }
                            return;
                    }
                    return;
            }
        }
    }
}
