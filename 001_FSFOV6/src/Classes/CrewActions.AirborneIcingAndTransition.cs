/*
 * Two checks meant to be called repeatedly while airborne, each guarded by flags in FlightData so
 * a callout fires once per crossing. MonitorIcing latches an icing alert when the computed ice
 * percentage passes 4 and clears it only when the percentage returns to zero. TransitionAltitude
 * first handles the climb: near the departure transition altitude it plays a callout and, if the
 * user allows it, switches the loaded aircraft's altimeters to standard. Once isPhaseCompleted8 is
 * set, it handles the descent through the arrival transition altitude and switches back to local
 * pressure. Both are async void, so callers cannot await them or catch their exceptions.
 */
using FSFO_V6.Classes;
using System;

namespace FSFO_V6.Classes
{

    internal partial class CrewActions
    {
        public partial class Airborne
        {
                    // ICING DETECTION
                    public static async void MonitorIcing()
                    {
                        // The alert fires only on the step from not-detected to above 4, so a
                        // value held above 4 plays the callout once, not on every call.
                        if ((FsuipcMgt.CalculatedData.icePct > 4) && (FlightData.CurrentInfo.isIceDetected == false))
                        {
                            // The flag is set before the awaited sound, so a call that arrives
                            // while the clip is still playing sees it set and does not start a
                            // second announcement.
                            FlightData.CurrentInfo.isIceDetected = true;
                            // The random number becomes the clip-name suffix, so repeated alerts
                            // can use different recordings of the same callout.
                            int Announcement = Utility.RandomNbrGenerated(1, 3);
                            await SoundPlayer.PlaySoundHelper("FO\\Ice_Detected" + Announcement + ".wav"
                                + "", 0, "Captain I’m seeing some ice forming on the leading edges");
                        }

                        // Reset alert flag when ice pct is back to zero
                        if (FlightData.CurrentInfo.isIceDetected == true && FsuipcMgt.CalculatedData.icePct == 0)
                        {
                            // Only an exact zero clears the flag, which leaves a dead band. If
                            // icePct rises to 5 the alert plays; if it then falls to 2 the flag
                            // stays set and nothing plays. Only after it reaches 0 can a later
                            // rise above 4 alert again.
                            FlightData.CurrentInfo.isIceDetected = false;
                        }
                    }


