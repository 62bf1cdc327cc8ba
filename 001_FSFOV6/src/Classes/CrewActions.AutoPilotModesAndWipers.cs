/*
 * Turns crew commands into cockpit actions for the aircraft profile that is loaded. Every method
 * switches on the shared key FlightData.CurrentInfo.acftProfileLoaded and reaches the aircraft in
 * one of four ways: FSUIPC control codes, LVar writes through FsuipcMgt, helper classes from
 * Controls_Actions, or values written to MainWindow offsets. Most mode commands read an indicator
 * LVar first and press only when it reads zero, so repeating a command sends nothing more. The
 * Heading, Speed and Altitude setters parse the spoken text to an int and apply it, then await
 * voice clips: an optional readback, then always "set". Wipers keeps its own on/off flag in
 * FlightData for the fly-by-wire profiles.
 */
using FSUIPC;
using System;
using static FSFO_V6.Classes.SoundPlayer;
using static FSFO_V6.Classes.Controls_Actions;
using Newtonsoft.Json.Linq;

namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        public partial class AutoPilot
        {
            /// <summary>
            /// Engages approach mode for the loaded profile, usually only when that profile's
            /// approach indicator reads 0. Any Thread.Sleep in a branch blocks the calling thread
            /// for its full length.
            /// </summary>
            public static void ApproachMode()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    // DEFAULT, MSFS787 and MSFSATR share the default body, so this path also
                    // handles any profile key the switch does not list, including unknown ones.
                    case "DEFAULT":
                    case "MSFS787":
                    case "MSFSATR":
                    default:
                        // The gate reads the approachHold offset that MainWindow exposes, not an
                        // LVar. Control 65806 is sent only while that offset reads 0.
                        if (MainWindow.approachHold.Value == 0)
                        {                            
                            FSUIPCConnection.SendControlToFS(65806, 1);
                        }
                        break;
                    case "FBWA320":
                        // FBWA320 and FBWA380 send the same control 65806 as the default path, but
                        // each gates on its own LVar.
                        if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON") == 0)
                        { FSUIPCConnection.SendControlToFS(65806, 1); }
                        break;
                    case "FBWA380":
                        if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_MODE_ACTIVE") == 0)
                        { FSUIPCConnection.SendControlToFS(65806, 1); }
                        break;
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("I_FCU_APPR") == 0)
                        {
                            // The Fenix-style button is driven by stepping S_FCU_APPR twice from
                            // its current value. For example, a reading of 4 writes 5, waits 500
                            // ms, then writes 6.
                            double i_fcu_appr = FSUIPCConnection.ReadLVar("S_FCU_APPR");
                            FsuipcMgt.SetLvar("S_FCU_APPR", i_fcu_appr + 1);
                            System.Threading.Thread.Sleep(500);
                            FsuipcMgt.SetLvar("S_FCU_APPR", i_fcu_appr + 2);
                        }
                        break;
                    case "INIA330":
                    case "INIA350":
                        // INIA330 and INIA350 gate on the same MainWindow approachHold offset as
                        // the default path. They write the button LVar with the NoValueTest
                        // variant.
                        if (MainWindow.approachHold.Value == 0) { FsuipcMgt.SetLvarNoValueTest("INI_APPROACH_BUTTON", 1); }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3931_73X") == 0)
                        { PMDG.SinglePushSwitch(39301); }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_2281_a") == 0)
                        { PMDG.SinglePushSwitch(22801); }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL") == 0)
                        {
                            // The IFLY737 branch writes 53 to a shared trigger LVar. HeadingSelect
                            // writes 51 to the same LVar, so this single LVar carries different
                            // button numbers.
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 53);
                        }
                        break;
                    case "AEROCRJ":
                        if(FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED") == 0)
                        { FsuipcMgt.SetLvar("ASCRJ_FCP_APPR", 1); }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON") == 0)
                        { FsuipcMgt.SetLvar("FSS_EXX_EVT_AP_APR_HOLD_TOGGLE", 1); }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il") == 0)
                        { PushButton("MCP_Mode_GSL_IsDown"); }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT") == 0)
                        { FsuipcMgt.SetLvar("AP7_BUTTON", 1); }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT") == 0)
                        {
                            FsuipcMgt.SetLvar("AP7_BUTTON", 1);
                        }
                        break;
                }
            }

            /// <summary>
            /// Selects heading mode, as opposed to the managed mode in ManagedMode. Some branches
            /// are gated on an indicator and some send on every call.
            /// </summary>
            public static void HeadingSelect()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    // Profiles not listed, MSFSATR excluded, fall here and send control 66106 only
                    // while MainWindow.headingHold reads 0.
                    default:
                        if (MainWindow.headingHold.Value == 0)
                        {
                            FSUIPCConnection.SendControlToFS(66106, 1);
                        }
                        break;
                    case "FENA320":
                        // The gate is inverted here: the branch acts only while the
                        // managed-heading indicator is non-zero, which means it leaves managed
                        // mode.
                        if (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") != 0)
                        {
                            double i_fcu_heading = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                            // Writes the current value minus 1, waits 50 ms, then writes 0 with
                            // the three-argument overload. For example, a reading of 0 gives -1
                            // and then 0. ManagedMode uses +1 for the opposite direction.
                            FsuipcMgt.SetLvar("S_FCU_HEADING", i_fcu_heading - 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 1);
                        }
                        break;
                    case "FBWA320":
                    case "FBWA380":
                        // No gate: both FBW profiles send 65815 on every call. Heading also sends
                        // this control before it dials a value.
                        FSUIPCConnection.SendControlToFS(65815, 1);
                        break;
                    case "INIA350":
                        // Acts only while INI_FCU_HDG_VS_COMMAND is non-zero, which is the
                        // opposite sense to most gates here.
                        if (FSUIPCConnection.ReadLVar("INI_FCU_HDG_VS_COMMAND") != 0) {
                            FsuipcMgt.SetLvarNoValueTest("INI_FCU_SELECTED_HEADING_BUTTON", 1);
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3921_73X") == 0)
                        { PMDG.SinglePushSwitch(39201); }
                        break;
                    case "PMDG777":
                        // PMDG777 pushes switch 21801 with no gate, unlike its approach branch.
                        PMDG.SinglePushSwitch(21801);
                        break;
                    case "MSFS787":
                        // Writes 1 to AP_HEADING_HOLD_ACTIVE directly, with no read first.
                        FsuipcMgt.SetLvar("AP_HEADING_HOLD_ACTIVE", 1);
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 51);
                        }
                        break;
                    case "AEROCRJ":
                        if(FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") == 0)
                        { FsuipcMgt.SetLvar("ASCRJ_FCP_HDG", 1); }
                        break;
                    case "FSSERJ":
                        if(FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_HDG_HOLD_ON") == 0)
                        { FsuipcMgt.SetLvar("FSS_EXX_EVT_AP_HDG_HOLD_TOGGLE", 1); }
                        break;
                    case "MSFSATR":
                        if(FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") == 0)
                        { FsuipcMgt.SetLvar("MSATR_FGCP_HDG", 1); }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") == 0)
                        { PushButton("MCP_Mode_HDG_IsDown"); }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT") == 0)
                        { FsuipcMgt.SetLvar("A310_FCU_SELECTED_HEADING_BUTTON", 1); }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_HDG_SEL_LIGHT") == 0)
                        { FsuipcMgt.SetLvar("INI_FCU_SELECTED_HEADING_BUTTON", 1); }
                        break;
                    case "INIA330":
                        // INIA330 has no button press; it sets INI_ROLL_MODE to 2, and ManagedMode
                        // writes 0 to the same LVar.
                        FsuipcMgt.SetLvar("INI_ROLL_MODE", 2);
                        break;
                }
            }

            /// <summary>
            /// Switches to managed lateral mode. The switch has no default, so DEFAULT, MSFS787,
            /// the PMDG and IFLY profiles and any unlisted key do nothing.
            /// </summary>
            public static void ManagedMode()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FBWA320":
                    case "FBWA380":
                        // Both FBW profiles send 65807 on every call, with no indicator check.
                        FSUIPCConnection.SendControlToFS(65807, 1);
                        break;
                    case "FENA320":
                        // Mirrors HeadingSelect's FENA320 branch: acts only while the managed
                        // indicator is 0, then writes the current S_FCU_HEADING plus 1, waits 50
                        // ms, and writes 0.
                        if (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") == 0)
                        {
                            double i_fcu_heading = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                            FsuipcMgt.SetLvar("S_FCU_HEADING", i_fcu_heading + 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 1);
                        }
                        break;
                    case "INIA350":
                        FsuipcMgt.SetLvarNoValueTest("INI_FCU_MANAGED_HEADING_BUTTON", 1);
                        break;
                    case "INIA310":
                        // INIA310 and INIA300 push the managed-heading button only while their NAV
                        // lamp reads 0.
                        if (FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") == 0)
                        { FsuipcMgt.SetLvar("A310_FCU_MANAGED_HEADING_BUTTON", 1); }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT") == 0)
                        { FsuipcMgt.SetLvar("INI_FCU_MANAGED_HEADING_BUTTON", 1); }
                        break;
                    case "INIA330":
                        // Writes 0 to the same INI_ROLL_MODE LVar that HeadingSelect sets to 2.
                        FsuipcMgt.SetLvar("INI_ROLL_MODE", 0);
                        break;
                }
            }

            /// <summary>
            /// Engages managed climb/descent for a handful of profiles. It has no default, so every
            /// other profile is a no-op.
            /// </summary>
            public static void ManagedClimbDescent()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FBWA320":
                    case "FBWA380":
                        FSUIPCConnection.SendControlToFS(65808, 1);
                        break;
                    case "FENA320":
                        // The FENA320 branch runs only while I_FCU_ALTITUDE_MANAGED reads 0.
                        if (FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") == 0)
                        {
                            double i_fcu_altitude = FSUIPCConnection.ReadLVar("S_FCU_ALTITUDE");
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", i_fcu_altitude + 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", 0, 1);
                        }
                        break;
                    case "INIA350":
                        // INIA350 uses the NoValueTest variant, while INIA310, INIA330 and INIA300
                        // use plain SetLvar with their own push-command LVars.
                        FsuipcMgt.SetLvarNoValueTest("INI_FCU_ALTITUDE_PUSH_COMMAND", 1);
                        break;
                    case "INIA310":
                        FsuipcMgt.SetLvar("A310_FCU_ALTITUDE_PUSH_COMMAND", 1);
                        break;
                    case "INIA330":
                    case "INIA300":
                        FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PUSH_COMMAND", 1);
                        break;
                }
            }
            /// <summary>
            /// Counterpart of ManagedClimbDescent. It covers the same profiles but writes their
            /// pull commands, and it also has no default.
            /// </summary>
            public static void OpenClimbDescent()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FBWA320":
                    case "FBWA380":
                        FSUIPCConnection.SendControlToFS(65816, 1);
                        break;
                    case "FENA320":
                        // Acts only while altitude is managed: writes the current S_FCU_ALTITUDE
                        // plus 1, waits 50 ms, then writes 0 with the three-argument overload.
                        if (FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") != 0)
                        {
                            double i_fcu_altitude = FSUIPCConnection.ReadLVar("S_FCU_ALTITUDE");
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", i_fcu_altitude + 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", 0, 1);
                        }
                        break;
                    case "INIA350":
                        FsuipcMgt.SetLvarNoValueTest("INI_FCU_ALTITUDE_PULL_COMMAND", 1);
                        break;
                    case "INIA310":
                        FsuipcMgt.SetLvar("A310_FCU_ALTITUDE_PULL_COMMAND", 1);
                        break;
                    case "INIA330":
                    case "INIA300":
                        FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PULL_COMMAND", 1);
                        break;
                }
            }

            /// <summary>
            /// Sets the heading target, then speaks. Because the method is async void, the switch
            /// and any Thread.Sleep run on the caller's thread, and control returns at the first
            /// await that does not complete at once. Callers cannot await it, so they cannot tell
            /// when the clips finish.
            /// </summary>
            public async static void Heading(string value)
            {
                // The text is parsed once into hdgStr. The raw string stays in value for the
                // spoken readback.
                int hdgStr = Utility.CheckStringForInt(value);
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    default:
                        // The default path writes the heading scaled by 182 to MainWindow's
                        // offset; for example, 90 becomes 16380.
                        MainWindow.headingValue.Value = hdgStr * 182;
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        // Sends the same control as HeadingSelect's FBW branch, then waits 500 ms
                        // before dialing. The value is therefore set only after the mode request
                        // has had time to act.
                        FSUIPCConnection.SendControlToFS(65815, 1);
                        System.Threading.Thread.Sleep(500);
                        Controls_Actions.FlyByWire.SetHeading(hdgStr);
                        break;
                    case "FENA320":
                        // If the heading is managed, the branch first steps S_FCU_HEADING to leave
                        // managed mode, then writes the target to E_FCU_HEADING whether or not
                        // that step ran.
                        if (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") != 0)
                        {
                            double i_fcu_heading = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                            FsuipcMgt.SetLvar("S_FCU_HEADING", i_fcu_heading + 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 1);
                        }
                        FsuipcMgt.SetLvar("E_FCU_HEADING", hdgStr);
                        break;
                    case "PMDG737":
                        // Both PMDG profiles send control 84136 with the heading itself as the
                        // parameter, not 1.
                        FSUIPCConnection.SendControlToFS(84136, hdgStr);
                        break;
                    case "PMDG777":
                        FSUIPCConnection.SendControlToFS(84136, hdgStr);
                        break;
                    case "IFLY737":
                        Controls_Actions.IFLY.SetHeading(hdgStr);
                        break;
                    case "AEROCRJ":
                        // SpinDial receives the target, an LVar name that is read, an LVar name
                        // that is written, and a per-aircraft number: 361 here and for JF146.
                        Controls_Actions.SpinDial(hdgStr, "ASCRJ_FCP_HDG_INFO", "ASCRJ_FCP_HDG_CHANGE", 361);
                        break;
                    case "INIA350":
                        Controls_Actions.IniBuilds.SetHeading(hdgStr);
                        break;
                    case "FSSERJ":
                        FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_HDG", hdgStr);
                        break;
                    case "MSFSATR":
                        // MSFSATR writes through the NoValueTest variant with the extra argument
                        // 1, whereas FSSERJ above uses plain SetLvar.
                        FsuipcMgt.SetLvarNoValueTest("MSATR_SEL_HDG", hdgStr, 1);
                        break;
                    case "JF146":
                        Controls_Actions.SpinDial(hdgStr, "MCP_HDG_tooltip", "MCP_HDG_sel", 361);
                        break;
                    case "INIA310":
                        FsuipcMgt.SetLvar("A310_HEADING_DIAL", hdgStr, 1);
                        break;
                    case "INIA330":
                    case "INIA300":
                        FsuipcMgt.SetLvar("INI_HEADING_DIAL", hdgStr, 1);
                        break;
                }
                // The readback setting is stored as a string and turned into a bool on every call,
                // so a change takes effect at the next command.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback))
                {
                    await PlaySoundHelper("FO\\Heading.wav", 0, "Heading");
                    // PlayBackChar gets the original text, not hdgStr, so the readback speaks what
                    // was passed in.
                    await PlayBackChar(value, true);
                }
                // The "set" clip plays on every call, after the readback when that is enabled.
                await PlaySoundHelper("FO\\Set.wav", 0, "set");
            }

            /// <summary>
            /// Sets the airspeed target with the same flow as Heading: parse, dispatch by profile,
            /// then optional readback and "set".
            /// </summary>
            public async static void Speed(string value)
            {
                int spdStr = Utility.CheckStringForInt(value);
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    default:
                        // Unlike heading and altitude, the default path writes the knots value
                        // unscaled; for example, 250 is written as 250.
                        MainWindow.airspeedValue.Value = spdStr;
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        // FBW sends 66094 and calls SetAirSpeed straight away, without the 500 ms
                        // pause Heading uses.
                        FSUIPCConnection.SendControlToFS(66094, 1);
                        Controls_Actions.FlyByWire.SetAirSpeed(spdStr);
                        break;
                    case "FENA320":
                        // Leaves managed speed if needed, then turns the dial with SpinDial: it
                        // reads N_FCU_SPEED, writes E_FCU_SPEED, and passes 350 as the
                        // per-aircraft number.
                        if (FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") != 0)
                        {
                            double i_fcu_speed = FSUIPCConnection.ReadLVar("S_FCU_SPEED");
                            FsuipcMgt.SetLvar("S_FCU_SPEED", i_fcu_speed + 1);
                            System.Threading.Thread.Sleep(50);
                            FsuipcMgt.SetLvar("S_FCU_SPEED", 0, 1);
                        }
                        Controls_Actions.SpinDial(spdStr, "N_FCU_SPEED", "E_FCU_SPEED", 350);
                        break;
                    case "PMDG737":
                        // Both PMDG profiles send control 84134 with the speed as the parameter.
                        FSUIPCConnection.SendControlToFS(84134, spdStr);
                        break;
                    case "PMDG777":
                        FSUIPCConnection.SendControlToFS(84134, spdStr);
                        break;
                    case "IFLY737":
                        break;
                    case "AEROCRJ":
                        Controls_Actions.SpinDial(spdStr, "ASCRJ_FCP_SPEED_INFO", "ASCRJ_FCP_SPEED_CHANGE", 350);
                        break;
                    case "INIA350":
                        Controls_Actions.IniBuilds.SetSpeed(spdStr);
                        break;
                    case "FSSERJ":
                        FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_SPD", spdStr);
                        break;
                    case "JF146":
                        // JF146 turns the airspeed-bug knob with 341 as its SpinDial number.
                        Controls_Actions.SpinDial(spdStr, "L_ASI_Bug_sel", "L_ASI_Bug_knob", 341);
                        break;
                    case "INIA310":
                        // INIA310 writes its own dial LVar, while INIA330 and INIA300 share
                        // INI_Airspeed_Dial; all three write the speed directly.
                        FsuipcMgt.SetLvar("A310_Airspeed_Dial", spdStr);
                        break;
                    case "INIA330":
                    case "INIA300":
                        FsuipcMgt.SetLvar("INI_Airspeed_Dial", spdStr);
                        break;
                }
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback))
                {
                    await PlaySoundHelper("FO\\Airspeed.wav", 0, "Airspeed");
                    await PlayBackChar(value, true);
                }
                await PlaySoundHelper("FO\\Set.wav", 0, "set");
            }

            /// <summary>
            /// Sets the altitude target with the same parse, dispatch and speech flow as Heading
            /// and Speed.
            /// </summary>
            public async static void Altitude(string value)
            {
                int altStr = Utility.CheckStringForInt(value);
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    case "FBWA380":
                    case "FBWA320":
                    default:
                        // Unlike Heading and Speed, the FBW profiles share this default path: feet
                        // are converted by Utility.FeetToMeters, then multiplied by 65536 before
                        // being written to MainWindow's offset.
                        MainWindow.altitudeValue.Value = Utility.FeetToMeters(altStr) * 65536;
                        break;
                    case "FENA320":
                        // Sets the altitude scale LVar to 1, then writes the target in thousands
                        // of feet. Dividing by 1000.0 keeps the fraction: 12500 becomes 12.5,
                        // where integer division would give 12.
                        FsuipcMgt.SetLvar("S_FCU_ALTITUDE_SCALE", 1, 1);
                        double result = altStr / 1000.0;
                        FsuipcMgt.SetLvar("E_FCU_ALTITUDE", result);
                        break;
                    case "PMDG737":
                        // Both PMDG profiles send control 84137 with the altitude in feet as the
                        // parameter.
                        FSUIPCConnection.SendControlToFS(84137, altStr);
                        break;
                    case "PMDG777":
                        FSUIPCConnection.SendControlToFS(84137, altStr);
                        break;
                    case "IFLY737":
                        Controls_Actions.IFLY.SetAltitude(altStr);
                        break;
                    case "AEROCRJ":
                        // AEROCRJ and MSFSATR pass 400 as their SpinDial number; JF146 below
                        // passes 41 and reads MCP_Alt_dig2.
                        Controls_Actions.SpinDial(altStr, "ASCRJ_FCP_ALT_INFO", "ASCRJ_FCP_ALT_CHANGE", 400);
                        break;
                    case "INIA350":
                        Controls_Actions.IniBuilds.SetA350Altitude(altStr);
                        break;
                    case "FSSERJ":
                        FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_ALT", altStr);
                        break;
                    case "MSFSATR":
                        Controls_Actions.SpinDial(altStr, "MSATR_FGCP_SELALT", "MSATR_FGCP_ALTSEL_DELTA", 400);
                        break;
                    case "JF146":
                        Controls_Actions.SpinDial(altStr, "MCP_Alt_dig2", "MCP_Alt_sel_knob", 41);
                        break;
                    case "INIA310":
                        // Each Airbus-style IniBuilds model has its own altitude setter; INIA330
                        // and INIA300 share SetA300Altitude.
                        Controls_Actions.IniBuilds.SetA310Altitude(altStr);
                        break;
                    case "INIA330":
                    case "INIA300":
                        Controls_Actions.IniBuilds.SetA300Altitude(altStr);
                        break;
                }
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback))
                {
                    await PlaySoundHelper("FO\\Altitude.wav", 0, "Altitude");
                    await PlayBackChar(value, true);
                }
                await PlaySoundHelper("FO\\Set.wav", 0, "set");
            }
        }

        public partial class Systems
        {
            /// <summary>
            /// Turns wipers off for value 0 and on for value 1; any other value does nothing.
            /// Neither inner switch has a default, so DEFAULT, MSFS787 and any unlisted profile are
            /// never touched.
            /// </summary>
            public static void Wipers(int value)
            {
                switch (value)
                {
                    // Off
                    case 0:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FBWA320":
                            case "FBWA380":
                                // FBW wiper state lives only in
                                // FlightData.CurrentInfo.isFbwWiperOn. It is set before the
                                // controls are sent and is never read back from the aircraft.
                                if (FlightData.CurrentInfo.isFbwWiperOn)
                                {
                                    FlightData.CurrentInfo.isFbwWiperOn = false;
                                    // The off and on branches send the identical pair 67072/141
                                    // and 67072/143, so the flag alone decides whether anything is
                                    // sent. A repeated command is a no-op.
                                    FSUIPCConnection.SendControlToFS(67072, 141);
                                    FSUIPCConnection.SendControlToFS(67072, 143);
                                }
                                break;
                            case "FENA320":
                                // Each two-switch pair writes the captain side with the
                                // three-argument overload and the first officer side without it.
                                // AEROCRJ writes these same LVar names.
                                FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 0, 1);
                                FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 0);
                                break;
                            case "PMDG737":
                                // PMDG737 rotates switch_36_73X twice, with 360/1000 and then
                                // 1090/0. Off passes 0 as the second argument and on passes 30.
                                // PMDG777 uses two different switch names.
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 0, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 0, 1090, 0);
                                break;
                            case "PMDG777":
                                PMDG.RotateLeftRightSwitch("switch_20_a", 0, 200, 1000);
                                PMDG.RotateLeftRightSwitch("switch_123_a", 0, 1230, 0);
                                break;
                            case "IFLY737":
                                // IFLY737 rotates each wiper switch through the anti-ice trigger
                                // LVar, with 1 and 3 picking the side. Off passes 0 and on passes
                                // 30.
                                IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 0, 1);
                                IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 0, 0);
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 0, 1);
                                FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 0);
                                break;
                            case "INIA350":
                                // The simulator flag chooses the INIA350 values: off writes 0 when
                                // isMSFS2020 is true, otherwise 3; on writes 2 or 5.
                                if (FlightData.CurrentInfo.isMSFS2020)
                                {
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 0, 1);
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 0, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 3, 1);
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 3, 1);
                                }
                                break;
                            case "FSSERJ":
                                // For FSSERJ and MSFSATR, off is 1 rather than 0, and on is 2.
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", 1, 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", 1);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_AICE_WIPER_CPT", 1, 1);
                                FsuipcMgt.SetLvar("MSATR_AICE_WIPER_FO", 1);
                                break;
                            case "JF146":
                                // JF146 is inverted compared with the others: off writes 2 and on
                                // writes 0.
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_wipers", 2, 1);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_wipers", 2);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 0, 1);
                                FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 0);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 0, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 0);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("CPT_WIPER_SWITCH", 0, 1);
                                FsuipcMgt.SetLvar("FO_WIPER_SWITCH", 0);
                                break;
                        }
                        break;
                    // On
                    case 1:
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FBWA320":
                            case "FBWA380":
                                // On branch: the controls are sent only if the flag says the
                                // wipers are off, and the flag is flipped first.
                                if (!FlightData.CurrentInfo.isFbwWiperOn)
                                {
                                    FlightData.CurrentInfo.isFbwWiperOn = true;
                                    FSUIPCConnection.SendControlToFS(67072, 141);
                                    FSUIPCConnection.SendControlToFS(67072, 143);
                                }
                                break;
                            case "FENA320":
                                FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 2, 1);
                                FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 2);
                                break;
                            case "PMDG737":
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 30, 360, 1000);
                                PMDG.RotateLeftRightSwitch("switch_36_73X", 30, 1090, 0);
                                break;
                            case "PMDG777":
                                PMDG.RotateLeftRightSwitch("switch_20_a", 30, 200, 1000);
                                PMDG.RotateLeftRightSwitch("switch_123_a", 30, 1230, 0);
                                break;
                            case "IFLY737":
                                IFLY.RotateLeftRightSwitch("VC_Wiper_L_SW_VAL", "VC_Anti_Ice_trigger_VAL", 1, 30, 1);
                                IFLY.RotateLeftRightSwitch("VC_Wiper_R_SW_VAL", "VC_Anti_Ice_trigger_VAL", 3, 30, 0);
                                break;
                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 2, 1);
                                FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 2);
                                break;
                            case "INIA350":
                                if (FlightData.CurrentInfo.isMSFS2020)
                                {
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 2, 1);
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 2, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_LEFT", 5, 1);
                                    FsuipcMgt.SetLvar("INI_WIPER_SWITCH_RIGHT", 5, 1);
                                }
                                break;
                            case "FSSERJ":
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", 2, 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", 2);
                                break;
                            case "MSFSATR":
                                FsuipcMgt.SetLvar("MSATR_AICE_WIPER_CPT", 2, 1);
                                FsuipcMgt.SetLvar("MSATR_AICE_WIPER_FO", 2);
                                break;
                            case "JF146":
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_L_wipers", 0, 1);
                                FsuipcMgt.SetLvar("OVHD_CTR_LWR_R_wipers", 0);
                                break;
                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_CPT_WIPER_KNOB", 2, 1);
                                FsuipcMgt.SetLvar("A310_FO_WIPER_KNOB", 2);
                                break;
                            case "INIA300":
                                FsuipcMgt.SetLvar("OVH_CPT_WIPER", 2, 1);
                                FsuipcMgt.SetLvar("OVH_FO_WIPER", 2);
                                break;
                            case "INIA330":
                                FsuipcMgt.SetLvar("CPT_WIPER_SWITCH", 2, 1);
                                FsuipcMgt.SetLvar("FO_WIPER_SWITCH", 2);
                                break;
                        }
                        break;
                }
            }
        }
    }
}
