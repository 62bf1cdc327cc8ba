/*
 * Looks up an airport code, shows its text description, centres an embedded Chromium map on its
 * coordinates and lists the VATSIM controllers staffing it. The Search handler runs the steps in
 * order: it checks the code, shows FlightPlan.GetAirportInfo text and scans airports.txt for
 * coordinates. It then loads either a Leaflet map or a message page into webAirport, downloads the
 * VATSIM feed and lists matching controllers. All browser content goes through
 * LoadHtmlIntoBrowser, which waits until the browser is initialised; when the engine is not ready,
 * the unavailable notice is a message box instead. When the page loads, the code
 * box is pre-filled from the flight plan according to the flight phase.
 */
using CefSharp;
using CefSharp.Wpf;
using FSFO_V6.Classes;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Controls
{
    public partial class Page_AirportInfo : Page
    {
        // Shared HttpClient
        private static readonly HttpClient _httpClient = new HttpClient();

        // CEF readiness check
        private static bool IsCefReady => Cef.IsInitialized == true;

        // Path to runways.csv
        private readonly string _runwaysCsvPath =
            Path.Combine(Utility.navDataFolder, "runways.csv");

        public Page_AirportInfo()
        {
            InitializeComponent();
            this.Loaded += Page_AirportInfo_Loaded;
        }

        /// <summary>
        /// When this page loads, prefill the ICAO box based on phase.
        /// </summary>
        private void Page_AirportInfo_Loaded(object sender, RoutedEventArgs e)
        {
            // Before departure (PREFLIGHT or TAXI-OUT) the departure code is preferred, with the
            // arrival code as fallback; every other phase uses only the arrival code. The box is
            // emptied when neither applies, and it is rewritten on every Loaded event, so earlier
            // typing is lost.
            if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT" ||
                FlightData.CurrentInfo.flightSegment == "TAXI-OUT")
            {
                if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa))
                {
                    txtIcoa.Text = FlightPlan.Data.Fltpln_DepIcoa.ToUpper();
                }
                else if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    txtIcoa.Text = FlightPlan.Data.FltPln_ArvIcoa.ToUpper();
                }
                else
                {
                    txtIcoa.Text = string.Empty;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    txtIcoa.Text = FlightPlan.Data.FltPln_ArvIcoa.ToUpper();
                }
                else
                {
                    txtIcoa.Text = string.Empty;
                }
            }
        }

        // ===========================
        // TextBox / Search Button
        // ===========================
        private async void btnSearchAirport_Click(object sender, RoutedEventArgs e)
        {
            // 1) Read 3–4 character ICAO/FAA code
            string icao = txtIcoa.Text?.Trim().ToUpperInvariant() ?? string.Empty;
            // Only the length is checked, after trimming and upper-casing: " egll" becomes "EGLL"
            // and passes, while "EG" is refused.
            if (icao.Length < 3 || icao.Length > 4)
            {
                MessageBox.Show("Please enter a 3–4 letter ICAO/FAA code.", "Input Required",
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // 2) Display airport info
            string title = FlightPlan.GetAirportInfo(icao);
            // The description appears at once, before the awaited coordinate lookup and network
            // call below.
            txtBlockAirportInfo.Text = title;

            // 3) Attempt to lookup airport lat/lon; fallback to 0,0 if not found
            (double lat, double lon) = await GetAirportLatLonAsync(icao);

            // Continuations after each await in this handler run on the UI thread, so controls can
            // be set directly. GetAirportLatLonAsync returns (0,0) when nothing is found, so the
            // branch below treats that pair as a missed lookup.
            if (!IsCefReady || webAirport == null)
            {
                // CEF not ready — show plain-text message instead of crashing
                ShowBrowserUnavailable("Map", "Embedded browser isn't available. Restart FSFO or reinstall components.");
            }
            else if (lat == 0.0 && lon == 0.0)
            {
                // Not found — show message in webAirport as plain HTML
                txtBlockRightLower.Text = $"Could not find lat/lon for {icao}.";
                // This message is replaced when the VATSIM listing is written to the same text
                // block below.
                LoadHtmlIntoBrowser(webAirport, BuildMessageHtml("Map", $"No coordinates found for {icao}."), baseUrl: "https://airport.local/");
            }
            else
            {
                // 4) Embed Leaflet/OSM map via CefSharp
                ShowAirportOnLeafletMap(icao, lat, lon);
            }

            // 5) Fetch VATSIM controller info and display it
            string vatsimInfo = await GetAllVatsimInfoAsync(icao);
            // Fetch and parse errors do not throw here; they arrive as text inside the result.
            txtBlockRightLower.Text = vatsimInfo;
        }

        // ===========================
        // CefSharp helpers (HTML + map)
        // ===========================
        private static string BuildMessageHtml(string title, string message)
        {
            // Both strings are HTML-encoded before insertion, so a message such as "a < b" shows
            // as text. The doubled braces in the template produce literal CSS braces in the
            // interpolated string.
            static string esc(string? s) => WebUtility.HtmlEncode(s ?? string.Empty);
            return $@"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>{esc(title)}</title>
  <style>
    html,body{{background:#0F151C;color:#CFE9FF;margin:0;font-family:'Segoe UI',Roboto,Helvetica,Arial,sans-serif}}
    .wrap{{padding:12px 14px}}
    h1{{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}}
    .box{{background:#111926;border:1px solid #2A3A48;border-radius:6px;padding:12px;white-space:pre-wrap}}
  </style>
</head>
<body>
  <div class='wrap'>
    <h1>{esc(title)}</h1>
    <div class='box'>{esc(message)}</div>
  </div>
</body>
</html>";
        }

        /// <summary>
        /// Read airports.txt line-by-line until we find a matching ICAO or FAA-prefixed ID.
        /// Expect semicolon-delimited fields: ICAO[i];Lat[i];Lon[i].
        /// </summary>
        private async Task<(double lat, double lon)> GetAirportLatLonAsync(string icao)
        {
            // Returns the first row whose first field matches. A three-character code is also
            // tried with a K prefix, so "LAX" matches a "KLAX" row.
            string airportFile = Path.Combine(Utility.navDataFolder, "airports.txt");
            if (!File.Exists(airportFile))
                return (0.0, 0.0);

            string lookupCode = icao;
            string? withKPrefix = icao.Length == 3 ? "K" + icao : null;

            // The stream is opened for asynchronous I/O and read with ReadLineAsync, so the scan
            // yields to the caller while waiting on the disk.
            using (var fs = new FileStream(airportFile, FileMode.Open, FileAccess.Read, FileShare.Read,
                                          bufferSize: 4096, useAsync: true))
            using (var reader = new StreamReader(fs))
            {
                string? line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    var parts = line.Split(';');
                    // Rows with fewer than three fields are skipped instead of causing an index
                    // error.
                    if (parts.Length < 3)
                        continue;

                    if (parts[0].Equals(lookupCode, StringComparison.OrdinalIgnoreCase) ||
                        (withKPrefix != null && parts[0].Equals(withKPrefix, StringComparison.OrdinalIgnoreCase)))
                    {
                        // With the invariant culture, "ABCD;12.5;-3.25" gives (12.5, -3.25) on any
                        // system locale. A matching row whose numbers fail to parse is passed
                        // over, and the scan continues.
                        if (double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) &&
                            double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                        {
                            return (lat, lon);
                        }
                    }
                }
            }
            return (0.0, 0.0);
        }

        /// <summary>
        /// Load a minimal HTML page via CefSharp that embeds Leaflet + OSM tiles
        /// and centers on (lat,lon) with a marker.
        /// </summary>
        private void ShowAirportOnLeafletMap(string icao, double lat, double lon)
        {
            if (!IsCefReady || webAirport == null)
            {
                ShowBrowserUnavailable("Map", "Browser not ready.");
                return;
            }

            var html = BuildAirportMapHtml(icao, lat, lon);
            LoadHtmlIntoBrowser(webAirport, html, baseUrl: "https://airport.local/");
        }

        private void ShowBrowserUnavailable(string title, string msg)
        {
            // The message goes into the browser only when it is initialised; otherwise it is
            // shown as a plain-text message box.
            if (webAirport != null && webAirport.IsBrowserInitialized)
                LoadHtmlIntoBrowser(webAirport, BuildMessageHtml(title, msg), baseUrl: "https://airport.local/");
            else
                MessageBox.Show(msg, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private static string BuildAirportMapHtml(string icao, double lat, double lon)
        {
            // "G" with the invariant culture writes a dot decimal point, which the JavaScript
            // array literal needs; under a comma-decimal locale, 51.5 would become "51,5" and read
            // as two numbers.
            string latStr = lat.ToString("G", CultureInfo.InvariantCulture);
            string lonStr = lon.ToString("G", CultureInfo.InvariantCulture);
            // The code goes inside single-quoted JavaScript strings, so apostrophes are forced to
            // &#39; on top of normal HTML encoding.
            string icaoEsc = WebUtility.HtmlEncode(icao ?? string.Empty).Replace("'", "&#39;");

            // Doubled braces become single braces, so the tile URL carries Leaflet's
            // {s}/{z}/{x}/{y} placeholders. Leaflet and the tiles load over the internet, and the
            // zoom of 11 and the open marker popup are fixed.
            return $@"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <meta name='viewport' content='width=device-width, initial-scale=1.0'>
  <title>{icaoEsc} Map</title>
  <link rel='stylesheet' href='https://unpkg.com/leaflet@1.9.4/dist/leaflet.css' />
  <script src='https://unpkg.com/leaflet@1.9.4/dist/leaflet.js'></script>
  <style>
    html, body {{ height: 100%; margin: 0; background: #0F151C; color:#CFE9FF; }}
    #map {{ width: 100%; height: 100%; }}
    .leaflet-control-attribution, .leaflet-control-scale {{
      background: rgba(30,38,48,0.85); color:#CFE9FF; border:1px solid #2A3A48; border-radius:4px;
    }}
  </style>
</head>
<body>
  <div id='map'></div>
  <script>
    var map = L.map('map', {{ zoomControl: true, worldCopyJump: true }})
               .setView([{latStr}, {lonStr}], 11);
    L.tileLayer('https://{{s}}.tile.openstreetmap.org/{{z}}/{{x}}/{{y}}.png', {{
      maxZoom: 19, attribution: '© OpenStreetMap'
    }}).addTo(map);

    var marker = L.marker([{latStr}, {lonStr}], {{ title: '{icaoEsc}' }}).addTo(map);
    marker.bindPopup('<b>{icaoEsc}</b>').openPopup();
  </script>
</body>
</html>";
        }

        /// <summary>
        /// Load HTML content into the CefSharp browser. If the browser is still initializing,
        /// wait until IsBrowserInitialized is true before loading.
        /// </summary>
        private static void LoadHtmlIntoBrowser(ChromiumWebBrowser browser, string html, string baseUrl)
        {
            // Guard against null
            if (browser == null) return;


            // The HTML cannot load before initialisation, so a handler waits for it. The handler
            // is assigned to a variable first so the lambda can detach itself once the flag turns
            // true, and change events that leave the flag false are ignored.
            if (!browser.IsBrowserInitialized)
            {
                DependencyPropertyChangedEventHandler? handler = null;
                handler = (_, __) =>
                {
                    if (browser.IsBrowserInitialized)
                    {
                        browser.IsBrowserInitializedChanged -= handler!;
                        browser.LoadHtml(html ?? string.Empty, baseUrl);
                    }
                };
                browser.IsBrowserInitializedChanged += handler;
            }
            else
            {


                browser.LoadHtml(html ?? string.Empty, baseUrl);
            }
        }

        // ===========================
        // 4) VATSIM Info (controllers list only)
        // ===========================
        private async Task<string> GetAllVatsimInfoAsync(string icao)
        {
            // Downloads the full VATSIM feed on every call and returns plain text: online totals,
            // then controllers whose callsign prefix is the code or its last three letters and
            // whose last underscore segment is CTR, APP, DEL, TWR or GND. For "KLAX", "KLAX_TWR"
            // and "LAX_N_APP" are listed but "LAX_ATIS" is not. Any failure becomes an error line
            // in the result.
            var sb = new StringBuilder();
            try
            {
                // ConfigureAwait(false) lets the rest of this method run off the UI thread; it
                // touches only local data, and the caller's own await resumes on the UI thread.
                string vatsimJson = await _httpClient
                    .GetStringAsync("https://data.vatsim.net/v3/vatsim-data.json")
                    .ConfigureAwait(false);

                JObject vatsimData = JObject.Parse(vatsimJson);
                // Missing or non-array "controllers" and "pilots" nodes count as empty lists.
                JArray controllers = vatsimData["controllers"] as JArray ?? new JArray();
                JArray pilots = vatsimData["pilots"] as JArray ?? new JArray();

                sb.AppendLine($"Total controllers online: {controllers.Count}");
                sb.AppendLine($"Total pilots online: {pilots.Count}");
                sb.AppendLine();
                sb.AppendLine($"Controllers for airport {icao}:");

                // Example: "KLAX" gives "LAX", and a three-letter code stays as it is.
                string icaoTriLetter = icao.Length >= 3 ? icao.Substring(icao.Length - 3) : icao;

                foreach (var ctrl in controllers)
                {
                    string callsign = ctrl["callsign"]?.ToString() ?? string.Empty;
                    string freq = ctrl["frequency"]?.ToString() ?? string.Empty;

                    var parts = callsign.Split('_');
                    // A callsign without underscores, such as "KLAX", has itself as its suffix, so
                    // it is never listed.
                    string suffix = parts.Length > 0 ? parts[parts.Length - 1] : string.Empty;

                    if (parts.Length > 0 &&
                        (string.Equals(parts[0], icao, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(parts[0], icaoTriLetter, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Unlike the prefix test, the suffix test is case-sensitive.
                        if (suffix == "CTR" || suffix == "APP" || suffix == "DEL" ||
                            suffix == "TWR" || suffix == "GND")
                        {
                            sb.AppendLine($"  {callsign} on {freq} MHz");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine("Error fetching VATSIM data: " + ex.Message);
            }
            return sb.ToString();
        }
    }
}
