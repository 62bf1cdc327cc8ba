/*
 * Tracks which air-traffic-control sector a position lies in and, on entering a sector listed in
 * the local sector table, reports the controllers online for it. When VatsimStaticNotifier is
 * first used, it loads a pipe-separated sector table and GeoJSON sector outlines from the
 * navigation data folder; both files must exist or initialization throws. Each position passed to
 * CheckCenter is matched to the first outline containing it, and only a change of sector starts
 * the un-awaited feed query and plays a beep. The query writes a coloured line to the alert panel.
 * The last sector id is the only state kept between calls.
 */
using FSFO_V6.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Classes
{

    internal class Vatsim
    {
        public Vatsim() { }


        /// <summary>
        /// Target for deserializing the network feed; property names are matched
        /// case-insensitively, so Controllers binds to the feed's controllers array and other feed
        /// sections are ignored.
        /// </summary>
        public class VatsimData
        {
            public IList<Controller> Controllers { get; set; }
        }

        public class Controller
        {
            public string Callsign { get; set; }
            public string Frequency { get; set; }
            public string RealName { get; set; }
        }

        public static class VatsimAtcAvailability
        {
            /// <summary>
            /// One shared client for every query, so repeated sector changes reuse it instead of
            /// opening new connections.
            /// </summary>
            private static readonly HttpClient _httpClient = new HttpClient();

            private const string VatsimDataUrl = "https://data.vatsim.net/v3/vatsim-data.json";


            /// <summary>
            /// Returns the callsign and frequency of each online controller whose callsign begins
            /// with centerId plus an underscore, compared case-insensitively. For "EDGG" the prefix
            /// "EDGG_" matches "EDGG_CTR" and "edgg_n_ctr" but not "EDGGX_CTR". Any failure, from
            /// the request to a non-success status to malformed JSON, yields an empty list, so the
            /// caller cannot tell an outage from an empty sector.
            /// </summary>
            public static async Task<List<(string Callsign, string Frequency)>> GetAvailableAtcAsync(string centerId)
            {
                try
                {
                    var response = await _httpClient.GetAsync(VatsimDataUrl).ConfigureAwait(false);

                    using (response)
                    using (var stream = await response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                        var vatsimData = await System.Text.Json.JsonSerializer.DeserializeAsync<VatsimData>(stream, options).ConfigureAwait(false);

                        // A feed without a controllers array is treated like one with no
                        // controllers.
                        if (vatsimData?.Controllers == null)
                            return new List<(string, string)>();

                        string centerPrefix = centerId + "_";

                        // Erweiterte Filterung: Callsigns mit corresponding center prefix
                        var filteredControllers = vatsimData.Controllers
                            .Where(c => !string.IsNullOrEmpty(c.Callsign) && c.Callsign.StartsWith(centerPrefix, StringComparison.OrdinalIgnoreCase))
                            .Select(c => (Callsign: c.Callsign, Frequency: c.Frequency))
                            .ToList();

                        return filteredControllers;
                    }
                }
                catch
                {
                    return new List<(string, string)>();
                }
            }

            /// <summary>
            /// Reports only the first matching controller in feed order, green when one is online
            /// and orange otherwise, so a failed query also appears as "No ATC online". Example:
            /// "EDGG" with "EDGG_CTR" on "124.725" gives "Entering: EDGG ATC available: EDGG_CTR on
            /// 124.725".
            /// </summary>
            public static async Task CheckAndNotifyAtcAsync(string centerId)
            {
                var atcList = await GetAvailableAtcAsync(centerId).ConfigureAwait(false);

                if (atcList.Any())
                {
                    var firstAtc = atcList.First();
                    string callSign = firstAtc.Callsign;
                    string frequency = firstAtc.Frequency;

                    string msg = $"Entering: {centerId} ATC available: {callSign} on {frequency}";

                    // The leading newline starts each alert on its own line in the panel.
                    SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                        "\n" + msg,
                        System.Windows.Media.Brushes.PaleGreen);
                }
                else
                {
                    SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                        "\n Entering " + centerId + "; No ATC online",
                        System.Windows.Media.Brushes.Orange);
                }
            }
        }

        public static class VatsimStaticNotifier
        {
            /// <summary>
            /// Sector id found by the previous CheckCenter call; null means no call yet or the
            /// position lay outside every outline.
            /// </summary>
            private static string _currentCenterId = null;

            /// <summary>
            /// Kept in file order; where outlines overlap, the earlier feature wins in CheckCenter.
            /// </summary>
            private static readonly List<(string CenterId, List<List<Coordinate>> Polygons)> _boundaries;

            /// <summary>
            /// Sector ids from the table; CheckCenter only notifies for ids present here, so an
            /// outline without a table entry is tracked silently.
            /// </summary>
            private static readonly Dictionary<string, (string CenterName, string Department)> _vatsimInfo;

            static VatsimStaticNotifier()
            {
                string geojsonPath = Path.Combine(FSFO_V6.Classes.Utility.navDataFolder, "Boundaries.geojson");
                string vatsimPath = Path.Combine(FSFO_V6.Classes.Utility.navDataFolder, "VATSIM.dat");

                _boundaries = new List<(string, List<List<Coordinate>>)>();
                _vatsimInfo = new Dictionary<string, (string, string)>();

                // Files are read once, at type initialization; a missing file makes the first use
                // of the class fail.
                LoadVatsimData(vatsimPath);
                LoadBoundaries(geojsonPath);
            }

            private static void LoadVatsimData(string filePath)
            {
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("VATSIM data file not found", filePath);

                foreach (var line in File.ReadAllLines(filePath))
                {
                    // Lines without a pipe, such as blank or header lines, are skipped, as are
                    // lines with fewer than three fields.
                    if (string.IsNullOrWhiteSpace(line) || !line.Contains("|"))
                        continue;

                    var parts = line.Split('|');
                    if (parts.Length >= 3)
                    {
                        string centerId = parts[0].Trim();
                        string centerName = parts[1].Trim().ToUpper();
                        string department = parts[2].Trim().ToUpper();

                        // The first line for an id wins; later duplicates are ignored. Keys keep
                        // their case, so lookups must match exactly.
                        if (!_vatsimInfo.ContainsKey(centerId))
                        {
                            _vatsimInfo[centerId] = (centerName, department);
                        }
                    }
                }
            }

            private static void LoadBoundaries(string filePath)
            {
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("GeoJSON file not found", filePath);

                string json = File.ReadAllText(filePath);
                var geoData = JsonConvert.DeserializeObject<GeoJsonFeatureCollection>(json);

                foreach (var feature in geoData.Features)
                {
                    string centerId = feature.Properties.Id;
                    // Only MultiPolygon features are read; features of any other geometry type
                    // never become sectors.
                    if (feature.Geometry.Type != "MultiPolygon") continue;

                    var polygons = new List<List<Coordinate>>();

                    if (feature.Geometry.Coordinates != null)
                    {
                        foreach (var polygon in feature.Geometry.Coordinates)
                        {
                            // The coordinates list is deserialized without a fixed type, so each
                            // element is a JArray: polygon, then ring, then point. All rings of a
                            // polygon form one entry in polygons; after each ring the list returns
                            // to its first point, so joining edges cancel in the even-odd test and
                            // holes stay outside.
                            if (polygon is JArray multiPolygon)
                            {
                                List<Coordinate> coords = new List<Coordinate>();
                                foreach (JToken ring in multiPolygon)
                                {
                                    if (ring is JArray coordArray)
                                    {
                                        int ringStart = coords.Count;
                                        foreach (JToken point in coordArray)
                                        {
                                            if (point is JArray pointArray && pointArray.Count >= 2)
                                            {
                                                // GeoJSON stores each point as longitude first, then
                                                // latitude.
                                                double lon = pointArray[0].Value<double>();
                                                double lat = pointArray[1].Value<double>();
                                                coords.Add(new Coordinate(lon, lat));
                                            }
                                        }

                                        // Rings without any valid point are dropped, and a feature
                                        // left with none is not added.
                                        if (coords.Count > ringStart)
                                        {
                                            coords.Add(coords[ringStart]);
                                            coords.Add(coords[0]);
                                        }
                                    }
                                }
                                if (coords.Count > 0)
                                    polygons.Add(coords);
                            }
                        }

                        if (polygons.Count > 0)
                            _boundaries.Add((centerId, polygons));
                    }
                }
            }

            /// <summary>
            /// Called with each new position. The search stops at the first outline containing the
            /// point. Notification happens only when the result differs from the stored id, so
            /// staying in a sector stays silent, and leaving all sectors just resets the id. The
            /// feed query runs without being awaited, so the beep plays at once.
            /// </summary>
            public static void CheckCenter(double lat, double lon)
            {
                string currentCenter = null;

                foreach (var (centerId, polygons) in _boundaries)
                {
                    foreach (var polygon in polygons)
                    {
                        if (IsPointInPolygon(lon, lat, polygon))
                        {
                            currentCenter = centerId;
                            break;
                        }
                    }
                    if (currentCenter != null)
                        break;
                }

                if (currentCenter != _currentCenterId)
                {
                    _currentCenterId = currentCenter;

                    if (!string.IsNullOrEmpty(currentCenter) && _vatsimInfo.ContainsKey(currentCenter))
                    {
                        _ = VatsimAtcAvailability.CheckAndNotifyAtcAsync(currentCenter);

                        SoundPlayer.PlaySystemSound("beep.wav", true);
                    }
                }
            }

            /// <summary>
            /// Even-odd ray test: a ray from the point towards increasing longitude toggles inside
            /// at each edge it crosses. For the square (0,0),(10,0),(10,10),(0,10) and point (5,5),
            /// only the edge from (10,0) to (10,10) is crossed at x 10, so one toggle gives true.
            /// The edge from (0,10) to (0,0) is crossed at x 0, which lies behind the point.
            /// </summary>
            private static bool IsPointInPolygon(double lon, double lat, List<Coordinate> polygon)
            {
                bool inside = false;
                int count = polygon.Count;

                // j trails i by one vertex and starts at the last, so the closing edge from the
                // last vertex back to the first is tested too.
                for (int i = 0, j = count - 1; i < count; j = i++)
                {
                    double xi = polygon[i].Longitude, yi = polygon[i].Latitude;
                    double xj = polygon[j].Longitude, yj = polygon[j].Latitude;

                    // The division only runs when the edge straddles the latitude, so yj - yi is
                    // never zero there.
                    bool intersect = ((yi > lat) != (yj > lat)) &&
                                     (lon < (xj - xi) * (lat - yi) / (yj - yi) + xi);
                    if (intersect)
                        inside = !inside;
                }
                return inside;
            }

            private class GeoJsonFeatureCollection
            {
                [JsonProperty("features")]
                public List<GeoJsonFeature> Features { get; set; }
            }

            private class GeoJsonFeature
            {
                [JsonProperty("properties")]
                public GeoJsonProperties Properties { get; set; }

                [JsonProperty("geometry")]
                public GeoJsonGeometry Geometry { get; set; }
            }

            private class GeoJsonProperties
            {
                [JsonProperty("id")]
                public string Id { get; set; }
            }

            private class GeoJsonGeometry
            {
                [JsonProperty("type")]
                public string Type { get; set; }

                [JsonProperty("coordinates")]
                public List<object> Coordinates { get; set; }
            }

            /// <summary>
            /// Points are plain longitude/latitude degrees; the ray test treats them as flat x/y
            /// values.
            /// </summary>
            private struct Coordinate
            {
                public double Longitude { get; }
                public double Latitude { get; }

                public Coordinate(double lon, double lat)
                {
                    Longitude = lon;
                    Latitude = lat;
                }
            }

        }

    }
}
