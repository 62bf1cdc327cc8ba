/*
 * Turns the aircraft position, altitude and the derived speeds in CalculatedData into flight
 * figures: distance to top of climb, distance to top of descent, great-circle distance and
 * estimated fuel left at the destination, plus a check for being parked at an arrival gate.
 * Results are kept in static properties, so other code reads the latest values between calls. Two
 * flags in Flags set the phase order: top-of-descent work starts only after top of climb is
 * flagged, and it stops once top of descent is flagged. DistanceToTopOfDescent uses the
 * arvDistance left by the latest DistanceToArrivalAirport call, so calling that method first gives
 * it a current value.
 */
using System;
using System.Globalization;
using System.Linq;
using static FSFO_V6.Classes.FlightData;
using static FSFO_V6.Classes.FlightPlan;

using static FSFO_V6.MainWindow;
using static FSFO_V6.Classes.Utility;
using static FSFO_V6.Controls.Page_CheckLstFlows;
using System.Windows.Media;
using static FSFO_V6.Classes.FsuipcMgt;
using FSFO_V6.Controls;
using System.Windows.Media.Animation;
using FSUIPC;

namespace FSFO_V6.Classes
{
    class FlightTracker
    {
        /// <summary>
        /// Whole nautical miles to top of descent, never below zero; set to zero once top of
        /// descent is flagged.
        /// </summary>
        public static int todDistance { get; set; }

        public static double tocDistance { get; set; }    

        /// <summary>
        /// Great-circle nautical miles to the arrival airport, or NaN when its coordinates are
        /// missing or do not parse.
        /// </summary>
        public static double arvDistance { get; set; }

        /// <summary>
        /// Fuel on board minus estimated burn to the destination, in the same units as
        /// Weight_acftFuel.
        /// </summary>
        public static double arvFuelEst { get; set; }

        public static double DistanceToObjectFeet(string rwyLat, string rwyLon)
        {
            // Starts at 1000 feet so that unparsable coordinates return a distance well beyond the
            // 75-foot gate radius in CloseToArrivalGate, rather than a false match.
            var dtdFeet = 1000.0;
            FsLatLonPoint acftLndgLatLon = new FsLatLonPoint(acftLat.Value, acftLon.Value);

            // Invariant culture parsing keeps a dot decimal separator valid whatever the user's
            // locale.
            if (double.TryParse(rwyLat, NumberStyles.Float, CultureInfo.InvariantCulture, out double latitude) && double.TryParse(rwyLon, NumberStyles.Float, CultureInfo.InvariantCulture, out double longitude))
            {
                FsLatLonPoint latLonPoint = new FsLatLonPoint(latitude, longitude);
                dtdFeet = acftLndgLatLon.DistanceFromInFeet(latLonPoint);
            }
            return dtdFeet;
        }

        /// <summary>
        /// Returns the straight distance from the given start point to the aircraft, in feet by
        /// default or in metres when the Kilograms general option is set.
        /// </summary>
        public static double PushBackDist(double startingLat, double startingLon)
        {
            var pushbackDistance = 0.0;
            FsLatLonPoint acftLatLon = new FsLatLonPoint(acftLat.Value, acftLon.Value);

            FsLatLonPoint latLonPoint = new FsLatLonPoint(startingLat, startingLon);
            pushbackDistance = acftLatLon.DistanceFromInFeet(latLonPoint);

            if (CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms))
            {
                pushbackDistance = acftLatLon.DistanceFromInMetres(latLonPoint);
            }

            return pushbackDistance;
        }

