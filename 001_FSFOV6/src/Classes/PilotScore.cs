/*
 * Scores a simulated flight by repeatedly checking live aircraft state, deducting points from a
 * shared 100-point score and appending timestamped findings to per-phase text logs. Criteria holds
 * the score and one flag per penalty, and each flag makes its deduction happen at most once until
 * ResetAll runs. Log holds the section texts and the one-shot markers for figures that are only
 * reported. ActiveMontior runs the checks on each call, while Landing grades the touchdown and the
 * fuel left at the end of the flight. Both ResetAll methods must run before a new flight, or old
 * flags suppress new penalties and old log text carries over.
 */
using FSFO_V6.Classes;
using FSUIPC;
using NAudio.Gui;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Every member is static, so all callers share one score, one set of flags and one set of logs
    /// for the whole process.
    /// </summary>
    internal class PilotScore
    {
        /// <summary>
        /// Shared scoring state that ActiveMontior, ScoreLanding and ScoreFuelMgt read and update;
        /// nothing here is per instance.
        /// </summary>
        public static class Criteria
        {
            /// <summary>
            /// Restores the score to 100 and clears every flag, which re-arms every one-shot
            /// penalty for the next flight.
            /// </summary>
            public static void ResetAll()
            {
                //Scoring
                PilotScore = 100;
                PilotPassFailResults = string.Empty;

                //Misconfigurations
                isCrashDetected = false;
                isStallDetected = false;
                isOverSpeedDetected = false;
                isAcftOverWeight = false;
                isApprUnStable = false;
                isFlapsMisconfigured = false;
                isGearMisconfigured = false;
                isSpoilerMisconfigured = false;
                isNavLightsMisconfigured = false;
                isBeaconLightsMisconfigured = false;
                isStrobeLightsMisconfigured = false;
                isLandingLightsMisconfigured = false;
                isPitchExceeded = false;
                isBankExceeded = false;
                isGforceExceeded = false;
                isIasExceeded = false;
                isGrndSpeedExceeded = false;
                // The pause and slew counters go back to 0, the state in which ActiveMontior
                // ignores them.
                isPausedUsed = 0;
                isSlewUsed = 0;
                isFuelMgtFailed = false;
                isLandingFailed = false;

            }

            #region Flags

            /// <summary>
            /// Deductions are subtracted directly with no lower bound in this class, so the value
            /// drops by the sum of whatever penalties fired; a crash instead sets it straight to 0.
            /// </summary>
            public static int PilotScore { get; set; } = 100;
            public static string PilotPassFailResults = string.Empty;

            /// <summary>
            /// Each flag is set the first time its penalty is applied and is checked before
            /// deducting, so a given fault costs points once per flight however many monitor calls
            /// see it.
            /// </summary>
            public static bool isCrashDetected { get; set; } = false;
            public static bool isStallDetected { get; set; } = false;
            public static bool isOverSpeedDetected { get; set; } = false;
            public static bool isAcftOverWeight { get; set; } = false;
            public static bool isApprUnStable { get; set; } = false;
            public static bool isFlapsMisconfigured { get; set; } = false;
            public static bool isGearMisconfigured { get; set; } = false;
            public static bool isSpoilerMisconfigured { get; set; } = false;
            public static bool isNavLightsMisconfigured { get; set; } = false;
            public static bool isBeaconLightsMisconfigured { get; set; } = false;
            public static bool isStrobeLightsMisconfigured { get; set; } = false;
            public static bool isLandingLightsMisconfigured { get; set; } = false;
            public static bool isPitchExceeded { get; set; } = false;
            public static bool isBankExceeded { get; set; } = false;
            public static bool isGforceExceeded { get; set; } = false;
            public static bool isIasExceeded { get; set; } = false;
            public static bool isGrndSpeedExceeded { get; set; } = false;
            /// <summary>
            /// These two counters act as three states: 1 is penalized by ActiveMontior and moved to
            /// 2, so later calls skip it; 0 and 2 cause no action.
            /// </summary>
            public static int isPausedUsed { get; set; } = 0;
            public static int isSlewUsed { get; set; } = 0;
            public static bool isFuelMgtFailed { get; set; } = false;
            public static bool isLandingFailed { get; set; } = false;
            #endregion
        }

        /// <summary>
        /// Keeps one growing text block per flight phase; entries are only ever appended through
        /// updateLog and cleared by ResetAll.
        /// </summary>
        public static class Log
        {
            #region Strings
            /// <summary>
            /// Each block starts with its bracketed heading so the sections can be joined into one
            /// readable report.
            /// </summary>
            public static string miscLog { get; private set; } = "[GENERAL]" + Environment.NewLine;
            public static string taxiLog { get; private set; } = Environment.NewLine + "[TAXI]" + Environment.NewLine;
            public static string toRollLog { get; private set; } = Environment.NewLine + "[TAKEOFF]" + Environment.NewLine;
            public static string rolloutLog { get; private set; } = Environment.NewLine + "[ROLLOUT]" + Environment.NewLine;
            public static string climbLog { get; private set; } = Environment.NewLine + "[CLIMB]" + Environment.NewLine;
            public static string finalLog { get; private set; } = Environment.NewLine + "[FINAL]" + Environment.NewLine;
            public static string landingLog { get; private set; } = Environment.NewLine + "[LANDING]" + Environment.NewLine;
            #endregion
            /// <summary>
            /// Builds one line as "time MESSAGE" and appends it to the block picked by phase. For
            /// example, a call at 14:05 sim UTC with "flaps speed exceeded: 250 IAS" and "MISC"
            /// appends "02:05 PM FLAPS SPEED EXCEEDED: 250 IAS" to miscLog.
            /// </summary>
            public static void updateLog(string message, string phase)
            {
                // normalize timestamp & message
                string ts = FSUIPC.FSUIPCConnection.UTCDateTime
                                   .ToString("hh:mm tt", CultureInfo.InvariantCulture);
                // A null message becomes an empty string rather than throwing, and upper-casing
                // makes every entry uniform regardless of how the caller wrote it.
                string clean = (message ?? "").ToUpperInvariant();
                string entry = ts + " " + clean + Environment.NewLine;    // still ends with CRLF

                // Phase names are matched exactly and case-sensitively; ROLL and TAKEOFF share the
                // takeoff block, FINAL and APPROACH share the final block, and any other phase
                // string drops the entry without an error.
                switch (phase)
                {
                    case "MISC": miscLog += entry; break;
                    case "TAXI": taxiLog += entry; break;
                    case "ROLL":
                    case "TAKEOFF": toRollLog += entry; break;
                    case "ROLLOUT": rolloutLog += entry; break;
                    case "CLIMB": climbLog += entry; break;
                    case "FINAL":
                    case "APPROACH": finalLog += entry; break;
                    case "LANDING": landingLog += entry; break;
                }
            }
            #region Bools
            /// <summary>
            /// One-shot markers for informational entries (rotation figures, gear and flap moments,
            /// reference speed); they stop the same figure being logged on every monitor call but
            /// never affect the score.
            /// </summary>
            public static bool takeOffValue = false;
            public static bool flapsUpSpdActual = false;
            public static bool GearUpAglActual = false;
            public static bool gearDownActual = false;
            public static bool flapsDownActual = false;
            public static bool landingSpdActual = false;
            public static bool vrefSpdActual = false;
            #endregion

            /// <summary>
            /// Replaces every block with just its heading plus a blank line and clears the one-shot
            /// markers; without this, a second flight's entries are appended after the first
            /// flight's.
            /// </summary>
            public static void ResetAll()
            {
                //Logs
                miscLog = "[GENERAL]" + Environment.NewLine + Environment.NewLine;
                taxiLog = "[TAXI]" + Environment.NewLine + Environment.NewLine;
                toRollLog = "[TO ROLL]" + Environment.NewLine + Environment.NewLine;
                rolloutLog = "[ROLLOUT]" + Environment.NewLine + Environment.NewLine;
                climbLog = "[CLIMB]" + Environment.NewLine + Environment.NewLine;
                finalLog = "[FINAL]" + Environment.NewLine + Environment.NewLine;
                landingLog = "[LANDING]" + Environment.NewLine + Environment.NewLine;

                //bools
                takeOffValue = false;
                flapsUpSpdActual = false;
                GearUpAglActual = false;
                gearDownActual = false;
                flapsDownActual = false;
                landingSpdActual = false;
                vrefSpdActual = false;
            }
        }

        /// <summary>
        /// Runs every check against the current aircraft state and deducts each penalty whose flag
        /// is still clear. Global checks run first in any phase, then the phase-specific checks
        /// picked by the ground/air value and the current flight segment. Because every finding is
        /// guarded by a flag, repeated calls deduct each penalty at most once per flight.
        /// </summary>
        public static void ActiveMontior()
        {
            #region Local Variables

            // Switch and light states are read once per call so every check below sees the same
            // snapshot; Flaps_Landing holds Configuration.Flaps() and Flaps_TOLanding holds
            // Configuration.Flaps_Landing().
            bool Flaps_Landing = AcftSystemStatus.Configuration.Flaps();
            bool Flaps_TOLanding = AcftSystemStatus.Configuration.Flaps_Landing();
            bool Spoiler = AcftSystemStatus.Configuration.Spoiler();
            bool NavLight = AcftSystemStatus.Lights.Nav();
            bool BeaconLight = AcftSystemStatus.Lights.Beacon();
            bool TaxiLight = AcftSystemStatus.Lights.Taxi();
            bool StrobeLight = AcftSystemStatus.Lights.Strobe();
            bool LandingLight = AcftSystemStatus.Lights.Landing();

            #endregion

            #region Crash
            // A recorded landing vertical speed above 900 is treated as a crash: the score goes to
            // 0 in one step and the event is logged once.
            if (LogBook.Data.landingVspd > 900 && !Criteria.isCrashDetected)
            {
                Criteria.isCrashDetected = true;
                Log.updateLog("Crash detected: " + LogBook.Data.landingVspd.ToString() + " VSPD", "MISC");
                Criteria.PilotScore = 0;
            }
            #endregion
            // Once a crash is flagged, every later call stops here, so no further penalty or log
            // entry can be added until Criteria.ResetAll clears the flag.
            if (Criteria.isCrashDetected) { return; }

            #region Slew
            // Only the value 1 is penalized; moving it to 2 records that the point was already
            // taken, so a pause costs one point per flight.
            if (Criteria.isPausedUsed == 1)
            {
                Criteria.isPausedUsed = 2;
                Log.updateLog("pause detected", "MISC");
                Criteria.PilotScore--;

            }
            if (Criteria.isSlewUsed == 1)
            {
                Criteria.isSlewUsed = 2;
                Log.updateLog("Slew detected", "MISC");
                Criteria.PilotScore--;
            }
            #endregion
            #region Flaps / Gear / G-Force / Stall / OverSpd /overWt
            // Fires only on aircraft that report flaps available, and logs the indicated airspeed
            // at the moment the flap speed flag was raised.
            if (MainWindow.flapsAvailable.Value > 0 && MainWindow.flapSpdExceeded.Value > 0 && !Criteria.isFlapsMisconfigured)
            {
                Criteria.isFlapsMisconfigured = true;
                Log.updateLog("flaps speed exceeded: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString() + " IAS", "MISC");
                Criteria.PilotScore -= 6;
            }
            // This shares isGearMisconfigured with the climb and final gear checks, so whichever
            // gear fault is found first blocks the other two for the rest of the flight.
            if (MainWindow.gearRetractable.Value > 0 && MainWindow.lndgGearSpdExceeded.Value > 0 && !Criteria.isGearMisconfigured)
            {
                Criteria.isGearMisconfigured = true;
                Log.updateLog("gear speed exceeded: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString() + " IAS", "MISC");
                Criteria.PilotScore -= 6;
            }
            // The absolute value catches both positive and negative load; for example 2.6 or -2.6
            // g both exceed 2.5 and cost 6 points.
            if (!Criteria.isGforceExceeded && Math.Abs(FsuipcMgt.CalculatedData.acftGForce) > 2.5)
            {
                Criteria.isGforceExceeded = true;
                Log.updateLog("g-force exceeded: " + FsuipcMgt.CalculatedData.acftGForce.ToString("F0"), "MISC");
                Criteria.PilotScore -= 6;
            }
            if (MainWindow.stallWarning.Value > 0 && !Criteria.isStallDetected)
            {
                Criteria.isStallDetected = true;
                Log.updateLog("stall detected: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " IAS", "MISC");
                Criteria.PilotScore -= 10;
            }
            if (MainWindow.overSpdWarning.Value > 0 && !Criteria.isOverSpeedDetected)
            {
                Criteria.isOverSpeedDetected = true;
                Log.updateLog("overspeed detected: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " IAS", "MISC");
                Criteria.PilotScore -= 10;
            }
            // The payload data is refreshed only while the flag is clear, so once overweight is
            // found no further payload reads happen in this check.
            if (!Criteria.isAcftOverWeight)
            {
                var px = FSUIPC.FSUIPCConnection.PayloadServices;
                px.RefreshData();

                // Compares current gross weight with the maximum gross weight, both in pounds, and
                // logs both values.
                if (px.GrossWeightLbs > px.MaxGrossWeightLbs)
                {
                    Criteria.isAcftOverWeight = true;
                    Log.updateLog("OEW execeeded: " + px.GrossWeightLbs.ToString("F0") + "  " + px.MaxGrossWeightLbs.ToString() + " (MAX)", "MISC");
                    Criteria.PilotScore -= 10;
                }
            }
            #endregion
            #region Landing Lights / Pitch / Bank / IAS
            // Landing lights left on above 18500 feet on the radar altimeter cost 2 points; this
            // shares isLandingLightsMisconfigured with the "not on" checks in climb and final, so
            // only one landing light penalty can ever apply.
            if (FsuipcMgt.CalculatedData.radarAltimeter > 18500 && !Criteria.isLandingLightsMisconfigured && LandingLight)
            {
                Criteria.isLandingLightsMisconfigured = true;
                Log.updateLog("Landing Lights on: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " AGL", "MISC");
                Criteria.PilotScore -= 2;
            }
            // Pitch is compared as an absolute value, so 21 degrees nose up and 21 degrees nose
            // down both exceed the 20 degree limit.
            if (Math.Abs(FsuipcMgt.CalculatedData.acftPitchAngle) > 20 && !Criteria.isPitchExceeded)
            {
                Criteria.isPitchExceeded = true;
                Log.updateLog("pitch angle exceeded: " + FsuipcMgt.CalculatedData.acftPitchAngle.ToString("F0") + " degrees", "MISC");
                Criteria.PilotScore -= 5;
            }
            if (Math.Abs(FsuipcMgt.CalculatedData.acftBankAngle) > 35 && !Criteria.isBankExceeded)
            {
                Criteria.isBankExceeded = true;
                Log.updateLog("bank angle exceeded: " + FsuipcMgt.CalculatedData.acftBankAngle.ToString("F0") + " degrees", "MISC");
                Criteria.PilotScore -= 5;
            }
            // All three conditions must hold: above 260 IAS, an empty weight over 200000 and an
            // altitude below 10000; the log line records the altitude rather than the speed.
            if (FsuipcMgt.CalculatedData.acftIndicatedAirSpd > 260 && FsuipcMgt.CalculatedData.acftEmptyWeight > 200000 && MainWindow.acftAltitude.Value < 10000 && !Criteria.isIasExceeded)
            {
                Criteria.isIasExceeded = true;
                Log.updateLog("IAS exceeded: " + MainWindow.acftAltitude.Value.ToString("F0") + " MSL", "MISC");
                Criteria.PilotScore -= 4;
            }
            #endregion

            #region Flight Phase related
            // The case labels show 1 as on the ground and 0 as airborne; any other value skips all
            // phase-specific checks.
            switch (MainWindow.ground1_or_Air0.Value)
            {
                #region Ground
                case 1: //Ground
                    switch (FlightData.CurrentInfo.flightSegment)
                    {
                        #region Taxi Out/In
                        case "TAXI-OUT":
                        case "TAXI-IN":
                            // A taxi ground speed above 30 costs 4 points once, whether taxiing
                            // out or in.
                            if (FsuipcMgt.CalculatedData.acftGrndSpd > 30 && !Criteria.isGrndSpeedExceeded)
                            {
                                Criteria.isGrndSpeedExceeded = true;
                                Log.updateLog("ground speed exceeded: " + FsuipcMgt.CalculatedData.acftGrndSpd.ToString("F0") + " MPH", "TAXI");
                                Criteria.PilotScore -= 4;
                            }
                            // Light checks wait until ground speed is above 5, so sitting at the
                            // gate with the lights off is not penalized; the message names Out or
                            // In from the current segment.
                            if (FsuipcMgt.CalculatedData.acftGrndSpd > 5)
                            {
                                if (!NavLight && !Criteria.isNavLightsMisconfigured)
                                {
                                    Criteria.isNavLightsMisconfigured = true;
                                    Log.updateLog("Nav lights not on during Taxi-" + (FlightData.CurrentInfo.flightSegment == "TAXI-OUT" ? "Out" : "In"), "TAXI");
                                    Criteria.PilotScore -= 2;
                                }
                                if (!BeaconLight && !Criteria.isBeaconLightsMisconfigured)
                                {
                                    Criteria.isBeaconLightsMisconfigured = true;
                                    Log.updateLog("Beacon lights not on during Taxi-" + (FlightData.CurrentInfo.flightSegment == "TAXI-OUT" ? "Out" : "In"), "TAXI");
                                    Criteria.PilotScore -= 2;
                                }
                            }
                            break;
                        #endregion
                        #region TakeOff Roll
                        case "TO ROLL":
                            // Rotation is taken as elevator deflection beyond 5000 raw units
                            // either way while above 100 IAS; at that moment the actual rotation
                            // speed, takeoff weight and engine 1 N1 are logged next to the planned
                            // values, once per flight.
                            if (Math.Abs(MainWindow.acftElevatorCtrl.Value) > 5000 && FsuipcMgt.CalculatedData.acftIndicatedAirSpd > 100 && !Log.takeOffValue)
                            {
                                Log.takeOffValue = true;
                                Log.updateLog("VR: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " / Planned: " + FlightPlan.Data.Perf_DepVR, "TAKEOFF");
                                Log.updateLog("TOW: " + MainWindow.Weight_TotalWeight.Value.ToString("F0") + " LBs / Planned: " + FlightPlan.Data.FltPlnTakeOffWeight, "TAKEOFF");
                                Log.updateLog("N1%: " + MainWindow.eng1N1.Value.ToString("F2") + "%", "TAKEOFF");
                            }
                            break;
                        #endregion
                        #region Rollout
                        case "ROLLOUT":
                            // Reports the recorded touchdown speed only after it becomes positive;
                            // vrefSpdActual is shared with the reference speed entry in FINAL, so
                            // if that entry was already written this one is not.
                            if (!Log.vrefSpdActual && LogBook.Data.landingSpeed > 0)
                            {
                                Log.vrefSpdActual = true;
                                // The planned figure shown is the planned reference speed minus 5;
                                // if the planned text yields 140, the log shows "Planned: 135".
                                int vref = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref) - 5;
                                Log.updateLog("LANDING SPEED: " + LogBook.Data.landingSpeed.ToString("F0") + " / Planned: " + vref.ToString(), "ROLLOUT");
                            }
                            // The spoiler check only runs inside an open 80 to 95 IAS window, so a
                            // rollout that slows through that band with the raw spoiler position
                            // below 6000 costs 6 points; aircraft without spoilers are skipped.
                            if (MainWindow.SpoilerAvailable.Value > 0 &&
                                FsuipcMgt.CalculatedData.acftIndicatedAirSpd < 95 &&
                                FsuipcMgt.CalculatedData.acftIndicatedAirSpd > 80 &&
                                MainWindow.acftSpoilerPosn.Value < 6000 && !Criteria.isSpoilerMisconfigured)
                            {
                                Criteria.isSpoilerMisconfigured = true;
                                Log.updateLog("Spoilers not deployed: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " IAS", "ROLLOUT");
                                Criteria.PilotScore -= 6;
                            }
                            break;
                            #endregion
                    }
                    break;
                #endregion
                #region Air
                case 0: //Air
                    switch (FlightData.CurrentInfo.flightSegment)
                    {
                        #region Climb
                        case "CLIMB":
                            // Gear still showing a raw position above 1000 once the radar
                            // altimeter passes 200 feet counts as not retracted.
                            if (!Criteria.isGearMisconfigured && MainWindow.acftLndgGear.Value > 1000 && MainWindow.gearRetractable.Value > 0 && FsuipcMgt.CalculatedData.radarAltimeter > 200)
                            {
                                Criteria.isGearMisconfigured = true;
                                Log.updateLog("gear not retracted: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString() + " AGL", "CLIMB");
                                Criteria.PilotScore -= 6;
                            }
                            // Flaps are judged only below 200 feet radar altitude, so a climb that
                            // passes 200 feet before this check runs is never penalized for flaps.
                            if (!Criteria.isFlapsMisconfigured && !Flaps_Landing && MainWindow.flapsAvailable.Value > 0 && FsuipcMgt.CalculatedData.radarAltimeter < 200)
                            {
                                Criteria.isFlapsMisconfigured = true;
                                Log.updateLog("flaps not configured: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " IAS", "CLIMB");
                                Criteria.PilotScore -= 6;
                            }
                            // Logs the speed and height at the first call that sees the gear fully
                            // up (raw value 0), as a reference entry with no score effect.
                            if (!Log.GearUpAglActual && MainWindow.acftLndgGear.Value == 0 && MainWindow.gearRetractable.Value > 0)
                            {
                                Log.GearUpAglActual = true;
                                Log.updateLog("GEAR UP: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " (IAS) / " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " (AGL)", "CLIMB");
                            }
                            // Records the first moment the Flaps() state reads false during climb,
                            // with speed and height, as an entry with no score effect.
                            if (!Log.flapsUpSpdActual && MainWindow.flapsAvailable.Value > 0 && !Flaps_Landing)
                            {
                                Log.flapsUpSpdActual = true;
                                Log.updateLog("FLAPS UP: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " (IAS) / " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " (AGL)", "CLIMB");
                            }
                            // These strobe and landing light entries go to the general log, while
                            // the matching checks in FINAL log to the final block; both share the
                            // same flags, so only the first one found is ever scored. Landing
                            // lights are wanted on only up to 18500 feet, above which they must be
                            // off.
                            if (!Criteria.isStrobeLightsMisconfigured && !StrobeLight)
                            {
                                Criteria.isStrobeLightsMisconfigured = true;
                                Log.updateLog("Strobe Lights not on: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " AGL", "MISC");
                                Criteria.PilotScore -= 2;
                            }
                            if (!Criteria.isLandingLightsMisconfigured && !LandingLight && FsuipcMgt.CalculatedData.radarAltimeter <= 18500)
                            {
                                Criteria.isLandingLightsMisconfigured = true;
                                Log.updateLog("Landing Lights not on: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " AGL", "MISC");
                                Criteria.PilotScore -= 2;
                            }
                            break;
                        #endregion

                        #region Approach & Final
                        case "FINAL":
                            // Same light rules as in climb; a pilot already penalized for strobes
                            // or landing lights in climb is not penalized again here.
                            if (!Criteria.isStrobeLightsMisconfigured && !StrobeLight)
                            {
                                Criteria.isStrobeLightsMisconfigured = true;
                                Log.updateLog("Strobe Lights not on: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " AGL", "FINAL");
                                Criteria.PilotScore -= 2;
                            }
                            if (!Criteria.isLandingLightsMisconfigured && !LandingLight)
                            {
                                Criteria.isLandingLightsMisconfigured = true;
                                Log.updateLog("Landing Lights not on: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " AGL", "FINAL");
                                Criteria.PilotScore -= 2;
                            }
                            // Below 1000 feet radar altitude the Flaps_Landing() state must be
                            // true on aircraft that report flaps, or 6 points are lost.
                            if (!Criteria.isFlapsMisconfigured && !Flaps_TOLanding && MainWindow.flapsAvailable.Value > 0 && FsuipcMgt.CalculatedData.radarAltimeter < 1000)
                            {
                                Criteria.isFlapsMisconfigured = true;
                                Log.updateLog("flaps not configured: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString() + " AGL", "FINAL");
                                Criteria.PilotScore -= 6;
                            }
                            // A raw gear value under 1000 below 1000 feet radar altitude counts as
                            // not extended; this is skipped if an earlier gear fault already set
                            // the shared flag.
                            if (!Criteria.isGearMisconfigured && MainWindow.acftLndgGear.Value < 1000 && MainWindow.gearRetractable.Value > 0 && FsuipcMgt.CalculatedData.radarAltimeter < 1000)
                            {
                                Criteria.isGearMisconfigured = true;
                                Log.updateLog("gear not Extended: " + FsuipcMgt.CalculatedData.radarAltimeter.ToString() + " AGL", "FINAL");
                                Criteria.PilotScore -= 6;
                            }
                            // Logs the indicated airspeed on the first FINAL call next to the
                            // planned reference speed, then sets the shared marker that also
                            // governs the ROLLOUT landing speed entry.
                            if (!Log.vrefSpdActual)
                            {
                                Log.vrefSpdActual = true;
                                Log.updateLog("VREF: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " / Planned: " + FlightPlan.Data.Perf_ArvVref, "FINAL");
                            }
                            if (!Log.flapsDownActual && Flaps_TOLanding)
                            {
                                Log.flapsDownActual = true;
                                Log.updateLog("FLAPS DOWN: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " (IAS) / " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " (AGL)", "FINAL");
                            }
                            // Gear down is logged only once the raw gear value passes 15000, a
                            // higher threshold than the 1000 used for the penalty checks.
                            if (!Log.gearDownActual && MainWindow.acftLndgGear.Value > 15000)
                            {
                                Log.gearDownActual = true;
                                Log.updateLog("GEAR DOWN: " + FsuipcMgt.CalculatedData.acftIndicatedAirSpd.ToString("F0") + " (IAS) / " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") + " (AGL)", "FINAL");
                            }
                            // The stability gate is an open window between 100 and 1000 feet radar
                            // altitude; readings at exactly 100 or 1000 are not checked.
                            if ((FsuipcMgt.CalculatedData.radarAltimeter < 1000) && (FsuipcMgt.CalculatedData.radarAltimeter > 100))
                            {
                                double vs = FsuipcMgt.CalculatedData.acftVerticalSpd;
                                double bank = FsuipcMgt.CalculatedData.acftBankAngle;

                                var faults = new List<string>();
                                // Vertical speed must sit between -1200 and -300 fpm inclusive:
                                // -1500 is too steep, -200 is too shallow, and -700 passes.
                                if (vs < -1200 || vs > -300) faults.Add($"VS {vs:F0} fpm OUT OF RANGE");
                                // Bank is judged by its absolute value, so -30 degrees fails just
                                // like 30.
                                if (Math.Abs(bank) > 25) faults.Add($"BANK {bank:F0}° > {25.0:F0}°");

                                // All faults found on the first failing call are logged together,
                                // and the 10-point deduction happens once, however many faults
                                // there are or however many later calls also fail.
                                if (faults.Count > 0
                                    && !Criteria.isApprUnStable          // still unflagged?
                                   )
                                {
                                    Criteria.isApprUnStable = true;       //  ← mark as seen

                                    Criteria.PilotScore -= 10;

                                    // The APPROACH phase name routes this entry into the final
                                    // block.
                                    Log.updateLog(
                                        "UNSTABLE APPR: " +
                                        string.Join(" / ", faults) +
                                        " @ " + FsuipcMgt.CalculatedData.radarAltimeter.ToString("F0") +
                                        " / VS " + vs.ToString("F0") +
                                        " / BANK " + bank.ToString("F0"),
                                        "APPROACH");
                                }
                            }
                            break;
                        #endregion
                    }
                    break;
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Grades the touchdown and the end-of-flight fuel, writing results into LogBook.Data, the
        /// shared Criteria flags and the landing log.
        /// </summary>
        public class Landing
        {
            /// <summary>
            /// Scans the runway CSV for rows whose first column equals the given code and keeps the
            /// row nearest to the aircraft among those within 25 degrees of the current compass
            /// heading. The result is "second column;distance to that point;seventh column as a
            /// whole number", an empty string when no row qualifies, or "NA" on any exception,
            /// including a missing file or an unparsable matching row.
            /// </summary>
            public static string FindClosestRunway(string icoa)
            {
                try
                {
                    string csvPath = Path.Combine(Utility.navDataFolder, "runways.csv");
                    string closestAirport = "";
                    double smallestDistance = double.MaxValue;

                    using (StreamReader sr = new StreamReader(csvPath))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] data = line.Split(',');

                            // Only matching rows are parsed, so other rows may have fewer columns,
                            // but a matching row needs at least seven, or the index error drops
                            // the whole search into the catch.
                            if (data[0] == icoa)  // Check if airport code matches
                            {
                                double rwLat = double.Parse(data[2], CultureInfo.InvariantCulture);
                                double rwLon = double.Parse(data[3], CultureInfo.InvariantCulture);
                                double rwHdg = double.Parse(data[5], CultureInfo.InvariantCulture);
                                double distance = double.Parse(data[6], CultureInfo.InvariantCulture);
                                // The distance runs from the aircraft's current position to the
                                // row's coordinate pair, so calling this after touchdown measures
                                // how far the aircraft sits from that point.
                                double distanceToTouchDown = Utility.HaversineDistance(MainWindow.acftLat.Value, MainWindow.acftLon.Value, rwLat, rwLon);

                                // Both tests must pass: a row closer than the best so far but more
                                // than 25 degrees off the current heading is ignored.
                                if (distanceToTouchDown < smallestDistance && Math.Abs(rwHdg - MainWindow.acftCompassHdg.Value) <= 25)
                                {
                                    smallestDistance = distanceToTouchDown;
                                    // The distance is written with no decimals, so later parsing
                                    // gets a whole number.
                                    closestAirport = data[1] + ";" + distanceToTouchDown.ToString("F0") + ";" + distance.ToString("F0");
                                }
                            }
                        }
                    }
                    // The string always holds a value here, so a search with no match returns the
                    // empty string rather than "NA".
                    return closestAirport ?? "NA";
                }
                catch (Exception)
                {
                    // Any failure, even after good matches were found, discards them and reports
                    // "NA".
                    return "NA";
                }
            }
            /// <summary>
            /// Combines vertical speed, g-force and, when a runway was found, a distance score into
            /// a weighted 0 to 100 landing score, stores it in LogBook.Data, logs the parts and
            /// marks the landing failed below 80. Any exception is appended to the general log
            /// instead of being thrown, and in that case landingScore is not updated.
            /// </summary>
            public static void ScoreLanding()
            {
                try
                {
                    // Find the runway/airport & distance info
                    string rwyInfo = FindClosestRunway(FlightPlan.Data.FltPln_ArvIcoa);
                    // Validate the result before splitting
                    string[] parts = rwyInfo.Split(';');
                    // An empty string or "NA" splits into one part, so only a full three-part
                    // result counts as a runway.
                    bool haveRunway = parts.Length == 3
                                      && parts[0] != "NA";

                    if (!haveRunway)
                    {
                        // Log for debugging, but continue
                        Logs.CurrentFsfoLog.MISCELLANEOUS +=
                            Environment.NewLine + "No valid runway found (FindClosestRunway returned “"
                            + rwyInfo + "”), skipping distance in score.";
                    }

                    #region G-Force / V.Speed
                    // These two scores are always computed, so the landing can still be graded
                    // without runway data.
                    double vSpeed = ScoreVerticalSpeed(LogBook.Data.landingVspd);
                    double gForce = ScoreGForce(LogBook.Data.landingGforce);
                    #endregion

                    double final;
                    if (haveRunway)
                    {
                        #region Distance
                        // Parse distance 
                        CultureInfo inv = CultureInfo.InvariantCulture;
                        // The middle field is the distance from the aircraft to the chosen runway
                        // point, and the last field is the seventh CSV column used as the runway
                        // total.
                        double rwLen = double.Parse(parts[1], NumberStyles.Float, inv);  //haversine calc
                        double rwTotalDist = double.Parse(parts[2], NumberStyles.Float, inv);  //file info

                        // Simulate some touchdown‐from‐threshold distance
                        double touchDownDist = rwLen - 800;

                        // Score that distance
                        double dist = ScoreDistanceFromThreshold(touchDownDist, rwTotalDist);
                        #endregion

                        // 5) Weighted final
                        final = (vSpeed * 0.40 + gForce * 0.30 + dist * 0.30);
                        // The "threshold" line logs the distance score, and the next line logs the
                        // touchdown distance itself.
                        Log.updateLog("Landing Threshold:  " + dist.ToString("F0"), "LANDING");
                        Log.updateLog("Landing distance:   " + touchDownDist.ToString("F0") + " FEET", "LANDING");
                    }
                    else
                    {
                        // If we don’t have a runway or total distance, just score V.Speed and G-Force equally
                        final = (vSpeed * (4.0 / 7.0) + gForce * (3.0 / 7.0));
                    }
                    #region BaseScore
                    // 6) Clamp
                    final = Math.Max(0, Math.Min(100, final));
                    // Every component is already between 0 and 100, so the clamp only guarantees
                    // the stored value never leaves that range.
                    LogBook.Data.landingScore = final;
                    #endregion
                    #region Debug/Reporting
                    Log.updateLog("Landing Vspeed score:   " + vSpeed.ToString("F0"), "LANDING");
                    Log.updateLog("Landing G-force score:  " + gForce.ToString("F0"), "LANDING");
                    Log.updateLog("Final Landing score:    " + final.ToString("F0"), "LANDING");
                    #endregion
                    // A failed landing only sets the flag; no points are taken from PilotScore
                    // here.
                    if (final < 80) { Criteria.isLandingFailed = true; }

                }
                catch (Exception ex)
                {
                    // The full exception text, stack trace included, goes to the general log so
                    // the failure can be traced.
                    Logs.CurrentFsfoLog.MISCELLANEOUS += Environment.NewLine + ex.ToString();
                }
            }

            /// <summary>
            /// Compares fuel on board with tank capacity after landing and deducts 2 points when it
            /// is above 25 percent or below 5 percent. Clearing the flag first lets each call judge
            /// afresh, but no flag guards the deduction, so every call that finds the fuel out of
            /// range takes 2 more points.
            /// </summary>
            public static void ScoreFuelMgt()
            {
                Criteria.isFuelMgtFailed = false;
                var px = FSUIPC.FSUIPCConnection.PayloadServices;
                px.RefreshData();

                // percentage 0-100
                double fuelPct = px.FuelWeightLbs / px.FuelCapacityLbs * 100.0;
                // Example: 9000 lb of fuel in a 30000 lb capacity is 30 percent, which is over 25
                // and costs 2 points; 1200 lb is 4 percent and trips the low-fuel branch instead.
                if (fuelPct > 25)
                {
                    Criteria.isFuelMgtFailed = true;
                    Criteria.PilotScore -= 2;
                    Log.updateLog("You landed with too much fuel: " + fuelPct.ToString("F0") + "%", "LANDING");
                }
                // The two ranges cannot overlap, so a single call deducts at most 2 points.
                if (fuelPct < 5)
                {
                    Criteria.isFuelMgtFailed = true;
                    Criteria.PilotScore -= 2;
                    // This value is written unrounded, unlike the "F0" used in the high-fuel
                    // message.
                    Log.updateLog("You landed with a dangerously low fuel: " + fuelPct.ToString() + "%", "LANDING");
                }
            }

            // ----- helpers (100 → 0 linear) ------------------------
            static double ScoreGForce(double gForce)
            {
                // Scores linearly by distance from 1 g, losing 40 points per g either way and
                // bottoming out at 0: 1.0 g gives 100, 2.0 g gives 60, -0.5 g gives 40, and 3.5 g
                // or more gives 0.
                return 100.0 * Math.Max(0.0, (2.5 - Math.Abs(gForce - 1.0)) / 2.5);
            }

            /// <summary>
            /// Turns the touchdown distance as a percentage of the runway total into a stepped
            /// score, with the best band from -3 to 20 percent.
            /// </summary>
            static double ScoreDistanceFromThreshold(double distance, double totalRunwayDistance)
            {
                // A zero or negative total would make the percentage meaningless, so it scores 0
                // before any division.
                if (totalRunwayDistance <= 0.0)
                    return 0;

                // how far (in %) from the threshold we landed
                double landingPercentage = (distance / totalRunwayDistance) * 100.0;

                // arbitrary exclusion:
                if (landingPercentage < -5.0 || landingPercentage > 90.0)
                {
                    // Below -5 percent or above 90 percent scores 0 outright.
                    return 0;
                }

                // piecewise scoring
                double pct;
                // Bands run 100, 90, 80, 70 and 50 up to 70 percent; the final else covers both 70
                // to 90 percent and -5 to -3 percent, so either of those gives 20.
                if (landingPercentage >= -3.0 && landingPercentage <= 20.0)
                {
                    pct = 100;   // +-3% from 0 is also acceptable
                }
                else if (landingPercentage > 20.0 && landingPercentage <= 30.0)
                {
                    pct = 90;
                }
                else if (landingPercentage > 30.0 && landingPercentage <= 40.0)
                {
                    pct = 80;
                }
                else if (landingPercentage > 40.0 && landingPercentage <= 50.0)
                {
                    pct = 70;
                }
                else if (landingPercentage > 50.0 && landingPercentage <= 70.0)
                {
                    pct = 50;
                }
                else
                {
                    pct = 20;
                }
                return pct;
            }

            // ------------------ Helper: Below is a simple function to score vertical speed. ------------------
            private static double ScoreVerticalSpeed(double verticalSpeed)
            {
                // Starts at 75, which is kept for any negative value; the ranges below do not
                // overlap, so at most one replaces it. Examples: 150 gives 100, 250 gives 90, 50
                // gives 90, 450 gives 70, 800 gives 0.
                double baseScore = 75;
                // Overly hard landing (crash)
                if (verticalSpeed >= 750)
                    baseScore = 0;
                // Hard bounce
                if (verticalSpeed >= 500 && verticalSpeed < 750)
                    baseScore = 50;
                // Slightly hard bounce
                if (verticalSpeed >= 400 && verticalSpeed < 500)
                    baseScore = 70;
                // Acceptable bounce
                if (verticalSpeed >= 300 && verticalSpeed < 400)
                    baseScore = 80;
                // Near smooth (no bounce) landing
                if (verticalSpeed >= 200 && verticalSpeed < 300)
                    baseScore = 90;
                // Very smooth landing (no bounce)
                if (verticalSpeed >= 100 && verticalSpeed < 200)
                    baseScore = 100;
                // Very low vertical speed
                if (verticalSpeed >= 0 && verticalSpeed < 100)
                    baseScore = 90;
                // The score is only ever one of 0, 50, 70, 75, 80, 90 or 100.
                return baseScore;
            }
        }
    }
}
