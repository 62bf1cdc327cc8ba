/*
 * Sends exterior-light commands to the loaded aircraft profile, based on live simulator values
 * read from MainWindow, the user's settings, and one-shot flags kept in FlightData.Flags. In
 * flight, Airborne compares the altitude with a configured threshold and calls
 * SetLandingLightsAuto, using a 200-foot band either side of it. On the ground, Ground turns
 * runway turnoff lights on, turns them off near the arrival gate during taxi-in, and switches
 * strobe, wing and landing lights as the aircraft enters or leaves a runway. Each action goes
 * through a switch on the profile string to that aircraft's FlowAndChecklistActions, and profiles
 * with no case get no command. Neither method keeps local state, so the flags are what stop a
 * transition from firing again on later calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Classes
{
    internal partial class CrewActions
    {

        public partial class Climb
        {
            /// <summary>
            /// Holds no state, and its constructor does nothing.
            /// </summary>
            public Climb()
            {

            }
        }
        public partial class AcftLights
        {
            /// <summary>
            /// Switches landing lights once per crossing of the altitude threshold. With a
            /// threshold of 10000, climbing past 10200 sends false once, and descending below 9800
            /// afterwards sends true once. Between 9800 and 10200 neither branch runs, so altitude
            /// jitter around the threshold cannot toggle the lights back and forth. Each branch
            /// clears the other branch's flag, so a later climb and descent repeats the cycle.
            /// </summary>
            public static async Task Airborne()
            {
                // When light management is off in the user settings, the method returns before
                // touching any flag, so turning the option on later starts from whatever flag
                // state already exists.
                if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_MngLights))
                { return; }

                // The setting is stored as a string, and Utility.CheckStringForInt turns it into
                // the threshold compared against altitude below.
                var landingTurnoffLightsMsl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_LndgLightsMsl);
                // Any value under 1000 is replaced by 10000. For example, a setting of 500 becomes
                // 10000, while 3000 is kept as it is.
                if (landingTurnoffLightsMsl < 1000 ) 
                { landingTurnoffLightsMsl = 10000; }

                // Altitude is read once, so both branches test the same sample even if the
                // simulator value changes while this method runs.
                var acftAlt = MainWindow.acftAltitude.Value;
                // The band is applied on the climb side as threshold plus 200. The flag test keeps
                // this branch from resending the command on every call while the aircraft stays
                // above the band.
                if (acftAlt > landingTurnoffLightsMsl + 200 && !FlightData.Flags.isLightsSetClimb)
                {
                    // All flags are set before the await. A call that arrives while
                    // SetLandingLightsAuto is still running therefore sees the new state and does
                    // not send the command again.
                    FlightData.Flags.isLightsSetClimb = true;
                    FlightData.Flags.isLightsSetFinal = false;
                    // This method never clears hasBeenAboveThreshold. It is what stops the descent
                    // branch from firing during the departure climb: at 4000 feet with a 10000
                    // threshold, the altitude is below 9800 but the flag is still false.
                    FlightData.Flags.hasBeenAboveThreshold = true;
                    // false is sent when climbing through the upper edge of the band.
                    await SetLandingLightsAuto(false);
                }
                else if ((FlightData.Flags.hasBeenAboveThreshold) && acftAlt < landingTurnoffLightsMsl - 200 && !FlightData.Flags.isLightsSetFinal)
                {
                    // The descent branch needs a previous climb above the band, an altitude below
                    // threshold minus 200, and no earlier descent command in this cycle. Clearing
                    // isLightsSetClimb re-arms the climb branch for a later climb.
                    FlightData.Flags.isLightsSetFinal = true;
                    FlightData.Flags.isLightsSetClimb = false;
                    // true is sent when descending through the lower edge of the band.
                    await SetLandingLightsAuto(true);
                }
            }
            /// <summary>
            /// Handles three ground transitions in order: turnoff lights on, turnoff lights off
            /// near the arrival gate during taxi-in, and then strobe, wing and landing lights on
            /// when entering a runway and off when leaving one. The runway step is nested inside
            /// the taxi-in check, so it only runs while the flight segment is "TAXI-IN" and the
            /// arrival turnoff flag is still unset.
            /// </summary>
            public static async  Task Ground()
            {

                // The block runs once, while the departure flag is unset, when timeOfDay is not 1
                // or precipState is not 2.
                if ((MainWindow.timeOfDay.Value != 1 || MainWindow.precipState.Value != 2) && !FlightData.Flags.isTurnOffLightsTurnedOnDep)
                {
                    // The flag is set before dispatching, so a command that throws is not retried
                    // on later calls.
                    FlightData.Flags.isTurnOffLightsTurnedOnDep = true;
                    // Only the nine profiles listed here get a turnoff command. Profiles such as
                    // "DEFAULT" or "FBWA320" fall through with no action, although they are
                    // handled in the runway switch further down.
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        case "FENA320":
                            // Every case passes the same action name and value. Only the aircraft
                            // class that interprets them changes.
                            await Aircraft.FEN_A320.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "FBWA380":
                            await Aircraft.FBW_A380.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "PMDG737":
                            await Aircraft.PMDG_B737.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "PMDG777":
                            await Aircraft.PMDG_B777.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "MSFS787":
                            await Aircraft.MSFS_B787.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "IFLY737":
                            await Aircraft.IFLY_B737.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "INIA310":
                            await Aircraft.INI_A310.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "INIA300":
                            await Aircraft.INI_A300.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                        case "INIA330":
                            await Aircraft.INI_A330.FlowAndChecklistActions("TURNOFF_LIGHTS", "ON");
                            break;
                    }
                }
                // The gate check is armed only during taxi-in. Once isTurnOffLightsTurnedOffArv is
                // set, this whole block, including the runway light logic below, is skipped on
                // every later call.
                if (FlightData.CurrentInfo.flightSegment == "TAXI-IN" && !FlightData.Flags.isTurnOffLightsTurnedOffArv)
                {
                    // The arrival flag is only set when FlightTracker reports the aircraft close
                    // to the gate. Until then, each call checks again and goes on to the runway
                    // logic.
                    if (FlightTracker.CloseToArrivalGate())
                    {
                        // The flag is set before the command is sent, so the OFF command goes out
                        // at most once even if the awaited call fails.
                        FlightData.Flags.isTurnOffLightsTurnedOffArv = true;
                        // This mirrors the departure dispatch with "OFF". A profile string that
                        // matches no label sends nothing.
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            case "FENA320":
                                await Aircraft.FEN_A320.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "FBWA380":
                                await Aircraft.FBW_A380.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "PMDG737":
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "PMDG777":
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "MSFS787":
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "IFLY737":
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "INIA310":
                                await Aircraft.INI_A310.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "INIA300":
                                await Aircraft.INI_A300.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                            case "INIA330":
                                await Aircraft.INI_A330.FlowAndChecklistActions("TURNOFF_LIGHTS", "OFF");
                                break;
                        }
                    }
                    // While a flow or checklist is running, the runway light changes are skipped
                    // for this call. The flags are left as they were, so a pending change is
                    // picked up on a later call once the flow has finished.
                    if (CheckListAndFlows._isFlowOrChkLstStarted) { return; }
                    // onAnyRunway is compared against 1 and 0 only, and any other value changes
                    // nothing. Because isLightsTurnedOn must be false to turn on and true to turn
                    // off, the ON and OFF sequences strictly alternate.
                    if (MainWindow.onAnyRunway.Value == 1 && !FlightData.Flags.isLightsTurnedOn)
                    {
                        // The flag is set before the three commands, so an exception part-way
                        // through leaves the flag on and the remaining commands are not retried.
                        FlightData.Flags.isLightsTurnedOn = true;
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            // Every profile uses the same order: strobe, then wing, then landing
                            // lights, with a half-second pause between commands.
                            case "FENA320":
                                await Aircraft.FEN_A320.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                // Thread.Sleep blocks the current thread for 500 ms, unlike an
                                // awaited Task.Delay which would yield it. Each full three-command
                                // sequence holds the thread for about one second, in addition to
                                // the awaited calls.
                                Thread.Sleep(500);
                                await Aircraft.FEN_A320.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                
                                Thread.Sleep(500);
                                await Aircraft.FEN_A320.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "FBWA380":
                                await Aircraft.FBW_A380.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A380.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A380.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "FBWA320":
                                await Aircraft.FBW_A320.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A320.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A320.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "INIA350":
                                await Aircraft.INI_A350.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A350.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A350.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "INIA310":
                                await Aircraft.INI_A310.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A310.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A310.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "INIA300":
                                await Aircraft.INI_A300.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A300.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A300.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            case "INIA330":
                                await Aircraft.INI_A330.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A330.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.INI_A330.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break ;
                            // "DEFAULT" is sent to the generic MSFS_Default handler with the same
                            // three commands as the named profiles.
                            case "DEFAULT":
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break;
                            case "PMDG737":
                                // For this profile, strobes are set through the "POSITION_LIGHTS"
                                // action with the value "STROBE", not through a separate strobe
                                // action.
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("POSITION_LIGHTS", "STROBE");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break;
                            case "PMDG777":
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break; ;
                            // This case key must match the string stored in acftProfileLoaded
                            // exactly. Case labels are ordinal string comparisons.
                            case "MSFS787":
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break;
                            case "IFLY737":
                                // Like PMDG737, this profile sets strobes through
                                // "POSITION_LIGHTS" with "STROBE".
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("POSITION_LIGHTS", "STROBE");
                                Thread.Sleep(500);
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break; ;
                            case "AEROCRJ":
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break; ;
                            case "FSSERJ":
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break;
                            case "MSFSATR":
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("STROBE_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("WING_LIGHTS", "ON");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "ON");
                                break;
                            case "JF146":
                                await Aircraft.JF_146.FlowAndChecklistActions("STROBE_LIGHTS", "ON", 1);
                                Thread.Sleep(500);
                                await Aircraft.JF_146.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                                Thread.Sleep(500);
                                await Aircraft.JF_146.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                                break; ;
                        }
                    } 
                    else if (MainWindow.onAnyRunway.Value == 0 && FlightData.Flags.isLightsTurnedOn)
                    {
                        // The flag is cleared before the OFF sequence, which re-arms the ON
                        // sequence for the next time onAnyRunway reads 1.
                        FlightData.Flags.isLightsTurnedOn = false;
                        switch (FlightData.CurrentInfo.acftProfileLoaded)
                        {
                            // The OFF sequence uses the same order as the ON sequence, strobe,
                            // then wing, then landing, with the same half-second pauses.
                            case "FENA320":
                                await Aircraft.FEN_A320.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FEN_A320.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FEN_A320.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "FBWA380":
                                await Aircraft.FBW_A380.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A380.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A380.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "FBWA320":
                                await Aircraft.FBW_A320.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A320.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FBW_A320.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "INIA350":
                                await Aircraft.INI_A350.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A350.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A350.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "INIA310":
                                await Aircraft.INI_A310.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A310.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A310.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "INIA300":
                                await Aircraft.INI_A300.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A300.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A300.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "INIA330":
                                await Aircraft.INI_A330.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A330.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.INI_A330.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            // This matches the "DEFAULT" case in the ON sequence, using OFF
                            // values.
                            case "DEFAULT":
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_Default.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "PMDG737":
                                // The "STEADY" value sent to "POSITION_LIGHTS" is this profile's
                                // counterpart to the "STROBE" value used when entering the runway.
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("POSITION_LIGHTS", "STEADY");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B737.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "PMDG777":
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.PMDG_B777.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "MSFS787":
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_B787.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "IFLY737":
                                // As in the PMDG737 case, strobes are left by switching
                                // "POSITION_LIGHTS" back to "STEADY".
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("POSITION_LIGHTS", "STEADY");
                                Thread.Sleep(500);
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.IFLY_B737.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "AEROCRJ":
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.AERO_CRJ.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            // Each case ends with break. The switch matches only one label per
                            // call, so exactly one sequence or none runs.
                            case "FSSERJ":
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.FSS_ERJ.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "MSFSATR":
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("STROBE_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("WING_LIGHTS", "OFF");
                                Thread.Sleep(500);
                                await Aircraft.MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "OFF");
                                break;
                            case "JF146":
                                await Aircraft.JF_146.FlowAndChecklistActions("STROBE_LIGHTS", "OFF", 1);
                                Thread.Sleep(500);
                                await Aircraft.JF_146.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                                Thread.Sleep(500);
                                await Aircraft.JF_146.FlowAndChecklistActions("LANDING_LIGHTS", "TAXI", 1);
                                break;
                        }
                    }
                }
            }
        }
    }
}