                    /// <summary>
                    /// Reads the altitude once per call and compares it with both transition
                    /// altitudes from the flight plan. The climb is latched by isAltimeterSetToStd
                    /// and the descent by isAltimeterSetToLocal, and nothing in this method clears
                    /// either flag.
                    /// </summary>
                    public static async void TransitionAltitude()
                    {
                        // TRANSITION ALTITUDE
                        double CurrentAltitudeFt = MainWindow.acftAltitude.Value;
                        if (!FlightData.Flags.isAltimeterSetToStd)
                        {
                            // Triggers 500 ft before the departure transition altitude. A value of
                            // 5000 gives X = 4500, so the callout comes on the first call with
                            // altitude at or above 4500 ft.
                            double X = Utility.CheckStringForInt(FlightPlan.Data.FltPln_DepTransAlt) - 500; //500 feet before transition altitude
                            // A threshold under 1000 ft skips the climb callout; a transition
                            // altitude of 1400 gives 900, for example. The arrival check below
                            // still runs on every call.
                            if (X >= 1000 && CurrentAltitudeFt >= X)
                            {
                                // Latched before any await, so overlapping calls during the
                                // callout do not repeat it. The flag stays set even when the user
                                // option below prevents the altimeter change.
                                FlightData.Flags.isAltimeterSetToStd = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Transition_Altitude.wav"
                                    + "", 0, "Transition Altitude");
                                // When the user option is not true, the callout still plays but no
                                // switch is moved, and the return also skips the arrival check on
                                // this call.
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SetAltimeter) != true)
                                {
                                    return;
                                }
                                // Each profile selects standard in its own way. A profile with no
                                // case here gets no switch action, yet the Checked reply below
                                // still plays.
                                switch (FlightData.CurrentInfo.acftProfileLoaded)
                                {
                                    case "FENA320":
                                        if (FSUIPC.FSUIPCConnection.ReadLVar("I_FCU_EFIS2_QNH") == 1)
                                        {
                                            // The STD switch is pressed by writing its current
                                            // value plus one, and only when the matching QNH
                                            // indicator reads 1, so a side already on standard is
                                            // left alone.
                                            FsuipcMgt.SetLvar("S_FCU_EFIS2_BARO_STD", (FSUIPC.FSUIPCConnection.ReadLVar("S_FCU_EFIS2_BARO_STD") + 1), 1);
                                        }
                                        if (FSUIPC.FSUIPCConnection.ReadLVar("I_FCU_EFIS1_QNH") == 1)
                                        {
                                            FsuipcMgt.SetLvar("S_FCU_EFIS1_BARO_STD", (FSUIPC.FSUIPCConnection.ReadLVar("S_FCU_EFIS1_BARO_STD") + 1), 0);
                                        }
                                        break;
                                    case "FBWA320":
                                    case "FBWA380":
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 2, 1);
                                        break;
                                    case "DEFAULT":
                                    case "JF146":
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_ForcedToSTD", 1, 1);
                                        break;
                                    case "PMDG737":
                                        Controls_Actions.PMDG.SinglePushSwitch(36701, 0);
                                        break;
                                    case "PMDG777":
                                        Controls_Actions.PMDG.SinglePushSwitch(19201, 0);
                                        break;
                                    case "IFLY737":
                                        FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 35, 0);
                                        break;
                                    case "AEROCRJ":
                                        FsuipcMgt.SetLvar("ASCRJ_RSP_BARO_STD", 1, 1);
                                        FsuipcMgt.SetLvar("ASCRJ_LSP_BARO_STD", 1, 0);
                                        break;
                                    case "INIA330":
                                    case "INIA350":
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 3, 1);
                                        FsuipcMgt.SetLvar("XMLVAR_Baro2_Mode", 3, 0);
                                        break;
                                    case "INIA310":
                                        FsuipcMgt.SetLvar("A310_CPT_ALTIMETER_PULL_COMMAND", 1, 1);
                                        FsuipcMgt.SetLvar("A310_FO_ALTIMETER_PULL_COMMAND", 1, 0);
                                        break;
                                    case "INIA300":
                                        FsuipcMgt.SetLvar("INI_CPT_ALTIMETER_PULL_COMMAND", 1, 1);
                                        FsuipcMgt.SetLvar("INI_FO_ALTIMETER_PULL_COMMAND", 1, 0);
                                        break;
                                    case "FSSERJ":
                                        FsuipcMgt.SetLvar("FSS_EXX_DCP_L_BARO_IS_STD", 1, 1);
                                        FsuipcMgt.SetLvar("FSS_EXX_DCP_R_BARO_IS_STD", 1, 0);
                                        break;
                                    case "MSFSATR" :
                                        FsuipcMgt.SetLvar("MSATR_BARO_STD_1_STATE", 1, 1);
                                        FsuipcMgt.SetLvar("MSATR_BARO_STD_2_STATE", 1, 0);
                                        break;
                                }

                                // The captain's reply plays after the switch commands have been
                                // sent, but nothing reads their result back.
                                await SoundPlayer.PlaySoundHelper("Capt\\Checked.wav"
                                + "", 1, "Checked");
                            }
                        }
                        // The descent check runs only once isPhaseCompleted8 is true. Before that,
                        // the arrival transition altitude is ignored even if the aircraft is
                        // already below it.
                        if (!FlightData.Flags.isAltimeterSetToLocal && FlightData.Flags.isPhaseCompleted8 == true)
                        {
                            // No 500 ft offset is applied here. With a value of 6000, the switch
                            // happens on the first call below 6000 ft, and values under 1000 end
                            // the method.
                            double Y = Utility.CheckStringForInt(FlightPlan.Data.FltPln_ArvTransAlt);
                            if (Y < 1000)
                            {
                                return;
                            }
                            if (CurrentAltitudeFt < Y)
                            {
                                // Latched before the awaited callout, for the same reason as on
                                // the climb.
                                FlightData.Flags.isAltimeterSetToLocal = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Transition_Altitude.wav"
                                    + "", 0, "Transition Altitude");
                                // As on the climb, a user option that is not true leaves the
                                // callout played and the altimeters untouched.
                                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SetAltimeter) != true)
                                {
                                    return;
                                }
                                // Most cases first take the profile's standard setting off and
                                // then send the BAROMETRIC control with parameter 0 to return to
                                // local pressure. A profile with no case gets neither, though the
                                // Set reply still plays.
                                switch (FlightData.CurrentInfo.acftProfileLoaded)
                                {
                                    case "DEFAULT":
                                    case "MSFS787":
                                    case "JF146" :
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_ForcedToSTD", 0, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "PMDG777":
                                        Controls_Actions.PMDG.SinglePushSwitch(19201, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "PMDG737":
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "IFLY737":
                                        FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 35, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "FENA320":
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "FBWA380":
                                    case "FBWA320":
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 1, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "AEROCRJ":
                                        FsuipcMgt.SetLvar("ASCRJ_RSP_BARO_STD", 0, 1);
                                        FsuipcMgt.SetLvar("ASCRJ_LSP_BARO_STD", 0, 0);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "INIA330":
                                    case "INIA350":
                                        FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 0, 1);
                                        FsuipcMgt.SetLvar("XMLVAR_Baro2_Mode", 0, 0);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "INIA310":
                                        FsuipcMgt.SetLvar("A310_CPT_ALTIMETER_STD_COMMAND", 1, 1);
                                        FsuipcMgt.SetLvar("A310_FO_ALTIMETER_STD_COMMAND", 1, 0);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "INIA300":
                                        FsuipcMgt.SetLvar("INI_CPT_ALTIMETER_STD_COMMAND", 1, 1);
                                        FsuipcMgt.SetLvar("INI_FO_ALTIMETER_STD_COMMAND", 1, 0);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "FSSERJ":
                                        FsuipcMgt.SetLvar("FSS_EXX_DCP_L_BARO_IS_STD", 0, 1);
                                        FsuipcMgt.SetLvar("FSS_EXX_DCP_R_BARO_IS_STD", 0, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                    case "MSFSATR":
                                        FsuipcMgt.SetLvar("MSATR_BARO_STD_1_STATE", 0, 1);
                                        FsuipcMgt.SetLvar("MSATR_BARO_STD_2_STATE", 0, 1);
                                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.BAROMETRIC, 0);
                                        break;
                                }
                                await SoundPlayer.PlaySoundHelper("Capt\\Set.wav"
                                + "", 1, "Set");
                            }
                        }
                    }
        }
    }
}
