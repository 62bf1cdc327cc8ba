/*
 * Runs the airborne part of a flight each time Actions is called, with a busy flag so that a call
 * arriving while another is still running returns at once. Every call first runs auto-flow lights,
 * the voice safety checks, distance tracking and the status panel. It then does the work for the
 * current flightSegment, moving it from CLIMB to AIRBORNE and from AIRBORNE to FINAL at 4000 ft
 * radar altitude. Warnings and announcements play once each, guarded by FlightData.Flags that are
 * cleared again when their condition ends. Cabin service is started at cruise and cancelled near
 * top of descent or on turbulence through shared static fields. The counters measure time in
 * calls, so their timing depends on how often Actions is called.
 */
using FSFO_V6.Controls;
using FSFO_V6.Helpers;
using static FSFO_V6.Helpers.AutoFlows;
using static FSFO_V6.Classes.Vatsim;
using FSUIPC;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Documents;
using System.Windows.Media;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Classes
{
    internal class Air_Actions
    {
        /// <summary>
        /// Counts calls to Dispatch_Messages.Air that get past its guards. The panel is rebuilt
        /// when the count reaches 100, and the count then goes back to 0.
        /// </summary>
        private static int _messageDelay = 0;

        /// <summary>
        /// Holds 0 or 1 and is taken with CompareExchange around StartFoodService. Two overlapping
        /// MonitorFoodService calls therefore cannot both start a service.
        /// </summary>
        private static int _foodServiceStartRequested = 0;
        /// <summary>
        /// Holds 1 while Actions runs. Exchange returns the old value, so a caller that sees 1
        /// leaves without doing anything.
        /// </summary>
        private static int _actionsBusy = 0;

        /// <summary>
        /// Counts MonitorFoodService calls made while the aircraft is at cruise with no service
        /// running. Service starts on the 600th such call.
        /// </summary>
        private static int _cabinCrewDelay = 0;

        /// <summary>
        /// Set once service has been cancelled near top of descent. While set, StopFoodService does
        /// nothing for either reason, until StartFoodService clears it.
        /// </summary>
        private static bool _hasCancelledSvcForTod = false;

        public static async Task Actions()
        {
            // Because the flag is released in finally, an exception or an early return inside the
            // switch never leaves it stuck at 1.
            if (Interlocked.Exchange(ref _actionsBusy, 1) == 1) return;

            try
            {
                // These four steps run in every segment, before the segment-specific work below.
                AutoFlow(); //Process flow
                MonitorSafety(); // Safety checks..
                FlightTracker.DistanceToArrivalAirport(); // Tracking distance to arrival airport..
                Air_Actions.Dispatch_Messages.Air(); // Send ACARS message

                switch (FlightData.CurrentInfo.flightSegment)
                {
                    case "CLIMB":
                        CrewActions.Climb.Initial(); // Clibing/Accelerate to 10k
                        // Example: at 4200 ft radar altitude with isPhaseCompleted8 still false,
                        // the segment becomes AIRBORNE. The 4-hour service cooldown is cleared
                        // first, so a service can start on this leg.
                        if (FsuipcMgt.CalculatedData.radarAltimeter > 4000 && !FlightData.Flags.isPhaseCompleted8) // Monitors SOP Transisition to AIRBORNE - +/- 4k AGL
                        {
                            // Reset service cooldown
                            CabinServiceManager.LastServiceStartUtc = DateTime.MinValue;
                            FlightData.CurrentInfo.flightSegment = "AIRBORNE";
                            // Returning here skips the AIRBORNE work until the next call, which
                            // enters the new case.
                            return;
                        }
                        break;
                    case "AIRBORNE":
                        FlightTracker.DistanceToTopOfClimb(); // Tracking distance to estimated ToC..
                        FlightTracker.DistanceToTopOfDescent(); // Tracking distance to estimated ToD..
                        MonitorAtcBountries(); // ATC Boundary isCheck
                        MonitorFoodService(); // Make sure cancel service checks are in place
                        CrewActions.Config.CenterTanks(); // Centre Tanks
                        CrewActions.Airborne.TransitionAltitude(); // SOP Transisition..
                        CrewActions.Airborne.MonitorIcing(); // Monitor Wings /Engines if ice detected
                        Air_Actions.AirborneComms.Crew(); //Seatbelt sign off
                        Air_Actions.AirborneComms.Pilots(); // Pilot Comms..
                        // These two calls are awaited, so _actionsBusy stays set until they
                        // finish. Calls that arrive in the meantime are skipped.
                        await CrewActions.AcftLights.Airborne(); //Change lighting
                        await CrewActions.Airborne.Seatbelts();
                        // isPhaseCompleted8 is set elsewhere and decides between this transition
                        // and the climb transition. Example: at 3800 ft with the flag set, the
                        // segment becomes FINAL, runway awareness turns to the arrival airport, and
                        // the landing-speed sync runs once, because this case is not entered again.
                        if (FsuipcMgt.CalculatedData.radarAltimeter < 4000 && FlightData.Flags.isPhaseCompleted8) // Monitors SOP Transisition to FINAL - +/- 4k AGL
                        {
                            FlightData.CurrentInfo.flightSegment = "FINAL";
                            RAAS.SetActiveAirportIcao(FlightPlan.Data.FltPln_ArvIcoa);
                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SyncVSpeeds))
                            {
                                CrewActions.CDU.SyncVrefSpd();
                            }
                            return;
                        }
                        break;
                    case "FINAL":
                        // FINAL has no transition out in this method, so these steps repeat on
                        // every call until the segment is changed elsewhere.
                        CrewActions.Approach.Final(); // Set up for final approach below 1500Ft - Run Once
                        Air_Actions.AirborneComms.Pilots(); // Pilot Comms..
                        RunwayAwarenessAlert();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in one call is appended to the ENVIRONMENT log, and the next call
                // runs as normal.
                Logs.CurrentFsfoLog.ENVIRONMENT += "[Air Actions] " + ex + Environment.NewLine; // Debug Purposes
            }
            finally
            {
                Interlocked.Exchange(ref _actionsBusy, 0);
            }
        }

        /// <summary>
        /// Returns at once when the RAAS option is off. The method is async void, so Actions
        /// continues without waiting for AirTickAsync to finish.
        /// </summary>
        private static async void RunwayAwarenessAlert()
        {
            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Raas)) return;

            await RAAS.AirTickAsync();
        }
   
        /// <summary>
        /// The cancel check comes before the eligibility tests, so a service already running is
        /// still watched on cargo flights or when auto service is off.
        /// </summary>
        private static void MonitorFoodService()
        {
            // If for somereason service is in progress, monitor..
            StopFoodService(0);

            // Auto service is skipped for cargo plans (the Cargo field starts with Y), for fewer
            // than 6 passengers (a count of 5 stops here) and when the option is off.
            if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase)
                || Utility.CheckStringForInt(FlightPlan.Data.FltPln_Pax) < 6 || !Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_AutoFoodServices)) return;

            // Check Cooldown..
            if (CabinServiceManager.LastServiceStartUtc != DateTime.MinValue &&
            DateTime.UtcNow - CabinServiceManager.LastServiceStartUtc < TimeSpan.FromHours(4))
            {
                // A start time of MinValue means no start has been recorded, or the cooldown was
                // reset at CLIMB to AIRBORNE. Otherwise a new service waits 4 hours after the last
                // one started.
                return;
            }

            // Service may start only between reaching top of climb and reaching top of descent.
            if (FlightData.Flags.isTopClimbReachedCruise && !CabinServiceManager.ServiceInProgress && !FlightData.Flags.isTopDescentReachedCruise)
            {
                _cabinCrewDelay++;
                if (_cabinCrewDelay < 600) return; //give it time
                // The counter resets before the start attempt, so if the attempt is refused the
                // next start needs another 600 qualifying calls.
                _cabinCrewDelay = 0;

                if (Interlocked.CompareExchange(ref _foodServiceStartRequested, 1, 0) != 0)
                    return;

                // StartFoodService launches the async service without awaiting it, so the request
                // flag is released right after the launch.
                StartFoodService();
                Interlocked.Exchange(ref _foodServiceStartRequested, 0);
            }
        }

        private static void StartFoodService()
        {
            CabinServiceManager.StartFoodAndBeverageServiceAsync(Utility.CheckStringForInt(FlightPlan.Data.FltPln_Pax));
            // Clearing this flag lets the new service be cancelled again near top of descent.
            _hasCancelledSvcForTod = false;
            Intercom.answerToQuestion = 2;
        }

        /// <summary>
        /// Any reason other than 0 or 1 does nothing. Once a ToD cancel has happened, even a
        /// turbulence request returns here until a new service starts.
        /// </summary>
        public static void StopFoodService(int reason) // 0=ToD, 1=Turbulence
        {
            if (!CabinServiceManager.ServiceInProgress)
                return;

            if (_hasCancelledSvcForTod) return;

            switch (reason)
            {
                case 0: // ToD (miles/NM)

                    var todNm = FlightTracker.todDistance;
                    // NaN or a distance of 0 or less means there is no usable top-of-descent
                    // estimate, so nothing is cancelled.
                    if (double.IsNaN(todNm) || todNm <= 0) return;

                    // Between 3 and 20 NM to ToD cancel food/bev service.
                    if (todNm > 3 && todNm <= 20)
                    {
                        // Examples: at 15 NM the service is cancelled once; at 25 NM or at 2 NM
                        // nothing happens, and the service keeps running.
                        CabinServiceManager.CancelService();
                        _hasCancelledSvcForTod = true;
                        // The alert is shown only when the checklist page and its alerts box
                        // exist. The cancel itself does not depend on the page.
                        if (Page_CheckLstFlows.CurrentInstance != null && Page_CheckLstFlows.CurrentInstance.rtbAlerts != null)
                        {
                            SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nCabin: Service cancelled – within 20 NM of top of descent.", Brushes.Orange);
                        }
                    }
                    break;
                case 1: // Turbulence
                    // Unlike case 0, this does not set _hasCancelledSvcForTod.
                    CabinServiceManager.CancelService();
                    if (Page_CheckLstFlows.CurrentInstance != null && Page_CheckLstFlows.CurrentInstance.rtbAlerts != null)
                    {
                        SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nCabin: Service cancelled – Turbulence detected.", Brushes.Orange);
                    }
                    break;
            }
        }

        private static void MonitorAtcBountries()
        {
            try
            {
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_NotifyAtcBoundaries))
                {
                    // Runs only when the ATC boundary option is on. Any exception from the check
                    // is discarded, so it never reaches the Actions log.
                    VatsimStaticNotifier.CheckCenter(MainWindow.acftLat.Value, MainWindow.acftLon.Value);
                }
            }
            catch
            {
                //Do Nothing
            }
            
        }

        /// <summary>
        /// Every check here follows one pattern: set a flag and play the callout once, then clear
        /// the flag when the condition ends so the warning can fire again.
        /// </summary>
        private async static void MonitorSafety() //***** Monitor and sound different warnings during flight... ******//
        {
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SafetyChecks))
            {
                // The three configuration reads are taken once per call and shared by all the
                // segment checks below.
                var flaps = AcftSystemStatus.Configuration.Flaps();
                var lndgFlaps = AcftSystemStatus.Configuration.Flaps_Landing();
                var gear = AcftSystemStatus.Configuration.Gear();

                //IAS warnings when < 10K
                if (FsuipcMgt.CalculatedData.acftIndicatedAirSpd > 254 && MainWindow.acftAltitude.Value < 10000 && FsuipcMgt.CalculatedData.acftEmptyWeight < 200000 && !FlightData.Flags.isIasWarnPlayed)
                {
                    // This speed check applies only below 10000 ft and when acftEmptyWeight is
                    // under 200000. Example: 255 kt warns once. The flag clears only below 245 kt,
                    // so hovering around 250 kt does not repeat the warning.
                    FlightData.Flags.isIasWarnPlayed = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Watch_The_Airspeed.wav", 0, "Watch The Airspeed");
                }
                else if (FlightData.Flags.isIasWarnPlayed && FsuipcMgt.CalculatedData.acftIndicatedAirSpd < 245)
                {
                    FlightData.Flags.isIasWarnPlayed = false;
                }

                // If ready for landing and flap speed exceeded voice warning
                if (MainWindow.flapSpdExceeded.Value == 1 && !FlightData.Flags.isFlapsSpdExceededPlayed)
                {
                    // flapSpdExceeded reads 1 while exceeded and 0 once clear. Any other value
                    // neither plays nor rearms the warning.
                    FlightData.Flags.isFlapsSpdExceededPlayed = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Flap_Speed_Exceeded.wav", 0, "Flap Speed Exceeded");
                }
                else if (MainWindow.flapSpdExceeded.Value == 0 && FlightData.Flags.isFlapsSpdExceededPlayed)
                {
                    FlightData.Flags.isFlapsSpdExceededPlayed = false;
                }

                // If ready for landing and gear speed exceeded voice warning
                if (MainWindow.lndgGearSpdExceeded.Value == 1 && !FlightData.Flags.isGearSpdExceededPlayed)
                {
                    FlightData.Flags.isGearSpdExceededPlayed = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Gear_Speed_Exceeded.wav", 0, "Gear Speed Exceeded");
                }
                else if (MainWindow.lndgGearSpdExceeded.Value == 0 && FlightData.Flags.isGearSpdExceededPlayed)
                {
                    FlightData.Flags.isGearSpdExceededPlayed = false;
                }

                switch (FlightData.CurrentInfo.flightSegment)
                {
                    case "CLIMB":
                        // In CLIMB the gear flag is never cleared. It is cleared in the AIRBORNE
                        // case once Gear() returns false.
                        if (FsuipcMgt.CalculatedData.radarAltimeter > 2000 && MainWindow.acftLndgGear.Value > 500 && !FlightData.Flags.isGearWarnPlayed)
                        {
                            FlightData.Flags.isGearWarnPlayed = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Check_The_Gear.wav", 0, "Check The Gear");
                        }

                        break;
                    case "AIRBORNE":
                        // Handling Flaps Warning
                        if (!FlightData.Flags.isFlapsWarnPlayed && FsuipcMgt.CalculatedData.radarAltimeter > 8000)
                        {
                            // Plays only above 8000 ft radar altitude while Flaps() returns true.
                            // The flag clears once it returns false.
                            if (flaps)
                            {
                                FlightData.Flags.isFlapsWarnPlayed = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Check_The_Flaps.wav", 0, "Check The Flaps");
                            }
                        }

                        // This gear check applies only to aircraft where gearRetractable is above
                        // 0, and only above 6000 ft radar altitude.
                        if (!FlightData.Flags.isGearWarnPlayed && MainWindow.gearRetractable.Value > 0 && FsuipcMgt.CalculatedData.radarAltimeter > 6000)
                        {
                            if (gear)
                            {
                                FlightData.Flags.isGearWarnPlayed = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Check_The_Gear.wav", 0, "Check The Gear");
                            }
                        }

                        if (FlightData.Flags.isGearWarnPlayed && !gear)
                        {
                            FlightData.Flags.isGearWarnPlayed = false;
                        }

                        // Both rearm checks run every call, regardless of altitude.
                        if (FlightData.Flags.isFlapsWarnPlayed && !flaps)
                        {
                            FlightData.Flags.isFlapsWarnPlayed = false;
                        }
                        break;

                    case "FINAL":
                        var actualIas = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                        // A VREF that reads as 0 or less turns off the speed callouts. The rearm
                        // checks below still run.
                        var vref = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref);

                        // Gear Warning 
                        if (FsuipcMgt.CalculatedData.radarAltimeter < 1000 && MainWindow.acftLndgGear.Value == 0 && !FlightData.Flags.isGearWarnPlayed && MainWindow.gearRetractable.Value > 0)
                        {
                            FlightData.Flags.isGearWarnPlayed = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Check_The_Gear.wav", 0, "Check The Gear");
                        }

                        // Flaps Warning
                        if (FsuipcMgt.CalculatedData.radarAltimeter < 1000 && !FlightData.Flags.isFlapsForLndgWarnPlayed && !lndgFlaps)
                        {
                            // In FINAL the landing-flaps flag is never cleared, so this warning
                            // plays at most once per flight.
                            FlightData.Flags.isFlapsForLndgWarnPlayed = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Check_The_Flaps.wav", 0, "Check The Flaps");
                        }

                        // VREF speeds warning
                        if (vref > 0 && FsuipcMgt.CalculatedData.radarAltimeter < 1000)
                        {
                            // Example with VREF 140: the low warning plays under 135 kt and rearms
                            // above 140 kt. The high warning plays over 150 kt and rearms under
                            // 145 kt.
                            if (actualIas < (vref - 5) && !FlightData.Flags.isVrefLowWarnPlayed)
                            {
                                FlightData.Flags.isVrefLowWarnPlayed = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Watch_The_Airspeed.wav", 0, "Watch The Airspeed");
                            }

                            if (actualIas > (vref + 10) && !FlightData.Flags.isVrefHighWarnPlayed)
                            {
                                FlightData.Flags.isVrefHighWarnPlayed = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Watch_The_Airspeed.wav", 0, "Watch The Airspeed");
                            }
                        }

                        // In FINAL the gear flag clears when Gear() returns true. This is the
                        // opposite test from the AIRBORNE case.
                        if (FlightData.Flags.isGearWarnPlayed && gear)
                        {
                            FlightData.Flags.isGearWarnPlayed = false;
                        }

                        if (FlightData.Flags.isVrefLowWarnPlayed && (actualIas > vref))
                        {
                            FlightData.Flags.isVrefLowWarnPlayed = false;
                        }

                        if (FlightData.Flags.isVrefHighWarnPlayed && (actualIas < (vref + 5)))
                        {
                            FlightData.Flags.isVrefHighWarnPlayed = false;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Runs nothing while auto-flow is paused, when the policy is NONE, or while a flow or
        /// checklist is in progress. Otherwise it applies the smart light presets.
        /// </summary>
        private static void AutoFlow()
        {
            if (CheckListAndFlows._isAutoFlowPaused)
                return;

            if (UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy == "NONE")
                return;

            if (!CheckListAndFlows._isAutoFlowInProgress && !CheckListAndFlows._isFlowOrChkLstStarted)
            {
                Air.MonitorPreSet_Smart_Lights();
            }
        }

        public class AirborneComms
        {
            /// <summary>
            /// Does nothing while pilot or crew audio is playing or a flow or checklist is running.
            /// The calls below run before phase 8 is complete, and the else branch after.
            /// </summary>
            public static async void Pilots()
            {
                // The descent announcement threshold below is measured from this planned cruise
                // altitude.
                var plannedAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                if (!SoundPlayer.isPilotsPlaying && !SoundPlayer.isCrewPlaying && !CheckListAndFlows._isFlowOrChkLstStarted)
                {
                    if (!FlightData.Flags.isPhaseCompleted8)
                    {
                        if (!FlightData.Flags.isPassingMslDepCalledClimb)
                        {
                            int mslCallout = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_PassingMsl);
                            // Example: with a callout setting of 10000, climbing past 10000 ft
                            // plays Passing_10000_Feet.wav. The file name and caption use the
                            // setting string exactly as stored.
                            if (mslCallout > 0 && MainWindow.acftAltitude.Value > mslCallout)
                            {
                                FlightData.Flags.isPassingMslDepCalledClimb = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Passing_" + UsersConfigs.CurrentUserSettings.Sops_PassingMsl + "_Feet.wav", 0, "Passing " + UsersConfigs.CurrentUserSettings.Sops_PassingMsl + " Feet");
                            }
                        }

                        if (!FlightData.Flags.isCruiseMessagePlayed && FlightData.Flags.isTopClimbReachedCruise)
                        {
                            // The flag is set before the option check, so a skipped message is not
                            // retried.
                            FlightData.Flags.isCruiseMessagePlayed = true;
                            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_PilotMsgs) || FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase)) return; // Send Message is disabled..

                            // The random number picks one of the numbered Top_Of_Climb sound
                            // files.
                            var messageChoice = Utility.RandomNbrGenerated(1, 4);
                            await SoundPlayer.PlaySoundHelper("FO\\Top_Of_Climb" + messageChoice + ".wav", 0, "From the flight deck we've reached our cruising altitude. We hope you enjoy todays flight; we'll certainly do our best to make it as enjoyable as possible. When the seatbelt sign is off, you're free to get up and move about the cabin. However, when seated please keep your seatbelts fastened as turbulence can occur at any time.  Thanks again and welcome aboard. ");
                        }

                        // Fires once when top of descent is under 10 NM ahead. A distance of 0 or
                        // less does not count.
                        if (FlightTracker.todDistance > 0 && FlightTracker.todDistance < 10 && !FlightData.Flags.isApproachingTodCalled)
                        {
                            FlightData.Flags.isApproachingTodCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Approaching_Top_Of_Descent.wav", 0, "Approaching Top Of Descent");
                        }
                    }
                    else
                    {
                        // Example: with a planned altitude of 35000, this message plays once the
                        // aircraft descends below 31000 ft.
                        if (!FlightData.Flags.isApprMessageCalled && MainWindow.acftAltitude.Value < (plannedAlt - 4000))
                        {
                            FlightData.Flags.isApprMessageCalled = true;
                            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_PilotMsgs) || FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase)) return; // Send Message is disabled..

                            var messageChoice = Utility.RandomNbrGenerated(1, 3);
                            await SoundPlayer.PlaySoundHelper("FO\\Top_Of_Descent" + messageChoice + ".wav", 0, "From the flight deck we've started our descent and expect to arrive at the gate in twenty to twenty-five minutes.  It's been a pleasure having you on board with us today and we look forward to seeing again on a future flight");
                        }

                        if (!FlightData.Flags.isPassingMslAprCalledClimb)
                        {
                            int mslCallout = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_PassingMsl);
                            // This is the descending version of the climb callout, with its own
                            // flag, so the same altitude is announced once in each direction.
                            if (mslCallout > 0 && MainWindow.acftAltitude.Value < mslCallout)
                            {
                                FlightData.Flags.isPassingMslAprCalledClimb = true;
                                await SoundPlayer.PlaySoundHelper("FO\\Passing_" + UsersConfigs.CurrentUserSettings.Sops_PassingMsl + "_Feet.wav", 0, "Passing " + UsersConfigs.CurrentUserSettings.Sops_PassingMsl + " Feet");
                            }
                        }

                        if (MainWindow.acftAltitude.Value < 1700 && !FlightData.Flags.isPrepareForLandingPlayed)
                        {
                            FlightData.Flags.isPrepareForLandingPlayed = true;
                            // The landing call is skipped only on cargo flights where the
                            // first-officer-handles-intercom option is off.
                            if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase) && !Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_FirstOfcrHandleIntercom)) return; // Cargo Message - Disabled... Crew handles intercom...
                            await SoundPlayer.PlaySoundHelper("FO\\Cabin_Crew_Prepare_For_Landing.wav", 0, "Cabin Crew Prepare for Landing");
                        }
                    }
                }
            }

            /// <summary>
            /// Runs only on passenger plans (the Cargo field starts with N), with attendant
            /// messages enabled and no crew audio playing.
            /// </summary>
            public static void Crew()
            {
                var randomMessage = Utility.RandomNbrGenerated(1, 4);

                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_FltAttendantMsgs) && FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase) && !SoundPlayer.isCrewPlaying)
                {
                    if (!FlightData.Flags.isPhaseCompleted8)
                    {
                        // The thresholds differ by phase. The climb message plays above 10999 ft,
                        // and the descent message below 11999 ft.
                        if (MainWindow.acftAltitude.Value > 10999 && !FlightData.Flags.isElecUseClimbMessagePlayed)
                        {
                            FlightData.Flags.isElecUseClimbMessagePlayed = true;
                            // Task.Run starts the sound without waiting for it. The one-shot flag,
                            // not the playing state, is what stops a repeat.
                            _ = Task.Run(() => SoundPlayer.PlaySoundHelper("Crew\\ElecDeviceOn_Message.wav", 2, "At this time, the use of personal electronic devices is allowed. However, please remain seated with your seatbelts fastened until the seatbelt sign is turned off."));
                        }
                    }
                    else
                    {
                        if (MainWindow.acftAltitude.Value < 11999 && !FlightData.Flags.isElecUseLandingMessagePlayed)
                        {
                            FlightData.Flags.isElecUseLandingMessagePlayed = true;
                            _ = Task.Run(() => SoundPlayer.PlaySoundHelper("Crew\\ElecDeviceOff_Message.wav", 2, "At this time, please ensure that all larger electronic devices are switched off or secured for landing. We'll be on the ground soon."));
                        }

                        // Fires once as soon as todDistance is under 5, including values of 0 or
                        // below.
                        if (FlightTracker.todDistance < 5 && !FlightData.Flags.isPreDescentMessagePlayed)
                        {
                            FlightData.Flags.isPreDescentMessagePlayed = true;
                            _ = Task.Run(() => SoundPlayer.PlaySoundHelper("Crew\\Descent_Message.wav", 2, "Ladies and gentlemen, we will begin our descent shortly. Please make sure your seat backs and tray tables are in the upright and locked position, and secure all loose items."));
                        }
                    }
                }
            }
        }

        public class Dispatch_Messages
        {
            /// <summary>
            /// The panel is built only when the ACARS display option is on, after phase 7 is
            /// complete, and while no flow or checklist is running.
            /// </summary>
            public static void Air()
            {
                try
                {
                    if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_DisplayAcars)) return;

                    if (!FlightData.Flags.isPhaseCompleted7 || CheckListAndFlows._isFlowOrChkLstStarted) return;
                    Air_Actions._messageDelay++;

                    //Send message every 10 seconds
                    if (Air_Actions._messageDelay < 100) return;

                    // PayloadServices is refreshed before reading, so the fuel weight is current.
                    // With the kilograms option on, the kg figure replaces the lbs figure.
                    PayloadServices Payload = FSUIPCConnection.PayloadServices;
                    Payload.RefreshData();
                    int acftFuel = (int)Payload.FuelWeightLbs;
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms)) // KILOS OPTION
                    {
                        acftFuel = (int)Payload.FuelWeightKgs;
                    }

                    // Convert total minutes to TimeSpan
                    TimeSpan ts = TimeSpan.FromMinutes(Utility.CheckStringForDouble(FlightPlan.Data.FltPln_FltTime));

                    // Format into hh:mm format
                    string formattedTime = ts.ToString(@"h\:mm");

                    // formattedTime treats FltPln_FltTime as minutes. For example, 135 becomes
                    // 2:15, with the hour not zero-padded.
                    string message = "[ACARS]" + Environment.NewLine;
                    // Before phase 8 the panel shows en-route progress, including distances to ToC
                    // and ToD. After phase 8 it shows arrival runway and VREF data in a PERF
                    // block.
                    if (!FlightData.Flags.isPhaseCompleted8)
                    {
                        message += "TIME UPDATED..." + FSUIPCConnection.LocalDateTime.ToShortTimeString() + "/" + FSUIPCConnection.UTCDateTime.ToShortTimeString() + Environment.NewLine +
                     "DIST TO DEST..." + FlightTracker.arvDistance.ToString("F0") + Environment.NewLine +
                     "DIST TO TOC...." + FlightTracker.tocDistance.ToString("F0") + "/" + FlightData.Flags.isTopClimbReachedCruise.ToString().ToUpper() + Environment.NewLine +
                     "DIST TO TOD...." + FlightTracker.todDistance.ToString() + "/" + FlightData.Flags.isTopDescentReachedCruise.ToString().ToUpper() + Environment.NewLine +
                     "FLIGHT TIME...." + formattedTime + Environment.NewLine +
                     Environment.NewLine +
                     "AIRCRAFT ALT..." + MainWindow.acftAltitude.Value.ToString("F0") + Environment.NewLine +
                     "GROUND ALT....." + FsuipcMgt.CalculatedData.grndAltitude.ToString("F0") + Environment.NewLine +
                     "RADAR ALT......" + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + Environment.NewLine +
                     "GROUND SPEED..." + FsuipcMgt.CalculatedData.acftGrndSpd.ToString("F0") + Environment.NewLine +
                     "ICE PCT........" + FsuipcMgt.CalculatedData.icePct.ToString("F0") + "%" + Environment.NewLine +
                     Environment.NewLine +
                     "CURRENT FUEL..." + acftFuel.ToString() + Environment.NewLine +
                     "FLOW..........." + MainWindow.EngFuelFlow.Value.ToString("F0") + Environment.NewLine +
                     "EST ARV FUEL..." + FlightTracker.arvFuelEst.ToString("F0");
                    }
                    else
                    {
                        message += "TIME UPDATED..." + FSUIPCConnection.LocalDateTime.ToShortTimeString() + "/" + FSUIPCConnection.UTCDateTime.ToShortTimeString() + Environment.NewLine +
                     "FLIGHT TIME...." + formattedTime + Environment.NewLine +
                     "DIST TO DEST..." + FlightTracker.arvDistance.ToString("F0") + Environment.NewLine +
                     "EST ARV FUEL..." + FlightTracker.arvFuelEst.ToString("F0") + Environment.NewLine +
                     Environment.NewLine +
                     "AIRCRAFT ALT..." + MainWindow.acftAltitude.Value.ToString("F0") + Environment.NewLine +
                     "RADAR ALT......" + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + Environment.NewLine +
                     "ICE PCT........" + FsuipcMgt.CalculatedData.icePct.ToString("F0") + "%" + Environment.NewLine + Environment.NewLine +
                     "[PERF]" + Environment.NewLine +
                     "RUNWAY........." + FlightPlan.Data.FltPln_ArvRwy + Environment.NewLine +
                     "LENGTH........." + FlightPlan.StoredRunwayData.ArvRwyLength + Environment.NewLine +
                     "HEADING........" + FlightPlan.StoredRunwayData.ArvRwyHdg + Environment.NewLine +
                     "ILS FREQ......." + FlightPlan.StoredRunwayData.ArvIlsFreq + Environment.NewLine +
                     "VREF..........." + FlightPlan.Data.Perf_ArvVref;
                    }

                    // The counter resets only after the message is built, so returning early on a
                    // guard does not restart the count.
                    Air_Actions._messageDelay = 0;
                    var instance = Page_CheckLstFlows.CurrentInstance;

                    // The panel is cleared before adding, so it always shows only the latest
                    // status.
                    instance.rtbCopilotActions.Document.Blocks.Clear(); // Clears all document content

                    instance.rtbCopilotActions.Document.Blocks.Add(new Paragraph(new Run(message))
                    {
                        Foreground = Brushes.PaleGreen,
                        Margin = new System.Windows.Thickness(0) // Sets the paragraph margin to 0
                    });
                }
                catch (Exception) { }
            }
        }
    }
}
