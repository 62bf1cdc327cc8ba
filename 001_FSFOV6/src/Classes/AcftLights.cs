/*
 * Switches the loaded aircraft's exterior lights as one group from a single on/off flag.
 * SetLandingLightsAuto reads two coupling options from the current user settings and picks a
 * handler class by FlightData.CurrentInfo.acftProfileLoaded. It then sends named light commands
 * through that class's FlowAndChecklistActions. Commands go out one at a time, each awaited and
 * separated by 500 ms waits, so one call can take a second or more to finish. The off branch
 * ignores the coupling options and always sends its three off commands.
 */
using FSFO_V6.Classes;
using FSFO_V6.Aircraft;
using System;
using System.Threading.Tasks;

namespace FSFO_V6.Classes
{
    internal partial class CrewActions
    {
        public partial class AcftLights
        {
            // Landing/Nose/Wing light rules
            private static async Task SetLandingLightsAuto(bool on)
            {
                // Both options are read on every call, so a change in the user settings applies at
                // the next switch without any reset. The null-conditional access yields null when
                // no user settings are loaded, and the checks below treat that the same as a no.
                string coupleTaxiLdgVal = UsersConfigs.CurrentUserSettings?.Sops_CoupleTaxiLndgLights;
                string coupleLndgLogoVal = UsersConfigs.CurrentUserSettings?.Sops_CoupleWingLogoLights;
                // A value counts as enabled when, after trimming, it starts with Y in any case: "
                // yes", "Y" and "YES" all enable it. "No", an empty or blank string and null leave
                // it off, and so does any other text such as "true".
                bool coupleTaxi = !string.IsNullOrWhiteSpace(coupleTaxiLdgVal) && coupleTaxiLdgVal.Trim().StartsWith("Y", StringComparison.OrdinalIgnoreCase);
                bool coupleWingLogo = !string.IsNullOrWhiteSpace(coupleLndgLogoVal) && coupleLndgLogoVal.Trim().StartsWith("Y", StringComparison.OrdinalIgnoreCase);

                // Each case routes to its own handler class. A profile string that matches no
                // case, null included, falls through the switch, and the method completes without
                // sending anything. Most cases couple NOSE_LIGHTS set to "TO" with WING_LIGHTS;
                // the others couple TAXI_LIGHTS with LOGO_LIGHTS and usually WING_LIGHTS.
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // The landing lights always go first, and the coupled lights follow only
                        // after that command has been awaited. With both options on, the order is
                        // landing, 500 ms, nose to "TO", 500 ms, wing on, about one second of
                        // waits. With neither option on, only the single landing command is sent.
                        if (on)
                        {
                            // Each call is awaited to completion before the next step, so the 500
                            // ms waits separate finished commands rather than overlapping ones.
                            await FEN_A320.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await FEN_A320.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                            }
                            // The two options are independent: wing coupling applies even when
                            // taxi coupling is off, and then the wait inside this block is the
                            // only one after the landing command.
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await FEN_A320.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            // Switching off runs whatever the coupling options say. Nose and wing
                            // lights are always sent OFF, even if they were never coupled on, and
                            // the landing lights come last.
                            await FEN_A320.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FEN_A320.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            // This case sends "RETRACT" rather than "OFF" for the landing lights,
                            // as does the third case; every other case sends "OFF".
                            await FEN_A320.FlowAndChecklistActions("LANDING_LIGHTS", "RETRACT", 1);
                        }
                        break;
                    // Same sequence as the case above through a different handler class; only the
                    // final landing-light value differs, "OFF" instead of "RETRACT".
                    case "FBWA380":
                        if (on)
                        {
                            await FBW_A380.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await FBW_A380.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await FBW_A380.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await FBW_A380.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FBW_A380.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FBW_A380.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Mirrors the first case command for command, including "RETRACT" on
                    // switch-off, but through its own handler class.
                    case "FBWA320":
                        if (on)
                        {
                            await FBW_A320.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await FBW_A320.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await FBW_A320.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await FBW_A320.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FBW_A320.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FBW_A320.FlowAndChecklistActions("LANDING_LIGHTS", "RETRACT", 1);
                        }
                        break;
                    // This case and the next three space the on branch differently: the wait comes
                    // after the nose command instead of before it.
                    case "INIA330":
                        if (on)
                        {
                            await INI_A330.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                // Because the wait follows the nose command, the call still ends
                                // with a 500 ms wait when wing coupling is off. With both options
                                // on, nose and wing are 1000 ms apart, because the wing block adds
                                // its own wait.
                                await INI_A330.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                                await Task.Delay(500);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await INI_A330.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            // Off sequence matches the earlier cases and ends with the landing
                            // lights set to OFF.
                            await INI_A330.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A330.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A330.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Same shape as the case above, wait after the nose command included, through
                    // a different handler class.
                    case "INIA350":
                        if (on)
                        {
                            await INI_A350.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await INI_A350.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                                await Task.Delay(500);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await INI_A350.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await INI_A350.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A350.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A350.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Again the nose command is followed by its wait, and the wing block adds a
                    // second one before its command.
                    case "INIA310":
                        if (on)
                        {
                            await INI_A310.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await INI_A310.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                                await Task.Delay(500);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await INI_A310.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await INI_A310.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A310.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A310.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Last of the cases with the wait after the nose command; its off branch ends
                    // with LANDING_LIGHTS set to OFF.
                    case "INIA300":
                        if (on)
                        {
                            await INI_A300.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await INI_A300.FlowAndChecklistActions("NOSE_LIGHTS", "TO", 1);
                                await Task.Delay(500);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await INI_A300.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await INI_A300.FlowAndChecklistActions("NOSE_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A300.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await INI_A300.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // From here the cases couple TAXI_LIGHTS set to "ON" in place of NOSE_LIGHTS.
                    // Wing coupling turns on LOGO_LIGHTS before WING_LIGHTS, each behind its own
                    // 500 ms wait.
                    case "MSFS787":
                        if (on)
                        {
                            await MSFS_B787.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await MSFS_B787.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                // With both options on, this branch sends four commands with three
                                // 500 ms waits in between: landing, taxi, logo, wing, about 1.5 s
                                // of waits in total.
                                await MSFS_B787.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await MSFS_B787.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            // The off branch sends TAXI_LIGHTS, WING_LIGHTS and then
                            // LANDING_LIGHTS. It has no LOGO_LIGHTS command, so a logo light
                            // turned on by coupling stays on after this call.
                            await MSFS_B787.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_B787.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_B787.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Follows the same taxi, logo and wing pattern as the case above through its
                    // own handler class.
                    case "DEFAULT":
                        if (on)
                        {
                            await MSFS_Default.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await MSFS_Default.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await MSFS_Default.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await MSFS_Default.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await MSFS_Default.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_Default.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_Default.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Same taxi, logo and wing sequence on the on branch; taxi, wing, landing on
                    // the off branch.
                    case "PMDG737":
                        if (on)
                        {
                            await PMDG_B737.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await PMDG_B737.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await PMDG_B737.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await PMDG_B737.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await PMDG_B737.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await PMDG_B737.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await PMDG_B737.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Identical command sequence to the previous case, sent to its own handler
                    // class.
                    case "PMDG777":
                        if (on)
                        {
                            await PMDG_B777.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await PMDG_B777.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await PMDG_B777.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await PMDG_B777.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await PMDG_B777.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await PMDG_B777.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await PMDG_B777.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Same pattern again; the off branch leaves the logo light as it is.
                    case "IFLY737":
                        if (on)
                        {
                            await IFLY_B737.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await IFLY_B737.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await IFLY_B737.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await IFLY_B737.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await IFLY_B737.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await IFLY_B737.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await IFLY_B737.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Same taxi, logo and wing coupling, with three waits when both options are
                    // on.
                    case "AEROCRJ":
                        if (on)
                        {
                            await AERO_CRJ.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await AERO_CRJ.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await AERO_CRJ.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await AERO_CRJ.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await AERO_CRJ.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await AERO_CRJ.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await AERO_CRJ.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Here wing coupling turns on only LOGO_LIGHTS, yet the off branch still sends
                    // WING_LIGHTS OFF and no LOGO_LIGHTS command.
                    case "FSSERJ":
                        if (on)
                        {
                            await FSS_ERJ.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await FSS_ERJ.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await FSS_ERJ.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await FSS_ERJ.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FSS_ERJ.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await FSS_ERJ.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // Same taxi, logo and wing pattern as the other TAXI_LIGHTS cases.
                    case "MSFSATR":
                        if (on)
                        {
                            await MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                            if (coupleTaxi) // synchronize NOSE lights on LDG lights ON
                            {
                                await Task.Delay(500);
                                await MSFS_ATR.FlowAndChecklistActions("TAXI_LIGHTS", "ON", 1);
                            }
                            if (coupleWingLogo) // synchronize Wing lights with LDG lights
                            {
                                await Task.Delay(500);
                                await MSFS_ATR.FlowAndChecklistActions("LOGO_LIGHTS", "ON", 1);
                                await Task.Delay(500);
                                await MSFS_ATR.FlowAndChecklistActions("WING_LIGHTS", "ON", 1);
                            }
                        }
                        else
                        {
                            await MSFS_ATR.FlowAndChecklistActions("TAXI_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_ATR.FlowAndChecklistActions("WING_LIGHTS", "OFF", 1);
                            await Task.Delay(500);
                            await MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                    // This case sends only LANDING_LIGHTS commands in both directions and ignores
                    // both coupling options. Its commands go through MSFS_ATR, the same handler
                    // class as the case above.
                    case "JF146":
                        if (on)
                        {
                            await MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "ON", 1);
                        }
                        else
                        {
                            await MSFS_ATR.FlowAndChecklistActions("LANDING_LIGHTS", "OFF", 1);
                        }
                        break;
                }
            }

        }
    }
}