        public static void DistanceToTopOfClimb()
        {
            // Once cruise has been flagged, the climb estimate is skipped and always reports zero.
            if (!Flags.isTopClimbReachedCruise)
            {
                // tocDistance is the altitude still to climb divided by vertical speed, which
                // gives minutes, times ground speed in nm per minute; e.g. climbing from 20000 ft
                // toward 35000 ft at 2000 fpm takes 7.5 minutes, and 420 knots is 7 nm per minute,
                // so 52.5 nm.
                double currentAltitude = acftAltitude.Value;
                String strFlightPlanCruiseAlt = FlightPlan.Data.FltPln_Altitude;

                // 1) Check for null/empty:
                if (String.IsNullOrWhiteSpace(strFlightPlanCruiseAlt))
                {
                    tocDistance = double.NaN;
                    return;
                }

                // 2) Attempt to parse:
                double flightPlanCruiseAlt;
                if (!Utility.TryParseDouble(strFlightPlanCruiseAlt, out flightPlanCruiseAlt))
                {
                    tocDistance = double.NaN;
                    return;
                }

                // If altitude is already at or above planned cruise altitude, distance to TOC is 0.
                if (currentAltitude >= flightPlanCruiseAlt)
                {
                    tocDistance = 0.0;
                }

                // Calculate altitude difference between current and desired altitude
                double altitudeDifference = flightPlanCruiseAlt - currentAltitude;

                // Calculate time to climb to cruise altitude (in minutes)
                double timeToClimbInMinutes = altitudeDifference / CalculatedData.acftVerticalSpd;

                // Convert GS from knots to nautical miles per minute
                double gsInNauticalMilesPerMinute = CalculatedData.acftGrndSpd / 60.0;

                // Calculate distance to TOC in nautical miles
                if (altitudeDifference > 0) tocDistance = timeToClimbInMinutes * gsInNauticalMilesPerMinute;

                int cruiseAltitude = CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                // Cruise counts as reached within 299 ft below the planned altitude, e.g. with
                // 35000 planned, 34701 ft sets the flag; a planned altitude that yields zero or
                // less never sets it.
                if (cruiseAltitude > 0 && acftAltitude.Value >= cruiseAltitude - 299)
                {
                    Flags.isTopClimbReachedCruise = true;
                }
            }
            else
            {
                tocDistance = 0.00;
            }
        }

        public static void DistanceToTopOfDescent()
        {
            // Runs only in cruise: after top of climb is flagged and before top of descent is.
            if (Flags.isTopDescentReachedCruise || !Flags.isTopClimbReachedCruise)
                return;

            // Current altitude (ft above sea level)
            double currentAltitude = acftAltitude.Value;

            // Destination ground elevation (ft)
            double arrAirportElevation = CheckStringForDouble(FlightPlan.Data.FltPln_ArvGroundAlt);

            // 3° descent path in radians
            double descentAngleRad = 3.0 * Math.PI / 180.0;

            // Distance needed to descend (nm)
            double altitudeLoss = (currentAltitude - arrAirportElevation) / (Math.Tan(descentAngleRad) * 6076.12);

            // altitudeLoss holds the descent distance in nm: the height above the destination
            // divided by tan 3° times 6076.12, about 318.4 ft per nm; e.g. 35000 ft over a 1000 ft
            // airport gives 34000 / 318.4 ≈ 106.8 nm, and with 150 nm to go distanceNm is about
            // 43.2.
            double distanceNm = arvDistance - altitudeLoss;

            // Rounded to whole nm and floored at zero, so 43.2 becomes 43, and a position already
            // past top of descent shows 0.
            todDistance = (int)Math.Max(0, Math.Round(distanceNm));

            // Top of descent is flagged when the rounded distance is 0 to 4 nm, so a position
            // already past it flags it too. A NaN arvDistance (no arrival coordinates) leaves the
            // flag unset.
            if (todDistance <= 4 && !double.IsNaN(distanceNm))
            {
                Flags.isTopDescentReachedCruise = true;
                todDistance = 0;
            }
        }

