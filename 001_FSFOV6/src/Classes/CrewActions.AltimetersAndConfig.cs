/*
 * Turns a recognised crew command into writes to the simulator through FSUIPC, choosing for each
 * command how to act on the aircraft profile named in FlightData.CurrentInfo.acftProfileLoaded.
 * Each public method switches first on the command value and then on the profile string. A profile
 * matched by no case either falls into a default branch that sends a stock FsControl or, where a
 * switch has no default, leaves the aircraft untouched. Per-profile actions take one of four
 * routes: a stock control sent with SendControlToFS, a local variable written through
 * FsuipcMgt.SetLvar, a switch event handed to Controls_Actions.PMDG.SinglePushSwitch or
 * Controls_Actions.IFLY.SetFlaps, or a value assigned to the handle index held on MainWindow. No
 * state is kept between calls, and some branches read live cockpit variables first so that a
 * toggle-style input is only sent when the aircraft is not already in the wanted state.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;
using FSUIPC;
using FSFO_V6.Classes;
using System.Speech.Synthesis;
using System.Net.Sockets;

namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        #region Barometric Settings

        public partial class Baro
        {
            /// <summary>
            /// Sets the altimeters to standard pressure when standard is true and back to local
            /// pressure otherwise. The action depends only on the loaded profile string, which is
            /// read once in each branch.
            /// </summary>
            public static void Altimeters(bool standard)
            {
                // set to One = Standard
                if (standard == true)
                {
                    // Profiles not named in this switch, including an unknown profile string, take
                    // the default branch with the stock standard-pressure control sent with
                    // parameter 1.
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        // The named labels share the default body, so listing them changes
                        // nothing; a profile added here behaves exactly like an unlisted one.
                        case "DEFAULT":
                        case "MSFS787":
                        case "JF146":
                        default:
                            FSUIPCConnection.SendControlToFS(FsControl.BAROMETRIC_STD_PRESSURE, 1);
                            break;
                        case "FENA320":
                            // Each side is handled on its own. The BARO_STD variable is read and
                            // written back one higher, but only while that side's QNH indicator
                            // reads exactly 1, so a side whose indicator is not 1 gets no write.
                            // For example, with the indicator at 1 and the knob variable at 4, the
                            // code writes 5.
                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS2_QNH") == 1)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS2_BARO_STD", FSUIPCConnection.ReadLVar("S_FCU_EFIS2_BARO_STD") + 1);
                            }
                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS1_QNH") == 1)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS1_BARO_STD", FSUIPCConnection.ReadLVar("S_FCU_EFIS1_BARO_STD") + 1);
                            }
                            break;
                        case "FBWA320":
                        case "FBWA380":
                            // Only XMLVAR_Baro1_Mode is written for these profiles, with mode 2;
                            // the local-pressure branch later writes 1 to the same variable.
                            FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 2);
                            break;
                        case "PMDG737":
                            // The number is the PMDG switch identifier handed to SinglePushSwitch.
                            // The 737 and 777 use different identifiers for the same action, and
                            // the second argument is 0 in every SinglePushSwitch call in this
                            // file.
                            Controls_Actions.PMDG.SinglePushSwitch(36701, 0);
                            break;
                        case "PMDG777":
                            Controls_Actions.PMDG.SinglePushSwitch(19201, 0);
                            break;
                        case "IFLY737":
                            // This is the only write in the file that goes through
                            // SetLvarNoValueTest instead of SetLvar.
                            FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 35, 0);
                            break;
                        case "AEROCRJ":
                            // Two variables are written, one per side. The first call uses the
                            // two-argument SetLvar and the second adds a trailing 0, a pairing
                            // repeated by the INI, FSSERJ and MSFSATR cases below.
                            FsuipcMgt.SetLvar("ASCRJ_RSP_BARO_STD", 1);
                            FsuipcMgt.SetLvar("ASCRJ_LSP_BARO_STD", 1, 0);
                            break;
                        case "INIA330":
                        case "INIA350":
                            // Both Baro mode variables get 3 here, while the FBW profiles write 2
                            // to the same variable name for the same command, so the value is set
                            // per profile.
                            FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 3);
                            FsuipcMgt.SetLvar("XMLVAR_Baro2_Mode", 3, 0);
                            break;
                        case "INIA310":
                            FsuipcMgt.SetLvar("A310_CPT_ALTIMETER_PULL_COMMAND", 3);
                            FsuipcMgt.SetLvar("A310_FO_ALTIMETER_PULL_COMMAND", 3, 0);
                            break;
                        case "INIA300":
                            FsuipcMgt.SetLvar("INI_CPT_ALTIMETER_PULL_COMMAND", 3);
                            FsuipcMgt.SetLvar("INI_FO_ALTIMETER_PULL_COMMAND", 3, 0);
                            break;
                        case "FSSERJ":
                            FsuipcMgt.SetLvar("FSS_EXX_DCP_L_BARO_IS_STD", 1);
                            FsuipcMgt.SetLvar("FSS_EXX_DCP_R_BARO_IS_STD", 1, 0);
                            break;
                        case "MSFSATR":
                            FsuipcMgt.SetLvar("MSATR_BARO_STD_1_STATE", 1);
                            FsuipcMgt.SetLvar("MSATR_BARO_STD_2_STATE", 1, 0);
                            break;
                    }
                }

                // set to 0 = Standrd Off
                else
                {
                    // The local-pressure path is simpler. Every profile except the FBW pair,
                    // including those with special standard-pressure handling such as FENA320 and
                    // the PMDG types, only gets the stock BAROMETRIC control with parameter 0.
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        case "DEFAULT":
                        case "MSFS787":
                        case "INIA330":
                        case "INIA350":
                        case "FENA320":
                        case "INIA310":
                        case "INIA300":
                        case "PMDG737":
                        case "PMDG777":
                        case "JF146":
                        case "IFLY737":
                        default:
                            FSUIPCConnection.SendControlToFS(FsControl.BAROMETRIC, 0);
                            break;
                        case "FBWA320":
                        case "FBWA380":
                            // Baro1_Mode is set to 1, replacing the 2 written by the standard
                            // branch. Only after that is the same BAROMETRIC control sent that the
                            // other profiles get.
                            FsuipcMgt.SetLvar("XMLVAR_Baro1_Mode", 1);
                            FSUIPCConnection.SendControlToFS(FsControl.BAROMETRIC, 0);
                            break;
                    }
                }

            }
        }

        #endregion

        #region Configuration Settings

        public partial class Config
        {
            /// <summary>
            /// Maps a spoken detent phrase to the loaded profile's flap control. value must match
            /// one of the case strings exactly, because a C# string switch compares ordinally and
            /// with case. A phrase that matches none, or a profile with no case under the matched
            /// phrase, produces no write at all. The phrase "flaps eightteen" is matched only with
            /// that spelling.
            /// </summary>
            public static void Flaps(string value)
            {
                // The option is checked on every call, so turning it on stops flap commands at
                // once. LandingGear uses the same option, and nothing after this line runs while
                // it is set.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                    return;

                switch (value)
                {

                    // Up and full are sent as stock controls for every profile, without checking
                    // the profile string.
                    case "flaps up":

                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0);
                        break;

                    case "flaps full":

                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 1);
                        break;

                    case "flaps one":

                        // Each inner switch lists only the profiles that have the detent and has
                        // no default. For example, an INIA300 receiving "flaps one" does nothing.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "FSSERJ":
                            case "FBWA320":
                            case "FBWA380":
                            case "INIA330":
                                // These four profiles take the numbered stock FLAPS_n control with
                                // parameter 1, while MSFS787 below sends the same kind of control
                                // with parameter 0.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 1);
                                break;

                            case "FENA320":
                                // FENA320 and INIA350 write the detent number straight into a
                                // handle variable, so "flaps one" through "flaps five" write 1 to
                                // 5.
                                FsuipcMgt.SetLvar("S_FC_FLAPS", 1, 0);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 1, 0);
                                break;

                            case "DEFAULT":
                                // The default aircraft passes the spoken number as a string, and
                                // DefaultFlaps looks it up in the configured detent table.
                                DefaultFlaps("1");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714201, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(507201, 0);
                                break;

                            case "MSFS787":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                                break;

                            case "IFLY737":
                                // IFLY737 uses its own scale in SetFlaps: one sends 10, two 20,
                                // five 30, ten 40, fifteen 50, twenty-five 60, and thirty and
                                // forty both 70.
                                Controls_Actions.IFLY.SetFlaps(10);
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 1, 0);
                                break;
                        }

                        break;

                    case "flaps two":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "FSSERJ":
                            case "FBWA320":
                            case "FBWA380":
                            case "INIA330":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_FC_FLAPS", 2, 0);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 2, 0);
                                break;

                            case "DEFAULT":
                                DefaultFlaps("2");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714301, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(20);
                                break;
                        }

                        break;

                    case "flaps three":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {


                            case "FSSERJ":
                            case "FBWA320":
                            case "FBWA380":
                            case "INIA330":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_3, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_FC_FLAPS", 3, 0);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 3, 0);
                                break;

                            case "DEFAULT":
                                DefaultFlaps("3");
                                break;
                        }

                        break;

                    case "flaps four":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "FBWA320":
                            case "FBWA380":
                            case "INIA330":
                                // For these three profiles "flaps four" sends FLAPS_DOWN, the same
                                // stock control as "flaps full".
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_FC_FLAPS", 4, 0);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 4, 0);
                                break;

                            case "FSSERJ":
                                // For four and five, FSSERJ writes the handle index on MainWindow
                                // directly, 4 here and 5 under "flaps five", instead of a numbered
                                // control.
                                MainWindow.acftFlapHandleIndex.Value = 4;
                                break;

                            case "DEFAULT":
                                DefaultFlaps("4");
                                break;
                        }

                        break;

                    case "flaps five":


                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "FSSERJ":
                                MainWindow.acftFlapHandleIndex.Value = 5;
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("S_FC_FLAPS", 5, 0);
                                break;

                            case "INIA350":
                                FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 5, 0);
                                break;

                            case "DEFAULT":
                                DefaultFlaps("5");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714401, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(507301, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(30);
                                break;

                            case "MSFS787":
                                // For MSFS787 the spoken "flaps five" sends FLAPS_2, and "flaps
                                // one" sends FLAPS_1, both with parameter 0.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 0);
                                break;
                        }

                        break;

                    case "flaps eight":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            // No change - 787/A32NX don't have a flaps 8/9

                            case "AEROCRJ":
                                // AEROCRJ maps its detents to ASCRJ_FLAPS_SET in order: one to 1,
                                // eight to 2, twenty to 3, thirty to 4 and forty-five to 5.
                                FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2, 0);
                                break;
                        }

                        break;

                    case "flaps ten":


                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("10");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714501, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(40);
                                break;

                            case "MSFS787":

                                // MSFS787 picks its action by whether acftTotalFlapPosn on
                                // MainWindow reads 8 or more. Below that, "flaps ten" sends
                                // nothing.
                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    FSUIPCConnection.SendControlToFS(FsControl.FLAPS_3, 0);
                                break;
                        }

                        break;

                    case "flaps fifteen":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("15");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714601, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(507401, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(50);
                                break;

                            case "MSFS787":

                                // With acftTotalFlapPosn at 8 or more, the 787 handle indices are
                                // fifteen 4, seventeen 5, eighteen 6, twenty 7 and twenty-five 8.
                                // Below 8 they are fifteen 3, twenty 4 and twenty-five 5, and
                                // seventeen and eighteen do nothing.
                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    MainWindow.acftFlapHandleIndex.Value = 4;
                                else
                                    MainWindow.acftFlapHandleIndex.Value = 3;
                                break;

                            case "MSFSATR":
                                // MSFSATR takes FLAPS_1 for fifteen and FLAPS_2 for thirty, both
                                // with parameter 0.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                                break;

                            case "INIA300":
                            case "INIA310":
                                // INIA300 and INIA310 share one mapping: fifteen sends FLAPS_2,
                                // twenty sends FLAPS_3 and forty sends FLAPS_DOWN, all with
                                // parameter 0.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 0);
                                break;
                        }

                        break;

                    case "flaps seventeen":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("17");
                                break;

                            case "MSFS787":

                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    MainWindow.acftFlapHandleIndex.Value = 5;
                                break;
                        }

                        break;

                    case "flaps eightteen":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("18");
                                break;

                            case "MSFS787":

                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    MainWindow.acftFlapHandleIndex.Value = 6;
                                break;

                            case "JF146":
                                // JF146 drives PED_MID_Flap_lever by step: eighteen is 1,
                                // twenty-four is 2, thirty is 3 and thirty-three is 4.
                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);
                                break;
                        }

                        break;

                    case "flaps twenty":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("20");
                                break;

                            case "MSFS787":

                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    MainWindow.acftFlapHandleIndex.Value = 7;
                                else
                                    MainWindow.acftFlapHandleIndex.Value = 4;
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 3, 0);
                                break;

                            case "INIA300":
                            case "INIA310":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_3, 0);
                                break;
                        }

                        break;

                    case "flaps twenty-four":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("24");
                                break;

                            case "JF146":
                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 2, 0);
                                break;
                        }

                        break;

                    case "flaps twenty-five":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("25");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714701, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(507601, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(60);
                                break;

                            case "MSFS787":

                                if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    MainWindow.acftFlapHandleIndex.Value = 8;
                                else
                                    MainWindow.acftFlapHandleIndex.Value = 5;
                                break;
                        }

                        break;

                    case "flaps thirty":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("30");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714801, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(507701, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(70);
                                break;

                            case "MSFS787":
                                // For MSFS787, "flaps thirty" makes the same FLAPS_DOWN call with
                                // parameter 1 as "flaps full".
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 1);
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 4, 0);
                                break;

                            case "MSFSATR":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 0);
                                break;

                            case "JF146":
                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 3, 0);
                                break;
                        }

                        break;

                    case "flaps thirty-three":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("33");
                                break;

                            case "JF146":
                                FsuipcMgt.SetLvar("PED_MID_Flap_lever", 4, 0);
                                break;
                        }

                        break;

                    case "flaps forty":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                                DefaultFlaps("40");
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(714901, 0);
                                break;

                            case "IFLY737":
                                Controls_Actions.IFLY.SetFlaps(70);
                                break;

                            case "INIA300":
                            case "INIA310":
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0);
                                break;
                        }

                        break;

                    case "flaps forty-five":

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 5, 0);
                                break;
                        }

                        break;
                }
            }

            /// <summary>
            /// Finds the first of DefaultAcft.flaps1 to flaps9 whose string equals f and writes
            /// that slot number as the handle index. With flaps3 holding "15", DefaultFlaps("15")
            /// sets index 3. Slots are tried in order, so if two slots hold the same text the lower
            /// one wins. String == is ordinal and returns false against null, so null slots never
            /// match, and when no slot matches nothing is written.
            /// </summary>
            private static void DefaultFlaps(string f)
            {
                if (FlightData.DefaultAcft.flaps1 == f)
                    MainWindow.acftFlapHandleIndex.Value = 1;

                else if (FlightData.DefaultAcft.flaps2 == f)
                    MainWindow.acftFlapHandleIndex.Value = 2;

                else if (FlightData.DefaultAcft.flaps3 == f)
                    MainWindow.acftFlapHandleIndex.Value = 3;

                else if (FlightData.DefaultAcft.flaps4 == f)
                    MainWindow.acftFlapHandleIndex.Value = 4;

                else if (FlightData.DefaultAcft.flaps5 == f)
                    MainWindow.acftFlapHandleIndex.Value = 5;

                else if (FlightData.DefaultAcft.flaps6 == f)
                    MainWindow.acftFlapHandleIndex.Value = 6;

                else if (FlightData.DefaultAcft.flaps7 == f)
                    MainWindow.acftFlapHandleIndex.Value = 7;

                else if (FlightData.DefaultAcft.flaps8 == f)
                    MainWindow.acftFlapHandleIndex.Value = 8;

                else if (FlightData.DefaultAcft.flaps9 == f)
                    MainWindow.acftFlapHandleIndex.Value = 9;
            }

            /// <summary>
            /// Passes value through unchanged to whichever control the profile uses, with no range
            /// check. It is not gated by the gear and flaps option.
            /// </summary>
            public static void ParkingBrake(int value)
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    case "INIA350":
                    case "INIA310":
                    case "INIA300":
                    case "INIA330":
                    case "PMDG737":
                    case "IFLY737":
                    case "PMDG777":
                    case "MSFSATR":
                    case "JF146":
                    default:
                        // Unlisted profiles also land here. 67271 is sent as a plain control
                        // number rather than a named FsControl, with value as its parameter.
                        FSUIPCConnection.SendControlToFS(67271, value);
                        break;
                    case "FBWA320":
                    case "FBWA380":
                        // These profiles write value straight into their own brake variable, so
                        // what a given number does depends on each aircraft's variable.
                        FsuipcMgt.SetLvar("A32NX_PARK_BRAKE_LEVER_POS", value, 0);
                        break;
                    case "FENA320":
                        FsuipcMgt.SetLvar("S_MIP_PARKING_BRAKE", value, 0);
                        break;
                    case "AEROCRJ":
                        FsuipcMgt.SetLvar("ASCRJ_PARK_BRAKE", value, 0);
                        break;
                    case "FSSERJ":
                        FsuipcMgt.SetLvar("FSS_EXX_PARKBRAKE_BV_LEVER", value, 0);
                        break;
                }
            }
        }

        #endregion

        #region Exterior Settings
        public partial class Config
        {
            /// <summary>
            /// Sits in a second part of the same partial Config class. 0 sends GEAR_UP and 1 sends
            /// GEAR_DOWN, the same stock control for every profile, and any other value does
            /// nothing.
            /// </summary>
            public static void LandingGear(int value)
            {
                // This is the same user option as in Flaps, read on each call; while it is set,
                // neither gear control is sent.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                    return;

                switch (value)
                {
                    case 0:
                        FSUIPCConnection.SendControlToFS(FsControl.GEAR_UP, 0);
                        break;
                    case 1:
                        FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 1);
                        break;
                }
            }

            /// <summary>
            /// value selects one of four actions, named by the stock control its default branch
            /// sends: 0 spoilers off, 1 spoilers on, 2 arm off, 3 arm on. Other values do nothing.
            /// Each branch then picks the profile's own route, and unlisted profiles get the stock
            /// control.
            /// </summary>
            public static void SpeedBrake(int value)
            {
                switch (value)
                {
                    case 0:

                        // AEROCRJ shares the stock control here but uses its own variable for
                        // arming below, while FSSERJ falls to the default branch for all four
                        // values.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "INIA330":
                            case "INIA350":
                            case "INIA300":
                            case "INIA310":
                            case "IFLY737":
                            case "FBWA320":
                            case "FBWA380":
                            case "MSFS787":
                            case "AEROCRJ":
                            case "FSSERJ":
                            case "DEFAULT":
                            default:
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_OFF, 1);
                                break;

                            case "FENA320":
                                // FENA320 writes A_FC_SPEEDBRAKE for all four actions: 1 for
                                // values 0 and 2, 3 for value 1, and 0 for value 3. Values 0 and 2
                                // therefore end in the same variable value.
                                FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 1, 1);
                                break;

                            case "PMDG737":
                                // The PMDG types use a separate switch identifier for each action:
                                // values 0 and 1 are 679101 and 679501 on the 737, and 498101 and
                                // 498301 on the 777.
                                Controls_Actions.PMDG.SinglePushSwitch(679101, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(498101, 0);
                                break;
                        }

                        break;

                    case 1:

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "INIA330":
                            case "INIA350":
                            case "INIA300":
                            case "INIA310":
                            case "IFLY737":
                            case "FBWA320":
                            case "FBWA380":
                            case "MSFS787":
                            case "FSSERJ":
                            case "AEROCRJ":
                            case "DEFAULT":
                            default:
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_ON, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 3, 1);
                                break;

                            case "PMDG737":
                                Controls_Actions.PMDG.SinglePushSwitch(679501, 0);
                                break;

                            case "PMDG777":
                                Controls_Actions.PMDG.SinglePushSwitch(498301, 0);
                                break;
                        }

                        break;

                    case 2:

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                            case "IFLY737":
                            case "FBWA320":
                            case "FBWA380":
                            case "MSFS787":
                            default:
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_ARM_OFF, 1);
                                break;

                            case "PMDG737":

                                // The PMDG737 arm input is sent as a parameter of the stock
                                // ROTOR_BRAKE control, so switch_343_73X is read first. Value 2
                                // sends 679201 only when the switch is above 0, and value 3 sends
                                // the same 679201 only when it is 0, which keeps a repeated
                                // command from flipping it back.
                                if (FSUIPCConnection.ReadLVar("switch_343_73X") > 0)
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 679201);
                                break;

                            case "INIA330":
                            case "INIA350":
                            case "INIA300":

                                // INIA330, INIA350 and INIA300 share INI_SPOILERS_ARMED, written 0
                                // for value 2 and 1 for value 3; INIA310 uses its own
                                // A310_SPOILERS_ARMED with the same numbers.
                                FsuipcMgt.SetLvar("INI_SPOILERS_ARMED", 0, 0);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 1, 1);
                                break;

                            case "PMDG777":

                                // PMDG777 follows the same guarded pattern with switch_498_a. Here
                                // value 2 sends 498201 only when the switch reads above 0, and
                                // value 3 below sends the same 498201 only when it reads 0.
                                if (FSUIPCConnection.ReadLVar("switch_498_a") > 0)
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 498201);
                                break;

                            case "AEROCRJ":
                                // AEROCRJ sets ASCRJ_TQ_SPLR_MODE to 0 for value 2 and to 1 for
                                // value 3.
                                FsuipcMgt.SetLvar("ASCRJ_TQ_SPLR_MODE", 0, 0);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_SPOILERS_ARMED", 0, 0);
                                break;
                        }

                        break;

                    case 3:

                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {

                            case "DEFAULT":
                            case "IFLY737":
                            case "FBWA320":
                            case "FBWA380":
                            case "MSFS787":
                            default:
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_ARM_ON, 1);
                                break;

                            case "FENA320":
                                FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 0, 1);
                                break;

                            case "PMDG737":

                                // The guard is the reverse of the value 2 branch, so for any
                                // reading of switch_343_73X at most one of the two commands sends
                                // the input.
                                if (FSUIPCConnection.ReadLVar("switch_343_73X") == 0)
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 679201);
                                break;

                            case "PMDG777":

                                if (FSUIPCConnection.ReadLVar("switch_498_a") == 0)
                                    FSUIPCConnection.SendControlToFS(FsControl.ROTOR_BRAKE, 498201);
                                break;

                            case "AEROCRJ":
                                FsuipcMgt.SetLvar("ASCRJ_TQ_SPLR_MODE", 1, 0);
                                break;

                            case "INIA330":
                            case "INIA350":
                            case "INIA300":
                                FsuipcMgt.SetLvar("INI_SPOILERS_ARMED", 1, 0);
                                break;

                            case "INIA310":
                                FsuipcMgt.SetLvar("A310_SPOILERS_ARMED", 1, 0);
                                break;
                        }

                        break;
                }
            }
        }
        #endregion
    }
}
