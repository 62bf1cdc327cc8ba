/*
 * Turns a crew request into cockpit switch changes for whichever aircraft profile is loaded, then
 * plays the first officer's spoken confirmation. Each public method takes 0 for off and 1 for on,
 * branches on that value, and then on the profile string in
 * FlightData.CurrentInfo.acftProfileLoaded to choose how the switch is moved: a plain FSUIPC
 * control, a local variable write through FsuipcMgt, or a helper from Controls_Actions or IFLY.
 * Some profiles move a switch with a single control that flips it on every send. For those, the
 * code first reads the current state from the simulator or from the fields brought in by the
 * static imports, and it sends the control only when that state disagrees with the request.
 * Several branches sleep on the calling thread between steps, so a call can block; the FBWA380
 * anti-ice branch alone sleeps 1.5 seconds.
 */
using System;
using System.Threading;
using static FSFO_V6.MainWindow;
using static FSFO_V6.Classes.Controls_Actions;

namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        public partial class Systems
        {
            /// <summary>
            /// Sets engine and wing anti-ice together in one call. Any value other than 0 or 1, or
            /// a profile missing from the list, moves no switch but still plays the Set
            /// confirmation, because the sound call comes after the outer switch.
            /// </summary>
            public static void AntiIce(int value)
            {
                switch (value)
                {

                    case 0:
                        // The profile string is matched exactly and case-sensitively. A null or
                        // unknown profile matches no case and falls through without sending
                        // anything.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "DEFAULT":
                                // DEFAULT uses one simulator control with parameter 0 instead of
                                // per-switch variables. The on path uses a different control
                                // number with parameter 1.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66030, 0);
                                break;

                            case "FENA320":
                                // Writing 0 sets each switch position directly, so no
                                // current-state read is needed. The on path writes 1 to the same
                                // three names.
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 0);
                                break;
                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 0);
                                FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 0);
                                FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 0);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 0);
                                break;
                            case "INIA330":
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 0);
                                break;
                            case "FBWA380":
                                // The wing button is driven by control 66337 with parameter 1 on
                                // both the off and the on path, so each send flips it. It is sent
                                // only when wingAntiIce shows the wing on; sending it while the
                                // wing is already off would turn it back on. The Pressed variable
                                // is cleared before the control goes out.
                                if (wingAntiIce.Value > 0)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66337, 1);
                                }
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, 0);
                                // Each engine gets its Pressed variable and its own control, in
                                // order 1 to 4, with 0 here and 1 on the on path. The three 500 ms
                                // sleeps run on the calling thread, so this branch blocks for
                                // about 1.5 seconds.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66488, 0); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66489, 0); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 0, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66490, 0); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 0, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66491, 0);
                                break;

                            case "FBWA320":
                                // Only engines 1 and 2 are separated by a 500 ms pause. The wing
                                // control follows engine 2 immediately, with parameter 1 as on the
                                // on path.
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 0, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66488, 0); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 0, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66489, 0);
                                if (wingAntiIce.Value > 0)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66337, 1);
                                }
                                break;

                            case "PMDG737":
                                // These switches take 0 for off and 100 for on. Each call names
                                // the switch variable and a per-switch number, and the final call
                                // passes 0 as its last argument instead of 500.
                                Controls_Actions.PMDG.ToggleSwitch("switch_156_73X", 0, 15601, 500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_157_73X", 0, 15701, 500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_158_73X", 0, 15801, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_111_a", 0, 1110, 500);
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_112_a", 0, 1120, 500);
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_113_a", 0, 1130, 0);
                                break;

                            case "MSFS787":
                                // These knobs use 0 for off and 2 for on, so this method never
                                // writes position 1.
                                FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 0);
                                FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 0);
                                FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 0, 0);
                                break;

                            case "IFLY737":
                                // The off calls pass only three arguments, while the on calls add
                                // 10. The number 20, 22 or 24 differs per switch, and all three
                                // switches share the trigger variable VC_Anti_Ice_trigger_VAL.
                                IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22);
                                IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24);
                                IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20);
                                break;

                            case "AEROCRJ":
                                // Left cowl, right cowl and wing are written in that order, and
                                // only the wing write passes the extra third argument.
                                FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 0);
                                FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 0);
                                FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 0, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN", 0, 0);

                                break;

                            case "MSFSATR":
                                // Two propellers, rudder and aileron are each written to 0, and
                                // the three-argument form is used only for the last write.
                                FsuipcMgt.SetLvar("MSATR_AICE_PROP1_AICE", 0);
                                FsuipcMgt.SetLvar("MSATR_AICE_PROP2_AICE", 0);
                                FsuipcMgt.SetLvar("MSATR_AICE_RUD_AICE", 0);
                                FsuipcMgt.SetLvar("MSATR_AICE_AIL_AICE", 0, 0);
                                break;
                            case "JF146":
                                // Seven variables are written: outer wing, inner wing, tail and
                                // four engines. The two-argument and three-argument forms are
                                // mixed exactly as on the on path.
                                FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Tail", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 0, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 0);
                                break;
                        }
                        break;
                    // The on request mirrors the off branch profile by profile, but it writes the
                    // on position for each switch.
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "DEFAULT":
                                // DEFAULT sends the anti-ice on control, again without reading
                                // the current state first.
                                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ANTI_ICE_ON, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 1);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE1_STATE", 1);
                                FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE1_STATE", 1);
                                FsuipcMgt.SetLvar("INI_ENG_ANTI_ICE2_STATE", 1);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_WING_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("A310_ENG1_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("A310_ENG2_ANTI_ICE", 1);
                                break;

                            case "INIA330":
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 1);
                                break;

                            case "FBWA380":
                                // The wing toggle is sent only when wingAntiIce reads 0, so the
                                // press always ends with the wing on. For example, a reading of 1
                                // skips the press. The Pressed variable is written 0 here, while
                                // the engine Pressed variables below are written 1.
                                if (wingAntiIce.Value == 0)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 0, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66337, 1);
                                }
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, 0);
                                // The same 500 ms pacing as the off path applies, so turning on
                                // all four engines also blocks for about 1.5 seconds.
                                FSUIPC.FSUIPCConnection.SendControlToFS(66488, 1); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66489, 1); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG3_Pressed", 1, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66490, 1); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG4_Pressed", 1, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66491, 1);
                                break;

                            case "FBWA320":
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG1_Pressed", 1, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66488, 1); Thread.Sleep(500);
                                FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_ENG2_Pressed", 1, 0);
                                FSUIPC.FSUIPCConnection.SendControlToFS(66489, 1);
                                if (wingAntiIce.Value == 0)
                                {
                                    FsuipcMgt.SetLvar("XMLVAR_Momentary_PUSH_OVHD_ANTIICE_WING_Pressed", 1, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66337, 1);
                                }
                                break;

                            case "PMDG737":
                                // The same three switch variables and numbers as the off path are
                                // used, now with 100.
                                Controls_Actions.PMDG.ToggleSwitch("switch_156_73X", 100, 15601, 500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_157_73X", 100, 15701, 500);
                                Controls_Actions.PMDG.ToggleSwitch("switch_158_73X", 100, 15801, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_111_a", 100, 1110, 500);
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_112_a", 100, 1120, 500);
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_113_a", 100, 1130, 0);
                                break;

                            case "MSFS787":
                                // Writing 2 moves each knob straight to its on position, skipping
                                // position 1.
                                FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 2);
                                FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 2);
                                FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 2, 0);
                                break;

                            case "IFLY737":
                                // The trailing 10 is the only difference from the off calls; the
                                // switch names, the trigger variable and the per-switch numbers
                                // stay the same.
                                IFLY.RotateLeftRightSwitch("VC_Engine_1_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 22, 10);
                                IFLY.RotateLeftRightSwitch("VC_Engine_2_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 24, 10);
                                IFLY.RotateLeftRightSwitch("VC_Wing_AntiIce_SW_VAL", "VC_Anti_Ice_trigger_VAL", 20, 10);
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_L", 1);
                                FsuipcMgt.SetLvar("ASCRJ_AICE_COWL_R", 1);
                                FsuipcMgt.SetLvar("ASCRJ_AICE_WING", 1, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN", 1, 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_AICE_PROP1_AICE", 1);
                                FsuipcMgt.SetLvar("MSATR_AICE_PROP2_AICE", 1);
                                FsuipcMgt.SetLvar("MSATR_AICE_RUD_AICE", 1);
                                FsuipcMgt.SetLvar("MSATR_AICE_AIL_AICE", 1, 0);
                                break;
                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_ICE_Outer_wing", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Inner_wing", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Tail", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng1", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng2", 1);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng3", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_ICE_Eng4", 1);
                                break;
                        }
                        break;
                }
                // Taxi awaits PlaySoundHelper, but here its result is not awaited, so the method
                // returns while the clip may still be playing.
                SoundPlayer.PlaySoundHelper("FO\\Set.wav", 0, "Set");
            }

        }
        /// <summary>
        /// Holds the passenger sign commands and uses the same 0 off and 1 on convention as the
        /// other classes.
        /// </summary>
        public class Signs
        {
            /// <summary>
            /// Only the off path plays the Set confirmation. An on request and any other value
            /// return without sound.
            /// </summary>
            public static void SeatBelts(int value)
            {
                switch (value)
                {
                    case 0:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "DEFAULT":
                                // Control 66719 with parameter 1 flips the sign, so it is sent
                                // only when seatBeltSign shows the sign on. For example, a request
                                // of 0 while seatBeltSign.Value is 1 sends it once, and a reading
                                // of 0 sends nothing.
                                if (seatBeltSign.Value > 0)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66719, 1);
                                break;

                            case "FENA320":
                                // A single variable carries the sign position: 0 here and 1 on the
                                // on path.
                                FsuipcMgt.SetLvar("S_OH_SIGNS", 0, 0);
                                break;

                            case "FBWA320":
                                // This profile uses the same toggle control and state guard as
                                // DEFAULT.
                                if (seatBeltSign.Value > 0)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66719, 1);
                                break;

                            case "INIA300":
                            case "INIA350":
                                // For these two profiles, position 2 means off and 0 means on,
                                // the reverse of most other profiles in this method.
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 2, 0);
                                break;

                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 0, 0);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_SEATBELTS_SWITCH", 0, 0);
                                break;

                            case "PMDG737":
                                // The up-down switch is driven with 0 for off and 100 for on
                                // through the same switch name and number.
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_104_73X", 0, 1040);
                                break;

                            case "FBWA380":
                                // As with the INI profiles, 2 is off and 0 is on here.
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position", 2, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_30_a", 0, 300, 250);
                                break;

                            case "MSFS787":
                                // This mode variable uses 0 for off and 2 for on.
                                FsuipcMgt.SetLvar("WT_SEAT_BELTS_MODE", 0, 0);
                                break;

                            case "IFLY737":
                                // The live switch reading decides whether anything is sent. Off is
                                // reached at 0 and on at 20. If the switch is not already at 0,
                                // trigger 17 is written twice with 250 ms pauses, which blocks for
                                // about half a second.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != 0)
                                    for (int i = 0; i < 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 17, 0);

                                        Thread.Sleep(250);
                                    }
                                break;

                            case "AEROCRJ":
                                // This profile uses 1 for off and 2 for on, so 0 is never written.
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_SEAT_BELTS", 1, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH", 0, 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_CABS_SEAT_BELTS", 0, 0);
                                break;
                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_FastenBelts", 0, 0);
                                break;
                        }
                        // The confirmation is started without awaiting, after any profile branch,
                        // including an unmatched one.
                        SoundPlayer.PlaySoundHelper("FO\\Set.wav", 0, "Set");

                        break;
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "DEFAULT":
                                // Mirror of the off guard: the toggle is sent only when the sign
                                // reads 0, so it ends on.
                                if (seatBeltSign.Value == 0)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66719, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_SIGNS", 1, 0);
                                break;

                            case "FBWA320":
                                if (seatBeltSign.Value == 0)
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66719, 1);
                                break;

                            case "INIA300":
                            case "INIA350":
                                // Writing 0 is the on position for these two profiles.
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 0, 0);
                                break;

                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 1, 0);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_SEATBELTS_SWITCH", 1, 0);
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_104_73X", 100, 1040);
                                break;

                            case "FBWA380":
                                FsuipcMgt.SetLvar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position", 0, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.RotateLeftRightSwitch("switch_30_a", 100, 300, 250);
                                break;

                            case "MSFS787":
                                FsuipcMgt.SetLvar("WT_SEAT_BELTS_MODE", 2, 0);
                                break;

                            case "IFLY737":
                                // Trigger 16 moves the switch the other way. It is fired twice
                                // unless the switch already reads 20, again blocking about 500 ms.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != 20)
                                    for (int i = 0; i < 2; i++)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 16, 0);

                                        Thread.Sleep(250);
                                    }
                                break;
                            case "AEROCRJ":
                                // Position 2 is on for this profile, matching the 1 used for off
                                // above.
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_SEAT_BELTS", 2, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH", 1, 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_CABS_SEAT_BELTS", 1, 0);
                                break;

                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_FastenBelts", 1, 0);
                                break;
                        }
                        break;
                }
            }
        }

        public partial class Lights
        {
            /// <summary>
            /// Because the method is async void, callers cannot await it or catch its exceptions.
            /// All switch commands are sent before the first await, so the caller gets control back
            /// once they are out.
            /// </summary>
            public static async void Taxi(int value)
            {

                switch (value)
                {
                    // This is the off request; after the profile branch the Taxi Lights Off clip
                    // is awaited.
                    case 0:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            // One control serves both profiles, and its parameter carries the
                            // state (0 off, 1 on), so no read is needed.
                            case "DEFAULT":
                            case "MSFS787":
                                FSUIPC.FSUIPCConnection.SendControlToFS(67184, 0);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 0, 0);
                                break;

                            case "FBWA320":
                            case "HDWA320":
                                // These two profiles send the same control and parameter as
                                // DEFAULT.
                                FSUIPC.FSUIPCConnection.SendControlToFS(67184, 0);
                                break;

                            case "INIA350":
                                // This profile writes 2 for off and 1 for on.
                                FsuipcMgt.SetLvar("INI_LIGHTS_NOSE", 2, 0);
                                break;

                            case "INIA310":
                                // INIA310 and INIA300 write 2 for off and 1 for on and pass 1 as
                                // the third argument, while most other profiles pass 0.
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 2, 1);
                                break;

                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 2, 1);
                                break;

                            case "INIA330":
                                // INIA330 uses a differently named variable from INIA300, with 2
                                // for off and 1 for on.
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 2, 1);
                                break;

                            case "FBWA380":
                                // Taxi lighting for this profile is driven through
                                // LIGHTING_LANDING_1 (2 OFF, 1 TAXI, 0 TO), read live from the
                                // simulator; each condition performs its own read. From 0 the code
                                // writes 2 and sends 66060 and then 67167, from 1 it writes 2 and
                                // sends only 67167, and a reading of 2 sends nothing, so a repeated
                                // off request is harmless.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 2, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66060, 1);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(67167, 1);
                                }
                                else if (FSUIPC.FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 2, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(67167, 1);
                                }
                                break;

                            case "PMDG737":
                                // The toggle switch takes 0 here and 100 on the on path, with the
                                // same switch number.
                                Controls_Actions.PMDG.ToggleSwitch("switch_117_73X", 0, 11701);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_121_a", 0, 12101);
                                break;

                            case "IFLY737":
                                // The target reading 0 is paired with trigger 26; the on path
                                // pairs 10 with trigger 27.
                                IFLY.ToggleSwitch("VC_Taxi_Light_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 26);
                                break;

                            case "AEROCRJ":
                                // These three profiles write 0 for off and 1 for on through single
                                // variables.
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_TAXI", 0, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH", 0, 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_TAXI_TO", 0, 0);
                                break;

                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 1, 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 1, 0);
                                break;
                        }
                        // Awaiting the clip lets the caller continue while it plays; the
                        // announcement follows every profile branch, matched or not.
                        await SoundPlayer.PlaySoundHelper("FO\\Taxi_Lights_Off.wav", 0, "Taxi Lights Off");

                        break;

                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "DEFAULT":
                            case "MSFS787":
                                FSUIPC.FSUIPCConnection.SendControlToFS(67184, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 1, 0);
                                break;

                            case "FBWA320":
                            case "HDWA320":
                                FSUIPC.FSUIPCConnection.SendControlToFS(67184, 1);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_LIGHTS_NOSE", 1, 0);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 1, 1);
                                break;

                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 1, 1);
                                break;

                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 1, 1);
                                break;

                            case "FBWA380":
                                // The action depends on the live reading. At 2 the code writes 1
                                // and sends 67166. At 0 it writes 1 and sends 66060. At 1 it sends
                                // nothing.
                                if (FSUIPC.FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 2)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 1, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(67166, 1);
                                }
                                else if (FSUIPC.FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0)
                                {
                                    FsuipcMgt.SetLvar("LIGHTING_LANDING_1", 1, 0);
                                    FSUIPC.FSUIPCConnection.SendControlToFS(66060, 1);
                                }
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.ToggleSwitch("switch_117_73X", 100, 11701);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_121_a", 100, 12101);
                                break;

                            case "IFLY737":
                                IFLY.ToggleSwitch("VC_Taxi_Light_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 27);
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_TAXI", 1, 0);
                                break;

                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH", 1, 0);
                                break;

                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_TAXI_TO", 1, 0);
                                break;

                            case "JF146":
                                // Both the left and the right LdgLts variables are written to 2
                                // (TAXI) here; the off path writes 1 (OFF).
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 2, 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 2, 0);
                                break;
                        }
                        // The on clip is awaited in the same way as the off clip, after the
                        // profile commands have been sent.
                        await SoundPlayer.PlaySoundHelper("FO\\Taxi_Lights_On.wav", 0, "Taxi Lights On");

                        break;
                }
            }
        }
    }
}
