/*
 * Switches the cabin seatbelt signs off once the aircraft reaches cruise after the climb, and on
 * again at top of descent. This only happens on flights whose plan marks them as passenger flights
 * and when the user's seatbelt policy setting is enabled. Seatbelts reads shared FlightData flags
 * both to decide when to act and to record that it has acted, so each transition fires only once
 * while its flag stays set. The loaded aircraft profile string picks which aircraft class's
 * FlowAndChecklistActions receives the SEATBELT_SIGNS command.
 */
using System.Threading.Tasks;
using System;



namespace FSFO_V6.Classes {
    partial class CrewActions {
        public partial class Airborne {
        /// <summary>
        /// Meant to be polled repeatedly. If both phase flags are already true in one call, it
        /// awaits the OFF command first and then the ON command.
        /// </summary>
        public static async Task Seatbelts() {
            // The policy setting is a string converted through Utility.CheckStringForBool. The
            // flight counts as a passenger flight when its cargo field begins with "N" in either
            // case, so "n" and "No" both qualify. A failed check skips both transitions for this
            // call.
            if(Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SeatBeltPolicy) && FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase)) {
                
                // Requires the climb-to-cruise flag and that the OFF transition has not yet been
                // recorded.
                if(!FlightData.Flags.isSeatbeltsOff && FlightData.Flags.isTopClimbReachedCruise) {
                    // The flag is set before the awaited aircraft call. A call to Seatbelts that
                    // arrives while the command is still running therefore sees the transition as
                    // done and does not send it a second time.
                    FlightData.Flags.isSeatbeltsOff = true;
                        // Each recognised profile string routes the same command to its own
                        // aircraft class. A profile with no matching case sends nothing, yet the
                        // flag above is already set, so the OFF transition is not attempted again.
                        switch(FlightData.CurrentInfo.acftProfileLoaded) {
                        case "FENA320":
                            // Every case passes the same control name, state and trailing 1; only
                            // the receiving aircraft class differs.
                            await FSFO_V6.Aircraft.FEN_A320.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "FBWA380":
                            await FSFO_V6.Aircraft.FBW_A380.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "FBWA320":
                            await FSFO_V6.Aircraft.FBW_A320.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "PMDG737":
                            await FSFO_V6.Aircraft.PMDG_B737.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "PMDG777":
                            await FSFO_V6.Aircraft.PMDG_B777.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "IFLY737":
                            await FSFO_V6.Aircraft.IFLY_B737.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        // The DEFAULT profile is handled by the MSFS_Default aircraft routine.
                        case "DEFAULT":
                            await FSFO_V6.Aircraft.MSFS_Default.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "AEROCRJ":
                            await FSFO_V6.Aircraft.AERO_CRJ.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "INIA350":
                            await FSFO_V6.Aircraft.INI_A350.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "INIA330":
                            await FSFO_V6.Aircraft.INI_A330.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "INIA310":
                            await FSFO_V6.Aircraft.INI_A310.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "INIA300":
                            await FSFO_V6.Aircraft.INI_A300.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "FSSERJ":
                            await FSFO_V6.Aircraft.FSS_ERJ.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "MSFSATR":
                            await FSFO_V6.Aircraft.MSFS_ATR.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                        case "JF146":
                            await FSFO_V6.Aircraft.JF_146.FlowAndChecklistActions("SEATBELT_SIGNS", "OFF", 1);
                            break;
                    }
                }

                // This block is checked independently of the OFF block, not as an else. It is
                // gated by its own flag, so ON can be sent even if OFF never was.
                if(!FlightData.Flags.isSeatbeltsOn && FlightData.Flags.isTopDescentReachedCruise) {
                    // As with the OFF flag, this is set before awaiting so that overlapping calls
                    // cannot send ON twice.
                    FlightData.Flags.isSeatbeltsOn = true;
                        // Mirrors the OFF switch case for case, sending "ON" instead. A profile
                        // added to one switch needs the same case here.
                        switch(FlightData.CurrentInfo.acftProfileLoaded) {
                        case "FENA320":
                            await FSFO_V6.Aircraft.FEN_A320.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "FBWA380":
                            await FSFO_V6.Aircraft.FBW_A380.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "FBWA320":
                            await FSFO_V6.Aircraft.FBW_A320.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "PMDG737":
                            await FSFO_V6.Aircraft.PMDG_B737.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "PMDG777":
                            await FSFO_V6.Aircraft.PMDG_B777.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "IFLY737":
                            await FSFO_V6.Aircraft.IFLY_B737.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "DEFAULT":
                            await FSFO_V6.Aircraft.MSFS_Default.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "AEROCRJ":
                            await FSFO_V6.Aircraft.AERO_CRJ.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "INIA350":
                            await FSFO_V6.Aircraft.INI_A350.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "INIA330":
                            await FSFO_V6.Aircraft.INI_A330.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "INIA310":
                            await FSFO_V6.Aircraft.INI_A310.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "INIA300":
                            await FSFO_V6.Aircraft.INI_A300.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "FSSERJ":
                            await FSFO_V6.Aircraft.FSS_ERJ.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "MSFSATR":
                            await FSFO_V6.Aircraft.MSFS_ATR.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                        case "JF146":
                            // Last profile case; any other profile string falls through with no
                            // command sent.
                            await FSFO_V6.Aircraft.JF_146.FlowAndChecklistActions("SEATBELT_SIGNS", "ON", 1);
                            break;
                    }
                }
            }
        }

    }
}
}
