/*
 * Moves data between the running simulator and the app's flight plan and crew controls, and picks
 * the aircraft-specific path from the profile name in FlightData.CurrentInfo.acftProfileLoaded.
 * CDU reads takeoff and landing reference speeds from the aircraft, through the pmdg737 and
 * pmdg777 data objects or FSUIPC LVars, and stores them as strings in the FlightPlan Data fields.
 * Radios turns frequency or squawk text into the integer values written to the MainWindow radio
 * objects, with optional spoken and on-screen readback through SoundPlayer. Power and Baro send
 * aircraft-specific LVar writes, FSUIPC controls or cockpit button presses for thrust and
 * minimums. Every member is static, so the loaded profile string and the user settings read at
 * call time decide all behaviour.
 */
using static FSFO_V6.Aircraft.PMDG_B737;
using static FSFO_V6.Aircraft.PMDG_B777;
using FSFO_V6.Controls;
using static FSFO_V6.Classes.FlightPlan;
using FSFO_V6.Helpers;
using static FSFO_V6.Classes.UsersConfigs;
using FSUIPC;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Speech.Synthesis;
using System.Windows;

namespace FSFO_V6.Classes
{
    internal partial class CrewActions
    {
        /// <summary>
        /// Static helpers that copy reference speeds from the aircraft into the flight-plan
        /// performance fields; nothing is returned, and results land only in FlightPlan Data.
        /// </summary>
        public class CDU
        {
            #region "CDU FUNCTIONS"
            /// <summary>
            /// Reads V1, VR and V2 for the loaded profile and stores each one that passes the check
            /// below. Each speed starts at 0, so a profile read that yields nothing usable leaves
            /// the stored value as it was.
            /// </summary>
            public static void SyncVspeeds()
            {
                int v1 = 0;
                int vr = 0;
                int v2 = 0;

                // Profile names are matched exactly. Any name not listed here, including the ones
                // grouped with default below, uses the generic AIRLINER LVars.
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "PMDG737":
                        // The 737 speeds come from the pmdg737 data object rather than LVars.
                        // RefreshData is called first, and the three FMC_ values are read only
                        // after it returns.
                        pmdg737.RefreshData();

                        v1 = pmdg737.FMC_V1.Value;
                        vr = pmdg737.FMC_VR.Value;
                        v2 = pmdg737.FMC_V2.Value;
                        break;
                    case "INIA330":
                        // ReadLVar results are cast to int, which drops any fraction, so an LVar
                        // holding 142.7 gives 142.
                        v1 = (int)FSUIPCConnection.ReadLVar("FMGS_V1_PERF");
                        vr = (int)FSUIPCConnection.ReadLVar("FMGS_VR_PERF");
                        v2 = (int)FSUIPCConnection.ReadLVar("FMGS_V2_PERF");
                        break;
                    case "FENA320":
                        v1 = (int)FSUIPCConnection.ReadLVar("N_MISC_PERF_TO_V1");
                        vr = (int)FSUIPCConnection.ReadLVar("N_MISC_PERF_TO_VR");
                        v2 = (int)FSUIPCConnection.ReadLVar("N_MISC_PERF_TO_V2");
                        break;
                    case "PMDG777":
                        pmdg777.RefreshData();
                        v1 = pmdg777.FMC_V1.Value;
                        vr = pmdg777.FMC_VR.Value;
                        v2 = pmdg777.FMC_V2.Value;
                        break;
                    case "INIA350":
                        v1 = (int)FSUIPCConnection.ReadLVar("INI_V1");
                        vr = (int)FSUIPCConnection.ReadLVar("INI_VR");
                        v2 = (int)FSUIPCConnection.ReadLVar("INI_V2");
                        break;
                    case "INIA310":
                        v1 = (int)FSUIPCConnection.ReadLVar("A310_V1");
                        vr = (int)FSUIPCConnection.ReadLVar("A310_VR");
                        v2 = (int)FSUIPCConnection.ReadLVar("A310_V2");
                        break;
                    case "INIA300":
                        // Uses the same LVar names as the INIA350 branch.
                        v1 = (int)FSUIPCConnection.ReadLVar("INI_V1");
                        vr = (int)FSUIPCConnection.ReadLVar("INI_VR");
                        v2 = (int)FSUIPCConnection.ReadLVar("INI_V2");
                        break;
                    case "MSFSATR":
                        v1 = (int)FSUIPCConnection.ReadLVar("MSATR_LOAD_SPEEDS_V1");
                        vr = (int)FSUIPCConnection.ReadLVar("MSATR_LOAD_SPEEDS_VR");
                        v2 = (int)FSUIPCConnection.ReadLVar("MSATR_LOAD_SPEEDS_V2");
                        break;
                    case "FSSERJ":
                        v1 = (int)FSUIPCConnection.ReadLVar("FSS_EXX_PFD_GV_AIRSPD_V1_1");
                        vr = (int)FSUIPCConnection.ReadLVar("FSS_EXX_PFD_GV_AIRSPD_VR1_1");
                        v2 = (int)FSUIPCConnection.ReadLVar("FSS_EXX_PFD_GV_AIRSPD_V2_1");
                        break;
                    case "DEFAULT":
                    case "MSFS787":
                    case "FBWA380":
                    case "IFLY737":
                    case "AEROCRJ":
                    case "FBWA320":
                    case "JF146":
                    // The default label shares this section with the named cases, so an unknown or
                    // null profile name gets the same AIRLINER reads as "DEFAULT".
                    default:
                        v1 = (int)FSUIPCConnection.ReadLVar("AIRLINER_V1_SPEED");
                        vr = (int)FSUIPCConnection.ReadLVar("AIRLINER_VR_SPEED");
                        v2 = (int)FSUIPCConnection.ReadLVar("AIRLINER_V2_SPEED");
                        break;
                }

