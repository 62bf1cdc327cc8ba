/*
 * Loads runway thresholds from a CSV into per-airport records, pairs each end with its reciprocal
 * (building a mirror end when the file has none) and files each pair in a quarter-degree
 * latitude/longitude grid. The ground and air ticks read the aircraft state and pick an active
 * airport, either the ICAO set explicitly or the airport of the nearest indexed pair within 15 NM.
 * They then run edge-triggered checks that play sound files and spell out the runway ID. All
 * geometry is done in a flat plane in feet centred on the airport reference point. Static fields
 * hold rising-edge flags, 7 s cooldowns per event and arm windows: a ground approach call arms the
 * flaps check, and an air approach call arms the unstable-approach and long-landing checks.
 * LoadNavData must succeed before either tick or SetActiveAirportIcao does anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Every member is static, so all ticks read and rewrite one shared set of fields; there is no
    /// locking around them.
    /// </summary>
    internal static class RAAS
    {
        /// <summary>
        /// Keyed case-insensitively by ICAO and filled only while LoadNavData runs; later rows with
        /// the same ICAO are appended to the existing entry.
        /// </summary>
        private static readonly Dictionary<string, AirportData> _airports =
     new Dictionary<string, AirportData>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// _activeIcao and _activeAirport always change together; an empty or null pair means no
        /// selection, which lets EnsureActiveAirport choose one by proximity.
        /// </summary>
        private static string _activeIcao = "";
        private static AirportData _activeAirport;
        /// <summary>
        /// Gates every public entry point; it is true only after a load completes without an
        /// exception.
        /// </summary>
        private static bool _navLoaded;

        /// <summary>
        /// Maps the grid cell (floor(lat/0.25), floor(lon/0.25)) to the pairs whose midpoint lies
        /// in that cell, each tagged with its airport's ICAO.
        /// </summary>
        private static readonly Dictionary<(int, int), List<(string Icao, RunwayPair Pair)>> _grid =
    new Dictionary<(int, int), List<(string, RunwayPair)>>();

        /// <summary>
        /// 0.25° of latitude is 15 NM at 60 NM per degree; a cell's east-west size shrinks with the
        /// cosine of latitude.
        /// </summary>
        private const double CellDeg = 0.25; // ~15 NM bins

        /// <summary>
        /// Set once the on-runway call plays and cleared only when the aircraft is off every
        /// runway, so each runway entry is announced once.
        /// </summary>
        private static bool _onRunwayAnnounced;

        /// <summary>
        /// Last-fired times, one per event type, checked by Cool against EventCooldownMs; the
        /// MinValue start lets the first event of each type pass at once.
        /// </summary>
        private static DateTime _lastApproachUtc = DateTime.MinValue;
        private static DateTime _lastOnRunwayUtc = DateTime.MinValue;
        private static DateTime _lastTaxiwayUtc = DateTime.MinValue;
        private static DateTime _lastShortUtc = DateTime.MinValue;
        private static DateTime _lastFlapsUtc = DateTime.MinValue;

        /// <summary>
        /// Two-digit number of the last ground approach call, so 18L and then 18R within 12 s give
        /// only one call, because the side letter is not part of this check.
        /// </summary>
        private static string _lastApproachNum2 = "";
        private static DateTime _lastApproachNum2Utc = DateTime.MinValue;

        private static bool _prevOnAnyRunway;
        /// <summary>
        /// True when last tick had a ground approach candidate; the call plays only on a
        /// false-to-true change.
        /// </summary>
        private static bool _prevApproachInZone;

        /// <summary>
        /// Arm windows opened by a ground approach call (now + 12 s and now + 60 s); the flaps
        /// warning can fire only before the takeoff-config window ends.
        /// </summary>
        private static DateTime _armOnRunwayUntilUtc = DateTime.MinValue;
        private static DateTime _armTakeoffConfigUntilUtc = DateTime.MinValue;

        /// <summary>
        /// Largest allowed angle between the aircraft's magnetic heading and either end's magnetic
        /// heading for an on-runway match.
        /// </summary>
        private const double OnRunwayAlignTolDeg = 20.0;
        private const bool DBG_ONRUNWAY = true;
        private const int DBG_TOP_N = 5;
        /// <summary>
        /// Sound file names passed to SoundPlayer.PlaySystemSound; runway digits and letters use
        /// files named after the character.
        /// </summary>
        private const string WAV_APPROACH = "Approaching_Runway.wav";
        private const string WAV_ON_RUNWAY = "On_Runway.wav";
        private const string WAV_ON_TAXIWAY = "On_Taxiway.wav";
        private const string WAV_SHORT = "Short_Runway.wav";
        private const string WAV_FLAPS = "Flaps_Not_Deployed.wav";
        /// <summary>
        /// EventCooldownMs is the minimum gap between repeats of one event type;
        /// SameNumberCooldownMs adds a hold on ground approach calls for the same runway number.
        /// </summary>
        private const int EventCooldownMs = 7000;
        private const int SameNumberCooldownMs = 12000;
        /// <summary>
        /// Added to half the pair width to form the lateral on-runway gate: a 150 ft runway gives
        /// 75 + 25 = 100 ft unless the user gate is larger.
        /// </summary>
        private const double CenterlineBufferFt = 25.0;

        /// <summary>
        /// Runway chosen by the last air approach call, which LongLanding_AirAsync measures
        /// against; it is replaced only by the next air approach call.
        /// </summary>
        private static RunwayPair _landingPair = null;
        private static RunwayEnd _landingEnd = null;

        /// <summary>
        /// Cooldown and edge state for air approach calls, kept apart from the ground approach
        /// state.
        /// </summary>
        private static DateTime _lastApproachAirUtc = DateTime.MinValue;
        private static bool _prevAirApproachInZone;

        private static DateTime _lastUnstableUtc = DateTime.MinValue;
        private static DateTime _lastLongUtc = DateTime.MinValue;

        /// <summary>
        /// Set to 240 s and 120 s after an air approach call; the long-landing window is reset to
        /// MinValue after one warning.
        /// </summary>
        private static DateTime _armLandingUntilUtc = DateTime.MinValue;   // long landing arm
        private static DateTime _armUnstableUntilUtc = DateTime.MinValue;  // unstable arm

        private const string WAV_UNSTABLE = "Unstable_Approach.wav";
        private const string WAV_LONG = "Long_Landing.wav";
        /// <summary>
        /// Air approach gates: heading within 20° of the threshold's magnetic heading, and radar
        /// altitude between 300 and 750 ft inclusive.
        /// </summary>
        private const double AirAlignTolDeg = 20.0;
        private const double AirMaxDistNm = 3.0;
        private const double AirApproachAglHighFt = 750.0;
        private const double AirApproachAglLowFt = 300.0;

        /// <summary>
        /// Math.Floor instead of an int cast keeps negative coordinates binning correctly; for
        /// example lat 47.3, lon -122.3 gives 189.2 → 189 and -489.2 → -490.
        /// </summary>
        private static (int cz, int cx) CellOf(double lat, double lon)
        {
            var cz = (int)Math.Floor(lat / CellDeg);
            var cx = (int)Math.Floor(lon / CellDeg);
            return (cz, cx);
        }

        /// <summary>
        /// Rebuilds all state from scratch: it clears airports, grid and selection, reads the CSV,
        /// pairs each airport's ends and then indexes the pairs. Any exception is logged and leaves
        /// _navLoaded false, so both ticks and SetActiveAirportIcao return early; data loaded
        /// before the exception may remain in the dictionaries.
        /// </summary>
        public static void LoadNavData()
        {
            try
            {
                _airports.Clear();
                _grid.Clear();

                // The selection is cleared because it would otherwise still point at an airport
                // object from the discarded data.
                _activeAirport = null;
                _activeIcao = "";

                // ---- resolve runways.csv path
                string pRoot = Path.Combine(Utility.navDataFolder, "runways.csv");

                // Only runways.csv directly under Utility.navDataFolder is used; if it is absent
                // nothing is loaded and _navLoaded becomes false.
                string runwaysFile = File.Exists(pRoot) ? pRoot : null;
                if (runwaysFile == null)
                {
                    Log("ERROR: runways.csv not found (checked navDataFolder and RAAS subfolder).");
                    _navLoaded = false;
                    return;
                }

                // ---- load runway ends
                LoadRunwaysCsvInternal(runwaysFile);

                // ---- build pairs + spatial index
                foreach (var ap in _airports.Values)
                    BuildRunwayPairs(ap);

                // Indexing must follow pairing, because the grid stores pairs and bins them by
                // pair midpoint.
                BuildSpatialIndex();

                _navLoaded = true;

                Log($"Loaded runways.csv: airports={_airports.Count}, pairs={_airports.Values.Sum(a => a.Pairs.Count)} | {runwaysFile}");
            }
            catch (Exception ex)
            {
                _navLoaded = false;
                Log("LoadNavData ERROR: " + ex);
            }
        }

        /// <summary>
        /// Returns false before a load or for an unknown ICAO, leaving the current selection as it
        /// is. Blank input clears the selection and returns true, so the ticks fall back to picking
        /// the nearest airport.
        /// </summary>
        public static bool SetActiveAirportIcao(string icao)
        {
            if (!_navLoaded)
                return false;

            if (string.IsNullOrWhiteSpace(icao))
            {
                _activeIcao = "";
                _activeAirport = null;
                return true;
            }

            // Trimmed and upper-cased before the lookup; the dictionary is case-insensitive in any
            // case.
            icao = icao.Trim().ToUpperInvariant();
            if (_airports.TryGetValue(icao, out var ap))
            {
                // Stores the ICAO string held by the airport record rather than the caller's
                // string.
                _activeIcao = ap.Icao;
                _activeAirport = ap;
                return true;
            }

            return false;
        }

        // ---------------------------
        //  Load runways.csv
        //  Columns used:
        //  0 icao,1 rwyCode,2 lat,3 lon,4 thrElevFt,5 hdgMag,6 lengthFt,
        //  8 widthFt,9 magVar,10 refLat,11 refLon,12 thrOffsetFt
        // ---------------------------
        private static void LoadRunwaysCsvInternal(string path)
        {
            // Lines are streamed with no explicit header skip; a header row fails the integer
            // parse of the runway code and is dropped that way.
            var lines = File.ReadLines(path);

            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                // A plain comma split with no quote handling, so fields must not contain commas;
                // rows with fewer than 13 columns are skipped.
                string[] cols = line.Split(',');

                if (cols.Length < 13)
                    continue;

                string icao = (cols[0] ?? "").Trim().ToUpperInvariant();
                // Rows whose ICAO is shorter than three characters are skipped.
                if (icao.Length < 3) continue;

                int rwyCode;
                // Runway code and threshold latitude/longitude are required; the other numeric
                // columns are not checked, and TryParse leaves them at 0 when they fail to parse.
                if (!TryParseInt(cols[1], out rwyCode))
                    continue;

                double thrLat, thrLon;
                if (!TryParseDouble(cols[2], out thrLat)) continue;
                if (!TryParseDouble(cols[3], out thrLon)) continue;

                double thrElev;
                TryParseDouble(cols[4], out thrElev);

                double headingMag;
                TryParseDouble(cols[5], out headingMag);

                double lengthFt;
                TryParseDouble(cols[6], out lengthFt);

                double widthFt;
                TryParseDouble(cols[8], out widthFt);

                double magVar;
                TryParseDouble(cols[9], out magVar);

                double refLat;
                double refLon;

                TryParseDouble(cols[10], out refLat);  // airport ref lat
                TryParseDouble(cols[11], out refLon);  // airport ref lon

                double thrOffsetFt;
                TryParseDouble(cols[12], out thrOffsetFt);
                // A negative threshold offset becomes 0, and an offset longer than the runway is
                // also reset to 0.
                if (thrOffsetFt < 0) thrOffsetFt = 0;
                if (thrOffsetFt > lengthFt) thrOffsetFt = 0;

                // A row with zero or missing length is dropped; a missing width falls back to 150
                // ft.
                if (lengthFt <= 0) continue;
                if (widthFt <= 0) widthFt = 150.0;

                // For example, code 272 gives "27R" (number 27, side 'R') and code 90 gives "09"
                // with no side; numbers outside 1–36 give null and the row is dropped.
                string id = FormatRunwayId(rwyCode, out int number, out char side);
                if (string.IsNullOrWhiteSpace(id)) continue;

                // True heading is magnetic heading plus variation, normalised, so 355 + 10 = 365 →
                // 5.
                var end = new RunwayEnd
                {
                    Icao = icao,
                    Id = id,
                    Number = number,
                    Side = side,

                    ThrLat = thrLat,
                    ThrLon = thrLon,

                    ThrElevFt = thrElev,

                    HeadingMagDeg = headingMag,
                    MagVarDeg = magVar,
                    HeadingTrueDeg = NormDeg(headingMag + magVar), // <- from var

                    LengthFt = lengthFt,
                    WidthFt = widthFt,
                    ThrOffsetFt = thrOffsetFt
                };

                // An airport record is created on its first row, and all later rows for that ICAO
                // add ends to it.
                if (!_airports.TryGetValue(icao, out var ap))
                {
                    ap = new AirportData { Icao = icao };
                    _airports[icao] = ap;
                }

                ap.Ends.Add(end);

                // The reference point is set from the first row that finds the airport still at
                // (0,0). The row's airport reference is used when both coordinates are non-zero,
                // otherwise its threshold. This point becomes the origin of every flat-plane
                // projection for the airport.
                if (Math.Abs(ap.RefLat) < 0.0001 && Math.Abs(ap.RefLon) < 0.0001)
                {
                    // prefer airport-ref if valid
                    if (Math.Abs(refLat) > 1e-4 && Math.Abs(refLon) > 1e-4)
                    {
                        ap.RefLat = refLat;
                        ap.RefLon = refLon;
                    }
                    else
                    {
                        // fallback: use threshold
                        ap.RefLat = thrLat;
                        ap.RefLon = thrLon;
                    }
                }
            }
        }

        /// <summary>
        /// Turns each physical runway into one pair. For each end the reciprocal ID is computed,
        /// and a key made of both IDs in ordinal order stops the reciprocal from creating a second
        /// pair: 18L and 36R both give "18L|36R". If the reciprocal row exists, the first end with
        /// that ID is used; otherwise an end is built. Pairs are then sorted by EndA.Id so
        /// iteration order, and therefore tie-breaking in the candidate searches, is reproducible.
        /// </summary>
        private static void BuildRunwayPairs(AirportData ap)
        {
            ap.Pairs.Clear();

            // Build map of existing ends by ID
            var byId = ap.Ends
                .GroupBy(e => e.Id, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var e in ap.Ends)
            {
                // IDs from FormatRunwayId always begin with two digits, so the reciprocal ID is
                // always computable here.
                var opp = OppositeRunwayId(e.Id);
                var key = CanonKey(e.Id, opp);
                if (used.Contains(key))
                    continue;

                used.Add(key);

                RunwayEnd oppEnd;
                if (!string.IsNullOrEmpty(opp) && byId.TryGetValue(opp, out oppEnd))
                {
                    // ok
                }
                else
                {
                    // synthesize opposite end (mirror) if missing
                    var mid = OffsetLatLon(e.ThrLat, e.ThrLon, e.HeadingTrueDeg, e.LengthFt);

                    // Built end: the real threshold moved LengthFt along its true heading,
                    // headings turned by 180°, L and R swapped, number shifted by 18, elevation
                    // copied and ThrOffsetFt left at 0. A lone 8,000 ft runway 09 yields a 27 end
                    // about 8,000 ft east.
                    oppEnd = new RunwayEnd
                    {
                        Icao = e.Icao,
                        Id = opp,
                        Number = OppositeNumber(e.Number),
                        Side = OppositeSide(e.Side),
                        ThrLat = mid.lat, // approx (acceptable for RAAS zone use)
                        ThrLon = mid.lon, // approx
                        ThrElevFt = e.ThrElevFt,
                        HeadingMagDeg = NormDeg(e.HeadingMagDeg + 180.0),
                        MagVarDeg = e.MagVarDeg,
                        HeadingTrueDeg = NormDeg(e.HeadingTrueDeg + 180.0),
                        LengthFt = e.LengthFt,
                        WidthFt = e.WidthFt
                    };
                }

                // Pair length and width come from the end that opened the pair, so EndA is always
                // an end read from the file and only EndB can be a built one.
                ap.Pairs.Add(new RunwayPair
                {
                    EndA = e,
                    EndB = oppEnd,
                    LengthFt = e.LengthFt,
                    WidthFt = e.WidthFt
                });
            }

            // Keep deterministic order
            ap.Pairs.Sort((x, y) => string.Compare(x.EndA.Id, y.EndA.Id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Each pair is placed only in the cell of its midpoint, even if the runway crosses a cell
        /// edge; FindNearestPair scans the neighbouring cells around the aircraft's cell.
        /// </summary>
        private static void BuildSpatialIndex()
        {
            _grid.Clear();

            foreach (var ap in _airports.Values)
            {
                foreach (var pair in ap.Pairs)
                {
                    // Index by midpoint cell (good enough for landing zone check)
                    var mid = pair.Midpoint;
                    var cell = CellOf(mid.lat, mid.lon);

                    if (!_grid.TryGetValue(cell, out var list))
                    {
                        list = new List<(string, RunwayPair)>(8);
                        _grid[cell] = list;
                    }

                    list.Add((ap.Icao, pair));
                }
            }
        }

        /// <summary>
        /// These settings are strings parsed again on every read, so a change takes effect on the
        /// next tick; a value of 0 or less turns off the check that reads it.
        /// </summary>
        private static int ApprRwyFt =>
            Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Raas_ApprRwy);

        private static int OnTaxiSpd =>
            Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Raas_OnTaxiWay);

        private static int ShortRwyFt =>
            Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Raas_ShortRwy);

        private static int OnRwyFt =>
            Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Raas_OnRwy);


        // -------------------------------------------------
        // FSFO GND tick (adapted from SimToolkitPro)
        // Uses your FSFO variables.
        // -------------------------------------------------
        private static async Task ApproachingRunway_GndAsync(double acLat, double acLon, double acHdg, double ias)
        {
            // Looks at every threshold of the active airport, built ones included, that is within
            // the ApprRwyFt distance and no more than 90° off the nose. The closest one wins, and
            // alignment with the runway's true heading settles near-ties.
            double apprFt = ApprRwyFt;
            if (apprFt <= 0.0) return;

            RunwayEnd best = null;
            double bestDist = double.MaxValue;
            double bestAlign = double.MaxValue;

            void ConsiderEnd(RunwayEnd e)
            {
                // Distance and bearing from aircraft to threshold, both projected about the
                // airport reference so they share the plane used elsewhere.
                var db = DistBrgFt(_activeAirport.RefLat, _activeAirport.RefLon, acLat, acLon, e.ThrLat, e.ThrLon);

                double d = db.dist;

                if (d > apprFt) return;

                double b = db.brg;

                double hdgToThrDiff = AngleDiff(acHdg, b);

                // A threshold behind the aircraft is skipped: with heading 090 and bearing 200 the
                // difference is 110°.
                if (hdgToThrDiff > 90) return;

                // A candidate replaces the current best if it is more than 10 ft closer, or within
                // 10 ft and better aligned. For example, a best of 400 ft/30° loses to 405 ft/5°
                // on alignment and to 380 ft/80° on distance.
                double align = AngleDiff(acHdg, e.HeadingTrueDeg);

                // 10 ft hysteresis
                if (d < bestDist - 10 || (Math.Abs(d - bestDist) <= 10 && align < bestAlign))
                {
                    best = e;
                    bestDist = d;
                    bestAlign = align;
                }
            }

            foreach (var p in _activeAirport.Pairs)
            {
                ConsiderEnd(p.EndA);
                ConsiderEnd(p.EndB);
            }

            if (best != null)
            {
                // Formatted with two digits (4 → "04") so it matches the stored same-number key,
                // which leaves out the side letter.
                var num2 = best.Number.ToString("00", System.Globalization.CultureInfo.InvariantCulture);

                bool inNumCd =
                    string.Equals(num2, _lastApproachNum2, StringComparison.OrdinalIgnoreCase) &&
                    (DateTime.UtcNow - _lastApproachNum2Utc).TotalMilliseconds < SameNumberCooldownMs;

                // Rising edge only. The zone flag is set true even when a cooldown blocks the
                // call, so a blocked entry is not retried until the aircraft leaves the zone.
                bool rising = !_prevApproachInZone;

                if (rising && Cool(_lastApproachUtc) && !inNumCd)
                {
                    _lastApproachUtc = DateTime.UtcNow;

                    _lastApproachNum2 = num2;
                    _lastApproachNum2Utc = DateTime.UtcNow;

                    // The phrase and then the runway characters are each awaited, so they are
                    // issued in that order.
                    await SoundPlayer.PlaySystemSound(WAV_APPROACH, false);

                    // play digits/letters sequentially
                    await SpeakRunwayIdAsync(best.Id);

                    Log($"GND: APPROACHING RWY {_activeAirport.Icao} {best.Id} | dist={bestDist:F0}ft <= {apprFt:F0}ft hdgAlign={bestAlign:F1}");

                    // arm other stuff (same as SimToolkit)
                    _armOnRunwayUntilUtc = DateTime.UtcNow.AddSeconds(12);
                    // Opens the 60 s window in which runway entry can raise the flaps warning.
                    _armTakeoffConfigUntilUtc = DateTime.UtcNow.AddSeconds(60);
                }

                _prevApproachInZone = true;
            }
            else
            {
                _prevApproachInZone = false;
            }
        }

        // On Taxiway (GND only)
        private static async Task OnTaxiway_GndAsync(double ias)
        {
            // No edge detection: this fires on every tick where IAS is above the setting, limited
            // only by the 7 s cooldown. With a 25 kt limit and 30 kt IAS it repeats every 7 s.
            double taxiSpd = OnTaxiSpd;
            if (taxiSpd <= 0) return;

            if (ias > taxiSpd && Cool(_lastTaxiwayUtc))
            {
                _lastTaxiwayUtc = DateTime.UtcNow;

                await SoundPlayer.PlaySystemSound(WAV_ON_TAXIWAY, false);

                Log($"GND: ON TAXIWAY (overspeed) | IAS={ias:F0}kt > {taxiSpd:F0}kt");
            }
        }

        // ---------------------------
        // On Runway (GND only) - exact SimToolkit gating
        // - rising edge only
        // - cooldown 7000ms
        // - requires onAnyRunway
        // ---------------------------
        private static async Task OnRunway_GndAsync(bool onAnyRunway, double acLat, double acLon, double acHdgMag, double ias)
        {
            // Leaving every runway clears the one-shot flag, so the next runway entry can be
            // announced.
            if (!onAnyRunway)
            {
                _onRunwayAnnounced = false;
                _prevOnAnyRunway = false;
                return;
            }

            _prevOnAnyRunway = true;

            if (_onRunwayAnnounced)
                return;

            // The user's on-runway setting is used as the smallest allowed lateral gate.
            int rwyMinFt = OnRwyFt;
            if (rwyMinFt <= 0)
                return;

            // --- DEBUG dump
            Log($"DBG: ONRUNWAY CHECK | lat={acLat:F6} lon={acLon:F6} hdgMag={acHdgMag:F1} gateFt={rwyMinFt} tolDeg={OnRunwayAlignTolDeg}");

            var diags = DiagnoseOnRunwayCandidates(acLat, acLon, acHdgMag, rwyMinFt);

            // --- NORMAL path
            var result = FindRunwayByCenterlineAndHeading(acLat, acLon, acHdgMag, rwyMinFt);
            // With no matching runway nothing plays and _onRunwayAnnounced stays false, so
            // matching is tried again on every tick while the sim reports being on a runway.
            if (result == null)
                return;

            // A blocked cooldown also leaves the flag false, so the call plays once 7 s have
            // passed if the aircraft is still on the runway.
            if (!Cool(_lastOnRunwayUtc))
                return;

            _lastOnRunwayUtc = DateTime.UtcNow;

            await SoundPlayer.PlaySystemSound(WAV_ON_RUNWAY, false);
            await SpeakRunwayIdAsync(result.ActiveEnd.Id);

            Log($"GND: ON RUNWAY {_activeAirport.Icao} {result.ActiveEnd.Id} | lat={result.LateralFt:F0}ft gate={result.LateralGateFt:F0}ft hdgDiff={result.HdgDiff:F1}");

            // Set before the short-runway and flaps checks, so each of these runs at most once per
            // runway entry.
            _onRunwayAnnounced = true;

            // SHORT
            await WarnShortRunwayAsync(result.ActiveEnd);

            // FLAPS NOT DEPLOYED
            await WarnFlapsNotDeployedAsync();
        }

        /// <summary>
        /// Projects the aircraft onto each pair's threshold-to-threshold segment in airport-centred
        /// feet. The clamped parameter gives the nearest point on the segment, so beyond either end
        /// the lateral distance is measured to that threshold, while along-track uses the unclamped
        /// value and can be negative. A pair passes if it is within 200 ft beyond either end,
        /// inside the lateral gate and within 20° of either end's magnetic heading; returns null if
        /// the airport has no pairs.
        /// </summary>
        private static OnRunwayResult FindRunwayByCenterlineAndHeading(
    double acLat, double acLon, double acHdgMag, int userGateFt)
        {
            if (_activeAirport == null || _activeAirport.Pairs == null || _activeAirport.Pairs.Count == 0)
                return null;

            double orgLat = _activeAirport.RefLat;
            double orgLon = _activeAirport.RefLon;

            var p = ToXY(orgLat, orgLon, acLat, acLon);

            OnRunwayResult best = null;

            foreach (var pair in _activeAirport.Pairs)
            {
                // A = thrA, B = thrB
                var A = ToXY(orgLat, orgLon, pair.EndA.ThrLat, pair.EndA.ThrLon);
                var B = ToXY(orgLat, orgLon, pair.EndB.ThrLat, pair.EndB.ThrLon);

                double vx = B.x - A.x;
                double vy = B.y - A.y;
                double vv = vx * vx + vy * vy;
                // Pairs whose thresholds are within 1 ft of each other are skipped, which keeps
                // the division below away from near-zero.
                if (vv <= 1.0) continue;

                double wx = p.x - A.x;
                double wy = p.y - A.y;

                // Along-track from thrA 
                double along = (wx * vx + wy * vy) / vv;

                // projection point on centerline
                double t = Math.Max(0.0, Math.Min(1.0, along));
                // Example: A at the origin, B 10,000 ft north, aircraft at (30, 2500) gives along
                // 0.25, projection (0, 2500), lateral 30 ft and alongFt 2,500.
                double px = A.x + t * vx;
                double py = A.y + t * vy;

                double dxFt = p.x - px;
                double dyFt = p.y - py;
                double lateralFt = Math.Sqrt(dxFt * dxFt + dyFt * dyFt);

                double runwayLenFt = Math.Sqrt(vv);
                double alongFt = along * runwayLenFt;

                // tolerances
                double widthFt = pair.WidthFt;
                double lateralGateFt = widthFt * 0.5 + CenterlineBufferFt;
                // For width 200, half plus the buffer is 125 ft; a user gate of 150 raises it to
                // 150.
                lateralGateFt = Math.Max(lateralGateFt, userGateFt); // << gate, can't be smaller

                // along gate (small ext  at each end)
                if (alongFt < -200 || alongFt > pair.LengthFt + 200)
                    continue;

                // The along gate above checks against the stored pair length rather than the
                // projected segment length, with 200 ft allowed past each threshold.
                if (lateralFt > lateralGateFt)
                    continue;

                // heading check: compare aircraft hdg against runway magnetic headings
                double hdgA = AngleDiff(acHdgMag, pair.EndA.HeadingMagDeg);
                double hdgB = AngleDiff(acHdgMag, pair.EndB.HeadingMagDeg);
                double bestHdg = Math.Min(hdgA, hdgB);

                if (bestHdg > OnRunwayAlignTolDeg)
                    continue;

                // The end whose magnetic heading is closer to the aircraft's becomes the active
                // end; on a tie EndA wins.
                var activeEnd = (hdgA <= hdgB) ? pair.EndA : pair.EndB;

                // best candidate by lateral first, then heading
                if (best == null ||
                    lateralFt < best.LateralFt - 5 ||
                    (Math.Abs(lateralFt - best.LateralFt) <= 5 && bestHdg < best.HdgDiff))
                {
                    // More than 5 ft less lateral offset wins; within 5 ft the smaller heading
                    // difference wins. For parallels, 18L at 40 ft/3° and 18R at 43 ft/1° give 18R
                    // in either order.
                    best = new OnRunwayResult
                    {
                        Pair = pair,
                        ActiveEnd = activeEnd,
                        LateralFt = lateralFt,
                        HdgDiff = bestHdg,
                        LateralGateFt = lateralGateFt
                    };
                }
            }

            return best;
        }

        // -------------------------------------------------
        // SHORT runway warning (SimToolkit rule)
        // -------------------------------------------------
        private static async Task WarnShortRunwayAsync(RunwayEnd activeEnd)
        {
            int shortFt = ShortRwyFt;
            if (shortFt <= 0) return;

            if (activeEnd == null) return;

            // Compares the active end's own length with the setting: a setting of 6,000 and a
            // 5,000 ft runway give the warning.
            if (activeEnd.LengthFt > 0 && activeEnd.LengthFt < shortFt)
            {
                if (Cool(_lastShortUtc))
                {
                    _lastShortUtc = DateTime.UtcNow;

                    await SoundPlayer.PlaySystemSound(WAV_SHORT, false);

                    Log($"GND: SHORT RUNWAY {_activeAirport.Icao} {activeEnd.Id} | len={activeEnd.LengthFt:F0}ft < {shortFt}ft");
                }
            }
        }

        // -------------------------------------------------
        // FLAPS NOT DEPLOYED (SimToolkit style)
        // -------------------------------------------------
        private static async Task WarnFlapsNotDeployedAsync()
        {
            // Fires only within 60 s of a ground approach call; without one the window is still
            // MinValue and the method returns here.
            if (DateTime.UtcNow > _armTakeoffConfigUntilUtc)
                return;

            if (!Cool(_lastFlapsUtc))
                return;

            if (FlapsConfiguredForTakeoff())
                return;

            _lastFlapsUtc = DateTime.UtcNow;

            await SoundPlayer.PlaySystemSound(WAV_FLAPS, false);

            Log("GND: FLAPS NOT DEPLOYED (takeoff configuration)");
        }

        // FSFO: Configuration.Flaps()
        private static bool FlapsConfiguredForTakeoff()
        {
            // Finds a nested type named Configuration on AcftSystemStatus and a static bool method
            // Flaps on it by reflection, then calls it with no arguments. Every failure
            // path returns true, which suppresses the flaps warning: missing type or method, wrong
            // return type, a thrown exception or a non-bool result.
            try
            {
                var cfgType = typeof(AcftSystemStatus).GetNestedType("Configuration",
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);

                if (cfgType == null)
                    return true; // graceful degrade

                var m = cfgType.GetMethod("Flaps",
                    System.Reflection.BindingFlags.Static |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic);

                if (m == null)
                    return true;

                if (m.ReturnType != typeof(bool))
                    return true;

                var r = m.Invoke(null, null);
                return (r is bool b) ? b : true;
            }
            catch
            {
                return true;
            }
        }

        private static void EnsureActiveAirport(double acLat, double acLon)
        {
            // Once chosen, an airport stays selected until SetActiveAirportIcao or LoadNavData
            // changes it. Only without a selection is the airport of the nearest pair midpoint
            // within 15 NM adopted, and with none in range the tick returns early.
            if (_activeAirport != null && !string.IsNullOrWhiteSpace(_activeIcao))
                return;

            // fallback: find nearest runway pair and use its airport
            var nearest = FindNearestPair(acLat, acLon, radiusNm: 15);
            if (nearest != null && !string.IsNullOrWhiteSpace(nearest.Icao) && _airports.TryGetValue(nearest.Icao, out var ap))
            {
                _activeIcao = nearest.Icao;
                _activeAirport = ap;
            }
        }

        private static NearestPairResult FindNearestPair(double acLat, double acLon, double radiusNm)
        {
            if (_grid.Count == 0) return null;

            // 15 NM / 60 / 0.25 = 1 cell north-south; east-west the cell count grows with
            // 1/cos(latitude), capped at half the globe. The radius is never less than 1 cell.
            int rCells = Math.Max(1, (int)Math.Ceiling(radiusNm / 60.0 / CellDeg)); // 60nm/deg
            double cosLat = Math.Abs(Math.Cos(acLat * Math.PI / 180.0));
            int rCellsX = Math.Max(rCells, (int)Math.Min(720.0, Math.Ceiling(radiusNm / (60.0 * cosLat) / CellDeg)));
            var center = CellOf(acLat, acLon);

            NearestPairResult best = null;

            for (int dz = -rCells; dz <= rCells; dz++)
                for (int dx = -rCellsX; dx <= rCellsX; dx++)
                {
                    var key = (center.cz + dz, center.cx + dx);
                    if (!_grid.TryGetValue(key, out var list)) continue;

                    foreach (var (icao, pair) in list)
                    {
                        var mid = pair.Midpoint;
                        var db = DistBrgFt(acLat, acLon, mid.lat, mid.lon);

                        // 6076.11549 ft per NM, so 15 NM is about 91,142 ft; distance is taken
                        // from the aircraft to the pair midpoint, with the aircraft as origin.
                        if (db.dist > radiusNm * 6076.11549) continue;

                        if (best == null || db.dist < best.DistFt)
                            best = new NearestPairResult { Icao = icao, Pair = pair, DistFt = db.dist };
                    }
                }

            return best;
        }

        // ---------------------------
        // Helpers
        // ---------------------------

        private static bool TryParseDouble(string s, out double d)
        {
            // Invariant culture, so '.' is always the decimal separator whatever the machine
            // locale; null is parsed as an empty string and fails.
            return double.TryParse((s ?? "").Trim(),
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture,
                out d);
        }

        private static bool TryParseInt(string s, out int i)
        {
            return int.TryParse((s ?? "").Trim(),
                System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture,
                out i);
        }

        // rwyCode like 181 => 18L; 42 => 04R; 364 => 36W etc.
        private static string FormatRunwayId(int rwyCode, out int number, out char side)
        {
            // The last digit is the side code and the rest is the number: 272 → 27 and 2 → "27R";
            // 185 → "18" with no side, since 5 is not a known code.
            number = 0;
            side = '\0';

            int n = rwyCode / 10;
            int s = rwyCode % 10;

            if (n < 1 || n > 36) return null;

            number = n;

            // Decode side: 1=L, 2=R, 3=C, 4=W
            switch (s)
            {
                case 1: side = 'L'; break;
                case 2: side = 'R'; break;
                case 3: side = 'C'; break;
                case 4: side = 'W'; break;
                default: side = '\0'; break;
            }

            var baseStr = n.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            return side == '\0' ? baseStr : (baseStr + side);
        }

        /// <summary>
        /// Maps a number to its reciprocal: 9 → 27, 27 → 9, 18 → 36, 36 → 18.
        /// </summary>
        private static int OppositeNumber(int n)
        {
            // 01..18 mapping: n <= 18 => n+18 else n-18
            return (n <= 18) ? (n + 18) : (n - 18);
        }

        private static char OppositeSide(char c) =>
    c == 'L' ? 'R' :
    c == 'R' ? 'L' :
    c; // C/W unchanged


        /// <summary>
        /// Reads the first two characters as the number and the third as the side: "04R" → "22L",
        /// "09" → "27"; an unparsable ID gives an empty string.
        /// </summary>
        private static string OppositeRunwayId(string id)
        {
            // ids already formatted like 18L, 04R, 09C etc.
            if (string.IsNullOrWhiteSpace(id) || id.Length < 2) return "";

            if (!int.TryParse(id.Substring(0, 2), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int n))
                return "";

            char side = id.Length >= 3 ? char.ToUpperInvariant(id[2]) : '\0';

            int opp = OppositeNumber(n);
            char oppSide = OppositeSide(side);

            var baseStr = opp.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            return oppSide == '\0' ? baseStr : (baseStr + oppSide);
        }

        /// <summary>
        /// Order-independent: ("36R","18L") and ("18L","36R") both give "18L|36R"; null counts as
        /// empty.
        /// </summary>
        private static string CanonKey(string a, string b)
        {
            a = a ?? ""; b = b ?? "";
            return (string.Compare(a, b, StringComparison.OrdinalIgnoreCase) <= 0) ? (a + "|" + b) : (b + "|" + a);
        }

        /// <summary>
        /// C# % keeps the sign, so -30 % 360 is -30, which then becomes 330.
        /// </summary>
        private static double NormDeg(double a)
        {
            a %= 360.0;
            if (a < 0) a += 360.0;
            return a;
        }

        /// <summary>
        /// Smallest angle between two directions, in 0–180: 350 and 10 give NormDeg(340) = 340,
        /// then min(340, 20) = 20.
        /// </summary>
        private static double AngleDiff(double a, double b)
        {
            double d = Math.Abs(NormDeg(a - b));
            return Math.Min(d, 360.0 - d);
        }

        /// <summary>
        /// True once at least 7 s have passed since the given time; MinValue always passes.
        /// </summary>
        private static bool Cool(DateTime last) => (DateTime.UtcNow - last).TotalMilliseconds >= EventCooldownMs;


        /// <summary>
        /// Flat projection about an origin: x points east, y points north, both in feet, with the
        /// longitude difference scaled by the cosine of the mean latitude. 0.01° of latitude gives
        /// about 1,112 m, or about 3,648 ft.
        /// </summary>
        private static (double x, double y) ToXY(double orgLat, double orgLon, double lat, double lon)
        {
            const double earthM = 6371000.0;

            double lat0 = orgLat * Math.PI / 180.0;
            double lon0 = orgLon * Math.PI / 180.0;

            double lat1 = lat * Math.PI / 180.0;
            double lon1 = lon * Math.PI / 180.0;

            double dLat = lat1 - lat0;
            double dLon = lon1 - lon0;

            double latMid = (lat0 + lat1) * 0.5;

            double xM = (dLon) * Math.Cos(latMid) * earthM;
            double yM = (dLat) * earthM;

            // -> feet
            return (xM * 3.28084, yM * 3.28084);
        }

        /// <summary>
        /// Bearing is atan2(east, north), measured clockwise from north; a point due east gives 90.
        /// </summary>
        private static (double dist, double brg) DistBrgFt(double latFrom, double lonFrom, double latTo, double lonTo)
        {
            var xy = ToXY(latFrom, lonFrom, latTo, lonTo);
            double dist = Math.Sqrt(xy.x * xy.x + xy.y * xy.y);

            // bearing from our own north-based dx/dy
            double brg = Math.Atan2(xy.x, xy.y) * 180.0 / Math.PI;
            return (dist, NormDeg(brg));
        }

        /// <summary>
        /// Both points are projected about a shared third origin (the airport reference) before
        /// subtracting, so results match the other airport-plane calculations.
        /// </summary>
        private static (double dist, double brg) DistBrgFt(double orgLat, double orgLon, double latFrom, double lonFrom, double latTo, double lonTo)
        {
            var p1 = ToXY(orgLat, orgLon, latTo, lonTo);
            var p0 = ToXY(orgLat, orgLon, latFrom, lonFrom);

            double dx = p1.x - p0.x;
            double dy = p1.y - p0.y;

            double dist = Math.Sqrt(dx * dx + dy * dy);

            double brg = Math.Atan2(dx, dy) * 180.0 / Math.PI;
            return (dist, NormDeg(brg));
        }

        /// <summary>
        /// Great-circle destination on a 6,371 km sphere, used here to place built runway ends.
        /// </summary>
        private static (double lat, double lon) OffsetLatLon(double latDeg, double lonDeg, double brgDeg, double distFt)
        {
            // ft -> meters
            double dM = distFt * 0.3048;

            const double earthM = 6371000.0;

            double brg = brgDeg * Math.PI / 180.0;
            double lat1 = latDeg * Math.PI / 180.0;
            double lon1 = lonDeg * Math.PI / 180.0;

            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(dM / earthM) +
                                    Math.Cos(lat1) * Math.Sin(dM / earthM) * Math.Cos(brg));

            double lon2 = lon1 + Math.Atan2(Math.Sin(brg) * Math.Sin(dM / earthM) * Math.Cos(lat1),
                                            Math.Cos(dM / earthM) - Math.Sin(lat1) * Math.Sin(lat2));

            return (lat2 * 180.0 / Math.PI, lon2 * 180.0 / Math.PI);
        }

        /// <summary>
        /// Runs the same gate maths as the on-runway matcher for every pair but keeps every pair
        /// with its pass flags. Passing pairs are sorted first, then by lateral distance, then by
        /// heading difference; an empty list is returned when there is no active airport.
        /// </summary>
        private static List<OnRunwayDiag> DiagnoseOnRunwayCandidates(double acLat, double acLon, double acHdgMag, int gateFt)
        {
            var outList = new List<OnRunwayDiag>();

            if (_activeAirport == null || _activeAirport.Pairs == null)
                return outList;

            double orgLat = _activeAirport.RefLat;
            double orgLon = _activeAirport.RefLon;

            var p = ToXY(orgLat, orgLon, acLat, acLon);

            foreach (var pair in _activeAirport.Pairs)
            {
                var A = ToXY(orgLat, orgLon, pair.EndA.ThrLat, pair.EndA.ThrLon);
                var B = ToXY(orgLat, orgLon, pair.EndB.ThrLat, pair.EndB.ThrLon);

                double vx = B.x - A.x;
                double vy = B.y - A.y;
                double vv = vx * vx + vy * vy;
                if (vv <= 1.0) continue;

                double wx = p.x - A.x;
                double wy = p.y - A.y;

                // along as fraction t (same as OnRunway)
                double t = (wx * vx + wy * vy) / vv;
                double tClamped = Math.Max(0.0, Math.Min(1.0, t));
                double px = A.x + tClamped * vx;
                double py = A.y + tClamped * vy;
                double dxFt = p.x - px;
                double dyFt = p.y - py;
                double lateralFt = Math.Sqrt(dxFt * dxFt + dyFt * dyFt);

                double runwayLenFt = Math.Sqrt(vv);
                // Uses the unclamped fraction, the same as the along gate in the matcher.
                double alongFtReal = t * runwayLenFt;

                double widthFt = pair.WidthFt;
                double lateralGateFt = widthFt * 0.5 + CenterlineBufferFt;
                lateralGateFt = Math.Max(lateralGateFt, gateFt);

                bool passAlong = (alongFtReal >= -200 && alongFtReal <= pair.LengthFt + 200);
                bool passLat = (lateralFt <= lateralGateFt);

                double hdgA = AngleDiff(acHdgMag, pair.EndA.HeadingMagDeg);
                double hdgB = AngleDiff(acHdgMag, pair.EndB.HeadingMagDeg);
                double bestHdg = Math.Min(hdgA, hdgB);
                bool passHdg = (bestHdg <= OnRunwayAlignTolDeg);

                bool passAll = passAlong && passLat && passHdg;

                outList.Add(new OnRunwayDiag
                {
                    PairId = pair.EndA.Id + "/" + pair.EndB.Id,
                    LateralFt = lateralFt,
                    AlongFt = alongFtReal,
                    LateralGateFt = lateralGateFt,
                    HdgDiffA = hdgA,
                    HdgDiffB = hdgB,
                    BestHdgDiff = bestHdg,
                    PassAlong = passAlong,
                    PassLat = passLat,
                    PassHdg = passHdg,
                    PassAll = passAll,
                    ActiveEnd = (hdgA <= hdgB ? pair.EndA.Id : pair.EndB.Id)
                });
            }

            outList.Sort((x, y) =>
            {
                // bool.CompareTo puts false before true, so reversing the operands puts passing
                // pairs first.
                int cmp = y.PassAll.CompareTo(x.PassAll); // true first
                if (cmp != 0) return cmp;
                cmp = x.LateralFt.CompareTo(y.LateralFt);
                if (cmp != 0) return cmp;
                return x.BestHdgDiff.CompareTo(y.BestHdgDiff);
            });

            return outList;
        }

        /// <summary>
        /// Plays one file per character: "04R" gives 0.wav, 4.wav and R.wav. Other letters, such as
        /// W, are skipped silently.
        /// </summary>
        private static async Task SpeakRunwayIdAsync(string rwyId)
        {
            if (string.IsNullOrWhiteSpace(rwyId))
                return;

            string id = rwyId.Trim().ToUpperInvariant();

            for (int i = 0; i < id.Length; i++)
            {
                char c = id[i];

                // digits: "0".."9"
                if (char.IsDigit(c))
                {
                    await SoundPlayer.PlaySystemSound(c + ".wav", false);
                    continue;
                }

                // side: "L","R","C"
                if (c == 'L' || c == 'R' || c == 'C')
                {
                    await SoundPlayer.PlaySystemSound(c + ".wav", false);
                    continue;
                }
            }
        }


        /// <summary>
        /// Appends one line stamped with UTC time of day to the shared log text.
        /// </summary>
        private static void Log(string msg)
        {
            Logs.CurrentFsfoLog.RAAS +=
                $"[{DateTime.UtcNow:HH:mm:ss}] {msg}{Environment.NewLine}";
        }

        // =========================
        // IMPLEMENTATION
        // =========================

        public static async Task GroundTickAsync()
        {
            // Runs only with nav data loaded and the sim reporting ground (value 1). The on-runway
            // check runs first, and the approach and taxi-overspeed checks run only while off
            // every runway, so runway entry silences both. Clearing the approach edge flag while
            // on a runway lets a later approach call again. Exceptions are logged here and not
            // passed to the caller.
            try
            {
                if (!_navLoaded) return;
                if (MainWindow.ground1_or_Air0.Value != 1) return;

                double acLat = MainWindow.acftLat.Value;
                double acLon = MainWindow.acftLon.Value;
                double acHdg = MainWindow.acftCompassHdg.Value;
                double ias = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                // The runway/ground decision comes from the sim flag; the geometry below only
                // identifies which runway it is.
                bool onAnyRunway = MainWindow.onAnyRunway.Value == 1;

                EnsureActiveAirport(acLat, acLon);
                if (_activeAirport == null || _activeAirport.Pairs.Count == 0)
                    return;

                // 2) On Runway
                await OnRunway_GndAsync(onAnyRunway, acLat, acLon, acHdg, ias);

                // 1) Approaching Runway must stop once on runway starts
                if (!onAnyRunway)
                {
                    await ApproachingRunway_GndAsync(acLat, acLon, acHdg, ias);
                }
                else
                {
                    _prevApproachInZone = false; // keep behavior tidy
                }

                // 3) On Taxiway (ground only)
                if (!onAnyRunway)
                {
                    await OnTaxiway_GndAsync(ias);
                }

                _prevOnAnyRunway = onAnyRunway;
            }
            catch (Exception ex)
            {
                Log("GroundTickAsync ERROR: " + ex);
            }
        }

        /// <summary>
        /// For each end taken as the threshold, these must all hold: heading within 20° of its
        /// magnetic heading, the aircraft before the threshold along the runway axis, within 3 NM
        /// straight-line, and inside a lateral band of WidthFt plus a gate of 100 ft per NM from
        /// the threshold, capped at 200 ft. Callers must make sure an active airport is set.
        /// </summary>
        private static ApproachPick FindBestApproachEnd(double acLat, double acLon, double acHdg)
        {
            const double MaxDistFt = 3.0 * 6076.11549; // 3 NM

            double orgLat = _activeAirport.RefLat;
            double orgLon = _activeAirport.RefLon;

            var p = ToXY(orgLat, orgLon, acLat, acLon);

            ApproachPick best = null;

            void TryEnd(RunwayPair pair, RunwayEnd thrEnd, RunwayEnd oppEnd)
            {
                // heading gate vs threshold heading
                double align = AngleDiff(acHdg, thrEnd.HeadingMagDeg);
                if (align > AirAlignTolDeg) return;

                var thr = ToXY(orgLat, orgLon, thrEnd.ThrLat, thrEnd.ThrLon);
                var opp = ToXY(orgLat, orgLon, oppEnd.ThrLat, oppEnd.ThrLon);

                double ux = opp.x - thr.x;
                double uy = opp.y - thr.y;
                double len = Math.Sqrt(ux * ux + uy * uy);
                // A pair whose thresholds are less than 10 ft apart has no usable direction and is
                // skipped.
                if (len < 10.0) return;

                // normalize
                double nx = ux / len;
                double ny = uy / len;

                // vector from thr -> ac
                double wx = p.x - thr.x;
                double wy = p.y - thr.y;

                // along = projection onto runway direction
                double alongToThr = wx * nx + wy * ny; // positive means beyond THR
                // Perpendicular distance from the extended centreline, taken as the absolute value
                // of w dotted with (-ny, nx).
                double lat = Math.Abs(wx * (-ny) + wy * (nx)); // perpendicular distance to centerline

                // Must be BEFORE threshold
                if (alongToThr >= 0.0) return;

                // At 1.5 NM out, the gate is min(200, 150) = 150, so with WidthFt 150 the allowed
                // lateral offset is 300 ft.
                double distToThrFt = -alongToThr;

                // XY distance to THR (extra safety)
                double dThr = Math.Sqrt(wx * wx + wy * wy);
                // Straight-line distance to the threshold, which is at least the along-track
                // distance, must be within 3 NM.
                if (dThr > MaxDistFt) return;

                double fromThrNm = distToThrFt / 6076.11549;

                // lateral gate grows slightly with distance
                double gate = Math.Min(200.0, 100.0 * fromThrNm);

                double halfWidth = thrEnd.WidthFt;
                if (lat > (halfWidth + gate)) return;

                var cand = new ApproachPick
                {
                    Pair = pair,
                    End = thrEnd,
                    DistToThrFt = dThr,
                    LateralFt = lat,
                    AlongBeforeThrFt = distToThrFt,
                    AlignDeg = align
                };

                // pick best: smaller lateral, then smaller dThr, then better align
                if (best == null ||
                    cand.LateralFt < best.LateralFt - 10 ||
                    (Math.Abs(cand.LateralFt - best.LateralFt) <= 10 &&
                        (cand.DistToThrFt < best.DistToThrFt - 50 ||
                        (Math.Abs(cand.DistToThrFt - best.DistToThrFt) <= 50 && cand.AlignDeg < best.AlignDeg))))
                {
                    // Smaller lateral offset wins if more than 10 ft better, then straight-line
                    // distance if more than 50 ft closer, then alignment.
                    best = cand;
                }
            }

            // Each pair is tried in both directions, so either end can be chosen as the landing
            // threshold.
            foreach (var pair in _activeAirport.Pairs)
            {
                TryEnd(pair, pair.EndA, pair.EndB);
                TryEnd(pair, pair.EndB, pair.EndA);
            }

            return best;
        }

        private static async Task ApproachingRunway_AirAsync(double acLat, double acLon, double acHdg, double aglFt)
        {
            // Outside the 300–750 ft band the edge flag resets, so coming back into the band can
            // announce again once the cooldown allows.
            if (aglFt > AirApproachAglHighFt || aglFt < AirApproachAglLowFt)
            {
                _prevAirApproachInZone = false;
                return;
            }

            var pick = FindBestApproachEnd(acLat, acLon, acHdg);

            if (pick != null)
            {
                bool rising = !_prevAirApproachInZone;

                // Landing runway and arm windows change only when a call actually plays, not on
                // every tick with a candidate.
                if (rising && Cool(_lastApproachAirUtc))
                {
                    _lastApproachAirUtc = DateTime.UtcNow;

                    // same sound as ground
                    await SoundPlayer.PlaySystemSound(WAV_APPROACH, false);

                    // "speak" the runway (2,2,8 "style")
                    await SpeakRunwayIdAsync(pick.End.Id);

                    Log($"AIR: APPROACHING RWY {_activeAirport.Icao} {pick.End.Id} | AGL={aglFt:F0}ft dist={pick.DistToThrFt:F0}ft lat={pick.LateralFt:F0}ft align={pick.AlignDeg:F1}°");

                    // These are read by LongLanding_AirAsync, and the 120 s and 240 s windows
                    // below bound the unstable and long-landing checks.
                    _landingPair = pick.Pair;
                    _landingEnd = pick.End;

                    // arm unstable approach and long landing checks
                    _armUnstableUntilUtc = DateTime.UtcNow.AddSeconds(120);
                    _armLandingUntilUtc = DateTime.UtcNow.AddSeconds(240);
                }

                _prevAirApproachInZone = true;
            }
            else
            {
                _prevAirApproachInZone = false;
            }
        }

        /// <summary>
        /// Active only within 120 s of an air approach call, with AGL at or below the user gate and
        /// above 300 ft. Unstable means any of: gear or landing flaps not set, IAS more than 10 kt
        /// from Vref when Vref parses above 0, bank over 14°, vertical speed below -1100, or pitch
        /// outside -5 to 12. IAS 152 with Vref 140 is 12 kt off and counts as unstable.
        /// </summary>
        private static async Task UnstableApproach_AirAsync(double aglFt, double ias)
        {
            int gate = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Raas_ApprRwy_Lndg);
            if (gate <= 0) return;

            if (DateTime.UtcNow > _armUnstableUntilUtc) return;
            if (aglFt > gate) return;
            // A user gate at or below 300 ft leaves no altitude where this check can fire.
            if (aglFt <= AirApproachAglLowFt) return;

            if (!Cool(_lastUnstableUtc)) return;

            // gear / flaps
            bool gear = AcftSystemStatus.Configuration.Gear();
            bool lndFlaps = AcftSystemStatus.Configuration.Flaps_Landing();

            int vref = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref);

            double bank = FsuipcMgt.CalculatedData.acftBankAngle;
            double pitch = FsuipcMgt.CalculatedData.acftPitchAngle;
            double vspeed = FsuipcMgt.CalculatedData.acftVerticalSpd;

            bool unstable =
                (!gear || !lndFlaps) ||
                (vref > 0 && Math.Abs(ias - vref) > 10.0) ||
                (Math.Abs(bank) > 14.0) ||
                (vspeed < -1100.0) ||
                (pitch < -5.0 || pitch > 12.0);

            // With no edge detection, this repeats every 7 s while the aircraft stays unstable
            // inside the window.
            if (unstable)
            {
                _lastUnstableUtc = DateTime.UtcNow;

                await SoundPlayer.PlaySystemSound(WAV_UNSTABLE, false);

                Log($"AIR: UNSTABLE APPROACH | AGL={aglFt:F0}ft gear={gear} flapsLnd={lndFlaps} IAS={ias:F0} vref={vref} bank={bank:F1} pitch={pitch:F1} VS={vspeed:F0}");
            }
        }

        /// <summary>
        /// Checked below 10 ft AGL within 240 s of the approach call. The aircraft is projected
        /// onto the landing direction, and the remaining fraction (usable - along) / usable, where
        /// usable is pair length minus the end's offset, is compared with the setting, a whole
        /// percent. Length 9,000, offset 1,000 and along 6,500 give 1,500 / 8,000 = 18.75%, which
        /// warns at a setting of 25.
        /// </summary>
        private static async Task LongLanding_AirAsync(double acLat, double acLon, double aglFt)
        {
            double pct = Utility.CheckStringForDouble(UsersConfigs.CurrentUserSettings.Raas_LongLandingWarn) / 100.0;
            if (pct <= 0) return;

            if (aglFt > 10.0) return;

            if (_landingPair == null || _landingEnd == null) return;

            if (DateTime.UtcNow > _armLandingUntilUtc) return;

            if (!Cool(_lastLongUtc)) return;

            double orgLat = _activeAirport.RefLat;
            double orgLon = _activeAirport.RefLon;

            var ac = ToXY(orgLat, orgLon, acLat, acLon);

            // landing direction = from landing threshold towards opposite threshold
            var thr = _landingEnd;
            // Compares object references to find the opposite end of the stored landing pair.
            var opp = (thr == _landingPair.EndA) ? _landingPair.EndB : _landingPair.EndA;

            var thrXY = ToXY(orgLat, orgLon, thr.ThrLat, thr.ThrLon);
            var oppXY = ToXY(orgLat, orgLon, opp.ThrLat, opp.ThrLon);

            double ux = oppXY.x - thrXY.x;
            double uy = oppXY.y - thrXY.y;
            double len = Math.Sqrt(ux * ux + uy * uy);
            if (len < 10.0) return;

            double nx = ux / len;
            double ny = uy / len;

            double wx = ac.x - thrXY.x;
            double wy = ac.y - thrXY.y;

            double alongFromThr = wx * nx + wy * ny;
            // Returns while the aircraft has not passed the landing threshold along the runway
            // axis.
            if (alongFromThr <= 0.0) return; // not past threshold

            // Max(1, …) keeps the divisor positive even if the offset equals or exceeds the
            // length.
            double usableFt = Math.Max(1.0, _landingPair.LengthFt - Math.Max(0.0, thr.ThrOffsetFt));
            double remaining = usableFt - alongFromThr;
            double remainingPct = remaining / usableFt;

            // The setting was turned into a fraction above, because remainingPct is a ratio and
            // not a percent number.
            if (remainingPct <= pct)
            {
                _lastLongUtc = DateTime.UtcNow;

                await SoundPlayer.PlaySystemSound(WAV_LONG, false);

                Log($"AIR: LONG LANDING {_activeAirport.Icao} {thr.Id} | along={alongFromThr:F0}ft usable={usableFt:F0}ft remainingPct={remainingPct:P0} thresholdPct={pct:P0}");

                // stop repeat
                _armLandingUntilUtc = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Runs whenever the ground flag is not 1. Approach runs first because it sets the landing
        /// pair and arm windows that the other two read in the same tick.
        /// </summary>
        public static async Task AirTickAsync()
        {
            try
            {
                if (!_navLoaded) return;
                if (MainWindow.ground1_or_Air0.Value == 1) return;

                double acLat = MainWindow.acftLat.Value;
                double acLon = MainWindow.acftLon.Value;
                double acHdg = MainWindow.acftCompassHdg.Value;

                double aglFt = FsuipcMgt.CalculatedData.radarAltimeter;
                double ias = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;

                EnsureActiveAirport(acLat, acLon);
                if (_activeAirport == null || _activeAirport.Pairs.Count == 0)
                    return;

                await ApproachingRunway_AirAsync(acLat, acLon, acHdg, aglFt);
                await UnstableApproach_AirAsync(aglFt, ias);
                await LongLanding_AirAsync(acLat, acLon, aglFt);
            }
            catch (Exception ex)
            {
                Log("AirTickAsync ERROR: " + ex);
            }
        }

        // ---------------------------
        // Data types
        // ---------------------------

        private sealed class RunwayEnd
        {
            public string Icao;
            public string Id;      // e.g. "18L", "04R", "09C"
            public int Number;     // 18
            public char Side;      // 'L'/'R'/'C'/'W' etc

            public double ThrLat;
            public double ThrLon;

            public double ThrElevFt;

            /// <summary>
            /// HeadingMagDeg drives on-runway and air approach alignment; HeadingTrueDeg drives
            /// ground approach alignment and the placement of built ends.
            /// </summary>
            public double HeadingMagDeg;
            public double MagVarDeg;
            public double HeadingTrueDeg;

            public double LengthFt;
            public double WidthFt;
            /// <summary>
            /// Subtracted from pair length for the long-landing usable length; 0 on built ends and
            /// when the file value was out of range.
            /// </summary>
            public double ThrOffsetFt;
        }

        /// <summary>
        /// EndA is always an end read from the file; EndB may be built by mirroring.
        /// </summary>
        private sealed class RunwayPair
        {
            public RunwayEnd EndA;
            public RunwayEnd EndB;

            public double LengthFt;
            public double WidthFt;

            /// <summary>
            /// Plain average of the two thresholds' coordinates, used for grid binning and
            /// nearest-airport distance.
            /// </summary>
            public (double lat, double lon) Midpoint =>
                ((EndA.ThrLat + EndB.ThrLat) * 0.5, (EndA.ThrLon + EndB.ThrLon) * 0.5);
        }

        private sealed class AirportData
        {
            public string Icao;
            /// <summary>
            /// Origin of the flat plane for all geometry at this airport; set from the first row
            /// that found it at (0,0).
            /// </summary>
            public double RefLat;
            public double RefLon;

            public List<RunwayEnd> Ends = new List<RunwayEnd>(12);
            public List<RunwayPair> Pairs = new List<RunwayPair>(8);
        }

        /// <summary>
        /// Winning on-runway match, with the gate that was applied so the log can show it.
        /// </summary>
        private sealed class OnRunwayResult
        {
            public RunwayPair Pair;
            public RunwayEnd ActiveEnd;      // the end aligned with aircraft
            public double LateralFt;
            public double HdgDiff;
            public double LateralGateFt;
        }

        /// <summary>
        /// Nearest indexed pair within the search radius, with its airport ICAO and its distance
        /// from the aircraft to the pair midpoint.
        /// </summary>
        private sealed class NearestPairResult
        {
            public string Icao;
            public RunwayPair Pair;
            public double DistFt;
        }

        /// <summary>
        /// One row per pair with each gate's outcome, sorted by DiagnoseOnRunwayCandidates.
        /// </summary>
        private sealed class OnRunwayDiag
        {
            public string PairId;              // e.g. "18L/36R"
            public double LateralFt;
            public double LateralGateFt;
            public double AlongFt;
            public double HdgDiffA;
            public double HdgDiffB;
            public double BestHdgDiff;
            public bool PassAlong;
            public bool PassLat;
            public bool PassHdg;
            public bool PassAll;
            public string ActiveEnd;           // which end would be used if passed
        }

        /// <summary>
        /// DistToThrFt is straight-line distance, while AlongBeforeThrFt is measured along the
        /// runway axis; the pair is used for long-landing geometry.
        /// </summary>
        private sealed class ApproachPick
        {
            public RunwayPair Pair;
            public RunwayEnd End;      // the THR end we announce
            public double DistToThrFt; // XY distance to THR
            public double LateralFt;
            public double AlongBeforeThrFt; // how far before THR we still see it
            public double AlignDeg;    // heading align diff
        }
    }
}
