/*
 * Turns three groups of exterior aircraft lights on or off in the running simulator, then plays a
 * spoken first-officer callout. Each of TurnOff, Landing and Strobe takes 0 or 1 and picks a
 * branch from the profile string in FlightData.CurrentInfo.acftProfileLoaded. That branch drives
 * the cockpit through FsuipcMgt variable writes, FSUIPC control events, or the PMDG and IFLY
 * helpers in Controls_Actions. A profile without its own case falls to a default branch that uses
 * generic simulator controls or variables. All switching runs on the caller's thread before the
 * first await, and only the callout is awaited. A new aircraft needs a case in all six inner
 * switches, or it silently gets the default behaviour there.
 */
using System;
using System.Windows;
using FSUIPC;
using System.Windows.Threading;
using System.Threading;
using Vosk;
using System.Speech.Recognition;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        public partial class Lights
        {
            //Set value = 0 to turn off
            //Set value = 1 to turn on


            public async static void TurnOff(int value)
            {
                // Only 0 and 1 are handled. Any other value matches no case, so nothing is
                // switched and no callout plays. Because the method is async void, callers cannot
                // await it or catch its exceptions. It hands control back to them only when the
                // callout's await first yields, so every switch write below has already been sent
                // by then.
                switch (value)
                {
                    case 0:
                        // The default label sits among the named cases, but C# checks every named
                        // case first, so label order has no effect on matching. An unlisted
                        // profile string, including null, goes to default. For example, INIA350,
                        // AEROCRJ, MSFSATR and JF146 have no turnoff case, so they get the
                        // LIGHTING_TAXI_2 and LIGHTING_TAXI_3 writes.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_RWY_TURNOFF", 0);
                                break;
                            case "FBWA380":
                                // FBWA380 passes the requested state straight through as the
                                // parameter of FSUIPC control 67184, instead of writing a
                                // variable.
                                FSUIPCConnection.SendControlToFS(67184, 0);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_TURNOFF_LIGHT_SWITCH", 0);
                                break;
                            default:
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 0);
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 0);
                                break;
                            case "PMDG737":
                                // These PMDG switches take position 0 for off and 100 for on, not
                                // 0 and 1, plus a numeric code for each switch. The left switch is
                                // set before the right one.
                                Controls_Actions.PMDG.ToggleSwitch("switch_115_73X", 0,11501);
                                Controls_Actions.PMDG.ToggleSwitch("switch_116_73X", 0,11601);
                                break;
                            case "IFLY737":
                                // The IFLY helper receives the switch variable's target value (0
                                // for off, 10 for on), a trigger variable and a trigger code. The
                                // off codes 22 and 24 are each one less than the matching on codes
                                // 23 and 25. The left call passes 500 as its last argument and the
                                // right call passes 0.
                                Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_L_SW_VAL", 0,  "VC_Miscellaneous_trigger_VAL", 22, 500);
                                Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_R_SW_VAL", 0, "VC_Miscellaneous_trigger_VAL", 24, 0);
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_119_a", 0, 11901, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_120_a", 0, 12001);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH", 0);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_RWY_TURNOFF_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("A310_RWY_TURNOFF_R_SWITCH", 0, 1);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_R_SWITCH", 0, 1);
                                break;

                        }

                        // The callout follows the switch commands in every branch, default
                        // included. Nothing here checks that a switch actually moved before the
                        // callout plays.
                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Turn_Off_Lights_Off.wav", 0, "Turn Off Lights Off");

                        break;
                    // Mirrors case 0 with the on values. The cases appear in a different order
                    // (INIA330 is last), which does not change which branch runs.
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_RWY_TURNOFF", 1);
                                break;
                            case "FBWA380":
                                FSUIPCConnection.SendControlToFS(67184, 1);
                                break;
                            default:
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 1);
                                FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 1);
                                break;
                            case "PMDG737":
                                Controls_Actions.PMDG.ToggleSwitch("switch_115_73X", 100, 11501);
                                Controls_Actions.PMDG.ToggleSwitch("switch_116_73X", 100, 11601);
                                break;
                            case "IFLY737":
                                Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_L_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 23, 500);
                                Controls_Actions.IFLY.ToggleSwitch("VC_Runway_Turnoff_Light_R_SW_VAL", 10, "VC_Miscellaneous_trigger_VAL", 25, 0);
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_119_a", 100, 11901, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_120_a", 100, 12001);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH", 1);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_RWY_TURNOFF_L_SWITCH", 1);
                                FsuipcMgt.SetLvar("A310_RWY_TURNOFF_R_SWITCH", 1, 1);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_L_SWITCH", 1);
                                FsuipcMgt.SetLvar("INI_RWY_TURNOFF_R_SWITCH", 1, 1);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_TURNOFF_LIGHT_SWITCH", 1);
                                break;

                        }

                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Turn_Off_Lights_On.wav", 0, "Turn Off Lights On");
                        break;
                }

            }

            /// <summary>
            /// Landing lights use the same contract as TurnOff: only 0 or 1 do anything, and the
            /// callout is awaited after the switch commands. Unlike the turnoff fallback, this
            /// default sends an FSUIPC control event rather than writing variables. Several
            /// aircraft also use inverted or multi-position values for off and on.
            /// </summary>
            public async static void Landing(int value)
            {
                switch (value)
                {
                    case 0:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            // Off uses control 66060 and on uses 66059. FBWA380 sends parameter 2
                            // with either control, while the default sends 0 for off and 1 for on.
                            case "FBWA380":
                                FSUIPCConnection.SendControlToFS(66060, 2);
                                break;
                            default:
                                FSUIPCConnection.SendControlToFS(66060, 0);
                                break;
                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 0);
                                break;
                            case "INIA310":
                                // For the INIA310 and INIA300 profiles the encoding is inverted:
                                // off writes 2 and on writes 0 to the left, taxi and right
                                // switches. The taxi light switch moves together with the landing
                                // lights in both directions.
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 2);
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 2);
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 2, 1);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 2);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 2);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 2, 1);
                                break;
                            case "FBWA320":
                            case "HDWA320":
                                // FBWA320 and HDWA320 share this branch because the empty FBWA320
                                // label falls through. The same control is sent twice, first with
                                // parameter 2 and then with 3.
                                FSUIPCConnection.SendControlToFS(66060, 2);
                                FSUIPCConnection.SendControlToFS(66060, 3);
                                break;
                            case "FENA320":
                                // For FENA320, off writes 0 to the left, right and nose switches.
                                // The on branch writes 2 to left and right only, so switching on
                                // leaves the nose switch where it was.
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 0);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 0, 1);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 0);
                                break;
                            case "PMDG737":
                                // For PMDG737, off puts switches 111 and 112 at 50 but switches
                                // 113 and 114 at 0, while on puts all four at 100. These go
                                // through MoveUpDownSwitch rather than ToggleSwitch.
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_111_73X", 50, 1110);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_112_73X", 50, 1120);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_113_73X", 0, 1130);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_114_73X", 0, 1140);
                                break;
                            case "IFLY737":
                                // IFLY737 first reads each landing switch and acts only if it is
                                // not already 0. If it must act, it writes trigger code 18 (left)
                                // or 20 (right) twice, sleeping 250 ms after each write. With both
                                // switches on, that blocks the calling thread for 4 × 250 = 1000
                                // ms before the callout starts. With both already off, nothing is
                                // written and there is no delay.
                                if (FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 0) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 18); Thread.Sleep(250); } }
                                if (FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 0) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 20); Thread.Sleep(250); } }
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_111_73X", 0, 2201, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_112_73X", 0, 2301, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_113_73X", 0, 2401);
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 0);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 0);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 0);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", 0);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 0);
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 0);
                                break;
                            case "JF146":
                                // JF146 uses the reverse encoding: off writes 1 and on writes 0 to
                                // both landing light variables.
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 1);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 1);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 0);
                                break;
                        }

                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Landing_Lights_Off.wav", 0, "Landing Lights Off");
                        break;
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FBWA380":
                                FSUIPCConnection.SendControlToFS(66059, 2);
                                break;
                            default:
                                FSUIPCConnection.SendControlToFS(66059, 1);
                                break;
                            case "FENA320":
                                // The on branch has no third argument on the right-side write and
                                // no nose write, unlike the off branch for this profile.
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 2);
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 2);
                                break;
                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_LIGHTS_LANDING", 1);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("A310_TAXI_LIGHTS_SWITCH", 0);
                                FsuipcMgt.SetLvar("A310_LANDING_LIGHT_R_SWITCH", 0, 1);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_L_SWITCH", 0);
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHTS_SWITCH", 0);
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_R_SWITCH", 0, 1);
                                break;
                            case "FBWA320":
                            case "HDWA320":
                                FSUIPCConnection.SendControlToFS(66059, 2);
                                FSUIPCConnection.SendControlToFS(66059, 3);
                                break;
                            case "PMDG737":
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_111_73X", 100, 1110);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_112_73X", 100, 1120);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_113_73X", 100, 1130);
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_114_73X", 100, 1140);
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.ToggleSwitch("switch_111_73X", 100, 2201, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_112_73X", 100, 2301, 250);
                                Controls_Actions.PMDG.ToggleSwitch("switch_113_73X", 100, 2401);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 1);
                                break;
                            case "IFLY737":
                                // The IFLY737 on path skips a switch that already reads 20.
                                // Otherwise it writes trigger code 19 (left) or 21 (right) twice,
                                // with 250 ms sleeps. The target value here is 20, against 0 in
                                // the off branch, and a switch at any other value is treated as
                                // needing a change.
                                if (FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") != 20) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 19); Thread.Sleep(250); } }
                                if (FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") != 20) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 21); Thread.Sleep(250); } }
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_LEFT", 1);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_NOSE", 1);
                                FsuipcMgt.SetLvar("ASCRJ_OVHD_LDG_RIGHT", 1);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", 1);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_LEFT", 1);
                                FsuipcMgt.SetLvar("MSATR_ELTS_LDG_RIGHT", 1);
                                break;
                            case "JF146":
                                // JF146's inverted encoding also holds here: 0 switches the
                                // landing lights on.
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_LdgLts", 0);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_LdgLts", 0);
                                break;


                        }

                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Landing_Lights_On.wav", 0, "Landing Lights On");
                        break;
                }
            }

            /// <summary>
            /// Strobe lights follow the same 0/1 contract and callout order as the other two
            /// methods. Both the default and FBWA380 send control 66054 with 0 for off and 1 for
            /// on. FBWA380 therefore behaves exactly like the default here, although it still has
            /// its own case.
            /// </summary>
            public async static void Strobe(int value)
            {
                switch (value)
                {
                    case 0:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 0);
                                break;
                            case "FBWA380":
                                FSUIPCConnection.SendControlToFS(66054, 0);
                                break;
                            case "INIA350":
                                // INIA350's strobe variable is inverted: 2 is off and 0 is on. Its
                                // landing light variable, by contrast, uses 0 for off and 1 for
                                // on.
                                FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 2);
                                break;
                            default:
                                FSUIPCConnection.SendControlToFS(66054, 0);
                                break;
                            case "PMDG737":
                                // PMDG737 strobe positions run opposite to the PMDG777 branch
                                // below: here 100 is off and 0 is on.
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_123_73X", 100, 1230);
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_122_a", 0, 12201);
                                break;
                            case "IFLY737":
                                // For IFLY737, the strobe code reads VC_Position_Light_SW_VAL,
                                // where 20 is treated as off and 0 as on, the reverse of the
                                // landing light switches. For example, Strobe(0) while the switch
                                // reads 0 writes trigger code 31 twice and blocks for 500 ms. If
                                // the switch already reads 20, nothing is written.
                                if (FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 20) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 31); Thread.Sleep(250); } }
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 0);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", 0);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 0);
                                break;
                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 0);
                                break;
                            case "INIA310":
                                // INIA310 and INIA300 drive the strobe through a POTENTIOMETER_24
                                // variable, with 2 for off and 0 for on. INIA330 below uses the
                                // same 2/0 pair on its strobe switch.
                                FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 2);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 2);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 2);
                                break;
                        }

                        // The callout file and label come from the requested state alone, so the
                        // off callout plays for every profile, including ones that fell to
                        // default.
                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Strobe_Lights_Off.wav", 0, "Strobe Lights Off");
                        break;
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 1);
                                break;
                            case "FBWA380":
                                FSUIPCConnection.SendControlToFS(66054, 1);
                                break;
                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_LIGHTS_STROBE", 0);
                                break;
                            default:
                                FSUIPCConnection.SendControlToFS(66054, 1);
                                break;
                            case "PMDG737":
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_123_73X", 0, 1230);
                                break;
                            case "PMDG777":
                                Controls_Actions.PMDG.MoveUpDownSwitch("switch_122_a",100, 12201);
                                break;
                            case "IFLY737":
                                // The on branch mirrors the off branch. It writes trigger code 30
                                // twice with 250 ms sleeps, and only if the position switch does
                                // not already read 0.
                                if (FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") !=0) { for (int i = 0; i != 2; i++) { FsuipcMgt.SetLvarNoValueTest("VC_Miscellaneous_trigger_VAL", 30); Thread.Sleep(250); } }
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_EXTL_STROBE", 1);
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", 1);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_ELTS_STROBE", 1);
                                break;
                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_LTS_Strobe", 1);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_POTENTIOMETER_24", 0);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_POTENTIOMETER_24", 0);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 0);
                                break;
                        }

                        // As in the other methods, every switch write above has already been sent
                        // before this await starts the callout.
                        await Classes.SoundPlayer.PlaySoundHelper("FO\\Strobe_Lights_On.wav", 0, "Strobe Lights On");
                        break;
                }
            }
        }
    }
}