                // Values of 50 or below count as not set, so a 0 read does not overwrite a speed
                // already in the flight plan. Each speed is checked on its own: v1 = 0, vr = 145,
                // v2 = 150 updates only VR and V2.
                if (v1 > 50)
                {
                    Data.Perf_DepV1 = v1.ToString();
                }

                if (vr > 50)
                {
                    Data.Perf_DepVR = vr.ToString();
                }

                if (v2 > 50)
                {
                    Data.Perf_DepV2 = v2.ToString();
                }
            }

            /// <summary>
            /// Reads the landing reference speed for the loaded profile and stores it in
            /// Data.Perf_ArvVref, using the same over-50 rule as SyncVspeeds.
            /// </summary>
            public static void SyncVrefSpd()
            {
                int vr = 0;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "PMDG737":
                        // As in SyncVspeeds, RefreshData runs before FMC_LandingVREF is read.
                        pmdg737.RefreshData();
                        vr = pmdg737.FMC_LandingVREF.Value;
                        break;
                    case "INIA330":
                        vr = (int)FSUIPCConnection.ReadLVar("INI_VAPP_SPEED");
                        break;
                    case "FENA320":
                        vr = (int)FSUIPCConnection.ReadLVar("N_MISC_PERF_TO_VREF");
                        break;
                    case "PMDG777":
                        pmdg777.RefreshData();
                        vr = pmdg777.FMC_LandingVREF.Value;
                        break;
                    case "INIA350":
                        vr = (int)FSUIPCConnection.ReadLVar("INI_VREF_SPEED");
                        break;
                    case "INIA310":
                        vr = (int)FSUIPCConnection.ReadLVar("A310_VREF_SPEED");
                        break;
                    case "INIA300":
                        vr = (int)FSUIPCConnection.ReadLVar("INI_VREF_SPEED");
                        break;
                    case "MSFSATR":
                        // MSFSATR reads the generic AIRLINER_VREF_SPEED LVar here, the same one as
                        // the default branch, although its takeoff speeds come from MSATR LVars.
                        vr = (int)FSUIPCConnection.ReadLVar("AIRLINER_VREF_SPEED");
                        break;
                    case "FSSERJ":
                        vr = (int)FSUIPCConnection.ReadLVar("FSS_EXX_PFD_GV_AIRSPD_VREF_1");
                        break;
                    case "DEFAULT":
                    case "MSFS787":
                    case "FBWA380":
                    case "IFLY737":
                    case "AEROCRJ":
                    case "FBWA320":
                    case "JF146":
                    default:
                        vr = (int)FSUIPCConnection.ReadLVar("AIRLINER_VREF_SPEED");
                        break;
                }

