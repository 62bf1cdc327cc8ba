/*
 * Runs the first officer's initial-climb duties from live simulator data: callouts for positive
 * rate, 400 feet and acceleration altitude, gear retraction, speed-scheduled flap retraction, and,
 * per aircraft profile, arming vertical and lateral modes and engaging the autopilot.
 * Climb.Initial reads heights, vertical speed and airspeed from FsuipcMgt.CalculatedData, takes
 * thresholds from user settings and the flight plan, then branches on the loaded profile name to
 * the variables, controls or switch pushes that profile uses. Every action is latched in a
 * FlightData.Flags field that this code sets but never clears, so Initial can be called again and
 * again and each step happens at most once. Within one call, flap steps are checked from the most
 * extended setting down to flaps up.
 */
using FSFO_V6;
using FSUIPC;
using System;
using System.Windows;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds crew action groups. Only the nested Climb class appears here, and its static method
    /// keeps all its progress in shared static flags, not in instance fields.
    /// </summary>
    internal partial class CrewActions
    {
        /// <summary>
        /// Groups the climb-phase actions. It has no fields of its own and relies entirely on the
        /// static FlightData, FsuipcMgt, MainWindow, FlightPlan and user-settings data.
        /// </summary>
        public partial class Climb
        {
            /// <summary>
            /// Declared async void, so it hands control back to its caller at the first awaited
            /// sound and finishes the rest later; the caller cannot await it. Each call re-checks
            /// every condition against current data and skips any step whose flag is already set,
            /// so it is designed to be called repeatedly through the climb.
            /// </summary>
            public async static void Initial()
            {
                // Both options are parsed from the settings strings on every call, so a change to
                // the user settings takes effect on the next call without a restart.
                bool isFlapsNeeded = Utility.CheckStringForBool(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.CrewOpts_SetFlaps);
                // This option controls only whether the gear command is sent. The positive-rate
                // callout plays whatever its value.
                bool isGearNeeded = Utility.CheckStringForBool(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.CrewOpts_SetLndgGear);

                //	 positive climb
                if (!FlightData.Flags.isGearSetClimb)
                {
                    // Both conditions must hold in the same call: radar altitude strictly above 12
                    // and vertical speed strictly above 400, so a reading of exactly 400 does not
                    // count. For example, 15 ft with 450 triggers the call; 15 ft with 380 waits
                    // for a later call.
                    if (FsuipcMgt.CalculatedData.radarAltimeter > 12 && FsuipcMgt.CalculatedData.acftVerticalSpd > 400)
                    {
                        // The flag is set before the awaited sound, and the sound is awaited before
                        // the gear command, so the callout finishes before the gear moves.
                        // Latched whether or not the gear is raised. Turning the gear option off
                        // suppresses only the command; the callout still plays once.
                        FlightData.Flags.isGearSetClimb = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\Positive_Rate.wav", 0, "Positive Rate");
                        // GEAR_UP is sent once with parameter 0, in the same pass as the callout
                        // and right after it.
                        if (isGearNeeded)
                        { FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.GEAR_UP, 0); }
                    }
                }

                // Gated by its own setting as well as its flag. With the option off the flag stays
                // unset, and the check simply fails again on each call.
                if (!FlightData.Flags.is400FeetCalledClimb && FSFO_V6.Classes.Utility.CheckStringForBool(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.CrewOpts_Call400Feet))
                {
                    // Compares against 395 rather than 400, so the call comes a few feet early:
                    // 396 ft plays it, 395 ft does not.
                    if (FsuipcMgt.CalculatedData.radarAltimeter > 395)
                    {
                        FlightData.Flags.is400FeetCalledClimb = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\400_Feet.wav", 0, "400 Feet");
                    }
                }

                // Latched like the other callouts, so it plays once per climb even if radar
                // altitude drops back below the setting.
                if (!FlightData.Flags.isAccelAltCalledClimb)
                {
                    // The acceleration altitude setting is parsed twice. A value of zero or less
                    // disables the callout because the second condition fails. With 1000
                    // configured, a radar altitude of 1001 triggers it. Since the comparison uses
                    // radar altitude, the setting acts as a height above ground.
                    if (FsuipcMgt.CalculatedData.radarAltimeter > Utility.CheckStringForInt(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.Sops_AccelerationAlt) && Utility.CheckStringForInt(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.Sops_AccelerationAlt) > 0)
                    {
                        FlightData.Flags.isAccelAltCalledClimb = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\Acceleration_Altitude.wav", 0, "Acceleration Altitude");
                    }
                }

                // Set data
                double acftWeight = FsuipcMgt.CalculatedData.acftEmptyWeight;
                // Airspeed and height are taken once here. Every later comparison in this call
                // uses these values, even after the callout awaits, which can take as long as the
                // sounds play.
                double agl = FsuipcMgt.CalculatedData.radarAltimeter;
                double speed = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                // V2 and clean speed come from the flight plan's departure performance data. Each
                // profile below replaces a value under its own floor with a default, so a zero or
                // very low entry still gives usable thresholds.
                int v2Speed = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                int cleanSpd = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepCleanSpd);
                // Holds the flap position read by the profile branch below and stays zero until a
                // branch reads it.
                double flapPos = 0;
                // Heights above ground, in feet, for engaging the autopilot, LNAV and VNAV. Each
                // stage is skipped entirely when its value is zero or less.
                int autoPilotAgl = Utility.CheckStringForInt(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.Sops_EngageAutoPilotAgl);
                int lnav = Utility.CheckStringForInt(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.Sops_EngageLnavAgl);
                int vnav = Utility.CheckStringForInt(FSFO_V6.Classes.UsersConfigs.CurrentUserSettings.Sops_EngageVnavAgl);

                // Chosen by the loaded profile name. A name not listed matches no case, so for it
                // only the callouts and gear handling above run.
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        {
                            // Flap logic runs only while the flaps-up step has not latched and the
                            // flaps option is on. Once flaps-up latches, later calls no longer
                            // read the flap variable at all.
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                // A V2 below 100 is treated as unset and replaced by 150, and a
                                // clean speed below 100 by 230. With those defaults the steps fall
                                // at 170, 190 and 210 kt.
                                if (v2Speed < 100) { v2Speed = 150; }
                                if (cleanSpd < 100) { cleanSpd = 230; }

                                // Read once per call, and all four checks below compare against
                                // this one reading. If speed has already passed several
                                // thresholds, each eligible step fires in turn in the same pass,
                                // each waiting for its own sound before the next.
                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("S_FC_FLAPS");

                                // First step, taken only from a setting above 2. The flag is set
                                // before the awaited sound, so a call that arrives while the sound
                                // is playing cannot start the same step again.
                                if (speed > (v2Speed + 20) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_2.wav", 1, "Flaps 2");
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 2, 1);
                                }
                                if (speed > (v2Speed + 40) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 1, 1);
                                }
                                // Above V2 + 60 with any flap still out, this final step sends
                                // control 65595 instead of writing the flap variable. The same
                                // control is used for the final retraction in every profile.
                                if (speed > (v2Speed + 60) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // Fallback retraction at the planned clean speed. It can fire only
                                // if the check above did not latch in this pass, which happens
                                // when clean speed is below V2 + 60. With V2 180 and clean speed
                                // 220, flaps come up at 221 kt instead of waiting for 241.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            // The autopilot stage is off entirely when the configured height is
                            // zero or less.
                            if (autoPilotAgl > 0)
                            {
                                // The flag is latched before the autopilot state is read. If AP1
                                // already reads as on, nothing is sent and the step is never
                                // retried.
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0)
                                    {
                                        // The current switch value is read so that both writes are
                                        // relative to it: a reading of 4 gives a write of 5 and
                                        // then 6.
                                        double ap1Switch = FSUIPC.FSUIPCConnection.ReadLVar("S_FCU_AP1");
                                        FsuipcMgt.SetLvar("S_FCU_AP1", (ap1Switch + 1), 0);
                                        // Blocks the calling thread for half a second between the
                                        // two writes. Without it the two writes would be sent back
                                        // to back.
                                        System.Threading.Thread.Sleep(500);
                                        FsuipcMgt.SetLvar("S_FCU_AP1", (ap1Switch + 2), 0);
                                    }
                                }
                            }

                            break;
                        }
                    // Both FBW profiles share one branch. The one difference, the clean-speed
                    // default, is chosen by testing the profile name inside it.
                    case "FBWA320":
                    case "FBWA380":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                // A V2 below 100 defaults to 155 for both types, which puts the
                                // steps at 175, 195 and 215 kt.
                                if (v2Speed < 100) { v2Speed = 155; }

                                // The clean-speed default depends on the type. For FBWA380 any
                                // value under 200 becomes 260; for FBWA320 only values under 150
                                // become 225. A planned 180 is therefore replaced by 260 on the
                                // A380 profile but kept as 180 on the A320 profile.
                                if (cleanSpd < 200 && FlightData.CurrentInfo.acftProfileLoaded == "FBWA380") { cleanSpd = 260; }
                                else if (cleanSpd < 150) { cleanSpd = 225; }

                                // The handle index is read from A32NX_FLAPS_HANDLE_INDEX, but the
                                // steps below move the flaps with simulator controls rather than
                                // by writing this variable.
                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX");

                                if (speed > (v2Speed + 20) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_2.wav", 1, "Flaps 2");
                                    // Controls 65599 and 65597 are sent with parameter 1 for the
                                    // intermediate steps. The final step sends 65595 with 0, as
                                    // the other profiles do.
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 1);
                                }
                                if (speed > (v2Speed + 40) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 1);
                                }
                                if (speed > (v2Speed + 60) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // Fires first only when clean speed is below V2 + 60. With V2 155
                                // and a planned 205 on the A380 profile, flaps come up at 206 kt
                                // instead of 216.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            // Same gating as the other profiles: a positive height, radar altitude
                            // above it, and an unset flag, which is latched before the state is
                            // read.
                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // AP1 state is read from A32NX_AUTOPILOT_1_ACTIVE, and control
                                    // 65792 is sent once, only when it reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") == 0)
                                    {
                                        FSUIPC.FSUIPCConnection.SendControlToFS(65792, 1);
                                    }
                                }
                            }
                            break;
                        }
                    // Uses wider margins than the FBW branch: V2 + 30, + 50 and + 70, which with
                    // the 155 default gives 185, 205 and 225 kt. A clean speed under 200 becomes
                    // 240.
                    case "INIA350":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 155; }
                                if (cleanSpd < 200) { cleanSpd = 240; }

                                // The handle index is both read and written through
                                // INI_FLAPS_HANDLE_INDEX, so each step sets the index directly to
                                // 2, then 1, then 0.
                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX");

                                if (speed > (v2Speed + 30) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_2.wav", 1, "Flaps 2");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 2, 1);
                                }
                                if (speed > (v2Speed + 50) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 1, 1);
                                }
                                if (speed > (v2Speed + 70) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 0, 1);
                                }
                                // The clean-speed fallback sends control 65595 instead of writing
                                // index 0 as the step above does; which path runs depends on which
                                // condition is met first. With V2 155 and a planned clean speed of
                                // 210, retraction happens at 211 kt instead of 226.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // AP state is read from INI_ap1_on, and the button is written
                                    // through SetLvarNoValueTest, unlike the flap writes above,
                                    // which go through SetLvar.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Same speed schedule and defaults as INIA350, but the position comes from
                    // FLAPS_HANDLE_POSITION and the steps are sent as simulator controls.
                    case "INIA330":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 155; }
                                if (cleanSpd < 200) { cleanSpd = 240; }

                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION");

                                if (speed > (v2Speed + 30) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_2.wav", 1, "Flaps 2");
                                    // Intermediate controls go out with parameter 0 here, where
                                    // the FBW branch sends the same controls with 1.
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 0);
                                }
                                if (speed > (v2Speed + 50) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 0);
                                }
                                if (speed > (v2Speed + 70) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Shared branch for both types, with two retraction steps instead of three:
                    // flaps 15 at V2 + 30 and flaps up at V2 + 70, which with the 155 default
                    // gives 185 and 225 kt. Clean speed under 200 becomes 240.
                    case "INIA300":
                    case "INIA310":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 155; }
                                if (cleanSpd < 200) { cleanSpd = 240; }

                                // The position is read from FLAPS_INTERNAL_CONFIG, while the steps
                                // below write INI_FLAPS_HANDLE_INDEX.
                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG");

                                if (speed > (v2Speed + 30) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_15.wav", 1, "Flaps 15");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 2, 1);
                                }

                                if (speed > (v2Speed + 70) && flapPos > 0 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 0, 1);
                                }

                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            // This is the first profile with a vertical stage. Once radar altitude
                            // passes the VNAV height, the flag is latched and AP_VNAV_ARMED is
                            // written, only if it currently reads zero.
                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1, 0);
                                    }
                                }
                            }


                            // The lateral stage latches at the LNAV height. A SID whose name
                            // starts with "YE" takes the managed-heading button when
                            // A310_MCU_NAV_LIGHT reads zero; otherwise the selected-heading button
                            // is pressed when its light reads zero.
                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") == 0)
                                    {
                                        FsuipcMgt.SetLvar("A310_FCU_MANAGED_HEADING_BUTTON", 1, 1);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT") == 0)
                                    {
                                        FsuipcMgt.SetLvar("A310_FCU_SELECTED_HEADING_BUTTON", 1, 1);
                                    }
                                }
                            }


                            // The VNAV, LNAV and autopilot stages are independent and compare the
                            // same height value with their own settings. With equal heights, all
                            // three run in one pass, in that order.
                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // AP1 is engaged through A310_AP1_BUTTON only when A310_ap1_on
                                    // reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("A310_ap1_on") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("A310_AP1_BUTTON", 1, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Flap and mode steps push cockpit switches through
                    // Controls_Actions.PMDG.SinglePushSwitch, each named by a numeric code,
                    // instead of writing variables.
                    case "PMDG777":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                // Defaults are V2 160 and clean speed 250, which gives steps at
                                // 190, 210 and 230 kt.
                                if (v2Speed < 100) { v2Speed = 160; }
                                if (cleanSpd < 200) { cleanSpd = 250; }


                                // switch_507_a uses its own scale, unlike the index-based
                                // profiles: the thresholds are above 20, above 10 and above 0.
                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("switch_507_a");

                                if (speed > (v2Speed + 30) && flapPos > 20 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_5.wav", 1, "Flaps 5");
                                    Controls_Actions.PMDG.SinglePushSwitch(507301, 0);
                                }
                                if (speed > (v2Speed + 50) && flapPos > 10 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    Controls_Actions.PMDG.SinglePushSwitch(507201, 0);
                                }
                                if (speed > (v2Speed + 70) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    // The VNAV switch 38601 is pushed only when switch_3861_73X
                                    // reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(38601, 0);
                                    }
                                }
                            }

                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    // Both branches need ngx_MCP_LNav to read zero. The SID prefix
                                    // only chooses the switch code: 21101 for departures starting
                                    // with "YE", 21801 for all others.
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("ngx_MCP_LNav") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(21101, 0);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("ngx_MCP_LNav") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(21801, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // The autopilot switch 20301 is pushed only when switch_2031_a
                                    // reads zero. As elsewhere, the flag has already been latched,
                                    // so a non-zero reading ends the stage for good.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_2031_a") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(20301, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Four steps at V2 + 20, + 35, + 55 and + 75, which with the 160 default gives
                    // 180, 195, 215 and 235 kt. The flap handle is moved through
                    // MainWindow.acftFlapHandleIndex instead of an LVar.
                    case "MSFS787":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 160; }
                                if (cleanSpd < 200) { cleanSpd = 250; }


                                // The position comes from the same MainWindow value that the steps
                                // assign. The thresholds are above 3, 2, 1 and 0.
                                flapPos = MainWindow.acftFlapHandleIndex.Value;

                                if (speed > (v2Speed + 20) && flapPos > 3 && !FlightData.Flags.isFlapSet3Climb)
                                {
                                    FlightData.Flags.isFlapSet3Climb = true;
                                    // The first step's callout depends on the total flap position:
                                    // 8 or more announces flaps 10, anything less announces flaps
                                    // 15. Both move the handle to index 3.
                                    if (MainWindow.acftTotalFlapPosn.Value >= 8)
                                    {
                                        await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_10.wav", 1, "Flaps 10");
                                        MainWindow.acftFlapHandleIndex.Value = 3;
                                    }
                                    else
                                    {
                                        await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_15.wav", 1, "Flaps 15");
                                        MainWindow.acftFlapHandleIndex.Value = 3;
                                    }
                                }
                                if (speed > (v2Speed + 35) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_5.wav", 1, "Flaps 5");
                                    MainWindow.acftFlapHandleIndex.Value = 2;
                                }
                                if (speed > (v2Speed + 55) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (speed > (v2Speed + 75) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // With the 160 default the step above needs more than 235 kt, so
                                // the 250 default clean speed never comes first. A planned clean
                                // speed of 220 does, retracting at 221 kt.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1, 0);
                                    }
                                }
                            }

                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    // For departures starting with "YE", AP_LNAV_ARMED is written
                                    // when it reads zero. Otherwise AP_HEADING_HOLD_ACTIVE is
                                    // written when it reads zero.
                                    FlightData.Flags.isLnavSetClimb = true;
                                    //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("AP_LNAV_ARMED", 1, 0);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("AP_HEADING_HOLD_ACTIVE") == 0)
                                    {
                                        FsuipcMgt.SetLvar("AP_HEADING_HOLD_ACTIVE", 1, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // The autopilot state comes from MainWindow.autoPilotMaster
                                    // rather than an LVar read, and control 65792 is sent only
                                    // when it is zero.
                                    if (MainWindow.autoPilotMaster.Value == 0)
                                    {
                                        FSUIPC.FSUIPCConnection.SendControlToFS(65792, 1);
                                    }
                                }
                            }
                            break;
                        }
                    // Four steps at V2 + 15, + 30, + 45 and + 60, tested against switch_714_73X
                    // for values above 40, 30, 10 and 0. The defaults, V2 140 and clean speed 215,
                    // give 155, 170, 185 and 200 kt.
                    case "PMDG737":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 140; }
                                // Only a clean speed under 150 is replaced, so a planned 180 is
                                // kept as it is.
                                if (cleanSpd < 150) { cleanSpd = 215; }


                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("switch_714_73X");

                                if (speed > (v2Speed + 15) && flapPos > 40 && !FlightData.Flags.isFlapSet3Climb)
                                {
                                    FlightData.Flags.isFlapSet3Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_10.wav", 1, "Flaps 10");
                                    Controls_Actions.PMDG.SinglePushSwitch(714501, 0);

                                }
                                if (speed > (v2Speed + 30) && flapPos > 30 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_5.wav", 1, "Flaps 5");
                                    Controls_Actions.PMDG.SinglePushSwitch(714401, 0);
                                }
                                if (speed > (v2Speed + 45) && flapPos > 10 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    Controls_Actions.PMDG.SinglePushSwitch(714201, 0);

                                }
                                if (speed > (v2Speed + 60) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // With V2 150 the flaps-up step above is at 210 kt; a planned
                                // clean speed of 205 brings it forward to 206 kt.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_3861_73X") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(38601, 0);
                                    }
                                }
                            }

                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    // A "YE" departure pushes 39701 when switch_3971_73X reads
                                    // zero. Otherwise 39201 is pushed when switch_3921_73X reads
                                    // zero.
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("switch_3971_73X") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(39701, 0);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("switch_3921_73X") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(39201, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // 40201 is pushed only when both switch_4021_73X and
                                    // switch_4031_73X read zero. If either reads non-zero, nothing
                                    // is sent, and the latched flag stops further attempts.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("switch_4021_73X") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("switch_4031_73X") == 0)
                                    {
                                        Controls_Actions.PMDG.SinglePushSwitch(40201, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Same speed offsets and flap thresholds as PMDG737, but with defaults of V2
                    // 150 and clean speed 225, which gives steps at 165, 180, 195 and 210 kt.
                    case "IFLY737":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 150; }
                                if (cleanSpd < 150) { cleanSpd = 225; }


                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL");

                                if (speed > (v2Speed + 15) && flapPos > 40 && !FlightData.Flags.isFlapSet3Climb)
                                {
                                    FlightData.Flags.isFlapSet3Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_10.wav", 1, "Flaps 10");
                                    // Flap moves go through Controls_Actions.IFLY.SetFlaps. The
                                    // steps pass 40, 30 and 10, the same numbers used as
                                    // thresholds against VC_FLAP_Lever_VAL.
                                    Controls_Actions.IFLY.SetFlaps(40);

                                }
                                if (speed > (v2Speed + 30) && flapPos > 30 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_5.wav", 1, "Flaps 5");
                                    Controls_Actions.IFLY.SetFlaps(30);
                                }
                                if (speed > (v2Speed + 45) && flapPos > 10 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    Controls_Actions.IFLY.SetFlaps(10);

                                }
                                if (speed > (v2Speed + 60) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // A planned clean speed under 150 is replaced. With V2 150, a
                                // planned 200 retracts at 201 kt instead of 211.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    // Every autopilot action in this branch writes one trigger
                                    // variable, VC_Automatic_Flight_trigger_VAL, with a different
                                    // value per action: 3 here, 5 or 51 for the lateral modes and
                                    // 7 for the autopilot. Each is sent only when its indicator
                                    // light reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 3, 0);
                                    }
                                }
                            }

                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 5, 0);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 51, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // The autopilot is engaged only when neither the AP1 nor the
                                    // AP2 indicator light reads as on.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") == 0 && FSUIPC.FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") == 0)
                                    {
                                        FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 7, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Two steps: flaps 8 at V2 + 25 and flaps up at V2 + 45, which is 155 and 175
                    // kt with the 130 default. A clean speed under 200 becomes 210.
                    case "AEROCRJ":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 130; }
                                if (cleanSpd < 200) { cleanSpd = 210; }


                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET");

                                // The position is read from ASCRJ_FLAPS_SET, and the first step is
                                // taken only from a value above 1.
                                if (speed > (v2Speed + 25) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_8.wav", 1, "Flaps 8");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2, 0);
                                }
                                if (speed > (v2Speed + 45) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // Clean speed is at least 200 after the default is applied, so
                                // this fallback comes first only with a higher V2. With V2 170 the
                                // step above needs 215 kt, while the 210 default brings flaps up
                                // at 211.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    // This branch pairs an _LED read with a write to the button
                                    // variable of the same stem: here ASCRJ_FCP_SPEED_LED and
                                    // ASCRJ_FCP_SPEED.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("ASCRJ_FCP_SPEED", 1, 0);
                                    }
                                }
                            }

                            // A "YE" departure writes ASCRJ_FCP_NAV when its LED reads zero.
                            // Otherwise ASCRJ_FCP_HDG is written when its LED reads zero.
                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("ASCRJ_FCP_NAV", 1, 0);

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("ASCRJ_FCP_HDG", 1, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // The autopilot is engaged through ASCRJ_FCP_AP_ENG only when
                                    // ASCRJ_FCP_AP_ENG_LED reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") == 0)
                                    {
                                        FsuipcMgt.SetLvar("ASCRJ_FCP_AP_ENG", 1, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // Three steps at V2 + 30, + 40 and + 50, which is 160, 170 and 180 kt with the
                    // 130 default. The MainWindow handle index is set to 2, then 1, and the final
                    // control is sent.
                    case "FSSERJ":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 130; }
                                if (cleanSpd < 200) { cleanSpd = 210; }

                                flapPos = MainWindow.acftFlapHandleIndex.Value;

                                if (speed > (v2Speed + 30) && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_2.wav", 1, "Flaps 2");
                                    MainWindow.acftFlapHandleIndex.Value = 2;
                                }
                                if (speed > (v2Speed + 40) && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_1.wav", 1, "Flaps 1");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (speed > (v2Speed + 50) && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // With V2 170 the step above needs more than 220 kt, so the 210
                                // default clean speed brings flaps up at 211 kt.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }



                            // The vertical stage reads FSS_EXX_EVT_AP_FLCH_ON and writes
                            // FSS_EXX_FGC_BTN_FLCH. This branch has no lateral stage, so the LNAV
                            // height has no effect for this profile.
                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON") == 0)
                                    {
                                        FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_FLCH", 1, 0);
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    // FSS_EXX_FGC_BTN_AP is written only when FSS_EXX_EVT_AP_ON
                                    // reads zero.
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON") == 0)
                                    {
                                        FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AP", 1, 0);
                                    }
                                }
                            }
                            break;
                        }
                    // The thresholds are fixed airspeeds, 140 kt for flaps 15 and 170 kt for flaps
                    // up, and do not depend on V2. A clean speed under 130 becomes 180.
                    case "MSFSATR":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 115; }
                                if (cleanSpd < 130) { cleanSpd = 180; }

                                flapPos = MainWindow.acftFlapHandleIndex.Value;

                                if (speed > 140 && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_15.wav", 1, "Flaps 15");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (speed > 170 && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                // Fires first only when the plan gives a clean speed between 130
                                // and 169. With 150, flaps come up at 151 kt, in the same pass as
                                // the flaps 15 step if that one is still pending.
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }



                            // No mode state is read here. On reaching the LNAV height,
                            // MSATR_FGCP_NAV is written once for "YE" departures and
                            // MSATR_FGCP_HDG once for all others. This profile has no VNAV stage.
                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE"))
                                    {
                                        FsuipcMgt.SetLvar("MSATR_FGCP_NAV", 1, 0);
                                    }
                                    else
                                    {
                                        FsuipcMgt.SetLvar("MSATR_FGCP_HDG", 1, 0);
                                    }

                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    if (MainWindow.autoPilotMaster.Value == 0)
                                    {
                                        FSUIPC.FSUIPCConnection.SendControlToFS(65792, 1);
                                    }
                                }
                            }
                            break;
                        }
                    // Fixed airspeeds for flaps 24, flaps 18 and flaps up at 160, 170 and 195 kt.
                    // The first two write PED_MID_Flap_lever values 2 and 1, and the last sends
                    // the final control. A clean speed under 200 is raised to 200.
                    case "JF146":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 135; }
                                if (cleanSpd < 200) { cleanSpd = 200; }


                                flapPos = FSUIPC.FSUIPCConnection.ReadLVar("PED_MID_Flap_lever");

                                if (speed > 160 && flapPos > 2 && !FlightData.Flags.isFlapSet2Climb)
                                {
                                    FlightData.Flags.isFlapSet2Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_24.wav", 1, "Flaps 24");
                                    FsuipcMgt.SetLvar("PED_MID_Flap_lever", 2, 0);
                                }
                                if (speed > 170 && flapPos > 1 && !FlightData.Flags.isFlapSet1Climb)
                                {
                                    FlightData.Flags.isFlapSet1Climb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_18.wav", 1, "Flaps 18");
                                    FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);
                                }
                                if (speed > 195 && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                {
                                    FlightData.Flags.isFlapSetAllClimb = true;
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Flaps_Up.wav", 1, "Flaps Up");
                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);
                                }
                            }


                            // Mode buttons are pressed through Controls_Actions.PushButton with
                            // the _IsDown variable names, each only when the matching _il
                            // indicator reads zero.
                            if (vnav > 0)
                            {
                                if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                {
                                    FlightData.Flags.isVnavSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il") == 0)
                                    {
                                        Controls_Actions.PushButton("MCP_Mode_VL_IsDown");
                                    }
                                }
                            }

                            // A "YE" departure presses the LNAV button when its indicator reads
                            // zero. Otherwise HDG is pressed when its indicator reads zero.
                            if (lnav > 0)
                            {
                                if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                {
                                    FlightData.Flags.isLnavSetClimb = true;
                                    //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                    if (FlightPlan.Data.Perf_DepSid.StartsWith("YE") && FSUIPC.FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il") == 0)
                                    {
                                        Controls_Actions.PushButton("MCP_Mode_LNAV_IsDown");

                                    }
                                    else if (FSUIPC.FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") == 0)
                                    {
                                        Controls_Actions.PushButton("MCP_Mode_HDG_IsDown");
                                    }
                                }
                            }


                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    if (FSUIPC.FSUIPCConnection.ReadLVar("MCP_Mode_AP_il") == 0)
                                    {
                                        // The autopilot is engaged through PED_AFT_AP_In_IsDown
                                        // when MCP_Mode_AP_il reads zero.
                                        Controls_Actions.PushButton("PED_AFT_AP_In_IsDown");
                                    }
                                }
                            }
                            break;
                        }
                    // Generic aircraft. The flap schedule is chosen by engine type and weight
                    // instead of profile data, and the mode stage then depends on
                    // FlightData.DefaultAcft.lnavEqpmt.
                    case "DEFAULT":
                        {
                            if (!FlightData.Flags.isFlapSetAllClimb & isFlapsNeeded)
                            {
                                if (v2Speed < 100) { v2Speed = 150; }
                                if (cleanSpd < 100) { cleanSpd = 260; }

                                flapPos = MainWindow.acftFlapHandleIndex.Value;

                                // Value 1 selects the jet schedule and 5 the turboprop schedule.
                                // Any other engine type falls to the empty default case, so no
                                // flap step runs.
                                switch (MainWindow.engType1Jet5Turbo.Value)
                                {
                                    case 1://jet engine
                                        {
                                            // Jets weighing more than 90000 use V2-relative steps.
                                            // For example, V2 150 gives 180, 200 and 220 kt, with
                                            // clean speed defaulting to 260 when under 100.
                                            if (acftWeight > 90000)
                                            {
                                                if (flapPos >= 3 && speed > (v2Speed + 30) && !FlightData.Flags.isFlapSet2Climb)
                                                {
                                                    FlightData.Flags.isFlapSet2Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 1);
                                                }
                                                if (flapPos > 1 && speed > (v2Speed + 50) && !FlightData.Flags.isFlapSet1Climb)
                                                {
                                                    FlightData.Flags.isFlapSet1Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 1);
                                                }
                                                if (flapPos > 0 && speed > (v2Speed + 70) && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    // Every step in this branch sends its control with
                                                    // parameter 1, including the final 65595, where the
                                                    // named profiles send 0. No callout sound plays for
                                                    // these steps.
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                            }
                                            else
                                            {
                                                // Lighter jets use fixed airspeeds of 180, 190 and
                                                // 205 kt, whatever V2 is.
                                                if (flapPos > 2 && speed > 180 && !FlightData.Flags.isFlapSet2Climb)
                                                {
                                                    FlightData.Flags.isFlapSet2Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 1);
                                                }
                                                if (flapPos > 1 && speed > 190 && !FlightData.Flags.isFlapSet1Climb)
                                                {
                                                    FlightData.Flags.isFlapSet1Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 1);
                                                }
                                                if (flapPos > 0 && speed > 205 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                            }

                                            break;
                                        }
                                    case 5://turboprop engine
                                        {
                                            // Turboprops weighing more than 20000 retract at fixed
                                            // 160, 170 and 185 kt; lighter ones at 110, 120 and
                                            // 135 kt.
                                            if (acftWeight > 20000)
                                            {
                                                if (flapPos > 2 && speed > 160 && !FlightData.Flags.isFlapSet2Climb)
                                                {
                                                    FlightData.Flags.isFlapSet2Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 1);
                                                }
                                                if (flapPos > 1 && speed > 170 && !FlightData.Flags.isFlapSet1Climb)
                                                {
                                                    FlightData.Flags.isFlapSet1Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 1);
                                                }
                                                if (flapPos > 0 && speed > 185 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }

                                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                            }
                                            else
                                            {
                                                if (flapPos > 2 && speed > 110 && !FlightData.Flags.isFlapSet2Climb)
                                                {
                                                    FlightData.Flags.isFlapSet2Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65599, 1);
                                                }
                                                if (flapPos > 1 && speed > 120 && !FlightData.Flags.isFlapSet1Climb)
                                                {
                                                    FlightData.Flags.isFlapSet1Climb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65597, 1);
                                                }
                                                if (flapPos > 0 && speed > 135 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }

                                                if (speed > cleanSpd && flapPos > 0 && !FlightData.Flags.isFlapSetAllClimb)
                                                {
                                                    FlightData.Flags.isFlapSetAllClimb = true;
                                                    FSUIPC.FSUIPCConnection.SendControlToFS(65595, 1);
                                                }
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                            // With lnavEqpmt equal to 1, the modes are armed by writing
                            // AP_VNAV_ARMED and AP_LNAV_ARMED. Any other value uses simulator
                            // controls instead. Unlike the named profiles, VNAV and the "YE"
                            // lateral mode are set without reading their current state.
                            if (FlightData.DefaultAcft.lnavEqpmt == 1)
                            {
                                if (vnav > 0)
                                {
                                    if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                    {
                                        FlightData.Flags.isVnavSetClimb = true;
                                        FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1, 0);
                                    }
                                }
                                if (lnav > 0)
                                {
                                    if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                    {
                                        FlightData.Flags.isLnavSetClimb = true;
                                        //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                        if (FlightPlan.Data.Perf_DepSid.StartsWith("YE"))
                                        {
                                            FsuipcMgt.SetLvar("AP_LNAV_ARMED", 1, 0);
                                        }
                                        else if (MainWindow.headingHold.Value == 0)
                                        {
                                            FSUIPC.FSUIPCConnection.SendControlToFS(65807, 1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without LNAV equipment, the vertical stage sends control 66117,
                                // and "YE" departures send 66502 for the lateral mode. Each is
                                // sent once, when its height is passed.
                                if (vnav > 0)
                                {
                                    if (agl > vnav && !FlightData.Flags.isVnavSetClimb)
                                    {
                                        FlightData.Flags.isVnavSetClimb = true;
                                        FSUIPC.FSUIPCConnection.SendControlToFS(66117, 1);
                                    }
                                }
                                if (lnav > 0)
                                {
                                    if (agl > lnav && !FlightData.Flags.isLnavSetClimb)
                                    {
                                        FlightData.Flags.isLnavSetClimb = true;
                                        //Checking if departure is YE GLOBAL, if yes is will arm LNAV instead of HDG
                                        if (FlightPlan.Data.Perf_DepSid.StartsWith("YE"))
                                        {
                                            FSUIPC.FSUIPCConnection.SendControlToFS(66502, 1);
                                        }
                                        else if (MainWindow.headingHold.Value == 0)
                                        {
                                            FSUIPC.FSUIPCConnection.SendControlToFS(65807, 1);
                                        }
                                    }
                                }
                            }

                            // The autopilot engages by control 65792 when
                            // MainWindow.autoPilotMaster is zero, the same path used by MSFS787
                            // and MSFSATR.
                            if (autoPilotAgl > 0)
                            {
                                if (agl > autoPilotAgl && !FlightData.Flags.isAutoPilotSetClimb)
                                {
                                    FlightData.Flags.isAutoPilotSetClimb = true;
                                    if (MainWindow.autoPilotMaster.Value == 0)
                                    {
                                        FSUIPC.FSUIPCConnection.SendControlToFS(65792, 1);
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }
    }
}
