/*
 * Loads a flight plan into shared static properties and derives runway, gate, weather and timing
 * values from it. The plan comes either from a SimBrief XML download (SimBriefService) or from two
 * ICAO codes looked up in the local runways.csv (FlightDataCalculator). Runway lookups convert
 * display designators such as "04L" into the CSV's numeric-suffix form "41" and back. They store
 * heading, position, length, ILS and a surface condition judged from the ATIS text in
 * StoredRunwayData, and gates.csv rows go into StoredGateData for the combo boxes. Data must be
 * filled before the runway and gate lookups run, because they read its ICAO, runway and ATIS
 * values. All progress and errors are appended to CurrentFsfoLog.FLIGHTPLAN.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;
using FSUIPC;
using Newtonsoft.Json.Linq;
using static FSFO_V6.Classes.Logs;
using static FSFO_V6.Classes.Utility;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Every member and nested holder is static, so one flight plan exists per process and each
    /// load overwrites the values of the previous one.
    /// </summary>
    public class FlightPlan
    {
        /// <summary>
        /// Computed once when the type is first used, so GetAirportInfo keeps this path even if
        /// navDataFolder changes later; the other readers combine the folder path on every call.
        /// </summary>
        private static readonly string _runwaysCsvPath = System.IO.Path.Combine(navDataFolder, "runways.csv");
        /// <summary>
        /// A single shared client, built once with a 6 second timeout, is reused by
        /// GetAllVatsimInfoAsync for every request instead of creating a client per call.
        /// </summary>
        private static readonly HttpClient _httpClient = CreateHttpClient();
        /// <summary>
        /// Appends the source url and a name-sorted "Name = value" line for each public static Data
        /// property to the flight plan log; called at the end of a successful SimBrief load.
        /// </summary>
        public static void WriteAllDataToFlightPlanLog(string url)
        {
            // Dump all Data properties to FlightPlanLog
            var dataSnapshot = new StringBuilder();
            // Reflection walks Data's public static properties; the filter drops the ops flight
            // plan and both ATIS texts, so only the short values reach this log, while
            // GetDataSnapshot keeps all of them.
            foreach (var prop in typeof(Data)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(pi => pi.Name != "FltPln_OpsFltPln" && pi.Name != "FltPln_DepAtis" && pi.Name != "FltPln_ArvAtis")
                .OrderBy(pi => pi.Name))
            {
                // Unset properties print as "(null)" instead of throwing on ToString.
                var value = prop.GetValue(null) ?? "(null)";
                dataSnapshot.Append(prop.Name).Append(" = ").AppendLine(value.ToString());
            }
            // The log string grows with each call and is never trimmed here.
            CurrentFsfoLog.FLIGHTPLAN += "Flight Plan retrieved from: " + url + Environment.NewLine;
            CurrentFsfoLog.FLIGHTPLAN += dataSnapshot.ToString() + Environment.NewLine;
        }
        /// <summary>
        /// Rebuilds the gate text for one side from gates.csv; DepOrArv 0 writes DepGates and any
        /// other value writes ArvGates. Each matching row becomes one ';'-separated line.
        /// </summary>
        public static void SetStoredGateData(string icoa, int DepOrArv)
        {
            try
            {
                // Full path to gates.csv
                string gatesFile = System.IO.Path.Combine(Utility.navDataFolder, "gates.csv");
                // This throw happens before the side is cleared, so a missing file is only logged
                // by the catch below and the previous airport's gate text stays in place.
                if (!File.Exists(gatesFile))
                {
                    throw new FileNotFoundException("The gates.csv file was not found.", gatesFile);
                }
                // Clearing first means a read error later in the try leaves this side empty rather
                // than holding the old airport's gates.
                if (DepOrArv == 0)//Departure Data
                {
                    StoredGateData.DepGates = string.Empty;

                }else//Arrival Data
                {
                    StoredGateData.ArvGates = string.Empty;
                }
                string[] lines = File.ReadAllLines(gatesFile);
                StringBuilder filteredData = new StringBuilder();
                foreach (string line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line))
                        continue;
                    // A plain comma split with spaces and double quotes trimmed from each field;
                    // the ICAO in field 0 is compared case-insensitively below.
                    var fields = line.Split(',')
                                     .Select(s => s.Trim(' ', '"'))
                                     .ToArray();
                    // Filter on the ICAO in field[0]
                    if (fields.Length >= 7 &&
                        string.Equals(fields[0], icoa, StringComparison.OrdinalIgnoreCase))
                    {
                        // Fields 2 to 6 are kept and field 1 is dropped; e.g. the row
                        // KJFK,x,G1,a,b,c,d becomes the line "G1;a;b;c;d" followed by a newline.
                        string outputLine = string.Join(";",
                            new[] { fields[2], fields[3], fields[4], fields[5], fields[6] }
                        ) + Environment.NewLine;
                        filteredData.Append(outputLine);
                    }
                }
                // An airport with no matching rows ends with an empty string here, not null.
                if (DepOrArv == 0)//Departure Data
                {
                    StoredGateData.DepGates = filteredData.ToString();
                }
                else//Arrival Data
                {
                    StoredGateData.ArvGates = filteredData.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the missing file, is only logged with a [GATE INFO]
                // prefix and is not rethrown to the caller.
                CurrentFsfoLog.FLIGHTPLAN += "[GATE INFO] " + ex.ToString() + Environment.NewLine;
            }
        }
        /// <summary>
        /// Fills the combo box from the arrival gate text built by SetStoredGateData, so that
        /// method must run for the arrival ICAO first; with no stored text the box is just emptied.
        /// </summary>
        public static void LoadArvGates(ComboBox cb)
        {
            cb.Items.Clear();

            if(!string.IsNullOrEmpty(StoredGateData.ArvGates))
            {
                // Split on Environment.NewLine because SetStoredGateData ends each line with it;
                // RemoveEmptyEntries drops the empty piece after the last line.
                var lines = StoredGateData.ArvGates.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    // The first ';' part is gates.csv field 2. Entries are added in file order,
                    // and repeated values are not removed.
                    var parts = line.Split(';');
                    string lat = parts[0];
                    if (!string.IsNullOrEmpty(lat))
                    {
                        cb.Items.Add(lat);
                    }
                }
            }
        }
        /// <summary>
        /// Lists the runways of one airport in display form (e.g. "04L") by reading runways.csv on
        /// every call. The departure flag is not read inside the method.
        /// </summary>
        public static void LoadRunways(string icoa, bool departure, ComboBox cb)
        {
            // Build the full path to the CSV file
            string navFolder = Path.Combine(Utility.navDataFolder, "runways.csv");
            // The file check comes before Clear, so when the CSV is missing the box keeps its old
            // items and the user sees a message box.
            if (!File.Exists(navFolder))
            {
                MessageBox.Show("Runways CSV file not found.");
                return;
            }

            // Read all lines from the CSV
            string[] lines = File.ReadAllLines(navFolder);

            // Cleared only after the file was read successfully, so a read exception leaves the
            // old items.
            cb.Items.Clear();

            foreach (string line in lines)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                // Split the line by comma and trim quotes/spaces
                string[] fields = line.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                      .Select(s => s.Trim(' ', '"')).ToArray();
                // Expecting at least two fields: ICAO and Runway
                if (fields.Length < 2)
                    continue;

                // Every row of the requested airport is visited, so each runway row contributes
                // one designator.
                if (fields[0].Trim().Equals(icoa, StringComparison.OrdinalIgnoreCase))
                {
                    string rawRunway = fields[1].Trim();
                    string adjusted = "";

                    if (!string.IsNullOrEmpty(rawRunway))
                    {
                        // If it's more than one character, separate last char vs. digits
                        if (rawRunway.Length > 1)
                        {
                            // The CSV stores the side letter as a trailing digit: "41" gives "4L",
                            // "272" gives "27R", "183" gives "18C" and "270" gives "27".
                            string lastChar = rawRunway.Substring(rawRunway.Length - 1);  // "1","2","3","0","4", etc.
                            string mainDigits = rawRunway.Substring(0, rawRunway.Length - 1);

                            // L/R/C if last char is "1" or "2" or "3", else blank
                            if (lastChar == "1")
                            {
                                adjusted = mainDigits + "L";
                            }
                            else if (lastChar == "2")
                            {
                                adjusted = mainDigits + "R";
                            }
                            else if (lastChar == "3")
                            {
                                adjusted = mainDigits + "C";
                            }
                            else
                            {
                                // If it's "0" or any other char, no letter
                                adjusted = mainDigits;
                            }

                            // If final is single-digit and ended in 1/2/3, pad with leading zero
                            if (adjusted.Length == 2 &&
                                (lastChar == "1" || lastChar == "2" || lastChar == "3"))
                            {
                                // A one-digit runway with a side letter gets a leading zero, so
                                // "41" becomes "4L" and then "04L". A plain "90" becomes "9" and
                                // is not padded.
                                adjusted = "0" + adjusted;
                            }
                        }
                        else
                        {
                            // It's a single character => just copy it
                            adjusted = rawRunway;
                        }
                    }

                    // Avoid duplicates, add to ComboBox
                    if (!string.IsNullOrEmpty(adjusted) && !cb.Items.Contains(adjusted))
                    {
                        cb.Items.Add(adjusted);
                    }
                }
            }
        }
        /// <summary>
        /// Compares two airport runway designators.
        /// </summary>
        public static int CompareRunwayDesignators(string a, string b)
        {
            // Handle null or empty strings.
            if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
                return 0;
            if (string.IsNullOrEmpty(a))
                return -1;
            if (string.IsNullOrEmpty(b))
                return 1;

            // Extract the numeric part at the beginning of each string.
            int i = 0;
            // Scans the leading digits: "27L" gives number part "27" and suffix "L"; "L" gives an
            // empty number part and suffix "L".
            while (i < a.Length && char.IsDigit(a[i]))
                i++;
            string numPartA = a.Substring(0, i);
            string suffixA = i < a.Length ? a.Substring(i) : "";

            int j = 0;
            while (j < b.Length && char.IsDigit(b[j]))
                j++;
            string numPartB = b.Substring(0, j);
            string suffixB = j < b.Length ? b.Substring(j) : "";

            // Compare the numeric parts.
            int numA, numB;
            // Parsing fails when a number part is empty or too large for int; then the digit
            // strings are compared ordinally, so "" sorts before "12".
            if (int.TryParse(numPartA, out numA) && int.TryParse(numPartB, out numB))
            {
                int numComparison = numA.CompareTo(numB);
                // A numeric comparison makes "04L" and "4L" equal at this step, because both parse
                // to 4.
                if (numComparison != 0)
                    return numComparison;
            }
            else
            {
                int cmp = string.Compare(numPartA, numPartB, StringComparison.OrdinalIgnoreCase);
                if (cmp != 0)
                    return cmp;
            }

            // If numeric parts are equal, compare the suffixes (e.g. "L", "R", etc.).
            return string.Compare(suffixA, suffixB, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Finds the runways.csv row for an airport and a display designator and returns its values
        /// with the reciprocal designator. DepOrArv 0 or 1 also copies them into the departure or
        /// arrival StoredRunwayData fields. It returns null when no row matches or when any
        /// exception occurs; the exception is logged.
        /// </summary>
        public static RunwayData GetRunwayData(string icoa, string runwayDesignator, int DepOrArv)
        {
            try
            {
                // Converted to the CSV form first: "04L" becomes "41" and "27" becomes "270", so
                // it can be compared with field 1.
                string adjustedDesignator = AdjustRunwayDesignator(runwayDesignator);
                string runwaysFile = Path.Combine(Utility.navDataFolder, "runways.csv");
                if (!File.Exists(runwaysFile))
                {
                    throw new FileNotFoundException("The Runways.csv file was not found.", runwaysFile);
                }
                string[] lines = File.ReadAllLines(runwaysFile);
                foreach (string line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line)) continue;

                    // Trim quotes and whitespace from each field.
                    string[] fields = line.Split(',')
                                          .Select(s => s.Trim(' ', '"')).ToArray();

                    // The split keeps empty columns, so field positions stay fixed; rows with
                    // fewer than 13 fields are skipped even if the ICAO matches.
                    if (fields.Length >= 13 &&
                        fields[0].Equals(icoa, StringComparison.OrdinalIgnoreCase) &&
                        fields[1].Equals(adjustedDesignator, StringComparison.OrdinalIgnoreCase))
                    {
                        var data = new RunwayData
                        {
                            Lat = fields[2],
                            Lon = fields[3],
                            Alt = fields[4],
                            Length = fields[6],
                            ILSfreq = fields[7],
                            Width = fields[8],
                        };
                        double hdgRaw;
                        // The heading is rounded to the nearest degree, e.g. 273.6 gives "274".
                        // The parse uses the invariant culture that runways.csv is written in.
                        if (double.TryParse(fields[5], NumberStyles.Any, CultureInfo.InvariantCulture, out hdgRaw))
                        {
                            // Convert the raw heading to an int (rounded) and store as string.
                            data.Heading = ((int)(System.Math.Round(hdgRaw))).ToString();
                        }
                        else
                        {
                            // Fallback if the heading is not numeric.
                            data.Heading = string.Empty;
                        }

                        // Only 0 and 1 change StoredRunwayData; any other value only builds the
                        // returned object.
                        switch (DepOrArv)
                        {
                            case 0:
                                StoredRunwayData.DepRwyLat = data.Lat;
                                StoredRunwayData.DepRwyLon = data.Lon;
                                StoredRunwayData.DepRwyHdg = data.Heading;
                                StoredRunwayData.DepRwyAlt = data.Alt;
                                StoredRunwayData.DepRwyLength = data.Length;
                                StoredRunwayData.DepIlsFreq = data.ILSfreq;
                                // The condition is refreshed only when the ATIS has more than five
                                // characters; otherwise the previous value (CLEAR after a reset)
                                // stays. The "NOT AVAILABLE" placeholder passes this check but
                                // contains no weather token, so it yields CLEAR.
                                if(!string.IsNullOrEmpty(Data.FltPln_DepAtis) && Data.FltPln_DepAtis.Length > 5)
                                {
                                    StoredRunwayData.DepRwyCondition = ParseMetarRunwayCondition(Data.FltPln_DepAtis);
                                }
                                break;

                            case 1:
                                StoredRunwayData.ArvRwyLat = data.Lat;
                                StoredRunwayData.ArvRwyLon = data.Lon;
                                StoredRunwayData.ArvRwyHdg = data.Heading;
                                StoredRunwayData.ArvRwyAlt = data.Alt;
                                StoredRunwayData.ArvRwyLength = data.Length;
                                StoredRunwayData.ArvIlsFreq = data.ILSfreq;
                                if (!string.IsNullOrEmpty(Data.FltPln_ArvAtis) && Data.FltPln_ArvAtis.Length > 5)
                                {
                                    StoredRunwayData.ArvRwyCondition = ParseMetarRunwayCondition(Data.FltPln_ArvAtis);
                                }
                                break;
                        }
                        // The reciprocal is derived from the CSV-form designator, whose last digit
                        // encodes the side.
                        if (adjustedDesignator.Length >= 2)
                        {
                            // Extract number and letter parts
                            string numPart;
                            string currentLetter;
                            char lastChar = adjustedDesignator[adjustedDesignator.Length - 1];
                            // A trailing digit is the side code; a trailing letter (an unknown
                            // suffix left by AdjustRunwayDesignator) counts as having no side.
                            if (char.IsDigit(lastChar))
                            {
                                numPart = adjustedDesignator.Substring(0, adjustedDesignator.Length - 1);
                                currentLetter = lastChar.ToString();
                            }
                            else
                            {
                                numPart = adjustedDesignator;
                                currentLetter = "0";
                            }

                            int baseVal;
                            if (int.TryParse(numPart, out baseVal))
                            {
                                // Subtract or add a suitable offset for a reciprocal (180°).
                                int oppositeVal = (baseVal > 18) ? (baseVal - 18) : (baseVal + 18);

                                // Determine opposite letter suffix
                                string oppositeLetter;
                                // The reciprocal end swaps left and right: code 1 (L) gives R and
                                // code 2 (R) gives L; centre stays C.
                                switch (currentLetter)
                                {
                                    case "1":
                                        oppositeLetter = "R";
                                        break;
                                    case "2":
                                        oppositeLetter = "L";
                                        break;
                                    case "3":
                                        oppositeLetter = "C";
                                        break;
                                    default:
                                        oppositeLetter = string.Empty;
                                        break;
                                }

                                // Examples: "41" gives "22R", "270" gives "9" without padding, and
                                // "183" gives "36C".
                                data.OppositeRunwayDesignator = oppositeVal.ToString() + oppositeLetter;
                            }
                            else
                            {
                                data.OppositeRunwayDesignator = string.Empty;
                            }
                        }
                        else
                        {
                            data.OppositeRunwayDesignator = string.Empty;
                        }

                        // Returns at the first matching row, so later duplicate rows for the same
                        // runway are ignored.
                        return data;
                    }
                }
                // Reached when the file has no row for this airport and runway; nothing in
                // StoredRunwayData changed.
                return null;
            }
            catch (Exception ex)
            {
                CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
                return null;
            }
        }
        // Minimal token check (for both RE and positive, very simple approach).
        private static readonly Regex WxToken =
        new Regex(@"^[+\-]?(?:VC)?(?:MI|PR|BC|DR|BL|SH|TS|FZ)?(?:DZ|RA|SN|SG|PL|IC|GR|GS|UP){1,2}$",
              RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Turns a display designator into the runways.csv form: at most one leading zero is
        /// removed, and then L/R/C becomes the suffix 1/2/3. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string AdjustRunwayDesignator(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            // Remove leading zero if present (e.g. "04L" → "4L")
            if (input.StartsWith("0"))
            {
                // Only one zero is stripped: "09" becomes "9" and then "90", and "04L" becomes
                // "4L" and then "41".
                input = input.Substring(1);
            }

            // Last char decides L/R/C
            char lastChar = input[input.Length - 1];

            // A letter other than L, R or C is returned as it is, e.g. "4X" stays "4X".
            if (char.IsLetter(lastChar))
            {
                switch (char.ToUpper(lastChar))
                {
                    case 'L':
                        return input.Substring(0, input.Length - 1) + "1";
                    case 'R':
                        return input.Substring(0, input.Length - 1) + "2";
                    case 'C':
                        return input.Substring(0, input.Length - 1) + "3";
                    default:
                        return input;
                }
            }
            else
            {
                // If no L/R/C at the end, assume "0" suffix => "4" => "40"
                return input + "0";
            }
        }
        /// <summary>
        /// Classifies runway surface from a METAR or ATIS text by looking at weather groups only.
        /// When several groups apply, snow wins over ice, ice over wet, and wet over clear. Blank
        /// text returns early.
        /// </summary>
        public static string ParseMetarRunwayCondition(string metar)
        {
            // The early return value is mixed case, unlike the upper-case results at the end of
            // the method.
            if (string.IsNullOrWhiteSpace(metar))
                return "Clear";

            bool isSnowy = false;
            bool isIcy = false;
            bool isWet = false;

            // Only spaces separate tokens, so groups joined by line breaks or tabs stay in one
            // token and fail the pattern check.
            var tokens = metar.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var raw in tokens)
            {
                // Normalize (donʼt drop the leading sign)
                string tok = raw.Trim().ToUpperInvariant();

                // 1) Ignore recent-weather groups (REFZDZ, RERA, RESNRA, etc.)
                if (tok.StartsWith("RE"))
                    continue;

                // 2) Only evaluate actual TOKEN shapes (intensity/descriptor/phenomena)
                //    (prevents “SNOW CALL” etc. from counting)
                if (!WxToken.IsMatch(tok))
                    continue;

                // Only tokens that fully match WxToken get here, e.g. "-SHRA", "FZDZ" or
                // "+TSRAGR"; "SNOW" and "BR" are skipped. The substring checks then test which
                // phenomena the group contains.
                bool hasDZ = tok.Contains("DZ");
                bool hasRA = tok.Contains("RA");
                // Snow grains (SG) count the same as snow.
                bool hasSN = tok.Contains("SN") || tok.Contains("SG");
                bool hasFZ = tok.Contains("FZ");
                bool hasPL = tok.Contains("PL");
                bool hasGR = tok.Contains("GR");
                bool hasGS = tok.Contains("GS");
                bool hasIC = tok.Contains("IC");
                bool hasUP = tok.Contains("UP");

                // Group contributions
                if (hasSN)                 isSnowy = true;           // positive snow (incl. FZ+SN)
                // Any freezing descriptor, ice pellets, hail, small hail or ice crystals sets icy,
                // so "FZRA" counts as ICY, not WET.
                if (hasFZ || hasPL || hasGR || hasGS || hasIC)
                                          isIcy = true;             // freezing/ice pellets/hail/ice crystals

                // FZRA typically leaves runway iced, not simply “wet”
                if ((hasRA || hasDZ) && !hasFZ)
                    isWet = true;                                   // plain rain/drizzle only

                // UP (unknown precip) ⇒ treat as at least Wet if not otherwise snow/ice
                if (hasUP)
                {
                    // Only flags from earlier tokens are checked, so "UP" before "SN" still sets
                    // wet. The result is SNOWY anyway because snow is checked first below.
                    if (!isSnowy && !isIcy)
                        isWet = true;
                }
            }

            // Example: "-RA SN" sets both wet and snowy and returns SNOWY; "FZDZ" returns ICY;
            // "-SHRA" returns WET.
            if (isSnowy) return "SNOWY";
            if (isIcy)   return "ICY";
            if (isWet)   return "WET";
            return "CLEAR";
        }

        /// <summary>
        /// Calculates total flight time based on the route distance and an extra distance factor.
        /// </summary>
        public static double CalculateTotalFlightTime(string routeDistanceNm, bool addExtraDistance, double taxiTimeMinutes)
        {
            // Estimates total minutes as taxi plus a fixed 10 minutes of climb and 10 of descent
            // plus cruise, with the cruise speed picked from the route distance.
            double distance = Utility.CheckStringForDouble(routeDistanceNm);

            double climbTimeMinutes = 10;
            double descentTimeMinutes = 10;

            // Determine average speed based on route distance.
            double averageSpeedKnots;
            // The speed band uses the raw distance even when the 15% extra is added, e.g. 95 NM
            // with extra becomes 109.25 NM but is still flown at 400 knots.
            if (distance < 100)
                averageSpeedKnots = 400;
            else if (distance < 300)
                averageSpeedKnots = 450;
            else if (distance < 1000)
                averageSpeedKnots = 500;
            else if (distance < 2500)
                averageSpeedKnots = 550;
            else if (distance < 3500)
                averageSpeedKnots = 600;
            else
                averageSpeedKnots = 620;

            // Effective distance: if extra is added, increase it by 15%.
            double effectiveDistance = addExtraDistance == true
                ? distance * 1.15
                : distance;

            // Distance over knots gives hours: 450 NM at 500 knots is 0.9 hours, or 54 minutes.
            double cruiseTimeMinutes = (effectiveDistance / averageSpeedKnots) * 60.0;

            // Example: 450 NM without extra and 25 minutes of taxi gives 25 + 10 + 54 + 10 = 99;
            // with the extra, 517.5 NM takes 62.1 minutes, for 107.1 in total.
            return taxiTimeMinutes + climbTimeMinutes + cruiseTimeMinutes + descentTimeMinutes;
        }
        /// <summary>
        /// Uses the ICAO and runway values already in Data, so it must run after a plan has been
        /// loaded; the gate text for each side is rebuilt only when that side's ICAO is set.
        /// </summary>
        public static void SetFligtPlnData()
        {
            // Runway lookups without storing runway data
            if (!string.IsNullOrEmpty(Data.Fltpln_DepIcoa) && Data.FltPln_DepRwy.Length > 0)
            {
                GetRunwayData(Data.Fltpln_DepIcoa, Data.FltPln_DepRwy, 2);
            }
            if (!string.IsNullOrEmpty(Data.FltPln_ArvIcoa) && Data.FltPln_ArvRwy.Length > 0)
            {
                GetRunwayData(Data.FltPln_ArvIcoa, Data.FltPln_ArvRwy, 2);
            }
            // Gate data for departure and arrival
            if (!string.IsNullOrEmpty(Data.Fltpln_DepIcoa))
            {
                SetStoredGateData(Data.Fltpln_DepIcoa, 0);
            }
            if (!string.IsNullOrEmpty(Data.FltPln_ArvIcoa))
            {
                SetStoredGateData(Data.FltPln_ArvIcoa, 1);
            }
        }
        /// <summary>
        /// Builds "Name = value" lines for every public static Data property, sorted by name and
        /// with null shown as "(null)". Unlike WriteAllDataToFlightPlanLog it includes the ops plan
        /// and ATIS texts.
        /// </summary>
        private static string GetDataSnapshot()
        {
            var snapshot = new StringBuilder();
            foreach (var prop in typeof(Data)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .OrderBy(pi => pi.Name))
            {
                var value = prop.GetValue(null) ?? "(null)";
                snapshot.Append(prop.Name).Append(" = ").Append(value).AppendLine();
            }
            return snapshot.ToString();
        }
        /// <summary>
        /// Shared flight plan and performance values, all kept as strings; both loaders and the
        /// runway lookups read and write these static properties.
        /// </summary>
        public class Data
        {
            public static string Fltpln_FltNumber { get; set; }
            public static string Fltpln_MetarDate { get; set; }
            public static string Fltpln_DepIcoa { get; set; }
            public static string FltPln_Cargo { get; set; }
            public static string FltPln_TurnAround { get; set; }
            public static string FltPln_Career { get; set; }
            public static string FltPln_Route { get; set; }
            /// <summary>
            /// Both transition altitudes start at "18000", the same value the calculator uses when
            /// transAlt.cfg has no entry.
            /// </summary>
            public static string FltPln_DepTransAlt { get; set; } = "18000";
            public static string FltPln_DepRwy { get; set; }
            public static string FltPln_ArvTransAlt { get; set; } = "18000";
            public static string FltPln_ArvIcoa { get; set; }
            public static string FltPln_Altitude { get; set; }
            public static string FltPln_ArvRwy { get; set; }
            public static string FltPln_Payload { get; set; }
            public static string FltPln_Fuel { get; set; }
            public static string FltPln_ResvFuel { get; set; }
            public static string FltPln_Pax { get; set; }
            public static string FltPln_Dist { get; set; }
            public static string FltPln_FltTime { get; set; }
            public static string FltPln_LatLon { get; set; }
            public static string FltPln_FixGrndHt { get; set; }
            public static string FltPln_FixAlt { get; set; }
            public static string FltPln_DepMetar { get; set; }
            public static string FltPln_ArvMetar { get; set; }
            public static string FltPln_DepTaf { get; set; }
            public static string FltPln_ArvTaf { get; set; }
            public static string FltPln_ArvGroundAlt { get; set; }
            public static string FltPln_DepAtis { get; set; }
            public static string FltPln_ArvAtis { get; set; }
            public static string FltPln_OpsFltPln { get; set; }
            public static string FltPlnTakeOffWeight { get; set; }
            public static string FltPln_ArvLat { get; set; }
            public static string FltPln_ArvLon { get; set; }
            public static string Perf_DepSid { get; set; }
            public static string Perf_DepPacks { get; set; }
            public static string Perf_DepInitAlt { get; set; }
            public static string Perf_DepFlaps { get; set; }
            public static string Perf_DepFlexTemp { get; set; }
            public static string Perf_DepThrust { get; set; }
            public static string Perf_DepAntiIce { get; set; }
            public static string Perf_DepV1 { get; set; }
            public static string Perf_DepVR { get; set; }
            public static string Perf_DepV2 { get; set; }
            public static string Perf_CostIndex { get; set; }
            public static string Perf_DepZfw { get; set; }
            public static string Perf_DepZfwCg { get; set; }
            public static string Perf_DepCleanSpd { get; set; }
            public static string Perf_ArvMissedAlt { get; set; }
            public static string Perf_ArvNewAlt { get; set; }
            public static string Perf_ArvFlaps { get; set; }
            public static string Perf_ArvAutoBrakes { get; set; }
            public static string Perf_ArvVref { get; set; }
            public static string Perf_ArvMins { get; set; }
            public static string Perf_ArvWindHdg { get; set; }
            public static string Perf_ArvWindSpd { get; set; }
            public static string Perf_ArvTemps { get; set; }
            public static string Perf_ArvQnh { get; set; }
            public static string Perf_ApprType { get; set; }
            /// <summary>
            /// Returns the properties listed here to their start state: the two transition
            /// altitudes go back to "18000" and the rest become null.
            /// </summary>
            public static void ResetAll()
            {
                Fltpln_FltNumber = null;
                Fltpln_DepIcoa = null;
                FltPln_Cargo = null;
                FltPln_TurnAround = null;
                FltPln_Career = null;
                FltPln_Route = null;
                // The transition altitudes are restored to their initializer value, not to null.
                FltPln_DepTransAlt = "18000";
                FltPln_DepRwy = null;
                FltPln_ArvTransAlt = "18000";
                FltPln_ArvIcoa = null;
                FltPln_Altitude = null;
                FltPln_ArvRwy = null;
                FltPln_Payload = null;
                FltPln_Fuel = null;
                FltPln_ResvFuel = null;
                FltPln_Pax = null;
                FltPln_Dist = null;
                FltPln_FltTime = null;
                FltPln_LatLon = null;
                FltPln_FixGrndHt = null;
                FltPln_ArvGroundAlt = null;
                FltPln_FixAlt = null;
                FltPln_DepMetar = null;
                FltPln_ArvMetar = null;
                FltPln_DepTaf = null;
                FltPln_ArvTaf = null;
                FltPln_DepAtis = null;
                FltPln_ArvAtis = null;
                FltPln_OpsFltPln = null;
                FltPlnTakeOffWeight = null;
                FltPln_ArvLat = null;
                FltPln_ArvLon = null;
                Perf_DepSid = null;
                Perf_DepPacks = null;
                Perf_DepInitAlt = null;
                Perf_DepFlaps = null;
                Perf_DepFlexTemp = null;
                Perf_DepThrust = null;
                Perf_DepAntiIce = null;
                Perf_DepV1 = null;
                Perf_DepVR = null;
                Perf_DepV2 = null;
                Perf_CostIndex = null;
                Perf_DepZfw = null;
                Perf_DepZfwCg = null;
                Perf_DepCleanSpd = null;
                Perf_ArvMissedAlt = null;
                Perf_ArvNewAlt = null;
                Perf_ArvFlaps = null;
                Perf_ArvAutoBrakes = null;
                Perf_ArvVref = null;
                Perf_ArvMins = null;
                Perf_ArvWindHdg = null;
                Perf_ArvWindSpd = null;
                Perf_ArvTemps = null;
                Perf_ArvQnh = null;
                Perf_ApprType = null;
            }
        }
        /// <summary>
        /// Runway values for departure (Dep*) and arrival (Arv*), written by GetRunwayData when
        /// called with 0 or 1.
        /// </summary>
        public class StoredRunwayData
        {
            public static string DepRwyHdg { get; set; }
            public static string DepRwyLength { get; set; }
            public static string DepRwyAlt { get; set; }
            public static string DepIlsFreq { get; set; }
            /// <summary>
            /// The conditions start as "CLEAR" and keep that value until an ATIS longer than five
            /// characters is parsed.
            /// </summary>
            public static string DepRwyCondition { get; set; } = "CLEAR";
            public static string DepRwyLat { get; set; }
            public static string DepRwyLon { get; set; }

            public static string ArvRwyHdg { get; set; }
            public static string ArvRwyLength { get; set; }
            public static string ArvRwyAlt { get; set; }
            public static string ArvIlsFreq { get; set; }
            public static string ArvRwyCondition { get; set; } = "CLEAR";
            public static string ArvRwyLat { get; set; }
            public static string ArvRwyLon { get; set; }

            /// <summary>
            /// Puts every field back to its start value, so a new plan does not show the previous
            /// runway.
            /// </summary>
            public static void ResetAll()
            {
                DepRwyHdg = null;
                DepRwyLength = null;
                DepRwyAlt = null;
                DepIlsFreq = null;
                DepRwyCondition = "CLEAR";
                DepRwyLat = null;
                DepRwyLon = null;

                ArvRwyHdg = null;
                ArvRwyLength = null;
                ArvRwyAlt = null;
                ArvIlsFreq = null;
                ArvRwyCondition = "CLEAR";
                ArvRwyLat = null;
                ArvRwyLon = null;
            }
        }
        /// <summary>
        /// Downloads the user's latest SimBrief plan as XML and maps it into Data. It then fills
        /// the runway data and logs the result.
        /// </summary>
        public static class SimBriefService
        {
            /// <summary>
            /// A separate client with no timeout set, so the HttpClient default applies, not the 6
            /// seconds of the shared client.
            /// </summary>
            private static readonly HttpClient _http = new HttpClient();
            /// <summary>
            /// It does nothing unless the configured SimBrief id parses to a positive number. Any
            /// exception, from the network, the XML parse or the number conversion, is caught and
            /// logged, and the steps after it are skipped.
            /// </summary>
            public static async Task FetchSimBriefDataAsync()
            {
                try
                {
                    // An unset or non-numeric id is expected to give 0 here, which skips the
                    // download.
                    if (Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Simbrf_Id) > 0)
                    {
                        string url = "https://www.simbrief.com/api/xml.fetcher.php?userid=" + UsersConfigs.CurrentUserSettings.Simbrf_Id;
                        // ConfigureAwait(false) lets the rest of the method run on a thread-pool
                        // thread, so it only writes static properties and does not touch UI
                        // controls.
                        XDocument doc = XDocument.Parse(await _http.GetStringAsync(url).ConfigureAwait(false));

                        // General - Initial Altitude
                        Data.FltPln_Altitude = doc.Root
                            ?.Element("general")
                            ?.Element("initial_altitude")
                            ?.Value
                            ?? string.Empty;
                        // General - Passengers
                        Data.FltPln_Pax = doc.Root
                            ?.Element("general")
                            ?.Element("passengers")
                            ?.Value
                            ?? string.Empty;

                        // General - Route Distance
                        Data.FltPln_Dist = doc.Root
                            ?.Element("general")
                            ?.Element("route_distance")
                            ?.Value
                            ?? string.Empty;

                        // General - Route Navigraph
                        Data.FltPln_Route = doc.Root
                            ?.Element("general")
                            ?.Element("route_navigraph")
                            ?.Value
                            ?? string.Empty;
                        // General - Cost Index
                        Data.Perf_CostIndex = doc.Root
                            ?.Element("general")
                            ?.Element("costindex")
                            ?.Value
                            ?? string.Empty;
                        // database_updates - taf & metar 
                        Data.Fltpln_MetarDate = doc.Root
                            ?.Element("database_updates")
                            ?.Element("metar_taf")
                            ?.Value
                            ?? string.Empty;
                        // atc - Callsign
                        Data.Fltpln_FltNumber = doc.Root
                            ?.Element("atc")
                            ?.Element("callsign")
                            ?.Value
                            ?? string.Empty;

                        // Origin - Airport ICAO
                        Data.Fltpln_DepIcoa = doc.Root
                            ?.Element("origin")
                            ?.Element("icao_code")
                            ?.Value
                            ?? string.Empty;

                        // Origin - Transition Altitude
                        Data.FltPln_DepTransAlt = doc.Root
                            ?.Element("origin")
                            ?.Element("trans_alt")
                            ?.Value
                            ?? string.Empty;

                        // Origin - Runway
                        Data.FltPln_DepRwy = doc.Root
                            ?.Element("origin")
                            ?.Element("plan_rwy")
                            ?.Value
                            ?? string.Empty;

                        // Origin - METAR
                        Data.FltPln_DepMetar = doc.Root
                            ?.Element("origin")
                            ?.Element("metar")
                            ?.Value
                            ?? string.Empty;

                        // Origin - TAF
                        Data.FltPln_DepTaf = doc.Root
                            ?.Element("origin")
                            ?.Element("taf")
                            ?.Value
                            ?? string.Empty;

                        // Origin - ATIS
                        Data.FltPln_DepAtis = doc.Root
                            ?.Element("origin")
                            ?.Element("atis")
                            ?.Element("message")
                            ?.Value
                            ?? string.Empty;

                        // Destination
                        // Destination - Transition Altitude
                        Data.FltPln_ArvTransAlt = doc.Root
                            ?.Element("destination")
                            ?.Element("trans_alt")
                            ?.Value
                            ?? string.Empty;

                        // Destination - Airport ICAO
                        Data.FltPln_ArvIcoa = doc.Root
                            ?.Element("destination")
                            ?.Element("icao_code")
                            ?.Value
                            ?? string.Empty;

                        // Destination - Runway
                        Data.FltPln_ArvRwy = doc.Root
                            ?.Element("destination")
                            ?.Element("plan_rwy")
                            ?.Value
                            ?? string.Empty;

                        // Destination - METAR
                        Data.FltPln_ArvMetar = doc.Root
                            ?.Element("destination")
                            ?.Element("metar")
                            ?.Value
                            ?? string.Empty;

                        // Destination - TAF
                        Data.FltPln_ArvTaf = doc.Root
                            ?.Element("destination")
                            ?.Element("taf")
                            ?.Value
                            ?? string.Empty;

                        // Destination - ATIS
                        Data.FltPln_ArvAtis = doc.Root
                            ?.Element("destination")
                            ?.Element("atis")
                            ?.Element("message")
                            ?.Value
                            ?? string.Empty;

                        // Weights - payload
                        Data.FltPln_Payload = doc.Root
                            ?.Element("weights")
                            ?.Element("payload")
                            ?.Value
                            ?? string.Empty;

                        // Fuel - Ramp
                        Data.FltPln_Fuel = doc.Root
                            ?.Element("fuel")
                            ?.Element("plan_ramp")
                            ?.Value
                            ?? string.Empty;

                        // Fuel - reserve
                        Data.FltPln_ResvFuel = doc.Root
                            ?.Element("fuel")
                            ?.Element("reserve")
                            ?.Value
                            ?? string.Empty;

                        // Weights - zfw
                        Data.Perf_DepZfw = doc.Root
                            ?.Element("weights")
                            ?.Element("est_zfw")
                            ?.Value
                            ?? string.Empty;

                        // Weights - takeoff weight
                        Data.FltPlnTakeOffWeight = doc.Root
                            ?.Element("weights")
                            ?.Element("est_tow")
                            ?.Value
                            ?? string.Empty;

                        // Data Error Handling.
                        if (string.IsNullOrEmpty(Data.FltPln_DepAtis))
                        {
                            // An empty ATIS becomes "NOT AVAILABLE"; GetRunwayData later parses
                            // this text as CLEAR because it contains no weather token.
                            Data.FltPln_DepAtis = "NOT AVAILABLE";
                        }
                        if (string.IsNullOrEmpty(Data.FltPln_ArvAtis))
                        {
                            Data.FltPln_ArvAtis = "NOT AVAILABLE";
                        }

                        // Flags and performance values start from fixed defaults; the runway node
                        // and the arrival METAR further down overwrite some of them.
                        Data.FltPln_TurnAround = "NO";
                        Data.FltPln_Career = "NO";
                        Data.FltPln_Cargo = "NO";

                        Data.Perf_DepPacks = "NO";
                        Data.Perf_DepSid = "YES";
                        Data.Perf_DepThrust = "TOGA";
                        Data.Perf_DepAntiIce = "NO";
                        Data.Perf_DepInitAlt = "0";
                        Data.Perf_DepZfwCg = "30";

                        // Zeros mark the speeds as not yet known; they are replaced when the
                        // departure runway node is found.
                        Data.Perf_DepV1 = "0";
                        Data.Perf_DepVR = "0";
                        Data.Perf_DepV2 = "0";
                        Data.Perf_DepCleanSpd = "0";

                        Data.Perf_ArvMins = "200";
                        Data.Perf_ArvMissedAlt = "0";
                        Data.Perf_ArvNewAlt = "0";
                        Data.Perf_ApprType = "ILS";

                        Data.Perf_ArvVref = "0";
                        Data.Perf_ArvWindHdg = "0";
                        Data.Perf_ArvTemps = "0";
                        Data.Perf_ArvQnh = "0";
                        Data.Perf_ArvWindSpd = "0";

                        // Fewer than five passengers marks the flight as cargo, e.g. 0 gives
                        // "YES". An empty or non-numeric count throws, and the outer catch skips
                        // everything below.
                        if (Convert.ToInt32(Data.FltPln_Pax) < 5)
                        {
                            Data.FltPln_Cargo = "YES";
                        }
                        else
                        {
                            Data.FltPln_Cargo = "NO";
                        }

                        // ---- Route lat/lon, ground height and altitude ----
                        // 1) Gather instance-level lists
                        var allPlnLatLon = new List<string>();
                        // Three lists are built in route order: origin, then each navlog fix, then
                        // destination. Each is joined with ';' at the end.
                        var allFixGrndHt = new List<string>();
                        var allFixAlt = new List<string>();

                        // 2) Extract the origin node’s pos_lat/pos_long, elevation
                        string originLat = doc.Root
                            ?.Element("origin")
                            ?.Element("pos_lat")
                            ?.Value
                            ?? string.Empty;

                        string originLong = doc.Root
                            ?.Element("origin")
                            ?.Element("pos_long")
                            ?.Value
                            ?? string.Empty;

                        string originElevation = doc.Root
                            ?.Element("origin")
                            ?.Element("elevation")
                            ?.Value
                            ?? string.Empty;

                        // Add origin lat/lon if present
                        if (!string.IsNullOrEmpty(originLat) && !string.IsNullOrEmpty(originLong))
                        {
                            // Each point is stored as "lat_lon", e.g. "40.6_-73.7".
                            allPlnLatLon.Add($"{originLat}_{originLong}");
                        }

                        // Add origin elevation for fix_grnd_ht and fix_alt
                        if (!string.IsNullOrEmpty(originElevation))
                        {
                            // The origin elevation goes into both lists, so the route profile
                            // starts and ends at airport height.
                            allFixGrndHt.Add(originElevation);
                            allFixAlt.Add(originElevation);
                        }

                        // 3) Extract from <navlog><fix> elements
                        var fixElements = doc.Root
                            ?.Element("navlog")
                            ?.Elements("fix");

                        // Null when the XML has no root; a navlog with no fix elements just adds
                        // nothing.
                        if (fixElements != null)
                        {
                            foreach (var fixElem in fixElements)
                            {
                                // Lat_Lon
                                string fixLat = fixElem.Element("pos_lat")?.Value ?? string.Empty;
                                string fixLong = fixElem.Element("pos_long")?.Value ?? string.Empty;
                                if (!string.IsNullOrEmpty(fixLat) && !string.IsNullOrEmpty(fixLong))
                                {
                                    allPlnLatLon.Add($"{fixLat}_{fixLong}");
                                }

                                // fix_grnd_ht
                                string fixGroundHeight = fixElem.Element("ground_height")?.Value ?? string.Empty;
                                if (!string.IsNullOrEmpty(fixGroundHeight))
                                {
                                    allFixGrndHt.Add(fixGroundHeight);
                                }

                                // fix_alt
                                string fixAlt = fixElem.Element("altitude_feet")?.Value ?? string.Empty;
                                if (!string.IsNullOrEmpty(fixAlt))
                                {
                                    allFixAlt.Add(fixAlt);
                                }
                            }
                        }

                        // Back up Flight Plan txt
                        Data.FltPln_OpsFltPln = doc.Root
                            ?.Element("text")
                            ?.Element("plan_html")
                            ?.Value
                            ?? string.Empty;

                        // Destination node, also add lat_lon
                        string destLat = doc.Root
                            ?.Element("destination")
                            ?.Element("pos_lat")
                            ?.Value
                            ?? string.Empty;

                        string destLong = doc.Root
                            ?.Element("destination")
                            ?.Element("pos_long")
                            ?.Value
                            ?? string.Empty;

                        string destElevation = doc.Root
                            ?.Element("destination")
                            ?.Element("elevation")
                            ?.Value
                            ?? string.Empty;

                        // The destination position is also kept separately for the arrival fields.
                        if (!string.IsNullOrEmpty(destLat))
                        {
                            Data.FltPln_ArvLat = destLat;
                        }
                        if (!string.IsNullOrEmpty(destLong))
                        {
                            Data.FltPln_ArvLon = destLong;
                        }
                        if (!string.IsNullOrEmpty(destLat) && !string.IsNullOrEmpty(destLong))
                        {
                            allPlnLatLon.Add($"{destLat}_{destLong}");
                        }
                        // Add destination elevation to both fix_grnd_ht and fix_alt
                        if (!string.IsNullOrEmpty(destElevation))
                        {
                            // The destination elevation fills the arrival ground altitude and
                            // closes both height lists.
                            Data.FltPln_ArvGroundAlt = destElevation;
                            allFixGrndHt.Add(destElevation);
                            allFixAlt.Add(destElevation);
                        }

                        // 4) Store final cumulative results in Data
                        Data.FltPln_LatLon = string.Join(";", allPlnLatLon);
                        // Example: origin 320 ft, fixes at 35000 and 35000 ft, destination 150 ft
                        // gives "320;35000;35000;150".
                        Data.FltPln_FixGrndHt = string.Join(";", allFixGrndHt);
                        Data.FltPln_FixAlt = string.Join(";", allFixAlt);
                        // -------------------------------------------------

                        //=================================================================================//


                        // Departure runway node
                        XElement depRunway = doc.XPathSelectElement($"//runway[identifier='{Data.FltPln_DepRwy.Trim()}']");
                        // The XPath takes the first runway element anywhere in the document whose
                        // identifier equals the trimmed plan runway. When none matches, all the
                        // defaults above are kept, including the landing speed and flaps.
                        if (depRunway != null)
                        {
                            // The landing values come from the dry-distance landing block, and
                            // they are read only when the departure runway node was found.
                            Data.Perf_ArvVref = doc.XPathSelectElement("//landing/distance_dry/speeds_vref")?.Value.Trim() ?? string.Empty;
                            Data.Perf_ArvFlaps = doc.XPathSelectElement("//landing/distance_dry/flap_setting")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepV1 = depRunway.Element("speeds_v1")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepVR = depRunway.Element("speeds_vr")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepV2 = depRunway.Element("speeds_v2")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepThrust = depRunway.Element("thrust_setting")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepFlexTemp = depRunway.Element("flex_temperature")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepFlaps = depRunway.Element("flap_setting")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepPacks = depRunway.Element("bleed_setting")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepCleanSpd = depRunway.Element("speeds_other")?.Value.Trim() ?? string.Empty;
                            Data.Perf_DepAntiIce = depRunway.Element("anti_ice_setting")?.Value.Trim() ?? string.Empty;
                            // The bleed text becomes YES only when it starts with "ON"; an empty
                            // or missing value gives "NO".
                            Data.Perf_DepPacks = Data.Perf_DepPacks.StartsWith("ON") ? "YES" : "NO";
                            // Anti-ice becomes YES when the text starts with "ENG" or "WIN",
                            // otherwise "NO".
                            Data.Perf_DepAntiIce = Data.Perf_DepAntiIce.StartsWith("ENG") || Data.Perf_DepAntiIce.StartsWith("WIN") ? "YES" : "NO";
                        }


                        // Flight time calculation
                        Data.FltPln_FltTime = FlightPlan.CalculateTotalFlightTime(Data.FltPln_Dist, false, 25).ToString("F0");

                        // The flight time above uses no extra distance and 25 minutes of taxi,
                        // e.g. "450" gives "99". The arrival METAR then supplies wind, temperature
                        // and QNH; without it the zero defaults stay and no runway lookup runs.
                        if (!string.IsNullOrEmpty(Data.FltPln_ArvMetar))
                        {
                            // Simple whitespace split
                            string[] parts = Data.FltPln_ArvMetar.Split(
                                                 new char[] { ' ' },
                                                 StringSplitOptions.RemoveEmptyEntries);

                            // We’ll gather wind, temp, and altimeter if found
                            string windToken = string.Empty;
                            string tempToken = string.Empty;
                            string altimToken = string.Empty;

                            // Loop to find them in the right order
                            foreach (string p in parts)
                            {
                                // Wind typically has "KT" at the end and xxxxKT (6+ chars)
                                if (p.EndsWith("KT", StringComparison.OrdinalIgnoreCase) && !p.Contains("/"))
                                {
                                    // Takes the first token that ends in KT and has no slash, e.g.
                                    // "24012G20KT".
                                    windToken = p;
                                    break;
                                }
                            }

                            // find temp in "xx/xx" style
                            int tempIndex = -1;
                            for (int i = 0; i < parts.Length; i++)
                            {
                                // Takes the first token with a slash that is at most seven
                                // characters long and is not a visibility in statute miles
                                // ("1/2SM"), e.g. "18/12" or "M05/M08".
                                if (parts[i].Contains("/") && parts[i].Length <= 7 && !parts[i].EndsWith("SM"))
                                {
                                    // e.g. "18/12" or "M05/M08"
                                    tempToken = parts[i];
                                    tempIndex = i;
                                    break;
                                }
                            }

                            // Now find altimeter in the token right after temp
                            if (tempIndex != -1 && tempIndex < parts.Length - 1)
                            {
                                // The altimeter must directly follow the temperature token and
                                // must be a letter plus four digits, e.g. "Q1012" or "A2992".
                                string possibleAlt = parts[tempIndex + 1];
                                // e.g. "A2995" or "Q1012"
                                if ((possibleAlt.StartsWith("A", StringComparison.OrdinalIgnoreCase) ||
                                     possibleAlt.StartsWith("Q", StringComparison.OrdinalIgnoreCase)))
                                {
                                    // Keep it only if it’s 4 chars + prefix, e.g. "2993" => “A2993”
                                    if (possibleAlt.Length == 5)
                                        altimToken = possibleAlt;
                                }
                            }

                            // Now parse wind: "24012KT" => hdg=240, speed=12
                            if (!string.IsNullOrEmpty(windToken) && windToken.Length >= 7)
                            {
                                // Fixed positions: "24012G20KT" gives heading "240" and speed
                                // "12"; "VRB03KT" gives heading "VRB" and speed "03". Tokens
                                // shorter than seven characters leave both values empty.
                                Data.Perf_ArvWindHdg = windToken.Substring(0, 3);
                                Data.Perf_ArvWindSpd = windToken.Substring(3, 2);
                            }
                            else
                            {
                                Data.Perf_ArvWindHdg = string.Empty;
                                Data.Perf_ArvWindSpd = string.Empty;
                            }

                            // Parse temp: "18/12" => tempC=18
                            if (!string.IsNullOrEmpty(tempToken))
                            {
                                // The part before the slash is the temperature; "M05/M08" gives
                                // "M05".
                                int slashPos = tempToken.IndexOf('/');
                                string tempC = slashPos > 0
                                    ? tempToken.Substring(0, slashPos) // e.g. "M05" or "18"
                                    : tempToken;

                                // handle "M05" => "-05"
                                if (!string.IsNullOrEmpty(tempC))
                                {
                                    if (tempC[0] == 'M' || tempC[0] == 'm')
                                    {
                                        // METAR marks negative values with M, so "M05" becomes
                                        // "-05".
                                        tempC = "-" + tempC.Substring(1); // e.g. M05 => -05
                                    }
                                    // else remains positive or zero
                                }
                                Data.Perf_ArvTemps = tempC; // e.g. "18" or "-05" or "08"
                            }
                            else
                            {
                                Data.Perf_ArvTemps = string.Empty;
                            }

                            // Parse altimeter: "A2993" => "2993"
                            if (!string.IsNullOrEmpty(altimToken))
                            {
                                // Drop the leading "A" or "Q"
                                Data.Perf_ArvQnh = altimToken.Substring(1);
                            }
                            else
                            {
                                // No altimeter token leaves QNH empty. Otherwise the value is
                                // stored without its prefix and without unit conversion, so
                                // "A2992" gives "2992" and "Q1012" gives "1012".
                                Data.Perf_ArvQnh = string.Empty;
                            }
                            // Now get runway info for departure and arrival

                            if (!string.IsNullOrEmpty(Data.Fltpln_DepIcoa) &&
                    !string.IsNullOrEmpty(Data.FltPln_DepRwy))
                            {
                                // This runs after both ATIS texts are set, because GetRunwayData
                                // reads them to set the runway condition.
                                GetRunwayData(Data.Fltpln_DepIcoa, Data.FltPln_DepRwy, 0);
                            }

                            if (!string.IsNullOrEmpty(Data.FltPln_ArvIcoa) &&
                                !string.IsNullOrEmpty(Data.FltPln_ArvRwy))
                            {
                                GetRunwayData(Data.FltPln_ArvIcoa, Data.FltPln_ArvRwy, 1);
                            }
                        }
                        // The log dump runs only after every step above succeeded.
                        WriteAllDataToFlightPlanLog(url);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged; Data keeps whatever values were written before the
                    // exception.
                    CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// Gate text per side, one "a;b;c;d;e" line per gate, written by SetStoredGateData and read
        /// by LoadArvGates.
        /// </summary>
        public static class StoredGateData
        {
            public static string DepGates { get; set; }
            public static string ArvGates { get; set; }
            public static void ResetAll()
            {
                DepGates = null;
                ArvGates = null;
            }
        }
        /// <summary>
        /// Values returned by GetRunwayData. Width is filled from the CSV but is not copied into
        /// StoredRunwayData.
        /// </summary>
        public class RunwayData
        {
            public static string Runway { get; set; }
            public string Heading { get; set; }
            public string Lat { get; set; }
            public string Lon { get; set; }
            public string Width { get; set; }
            public string Length { get; set; }
            public string Alt { get; set; }
            public string ILSfreq { get; set; }
            /// <summary>
            /// The reciprocal end in display form, e.g. "22R" for runway "04L"; empty when the
            /// number part cannot be parsed.
            /// </summary>
            public string OppositeRunwayDesignator { get; set; }
        }
        /// <summary>
        /// This class calculates the distance between two ICAO lat/lon coordinates in NM and updates the Data properties.
        /// </summary>
        public static class FlightDataCalculator
        {
            /// <summary>
            /// Mean Earth radius for the great-circle distance; the result is then converted with
            /// the km to NM factor.
            /// </summary>
            private const double EarthRadiusKm = 6371.0; // Mean Earth radius in kilometers
            private const double KmToNm = 0.539957;      // Conversion factor from km to nautical miles

            /// <summary>
            /// Updates the departure/arrival ICAO, ground altitudes, fix altitudes, lat/lon, distance, flight time and transition altitudes in Data.
            /// </summary>
            public static void CalculateFlightData(string icao1, string icao2, string plnAlt, string pax)
            {
                // All log output captured in logSb:
                var logSb = new StringBuilder();
                // All messages are collected in logSb and written to the flight plan log once, at
                // the end or just before a throw.
                logSb.AppendLine($"--- CalculateFlightData called: {DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC");
                logSb.AppendLine($"Parameters: departure={icao1}, arrival={icao2}, planAlt={plnAlt}, pax={pax}");

                // Read airport data from runways.csv.
                string navFolderLocation = Utility.navDataFolder;
                string runwaysFile = Path.Combine(navFolderLocation, "runways.csv");
                logSb.AppendLine("Reading runway data from: " + runwaysFile);

                string depGrndAlt = "";
                string arvGrndAlt = "";
                string depFixedAlt = "";
                string arvFixedAlt = "";
                string depLatLon = "";
                string arvLatLon = "";
                string arvLat = "";
                string arvLon = "";

                bool depFound = false;
                bool arvFound = false;

                try
                {
                    // Reads the whole file and uses the first row found for each ICAO, so any
                    // runway row of the airport supplies its position and elevation.
                    foreach (string line in File.ReadAllLines(runwaysFile))
                    {
                        if (string.IsNullOrWhiteSpace(line))
                            continue;

                        // Splits on commas or tabs and drops empty pieces; field 4 is used as the
                        // airport elevation.
                        string[] parts = line.Split(new[] { ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length < 5)
                            continue;

                        string rowIcao = parts[0].Trim();

                        // Departure ICAO
                        if (!depFound && rowIcao.Equals(icao1, StringComparison.OrdinalIgnoreCase))
                        {
                            // Invariant culture keeps "40.6" readable whatever the system's
                            // decimal separator is; a row that does not parse is logged and the
                            // next row of that airport is tried.
                            if (double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out double lat) &&
                                double.TryParse(parts[3], NumberStyles.Any, CultureInfo.InvariantCulture, out double lon))
                            {
                                depGrndAlt = parts[4] + ";" + parts[4] + ";";//Reason is that the first Fix in the pln is also the starting pos in the ACARS WB window.
                                                                             //Therefore we also need the actual airport altitude for this fixed pos, therefore we add a extra "depGrndAlt".
                                                                             //So in the array it looks like this, GroundAlt=320;320; and FixedAlt=320;18000;
                                depFixedAlt = parts[4] + ";" + plnAlt;
                                depLatLon = parts[2] + "_" + parts[3];
                                depFound = true;

                                logSb.AppendLine($"Found departure ICAO {icao1}: lat={lat}, lon={lon}, groundAlt={parts[4]}");
                            }
                            else
                            {
                                logSb.AppendLine($"Failed parsing lat/lon for departure ICAO {icao1}: {parts[2]}/{parts[3]}");
                            }
                        }

                        // Arrival ICAO
                        if (!arvFound && rowIcao.Equals(icao2, StringComparison.OrdinalIgnoreCase))
                        {
                            if (double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out double lat) &&
                                double.TryParse(parts[3], NumberStyles.Any, CultureInfo.InvariantCulture, out double lon))
                            {
                                arvGrndAlt = parts[4];
                                arvFixedAlt = parts[4];
                                arvLatLon = parts[2] + "_" + parts[3];
                                arvLat = parts[2];
                                arvLon = parts[3];
                                arvFound = true;

                                logSb.AppendLine($"Found arrival ICAO {icao2}: lat={lat}, lon={lon}, groundAlt={parts[4]}");
                            }
                            else
                            {
                                logSb.AppendLine($"Failed parsing lat/lon for arrival ICAO {icao2}: {parts[2]}/{parts[3]}");
                            }
                        }

                        // The scan stops once both airports are found. When both codes are the
                        // same, one row satisfies both checks.
                        if (depFound && arvFound)
                        {
                            logSb.AppendLine("Both departure and arrival ICAOs found in runways.csv; exiting CSV loop.");
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    logSb.AppendLine("Error reading or parsing runways.csv: " + ex.Message);
                    CurrentFsfoLog.FLIGHTPLAN += logSb.ToString();
                    // A read or parse error is logged and rethrown, so the caller gets the
                    // exception and Data is left unchanged.
                    throw;
                }

                // A missing airport raises a plain Exception after logging, before any Data
                // property is written.
                if (!depFound || !arvFound)
                {
                    string errMsg = "One or both ICAO codes were not found in runways.csv.";
                    logSb.AppendLine(errMsg);
                    CurrentFsfoLog.FLIGHTPLAN += logSb.ToString();
                    throw new Exception(errMsg);
                }

                // Build combined strings
                string plnGrndAlt = depGrndAlt + ";" + arvGrndAlt;
                // Example: departure 320 ft, plan altitude 35000 and arrival 150 ft give
                // "320;35000;150".
                string fuelAdjWeightAlt = depFixedAlt + ";" + arvFixedAlt;
                string plnLatLon = depLatLon + ";" + arvLatLon;

                // ---- Log final combined strings ----
                logSb.AppendLine($"Combined groundAlt = {plnGrndAlt}");
                logSb.AppendLine($"Combined fixedAlt  = {fuelAdjWeightAlt}");
                logSb.AppendLine($"Combined latLon    = {plnLatLon}");

                // ---- Compute distance ----
                double distKm = Haversine(
                    double.Parse(depLatLon.Split('_')[0], CultureInfo.InvariantCulture),
                    double.Parse(depLatLon.Split('_')[1], CultureInfo.InvariantCulture),
                    double.Parse(arvLatLon.Split('_')[0], CultureInfo.InvariantCulture),
                    double.Parse(arvLatLon.Split('_')[1], CultureInfo.InvariantCulture)
                );
                // Example: 1000 km times 0.539957 is 539.957 NM, stored as "540".
                double distNm = distKm * KmToNm;
                logSb.AppendLine($"Distance computed: {distKm:F2} km = {distNm:F2} NM");

                // ---- Update Data properties ----
                Data.Fltpln_DepIcoa = icao1;
                Data.FltPln_ArvIcoa = icao2;
                Data.FltPln_Altitude = plnAlt;
                Data.FltPln_FixGrndHt = plnGrndAlt;
                Data.FltPln_ArvGroundAlt = arvGrndAlt;
                Data.FltPln_FixAlt = fuelAdjWeightAlt;
                Data.FltPln_LatLon = plnLatLon;
                Data.FltPln_ArvLat = arvLat;
                Data.FltPln_ArvLon = arvLon;
                Data.FltPln_Pax = pax;
                Data.FltPln_Dist = distNm.ToString("F0");
                // Here the 15% extra distance is added: 540 NM becomes 621 NM at 500 knots, or
                // 74.52 minutes, plus 25 + 10 + 10, giving "120".
                Data.FltPln_FltTime = FlightPlan.CalculateTotalFlightTime(Data.FltPln_Dist, true, 25).ToString("F0");

                // Log the final Data property values
                logSb.AppendLine("Updated Data.Fltpln_DepIcoa   = " + Data.Fltpln_DepIcoa);
                logSb.AppendLine("Updated Data.FltPln_ArvIcoa   = " + Data.FltPln_ArvIcoa);
                logSb.AppendLine("Updated Data.FltPln_Altitude  = " + Data.FltPln_Altitude);
                logSb.AppendLine("Updated Data.FltPln_Dist      = " + Data.FltPln_Dist);
                logSb.AppendLine("Updated Data.FltPln_FltTime   = " + Data.FltPln_FltTime);

                // ---- Transition Altitudes from transAlt.cfg ----
                bool found1 = false, found2 = false;
                // transAlt.cfg holds lines such as "KJFK=18000"; the key and value are trimmed,
                // and the first line for each airport is used.
                string transAltFile = Path.Combine(navFolderLocation, "transAlt.cfg");
                logSb.AppendLine("Reading transition altitudes from: " + transAltFile);

                try
                {
                    foreach (string line in File.ReadAllLines(transAltFile))
                    {
                        if (string.IsNullOrWhiteSpace(line))
                            continue;

                        string[] parts = line.Split('=');
                        if (parts.Length < 2)
                            continue;

                        string key = parts[0].Trim();
                        string value = parts[1].Trim();

                        // The else-if checks a line against the arrival code only when it did not
                        // match the departure code.
                        if (key.Equals(icao1, StringComparison.OrdinalIgnoreCase))
                        {
                            Data.FltPln_DepTransAlt = value;
                            found1 = true;
                            logSb.AppendLine($"Found departure transAlt: {icao1} = {value}");
                        }
                        else if (key.Equals(icao2, StringComparison.OrdinalIgnoreCase))
                        {
                            Data.FltPln_ArvTransAlt = value;
                            found2 = true;
                            logSb.AppendLine($"Found arrival transAlt:   {icao2} = {value}");
                        }

                        // Stops reading once both airports have a value.
                        if (found1 && found2)
                            break;
                    }
                }
                catch (Exception exTrans)
                {
                    // A missing or unreadable file is only logged, and the 18000 defaults below
                    // apply.
                    logSb.AppendLine("Error reading transAlt.cfg: " + exTrans.Message);
                    // not rethrowing, so we can still continue using defaults
                }

                // If we didn’t find the transition altitudes, set defaults
                if (!found1)
                {
                    // Set explicitly because Data may still hold the previous plan's value.
                    Data.FltPln_DepTransAlt = "18000";
                    logSb.AppendLine("Departure transAlt not found; using default = 18000");
                }
                if (!found2)
                {
                    Data.FltPln_ArvTransAlt = "18000";
                    logSb.AppendLine("Arrival transAlt not found; using default = 18000");
                }
                // End of transition altitude logic

                // Store gate info for departure and arrival
                logSb.AppendLine("Setting gate data for departure and arrival.");
                // Gate text for both airports is rebuilt, so the arrival combo box can be filled
                // afterwards.
                FlightPlan.SetStoredGateData(icao1, 0);
                FlightPlan.SetStoredGateData(icao2, 1);

                // -----------------------------------------------------
                // At the very end, dump all Data properties to CurrentFsfoLog.FLIGHTPLAN
                logSb.AppendLine("--- Final Data property values: ---");
                // The full snapshot, including long texts, is appended before the single write to
                // the log.
                logSb.AppendLine(FlightPlan.GetDataSnapshot());

                // Now flush everything to CurrentFsfoLog.FLIGHTPLAN once:
                CurrentFsfoLog.FLIGHTPLAN += logSb.ToString();
            }

            /// <summary>
            /// Haversine great-circle distance in km: the squared half-chord a from the latitude
            /// and longitude differences gives the central angle c = 2·asin(√a), scaled by the
            /// Earth radius.
            /// </summary>
            private static double Haversine(double lat1, double lon1, double lat2, double lon2)
            {
                double dLat = DegreesToRadians(lat2 - lat1);
                double dLon = DegreesToRadians(lon2 - lon1);
                double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(DegreesToRadians(lat1)) * Math.Cos(DegreesToRadians(lat2)) * Math.Pow(Math.Sin(dLon / 2), 2);
                double c = 2 * Math.Asin(Math.Sqrt(a));
                return EarthRadiusKm * c;
            }

            /// <summary>
            /// Converts degrees to radians for the trigonometric functions, e.g. 180 gives π.
            /// </summary>
            private static double DegreesToRadians(double degrees)
            {
                return degrees * (Math.PI / 180.0);
            }
        }
        // Helper to create a configured HttpClient
        private static HttpClient CreateHttpClient()
        {
            // The 6 second timeout makes a slow VATSIM data request fail quickly into the catch of
            // GetAllVatsimInfoAsync instead of hanging.
            var client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(6)
            };
            // A simple UA; some public endpoints like to see one.
            client.DefaultRequestHeaders.UserAgent.ParseAdd("FSFO/6 (+https://fsfo-app.example)");
            return client;
        }

        /// <summary>
        /// Downloads VATSIM weather for a given ICAO code.
        /// Returns the report or an error message.
        /// </summary>
        public static async Task<string> GetAllVatsimWxAsync(string icao)
        {
            // A blank code shows an info box and returns an error string without any request.
            if (string.IsNullOrWhiteSpace(icao))
            {
                Utility.InfoMessage("Please enter a valid ICAO code", "FSFO Info");
                return "ERROR DOWNLOADING WX: missing ICAO";
            }

            try
            {
                // The code is trimmed and upper-cased before it goes into the query.
                var url = $"https://metar.vatsim.net/metar.php?id={icao.Trim().ToUpperInvariant()}";

                var downloader = new Utility.Downloader();
                var result = await downloader.DownloadContentAsync(url).ConfigureAwait(false);

                // An empty or whitespace response is reported as "WEATHER UNAVAILABLE" rather than
                // returned blank.
                return string.IsNullOrWhiteSpace(result) ? "WEATHER UNAVAILABLE" : result;
            }
            catch (Exception ex)
            {
                // Errors come back as text, so callers always get a string to show and this method
                // does not throw for download failures.
                return $"Error fetching VATSIM data: {ex.Message}";
            }
        }

        /// <summary>
        /// Returns total controllers/pilots and lists controllers at the given ICAO/FIR.
        /// </summary>
        public static async Task<string> GetAllVatsimInfoAsync(string icao, bool totals)
        {
            // The report is built up in one buffer, and an error message is appended after any
            // lines already written.
            var sb = new StringBuilder();

            try
            {
                // 1) Download the JSON
                var json = await _httpClient
                    .GetStringAsync("https://data.vatsim.net/v3/vatsim-data.json")
                    .ConfigureAwait(false);

                // 2) Parse into JObject
                JObject root = JObject.Parse(json);
                // A missing or non-array "controllers" or "pilots" value becomes an empty array,
                // so the counts show 0 instead of throwing.
                JArray controllers = root["controllers"] as JArray ?? new JArray();
                JArray pilots = root["pilots"] as JArray ?? new JArray();
                // With totals set, network counts and simulator AI traffic come before the
                // controller list.
                if (totals == true)
                {
                    // Processes the FSUIPC offsets in the "TFC" group so the AI traffic values
                    // read below are current; this needs an open FSUIPC connection, and failures
                    // land in the catch.
                    FSUIPCConnection.Process("TFC");
                    // 3) Build the summary
                    sb.AppendLine("VATSIM – NETWORK STATUS");
                    sb.AppendLine($"Total controllers online: {controllers.Count}");
                    sb.AppendLine($"Total pilots online: {pilots.Count}");
                    sb.AppendLine();

                    sb.AppendLine("MSFS – AI TRAFFIC");
                    sb.AppendLine($"Air Traffic   : {MainWindow.aiTrafficAir.Value}");
                    sb.AppendLine($"Ground Traffic: {MainWindow.aiTrafficGround.Value}");
                    sb.AppendLine();
                }
                // 3) List controllers at this ICAO/FIR
                sb.AppendLine($"Controllers at {icao}:");

                // Determine airport-prefix variant (e.g. "KJFK" → prefix "JFK")
                string prefix = icao.Length >= 3
                    ? icao.Substring(icao.Length - 3)
                    : icao;

                // A callsign matches when the part before the first underscore equals the ICAO or
                // its last three letters, e.g. for "KJFK" both "KJFK_TWR" and "JFK_APP" match.
                foreach (var c in controllers)
                {
                    string callsign = c["callsign"]?.ToString() ?? string.Empty;
                    string freq = c["frequency"]?.ToString() ?? string.Empty;

                    // split into pieces
                    var parts = callsign.Split('_');
                    // The role is the last underscore part, so "KJFK_1_TWR" counts as TWR.
                    string suffix = parts.Length > 0 ? parts[parts.Length - 1] : string.Empty;

                    // match exact or prefix variant
                    if (parts.Length == 0)
                        continue;
                    // Only the text before the first underscore is compared, so "KJFKX_TWR" does
                    // not match "KJFK".
                    var head = parts[0];

                    // If head is neither the exact ICAO nor the prefix variant, skip it.
                    if (!head.Equals(icao, StringComparison.OrdinalIgnoreCase) 
                     && !head.Equals(prefix, StringComparison.OrdinalIgnoreCase))
                        continue;

                    // only show the main roles
                    if (suffix != "CTR" && suffix != "APP" && suffix != "DEL" && suffix != "TWR" && suffix != "GND")
                        continue;

                    // Controllers are listed in the order of the feed, e.g. "  KJFK_TWR on 119.100
                    // MHz".
                    sb.AppendLine($"  {callsign} on {freq} MHz");
                }
            }
            catch (Exception ex)
            {
                // If the download or the JSON parse fails, the message is added to whatever was
                // already written.
                sb.AppendLine("Error fetching VATSIM data: " + ex.Message);
            }

            // An airport with no matching controllers returns just the heading line, plus the
            // totals block if requested.
            return sb.ToString();
        }


        /// <summary>
        /// Looks up runway info for an ICAO.
        /// Reads runways.csv from the nav data folder.
        /// Returns status/resulting text.
        /// </summary>
        public static string GetAirportInfo(string icao)
        {
            // 1) Check that the file exists
            if (!File.Exists(_runwaysCsvPath))
                return $"Error: runways.csv not found at '{_runwaysCsvPath}'";

            // 2) Read all lines
            string[] allLines = File.ReadAllLines(_runwaysCsvPath);
            // An empty file returns a message instead of failing on the header check.
            if (allLines.Length == 0)
                return "runways.csv is empty.";

            // 3) Determine whether the first line is a header (skip if it starts with "ICAO")
            int headerOffset = 0;
            // A first line that starts with "ICAO" is treated as a header and skipped.
            if (allLines[0].Trim().StartsWith("ICAO", StringComparison.OrdinalIgnoreCase))
            {
                headerOffset = 1;
            }

            // 4) Split all lines into [ICAO, runway#, lat, lon, alt, hdg, length, ILS, width, magvar, ...]
            //    and keep only those that match the requested ICAO.
            var matches = allLines
                .Skip(headerOffset)
                .Select(line => line.Split(','))
                .Where(fields => fields.Length >= 13
                                 && fields[0].Trim().Equals(icao, StringComparison.OrdinalIgnoreCase))
                .ToList();

            // Rows need at least 13 comma fields, and only field 0 is trimmed before it is
            // compared with the ICAO.
            if (matches.Count == 0)
                return "No runway data found for ICAO: " + icao;

            // 5) Build output for each runway
            var sb = new StringBuilder();
            sb.AppendLine($"Airport: {icao}");
            sb.AppendLine(new string('=', 25));

            foreach (var row in matches)
            {
                string rawNumber = row[1].Trim();
                string altitude = row[4].Trim();
                string rawMag = row[5].Trim();

                // Parse & truncate the heading
                int magHeading = 0;
                // Here the heading is truncated, not rounded: 273.6 shows as 273, while
                // GetRunwayData stores 274. A value that does not parse shows as 0.
                if (double.TryParse(rawMag, NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed))
                    magHeading = (int)System.Math.Truncate(parsed);

                string lengthFt = row[6].Trim();
                string ilsFreq = row[7].Trim();
                string widthFt = row[8].Trim();
                string magVariation = row[9].Trim();

                // Adjust runway designator for display
                string displayRunway = ParseRunwayDesignator(rawNumber);

                // -- Header for each runway --
                sb.AppendLine($"Runway {displayRunway}:");
                sb.AppendLine($"  - Magnetic Heading: {magHeading}");
                sb.AppendLine($"  - Length × Width: {lengthFt} ft × {widthFt} ft");
                sb.AppendLine($"  - Altitude: {altitude} ft");

                // ILS Frequency if nonzero
                if (double.TryParse(ilsFreq, NumberStyles.Any, CultureInfo.InvariantCulture, out double ilsVal) && ilsVal > 0)
                {
                    // Only a positive numeric frequency is shown; "0" or a non-numeric value
                    // prints "N/A".
                    sb.AppendLine($"  - ILS Frequency: {ilsVal} MHz");
                }
                else
                {
                    sb.AppendLine("  - ILS Frequency: N/A");
                }

                // Magnetic Variation
                sb.AppendLine($"  - Magnetic Variation: {magVariation}°");

                sb.AppendLine(new string('-', 32));
            }

            // TrimEnd removes the newline after the last separator line.
            return sb.ToString().TrimEnd();
        }
        /// <summary>
        /// Adjusts the raw runway designator from the CSV:
        /// - If the last character is '1', replace it with 'L'
        /// - If the last character is '2', replace it with 'R'
        /// - If the last character is '3', replace it with 'C'
        /// - Otherwise, drop the last character; a trailing '0' gives a two-digit number
        /// Then pad single-digit runways, e.g. "3R" → "03R".
        /// </summary>
        private static string ParseRunwayDesignator(string raw)
        {
            // Values shorter than two characters have no suffix digit to decode and are returned
            // as they are.
            if (string.IsNullOrEmpty(raw) || raw.Length < 2)
                return raw;  // Nothing fancy to parse

            string result;

            // The last char indicates L/R/C if it's 1/2/3
            string lastChar = raw.Substring(raw.Length - 1);
            // Everything except the final char is the numeric part
            string numPart = raw.Substring(0, raw.Length - 1);

            if (lastChar == "1") // convert trailing '1' to 'L'
            {
                result = numPart + "L";
            }
            else if (lastChar == "2") // convert trailing '2' to 'R'
            {
                result = numPart + "R";
            }
            else if (lastChar == "3") // convert trailing '3' to 'C'
            {
                result = numPart + "C";
            }
            else
            {
                // If the last char is 0 or some other letter/number,
                // keep only the numeric portion
                result = numPart;
            }

            // If the raw value ended in 1/2/3 but the numeric part was single-digit,
            // we want a leading zero. E.g. raw = "31" → "3L" → "03L"
            if ((lastChar == "1" || lastChar == "2" || lastChar == "3") && result.Length == 2)
            {
                // Example: "31" gives "3L" and then "03L"; "183" gives "18C", which is already
                // three characters long.
                result = "0" + result;
            }

            // A trailing "0" gives the number padded to two digits, e.g. "40" → "04"
            if (lastChar == "0" && int.TryParse(numPart, out int maybeVal))
            {
                // A trailing zero always gives a two-digit number: "40" gives "04", and "270"
                // stays "27".
                result = maybeVal.ToString("D2");
            }

            return result;
        }
    }
}
