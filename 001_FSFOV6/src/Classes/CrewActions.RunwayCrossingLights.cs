/*
 * Switches a fixed group of exterior lights off or on for whichever aircraft profile is loaded,
 * then plays a matching spoken callout. Crossing takes 0 or 1 and branches on the profile string
 * in FlightData.CurrentInfo.acftProfileLoaded. Each branch drives the simulator through FsuipcMgt
 * L:var writes, raw FSUIPC controls, or the Controls_Actions helpers, with fixed pauses between
 * switch groups. The method keeps no state of its own. The callout is awaited only after every
 * switch command for the branch has been issued, so it always follows the last light change.
 */
using System;
using System.Threading;

namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        #region Toggle
        public partial class Lights
        {

            /// <summary>
            /// Value 0 takes the OFF path and 1 the ON path; any other value matches neither case,
            /// so nothing is written and no sound plays. Because the method is async void, it runs
            /// on the caller's thread until the await on PlaySoundHelper, so every Thread.Sleep
            /// below holds that thread; for example, FBWA320 OFF blocks for about 1000 ms before
            /// the callout starts.
            /// </summary>
            public static async void Crossing(int value)
            {
                switch (value)
                {
                    case 0: // OFF
                        // A string switch matches exact, case-sensitive text, so "fena320" would
                        // not hit the FENA320 case. A null or unknown profile falls through to the
                        // default branch at the end.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 0);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 0, 1);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 0);
                                // The 500 ms pause means the wing switch changes half a second
                                // after the landing and strobe writes, not in the same burst.
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 0);
                                break;


                            case "FBWA320":
                                // Control 66060 is sent twice, once with parameter 2 and once with
                                // 3. The ON branch sends 66059 with the same two parameters
                                // instead.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66060, 2);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66060, 3);
                                Thread.Sleep(500);
                                // Controls 66054 and 67307 take 0 here and 1 on the ON path; the
                                // FBWA380 and default branches use the same pair.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 0);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 0);
                                break;

                            case "FBWA380":
                                // Only parameter 2 of control 66060 is sent here, unlike the two
                                // sends in FBWA320.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66060, 2);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 0);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 0);
                                break;


                            // All three writes go out back to back with no pause. The ON branch
                            // writes the opposite value to each of these three L:vars.
                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 0, 1);
                                FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 1,1);
                                FsuipcMgt.SetLvar("INI_LIGHTS_WING", 0);
                                break;

                            case "INIA310":
                                // Values here are set switch by switch rather than as a uniform 0
                                // or 1. Compare each line with the INIA310 entry on the ON path
                                // before changing either.
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 1, 1);
                                FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 0, 0);
                                break;

                            case "INIA300":
                                // Laid out like INIA310, with the INI_ prefix; check each value
                                // against the matching INIA300 line on the ON path.
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 1,1);
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 1, 1);
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 0, 0);
                                break;

                            case "INIA330":
                                // Some calls pass a third argument and some do not. Keep each
                                // line's argument count in step with its INIA330 partner on the ON
                                // path.
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 0);
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 0, 1);
                                FsuipcMgt.SetLvar("INI_LOGO_LIGHT_SWITCH", 0);
                                break;

                            case "PMDG737":
                                // Only the second argument differs between OFF and ON: 50 or 0
                                // here, 100 or 0 there. The third number stays the same for each
                                // switch in both branches.
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_111_73X", 50, 1110);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_112_73X", 50, 1120);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_113_73X", 0, 1130);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_114_73X", 0, 1140);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_123_73X", 100, 1230);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_125_73X", 0, 12501);
                                break;
                            case "PMDG777":
                                // The switch names match the 737 branch, but the third numbers
                                // differ. The first two calls also pass an extra 250 that the
                                // third does not.
                                Controls_Actions.PMDG.ToggleSwitch("switch_111_73X", 0, 2201, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_112_73X", 0, 2301, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_113_73X", 0, 2401);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_122_a", 0, 12201);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_117_a", 0, 11701);
                                break;

                            case "IFLY737":
                                // Each iFly switch is read first and triggered only when its L:var
                                // is not already at the target reading. A switch already reading 0
                                // therefore gets no trigger writes.
                                if(FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 0)
                                {
                                    // The loop runs exactly twice (i = 0, then 1), and each write
                                    // is followed by 250 ms, so moving one switch costs two writes
                                    // and 500 ms.
                                    for (int i = 0; i != 2; i++)
                                    {
                                        // Value 18 is written to the shared trigger L:var for
                                        // landing light 1. Landing light 2 uses 20, and the ON
                                        // path uses 19 and 21.
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 18);
                                        Thread.Sleep(250);
                                    }
                                }

                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 0)
                                {
                                    for (int i = 0; i != 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 20);
                                        Thread.Sleep(250);
                                    }
                                }
                                Thread.Sleep(500);
                                // The position switch target here is 20, and trigger 31 is
                                // written. The ON path checks against 0 and writes 30. Worked
                                // example: with both landing lights reading 10 and position
                                // reading 0, OFF makes six trigger writes, for 1500 ms of 250 ms
                                // pauses plus 1000 ms of fixed pauses, before the wing call.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 20)
                                {
                                    for (int i = 0; i != 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 31);
                                        Thread.Sleep(250);
                                    }
                                }
                                Thread.Sleep(500);
                                // The wing light goes through the IFLY helper with target 0 and
                                // trigger 34. ON passes target 10 and trigger 35.
                                Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 34);
                                break;

                            case "AEROCRJ":
                                // Landing switches first, then strobe, then wing, each group 500
                                // ms apart. AEROCRJ, FSSERJ, MSFSATR and JF146 all follow this
                                // same order.
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 0);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 0);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 0);
                                break;


                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", 0);
                                Thread.Sleep(500);
                                // The third group in this branch is the INSP switch rather than a
                                // wing switch.
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 0);
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("MSATR_ELTS_WING", 0);
                                break;

                            case "JF146":
                                // JF146 writes 0 to its landing L:vars here but 2 on the ON path,
                                // while strobe and wing use 0 and 1.
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 0);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 0);
                                break;

                            // DEFAULT, MSFS787, and any unknown or null profile all take this
                            // generic path.
                            case "DEFAULT":
                            case "MSFS787":
                            default:
                                // The two taxi L:vars are written before the FSUIPC controls.
                                // Control 66060 gets parameter 1 here, not the 2 or 3 used by the
                                // FBWA branches.
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 0);
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 0,1);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66060, 1);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 0);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 0);
                                break;

                        }
                            // The callout plays for every profile, including the default path. The
                            // await lets Crossing finish only after PlaySoundHelper's task
                            // completes, and the break keeps the ON code from running.
                            await SoundPlayer.PlaySoundHelper("FO\\Lights_Off.wav", 0, "Lights Off");
                        break;

                    // ON lists the same profiles in a different order. The order of string cases
                    // does not change which one matches, so a new profile must be added here and
                    // in the OFF path.
                    case 1: // ON
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                // The landing L:vars take 2 here against 0 when off, while strobe
                                // and wing take 1.
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 2);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 2, 1);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 1);
                                break;


                            case "FBWA320":
                                // Control 66059 is sent with parameters 2 and 3, matching the two
                                // 66060 sends in the OFF branch.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66059, 2);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66059, 3);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 1);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 1);
                                break;

                            case "FBWA380":
                                // Like the OFF path, FBWA380 sends control 66059 once, with
                                // parameter 2 only.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66059, 2);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 1);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 1);
                                break;


                            case "INIA350":
                                // These are the opposite values to the OFF branch for the same
                                // three L:vars, again with no pauses.
                                FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 1, 1);
                                FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 0, 1);
                                FsuipcMgt.SetLvar("INI_LIGHTS_WING", 1);
                                break;

                            case "INIA310":
                                // Values here are per switch; POTENTIOMETER_24 gets 1 in this
                                // branch as well.
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 0,1);
                                FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 1,1);
                                FsuipcMgt.SetLvar("A310_WING_LIGHT_SWITCH", 1, 0);
                                break;

                            case "INIA300":
                                // Only WING_LIGHT_SWITCH is set to 1 in this branch; the other four
                                // L:vars get 0.
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 0, 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 0,1);
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 0,1);
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 1, 0);
                                break;

                            case "PMDG737":
                                // All four switch_11x switches are moved to 100, switch_123_73X
                                // goes to 0, and switch_125_73X to 100, reversing the OFF
                                // positions.
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_111_73X", 100, 1110);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_112_73X", 100, 1120);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_113_73X", 100, 1130);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_114_73X", 100, 1140);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_123_73X", 0, 1230);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_125_73X", 100, 12501);
                                break;

                            case "PMDG777":
                                // Same calls and numbers as the OFF branch, with 100 in place of
                                // 0.
                                Controls_Actions.PMDG.ToggleSwitch("switch_111_73X", 100, 2201, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_112_73X", 100, 2301, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_113_73X", 100, 2401);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_122_a", 100, 12201);
                                Thread.Sleep(500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_117_a", 100, 11701);
                                break;

                            case "AEROCRJ":
                                // The landing lights, strobe and wing are each set to 1, keeping
                                // the 500 ms pauses between the three groups.
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 1);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 1);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_WING", 1);
                                break;


                            case "FSSERJ":
                                // Mirrors the OFF branch with 1 in place of 0, including the INSP
                                // switch last.
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", 1);
                                break;


                            case "IFLY737":
                                // Here both landing light checks use a target of 20, the reverse
                                // of the OFF path's 0. Triggers 19 and 21 are written twice each
                                // when a switch is not already there.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 20)
                                {
                                    for (int i = 0; i != 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 19);
                                        Thread.Sleep(250);
                                    }
                                }

                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 20)
                                {
                                    for (int i = 0; i != 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 21);
                                        Thread.Sleep(250);
                                    }
                                }
                                Thread.Sleep(500);
                                // The position switch is triggered with 30 only when it does not
                                // already read 0.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 0)
                                {
                                    for (int i = 0; i != 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 30);
                                        Thread.Sleep(250);
                                    }
                                }
                                Thread.Sleep(500);
                                // The target passed here is 10, while the OFF branch passes 0.
                                Controls_Actions.IFLY.ToggleSwitch("VC_Wing_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 35);
                                break;

                            case "MSFSATR":
                                // Mirrors the OFF branch with 1 written to each of the four
                                // L:vars.
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 1);
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("MSATR_ELTS_WING", 1);
                                break;

                            case "JF146":
                                // The landing L:vars take 2 in this branch, while strobe and wing
                                // take 1.
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 2);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 2);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("OVHD_LTS_WingLts", 1);
                                break;

                            case "INIA330":
                                // LOGO_LIGHT_SWITCH gets 0 in both branches, and TAXI_LIGHT_SWITCH
                                // gets a second argument here that it lacks in the OFF branch.
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 0, 1);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 1, 0);
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("INI_LOGO_LIGHT_SWITCH", 0);
                                break;

                            case "DEFAULT":
                            case "MSFS787":
                            default:
                                // The generic ON path writes 1 to both taxi L:vars, sends 66059
                                // with parameter 1, then sets 66054 and 67307 to 1, 500 ms apart.
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 1);
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 1, 1);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66059, 1);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66054, 1);
                                Thread.Sleep(500);
                                FSUIPC.FSUIPCConnection.SendControlToFS(67307, 1);
                                break;
                        }

                            // Played only after the profile switch above has issued every command.
                            // Like the OFF callout, it is awaited, so the method completes when
                            // the sound helper's task does.
                            await SoundPlayer.PlaySoundHelper("FO\\Lights_On.wav", 0, "Lights On");
                        break;
                }
            }
        }

        #endregion

    }
}