        /// <summary>
        /// Computes the haversine great-circle distance, divides it by ground speed to get hours,
        /// and multiplies the hours by engine fuel flow to estimate the burn; e.g. 300 nm at 450
        /// knots is 0.667 h, so a flow of 3000 per hour burns 2000, and arvFuelEst is fuel on board
        /// minus 2000.
        /// </summary>
        public static void DistanceToArrivalAirport()
        {
            try
            {
                string arvAirportLat = FlightPlan.Data.FltPln_ArvLat;
                string arvAirportLon = FlightPlan.Data.FltPln_ArvLon;

                if (String.IsNullOrWhiteSpace(arvAirportLat))
                {
                    arvDistance = double.NaN;
                    return;
                }

                if (String.IsNullOrWhiteSpace(arvAirportLon))
                {
                    arvDistance = double.NaN;
                    return;
                }

                // Attempt to parse
                double arvLat;
                double arvLon;
                // A blank or unparsable coordinate sets arvDistance to NaN and returns early, so
                // arvFuelEst keeps its previous value.
                bool isValidLat = Utility.TryParseCoordinate(arvAirportLat, out arvLat);
                bool isValidLon = Utility.TryParseCoordinate(arvAirportLon, out arvLon);

                // If any coordinate is invalid, distance = NaN
                if (!isValidLat || !isValidLon)
                {
                    arvDistance = double.NaN;
                    return;
                }

                // Convert current aircraft lat/lon from degrees to radians
                double currentLatRad = acftLat.Value * Math.PI / 180.0;
                double currentLonRad = acftLon.Value * Math.PI / 180.0;

                // Convert arrival airport lat/lon from degrees to radians
                double arrLatRad = arvLat * Math.PI / 180.0;
                double arrLonRad = arvLon * Math.PI / 180.0;

                // Haversine formula to calculate the great-circle distance
                double deltaLat = arrLatRad - currentLatRad;
                double deltaLon = arrLonRad - currentLonRad;

                double sinDeltaLat = Math.Sin(deltaLat / 2.0);
                double sinDeltaLon = Math.Sin(deltaLon / 2.0);

                double haversineA = sinDeltaLat * sinDeltaLat + Math.Cos(currentLatRad) * Math.Cos(arrLatRad) * sinDeltaLon * sinDeltaLon;
                // c is the central angle in radians; for two points one degree of latitude apart
                // on the same meridian it is about 0.01745, which gives about 60.0 nm with the
                // radius below.
                double haversineC = 2.0 * Math.Atan2(Math.Sqrt(haversineA), Math.Sqrt(1.0 - haversineA));

                // Earth's radius in nautical miles (6076.12 ft = 1 nautical mile)
                double earthRadiusNm = 3440.065;

                // Calculate distance in nautical miles
                arvDistance = earthRadiusNm * haversineC;

                // Calculate time to arrival airport
                double timeToAirport = arvDistance / CalculatedData.acftGrndSpd;

                // Estimate fuel required to reach arrival airport
                double fuelRequired = MainWindow.EngFuelFlow.Value * timeToAirport;

                // Estimate remaining fuel at arrival airport
                arvFuelEst = MainWindow.Weight_acftFuel.Value - fuelRequired;
            }
            catch (Exception ex)
            {
                // An exception leaves any value not yet assigned at its previous value and adds
                // the text to the FLIGHTPLAN log section.
                Logs.CurrentFsfoLog.FLIGHTPLAN += "[DistanceToArrivalAirport] " + ex.ToString();
            }
        }

        /// <summary>
        /// Each non-empty line of ArvGates is a semicolon-separated record read as name, latitude,
        /// longitude, a field not read here, and heading, so every line needs at least five fields.
        /// The first gate within 75 feet whose heading is within 25° of the aircraft's compass
        /// heading ends the search, posts an orange alert and returns true.
        /// </summary>
        public static bool CloseToArrivalGate()
        {
            bool nearAGate = false;
            if (!string.IsNullOrEmpty(FlightPlan.StoredGateData.ArvGates))
            {
                string[] agArray = FlightPlan.StoredGateData.ArvGates.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var ag in agArray)
                {
                    string[] agDetails = ag.Split(';');
                    double dist2Gate = DistanceToObjectFeet(agDetails[1], agDetails[2]);

                    if (dist2Gate < 75.0)
                    {
                        double gateHeading = Utility.CheckStringForDouble(agDetails[4]);
                        double angle = Math.Abs(acftCompassHdg.Value - gateHeading);
                        // Folds the difference to the shorter way round: aircraft 350° and gate
                        // 10° give 340, folded to 20, which passes the 25° test.
                        if (angle > 180.0) { angle = 360.0 - angle; }

                        if (angle <= 25.0)
                        {
                            nearAGate = true;
                            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nCLOSE TO GATE: " + agDetails[0], Brushes.Orange);
                            break;
                        }
                    }
                }
            }

            return nearAGate;
        }
    }
}