                // A value of 50 or less leaves the previous Perf_ArvVref untouched; a read of 138
                // is stored as "138".
                if (vr > 50)
                {
                    Data.Perf_ArvVref = vr.ToString();
                }
            }
            #endregion
        }

        /// <summary>
        /// Turns frequency and squawk text into the integer values written to the MainWindow radio
        /// and transponder objects. SetRadio can also look frequencies up from the current route.
        /// </summary>
        public class Radios
        {
            #region "Comm 1 FUNCTIONS"
            /// <summary>
            /// Writes the active Comm 1 frequency from digits given without the leading 1, for
            /// example "18500".
            /// </summary>
            public static void Comm1(string number)
            {
                // A leading "1" is added before parsing and the result is multiplied by 1000:
                // "18500" becomes 118500 and then 118500000.
                int index = Utility.CheckStringForInt("1" + number) * 1000;
                MainWindow.comm1radio.Value = index;
            }

            /// <summary>
            /// Same conversion as Comm1, but written to the standby Comm 1 object instead of the
            /// active one.
            /// </summary>
            public static void Comm1Stby(string number)
            {
                int index = Utility.CheckStringForInt("1" + number) * 1000;
                MainWindow.comm1radioStby.Value = index;
            }
            #endregion

            #region "Transponder FUNCTIONS"
            /// <summary>
            /// Encodes the squawk text with the FSUIPC client's FsTransponderCode and writes its
            /// BCD form to the transponder object.
            /// </summary>
            public static void Sqawk(string number)
            {
                // Parsing of the code text happens inside FsTransponderCode; nothing here checks
                // the input first.
                FsTransponderCode transponderCode = new FsTransponderCode(number);
                MainWindow.transponder.Value = transponderCode.ToBCD();
            }
            #endregion

            #region "Set Func"
            /// <summary>
            /// Sets active Comm 1 through Comm1, then plays the readback. Because the method is
            /// async void, it returns to the caller at the first awaited sound, and the caller
            /// cannot await or catch anything from the rest.
            /// </summary>
            public static async void SetComm1(string value)
            {
                Comm1(value);

                // The "Comm One" call-out and the digit playback run only when the readback option
                // parses as true; the closing "set" sound plays either way.
                if (Utility.CheckStringForBool(CurrentUserSettings.CrewOpts_RepeatReadback))
                {
                    await SoundPlayer.PlaySoundHelper("FO\\Comm_One.wav", 0, "Comm One");
                    // PlayBackChar receives the same text that was passed to Comm1, without the
                    // added leading 1.
                    await SoundPlayer.PlayBackChar(value.ToString(), true);
                }

                await SoundPlayer.PlaySoundHelper("FO\\Set.wav", 0, "set");
            }

            /// <summary>
            /// Same sequence as SetComm1, for the transponder: write the code first, then the
            /// optional "Sqawk" call-out and digits, then "set".
            /// </summary>
            public static async void SetSquawk(string value)
            {
                Sqawk(value);

                if (Utility.CheckStringForBool(CurrentUserSettings.CrewOpts_RepeatReadback))
                {
                    await SoundPlayer.PlaySoundHelper("FO\\Sqawk.wav", 0, "Sqawk");
                    await SoundPlayer.PlayBackChar(value.ToString(), true);

                }

                await SoundPlayer.PlaySoundHelper("FO\\Set.wav", 0, "set");
            }

            /// <summary>
            /// Looks up a frequency by station key in the current route, writes it to the active or
            /// standby Comm 1, and can read it back. rb asks for the readback, and standby picks
            /// the target radio.
            /// </summary>
            public static async void SetRadio(string value, bool rb, bool standby)
            {
                string comm = string.Empty;
                // With no current route, comm stays empty and the method ends in the "Error
                // setting Comm 1" branch.
                var route = Helpers.Radios.CurrentRoute;

                if (route != null)
                {
                    // Keys are trimmed and upper-cased, so " twr " matches "TWR". A null value
                    // gives a null key, which matches no case.
                    string key = value?.Trim().ToUpperInvariant();

                    // Until the top-of-climb/cruise flag is set, keys resolve against the
                    // departure airport, and after that against the arrival. Departure accepts DEP
                    // and arrival accepts APR, and both read the Approach list. Any key not listed
                    // for the current phase leaves comm empty.
                    if (!FlightData.Flags.isTopClimbReachedCruise)
                    {
                        switch (key)
                        {
                            case "CTAF":
                                // Only the first entry of each list is used. CTAF falls back to
                                // the first Center frequency when the Ctaf list is null or empty.
                                comm = route.Departure?.Ctaf?.FirstOrDefault()
                                       ?? route.Departure?.Center?.FirstOrDefault()
                                       ?? string.Empty;
                                break;
                            case "CTR":
                                comm = route.Departure?.Center?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "DEP":
                                comm = route.Departure?.Approach?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "TWR":
                                comm = route.Departure?.Tower?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "GRND":
                                comm = route.Departure?.Ground?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "CLR":
                                comm = route.Departure?.Clearance?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "UNICOM":
                                // A fixed six-digit frequency not taken from the route; below it
                                // becomes 122800000.
                                comm = "122800";
                                break;
                            case "ATIS":
                                comm = route.Departure?.Atis?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "WX":
                                comm = "122000";
                                break;
                        }
                    }
                    else
                    {
                        // Arrival-phase table. It mirrors the departure one, except that APR
                        // replaces DEP.
                        switch (key)
                        {
                            case "CTAF":
                                comm = route.Arrival?.Ctaf?.FirstOrDefault()
                                       ?? route.Arrival?.Center?.FirstOrDefault()
                                       ?? string.Empty;
                                break;
                            case "CTR":
                                comm = route.Arrival?.Center?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "APR":
                                comm = route.Arrival?.Approach?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "TWR":
                                comm = route.Arrival?.Tower?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "GRND":
                                comm = route.Arrival?.Ground?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "CLR":
                                comm = route.Arrival?.Clearance?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "UNICOM":
                                comm = "122800";
                                break;
                            case "ATIS":
                                comm = route.Arrival?.Atis?.FirstOrDefault() ?? string.Empty;
                                break;
                            case "WX":
                                comm = "122000";
                                break;
                        }
                    }
                }

                // comm is empty here when there is no route, the key is unknown, or the chosen
                // list is null or empty.
                if (!string.IsNullOrEmpty(comm))
                {
                    // Frequencies are brought to six digits: dots are removed, short values are
                    // padded on the right with zeros, and long ones are cut. "118.85" becomes
                    // "11885" and then "118850"; "121.9000" becomes "1219000" and then "121900".
                    comm = comm.Replace(".", "").Trim();

                    if (comm.Length < 6)
                    {
                        comm = comm.PadRight(6, '0');
                    }
                    else if (comm.Length > 6)
                    {
                        comm = comm.Substring(0, 6);
                    }

                    // If TryParse fails, no radio is written. The readback block below does not
                    // depend on this check.
                    if (comm.Length == 6 && int.TryParse(comm, out int num))
                    {
                        // Same scale as Comm1: 118850 becomes 118850000.
                        int outputValue = num * 1000;

                        if (!standby)
                        {
                            MainWindow.comm1radio.Value = outputValue;
                        }
                        else
                        {
                            MainWindow.comm1radioStby.Value = outputValue;
                        }
                    }

                    // Readback needs rb, the user option and an active-radio target, so standby
                    // changes are never announced or logged here.
                    if (rb && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback) && !standby)
                    {
                        // The alert line is written only when the checklist page instance and its
                        // rtbAlerts box exist; the sounds play regardless.
                        if (Controls.Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                        {
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                $"\nComm 1 set to {comm}",
                                System.Windows.Media.Brushes.PaleGreen);
                        }
                        // The normalised six-digit string is spoken, so "118.85" is read back as
                        // 118850.
                        await SoundPlayer.PlayBackChar(comm, true);
                        await SoundPlayer.PlaySoundHelper("FO\\Set.wav", 0, "set");
                    }
                }
                else
                {
                    // No frequency resolved: the only result is an orange alert line, shown when
                    // the checklist page exists. No sound plays and neither radio is touched.
                    if (Controls.Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            "\nError setting Comm 1",
                            System.Windows.Media.Brushes.Orange);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets thrust for takeoff or climb for each aircraft profile, through LVar writes via
        /// FsuipcMgt, FSUIPC throttle controls or cockpit switch presses, with values passed as
        /// given.
        /// </summary>
        public class Power
        {
            #region "Engine Throttle FUNCTIONS"
            /// <summary>
            /// Chooses the takeoff action from the loaded profile and, for several types, from
            /// FlightPlan.Data.Perf_DepThrust.
            /// </summary>
            public static void TakeoffPower()
            {
                // The GenOpts_DisableGearFlapsCmds user option also turns off both thrust
                // commands; when it parses as true, nothing is sent.
                if (Utility.CheckStringForBool(CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                {
                    return;
                }

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // The comparison with "TOGA" is exact and case-sensitive, so any other
                        // value, including null, takes the else branch.
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 5.0, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 5.0, 0);
                        }
                        else
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 4.0, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 4.0, 0);
                        }
                        break;
                    case "FBWA380":
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_FULL, 1);
                        }
                        else
                        {
                            // All four engines get the same THROTTLE_SET value; the TOGA branch
                            // uses the FULL controls instead.
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 8000);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 8000);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_SET, 8000);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_SET, 8000);
                        }
                        break;
                    case "FBWA320":
                    case "INIA350":
                    case "INIA330":
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                        }
                        else
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 8000);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 8000);
                        }
                        break;
                    case "INIA310":
                        // These profiles toggle a takeoff LVar instead of moving throttles, and
                        // ignore Perf_DepThrust.
                        FsuipcMgt.SetLvarNoValueTest("A310_takeoff_toggle", 1);
                        break;
                    case "INIA300":
                        FsuipcMgt.SetLvarNoValueTest("INI_takeoff_toggle", 1);
                        break;
                    case "PMDG737":
                        // The number is passed as is to the PMDG switch helper; the 777 branch
                        // passes a different one.
                        Controls_Actions.PMDG.SinglePushSwitch(68401, 0);
                        break;
                    case "PMDG777":
                        Controls_Actions.PMDG.SinglePushSwitch(50401, 0);
                        break;
                    case "IFLY737":
                        // Sets the trigger LVar to 15 through FsuipcMgt without a value test,
                        // whatever Perf_DepThrust holds.
                        FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 15);
                        break;
                    case "AEROCRJ":
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 70.0, 0);
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 70.0, 0);
                        }
                        else
                        {
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 100.0, 0);
                            FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 100.0, 0);
                        }
                        break;
                    case "MSFS787":
                    case "DEFAULT":
                    default:
                        // Unknown profiles land here as well, since default shares this section.
                        // The cases after it still match by name, because label order does not
                        // affect C# switch matching.
                        FSUIPCConnection.SendControlToFS(FsControl.AUTO_THROTTLE_TO_GA, 1);
                        break;
                    case "JF146":
                        // Presses the named cockpit button whatever Perf_DepThrust holds;
                        // ClimbPower presses a different one for this profile.
                        Controls_Actions.PushButton("R_TMS_To_IsDown");
                        break;
                    case "FSSERJ":
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                        }
                        else
                        {
                            FsuipcMgt.SetLvar("FSS_EXX_THROTTLE_L_ATDC_BTN", 1.0, 0);
                        }
                        break;
                    // For MSFSATR only TOGA sends anything; any other Perf_DepThrust leaves the
                    // throttles as they are.
                    case "MSFSATR":
                        if (FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                            FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                        }
                        break;
                }
            }

            /// <summary>
            /// Sets climb thrust for the profiles listed; the same user option as in TakeoffPower
            /// turns it off.
            /// </summary>
            public static void ClimbPower()
            {
                if (Utility.CheckStringForBool(CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                {
                    return;
                }

                // Perf_DepThrust plays no part here, and each listed profile gets one fixed
                // setting.
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 3.0, 0);
                        FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 3.0, 0);
                        break;
                    case "FBWA380":
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 1000);
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 1000);
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_SET, 1000);
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_SET, 1000);
                        break;
                    case "FBWA320":
                    case "INIA330":
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 1000);
                        FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 1000);
                        break;
                    case "INIA310":
                        FsuipcMgt.SetLvar("A310_TRP_MODE", 3.0, 0);
                        break;
                    case "INIA300":
                        FsuipcMgt.SetLvar("INI_TRP_MODE", 3.0, 0);
                        break;
                    case "AEROCRJ":
                        FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_1_POS", 130.0, 0);
                        FsuipcMgt.SetLvar("ASCRJ_TQ_THROTTLE_2_POS", 130.0, 0);
                        break;
                    case "JF146":
                        Controls_Actions.PushButton("R_TMS_Mct_IsDown");
                        break;
                    // Every other profile, including PMDG737, PMDG777 and the default one,
                    // receives no climb command.
                    default:
                        break;
                }
            }
            #endregion
        }

        public partial class Baro
        {
            #region "Set Mins Funcs"
            /// <summary>
            /// Sets barometric minimums only for the two profiles that have their own helpers; for
            /// all others the call does nothing.
            /// </summary>
            public static void Mins()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "PMDG737":
                        Controls_Actions.PMDG.Set737BaroMinimums();
                        break;
                    case "IFLY737":
                        Controls_Actions.IFLY.SetBaroMinimums();
                        break;
                    default:
                        break;
                }
            }
            #endregion
        }

        public partial class Approach
        {
        }
    }
}
