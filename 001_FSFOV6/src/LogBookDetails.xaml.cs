/*
 * Loads one logbook row from the PilotsLog.db SQLite file, keyed by its Date text, and fills a
 * details window from it. The constructor copies every column into read-only strings, then drives
 * three displays: LoadRatings parses the Ratings string into 22 fixed label/score rows, a DataGrid
 * gets key/value pairs, and the Coords string is parsed into points and drawn as a Leaflet
 * polyline in the ChromiumWebBrowser. All browser output goes through LoadHtmlIntoBrowser, which
 * waits until the browser has initialized. When there is no track data or CEF isn't running, a
 * small styled message page is shown instead. Any exception in the constructor is appended to the
 * database log rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CefSharp.Wpf;
using FSFO_V6.Classes;

namespace FSFO_V6
{
    /// <summary>
    /// Interaction logic for LogBookDetails.xaml
    /// </summary>
    public partial class LogBookDetails : Window
    {
        #region Vars
        /// <summary>
        /// The Date text passed in by the caller, used as the lookup key; rows are matched on exact
        /// equality with the Date column.
        /// </summary>
        private readonly string _flightDate;

        /// <summary>
        /// Column copies, each the ToString() of the reader value, so a database NULL (DBNull)
        /// becomes an empty string rather than null.
        /// </summary>
        private readonly string _date;
        private readonly string _flightNumber;
        private readonly string _aircraft;
        private readonly string _fromAirport;
        private readonly string _toAirport;
        private readonly string _blockTime;
        private readonly string _blockFuel;
        private readonly string _pax;
        private readonly string _payload;
        private readonly string _landingRate;
        private readonly string _landingG;
        private readonly string _landingScore;
        private readonly string _totalScore;
        /// <summary>
        /// Semicolon-separated "Label_Value" tokens, parsed by LoadRatings.
        /// </summary>
        private readonly string _ratings;
        private readonly string _route;
        /// <summary>
        /// Track as "lat_lon" pairs separated by semicolons, parsed by RenderRouteWithCefSharp.
        /// </summary>
        private readonly string _coords;

        /// <summary>
        /// Label and score TextBlocks for each rating row, in the order tokens appear in _ratings;
        /// token i is written to entry i.
        /// </summary>
        private readonly (TextBlock label, TextBlock score)[] _ratingTargets;
        #endregion Vars

        // Returns true if CEF is initialized for this process
        private static bool IsCefReady => CefSharp.Cef.IsInitialized == true;

        /// <summary>
        /// Opens the database, reads the row, then fills the ratings, the key/value grid, the route
        /// text and the map, in that order. If no row matches, the window closes as soon as it is
        /// loaded, and the constructor returns before any UI is filled, leaving the remaining read-only fields
        /// null.
        /// </summary>
        public LogBookDetails(string flightDate)
        {
            try
            {
                // Must run first so the named XAML elements (CrashedText, FlightLogGrid, webViewer
                // and the rest) exist before they are referenced below.
                InitializeComponent();
                _flightDate = flightDate;


                // Open connection
                string Database = Path.Combine(Utility.userDataFolder, "PilotsLog.db");
                // The connection, command and reader are all disposed by their using blocks before
                // any UI work starts.
                using (SQLiteConnection conn = new SQLiteConnection($"Data Source={Database};Version=3;"))
                {
                    conn.Open();

                    // Fetch the row for _flightDate
                    string sql = @"
                    SELECT
                        Date,
                        FlightNumber,
                        Aircraft,
                        FromAirport,
                        ToAirport,
                        BlockTime,
                        BlockFuel,
                        Pax,
                        Payload,
                        LandingRate,
                        LandingG,
                        LandingScore,
                        TotalScore,
                        Ratings,
                        Route,
                        Coords
                      FROM LogBook
                     WHERE Date = @Date;
                ";
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    {
                        // Parameter binding keeps the date text out of the SQL string itself. Only
                        // the first row read is used if several share the same Date.
                        cmd.Parameters.AddWithValue("@Date", _flightDate);
                        using (SQLiteDataReader rdr = cmd.ExecuteReader())
                        {
                            if (!rdr.Read())
                            {
                                MessageBox.Show(
                                  $"No log entry found for {_flightDate}.",
                                  "Error",
                                  MessageBoxButton.OK,
                                  MessageBoxImage.Error
                                );
                                // Returning here also skips the _ratingTargets setup and every
                                // later step.
                                Loaded += (s, e) => Close();
                                return;
                            }
                            // Stash each column in a read-only field
                            _date = rdr["Date"].ToString();
                            _flightNumber = rdr["FlightNumber"].ToString();
                            _aircraft = rdr["Aircraft"].ToString();
                            _fromAirport = rdr["FromAirport"].ToString();
                            _toAirport = rdr["ToAirport"].ToString();
                            _blockTime = rdr["BlockTime"].ToString();
                            _blockFuel = rdr["BlockFuel"].ToString();
                            _pax = rdr["Pax"].ToString();
                            _payload = rdr["Payload"].ToString();
                            _landingRate = rdr["LandingRate"].ToString();
                            _landingG = rdr["LandingG"].ToString();
                            _landingScore = rdr["LandingScore"].ToString();
                            _totalScore = rdr["TotalScore"].ToString();
                            _ratings = rdr["Ratings"].ToString();
                            _route = rdr["Route"].ToString();
                            _coords = rdr["Coords"].ToString();
                        }
                    }
                }

                // This order must match the order in which ratings are stored: the first token
                // always goes to the Crashed row and the 22nd to Total Score. Reordering this list
                // would shift every rating onto the wrong label.
                _ratingTargets = new (TextBlock, TextBlock)[]
                {
                    (CrashedText, CrashedScore),
                    (StalledText, StalledScore),
                    (OverspeedText, OverspeedScore),
                    (OverweightText, OverweightScore),
                    (UnstableApprText, UnstableApprScore),
                    (FlapsText, FlapsScore),
                    (GearText, GearScore),
                    (SpoilerText, SpoilerScore),
                    (NavigationText, NavigationScore),
                    (BeaconText, BeaconScore),
                    (StrobeText, StrobeScore),
                    (LandingLightText, LandingLightScore),
                    (PitchText, PitchScore),
                    (BankText, BankScore),
                    (GForceText, GForceScore),
                    (MaxIASText, MaxIASScore),
                    (GroundSpeedText, GroundSpeedScore),
                    (PauseText, PauseScore),
                    (SlewText, SlewScore),
                    (FuelMgmtText, FuelMgmtScore),
                    (LandingText, LandingScore),
                    (TotalScoreText, TotalScoreScore)
                };
                // Runs only after _ratingTargets is built, because LoadRatings indexes into it.
                LoadRatings(_ratings);

                // Bind key/value pairs to the DataGrid
                FlightLogGrid.ItemsSource = new[]
                {
                    new { Key = "Date",           Value = _date },
                    new { Key = "Flight Number",  Value = _flightNumber },
                    new { Key = "Aircraft",       Value = _aircraft },
                    new { Key = "From",           Value = _fromAirport },
                    new { Key = "To",             Value = _toAirport },
                    new { Key = "Block Time",     Value = _blockTime },
                    new { Key = "Block Fuel",     Value = _blockFuel },
                    new { Key = "Pax",            Value = _pax },
                    new { Key = "Payload",        Value = _payload },
                    new { Key = "Landing Rate",   Value = _landingRate },
                    new { Key = "Landing Gs",     Value = _landingG },
                    new { Key = "Landing Score",  Value = _landingScore },
                };
                // Make the route look nice
                RouteTextBlock.Inlines.Clear();
                // Route text is a bold sky-blue "[ROUTE]" header, a blank line, then the route
                // string in white.
                RouteTextBlock.Inlines.Add(new Run("[ROUTE]") { Foreground = Brushes.SkyBlue, FontWeight = FontWeights.Bold });
                RouteTextBlock.Inlines.Add(new LineBreak());
                RouteTextBlock.Inlines.Add(new LineBreak());
                RouteTextBlock.Inlines.Add(new Run(_route) { Foreground = Brushes.White });

                // Load Map
                LoadWebViewer();
            }
            catch (Exception ex)
            {
                // Any failure (missing database file, missing column, UI error) lands here; the
                // window stays open with whatever was filled before the exception.
                Logs.CurrentFsfoLog.DATABASE += ex.ToString() + Environment.NewLine;
            }
        }
        #region Browser Helpers
        /// <summary>
        /// Replaces the map with a styled message page, or shows a message box when the browser
        /// engine is not ready; used for every case where no map can be drawn.
        /// </summary>
        private void ShowBrowserUnavailable(string title, string msg)
        {
            if (IsCefReady && webViewer != null)
                LoadHtmlIntoBrowser(webViewer, BuildMessageHtml(title, msg), "https://logbook.local/");
            else
                MessageBox.Show(msg, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        #endregion Browser Helpers
        #region Functionality

        /// <summary>
        /// Chooses between the map and a message page; empty track data is reported before browser
        /// availability is checked.
        /// </summary>
        private void LoadWebViewer()
        {
            if (string.IsNullOrWhiteSpace(_coords))
            {
                ShowBrowserUnavailable("Route", "No route data available.");
                return;
            }

            if (!IsCefReady || webViewer == null)
            {
                ShowBrowserUnavailable("Route", "Embedded browser isn't available. Restart FSFO or reinstall components.");
                return;
            }

            RenderRouteWithCefSharp();
        }

        /// <summary>
        /// Parses _coords into points and renders the map page. A value like
        /// "51.47_-0.45;40.64_-73.78" yields two points, (51.47, -0.45) and (40.64, -73.78).
        /// </summary>
        private void RenderRouteWithCefSharp()
        {
            // Same guard as LoadWebViewer, so this method never hands HTML to a browser while CEF
            // is not initialized.
            if (!IsCefReady || webViewer == null)
            {
                ShowBrowserUnavailable("Route", "Browser not ready.");
                return;
            }

            string[] pairs = (_coords ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var pts = new List<(double lat, double lon)>();
            foreach (var p in pairs)
            {
                // Empty pieces are dropped, so "51.47__-0.45" still gives two parts; anything that
                // doesn't give exactly two parts is skipped.
                var ll = p.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                // Invariant culture keeps '.' as the decimal separator whatever the user's
                // regional settings; a pair that fails to parse is skipped silently rather than
                // aborting the map.
                if (ll.Length == 2 &&
                    double.TryParse(ll[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) &&
                    double.TryParse(ll[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                {
                    pts.Add((lat, lon));
                }
            }

            // Reached when _coords had text but no pair parsed, e.g. "abc;12_x".
            if (pts.Count == 0)
            {
                ShowBrowserUnavailable("Route", "No valid coordinates found.");
                return;
            }

            // Null airport codes become empty labels.
            string html = BuildRouteMapHtml(pts, _fromAirport ?? "", _toAirport ?? "");
            LoadHtmlIntoBrowser(webViewer, html, "https://logbook.local/");
        }

        /// <summary>
        /// Builds a self-contained Leaflet page that draws the points as one polyline, with the
        /// departure and arrival codes as labels at its ends. points must hold at least one entry,
        /// since points[0] is read; the only caller checks Count first.
        /// </summary>
        private static string BuildRouteMapHtml(List<(double lat, double lon)> points, string depIcao, string arrIcao)
        {
            // Center on first point
            var first = points[0];
            // The initial view, centred here at zoom 6, is replaced straight away by fitBounds in
            // the script, which frames the whole track.
            double latCenter = first.lat, lonCenter = first.lon;

            // Build JS array of [lat,lon]
            var arr = new StringBuilder();
            foreach (var pt in points)
            {
                // Invariant formatting keeps the JavaScript array valid; e.g. (51.47, -0.45)
                // becomes "[51.47,-0.45],".
                arr.AppendFormat(CultureInfo.InvariantCulture, "[{0},{1}],", pt.lat, pt.lon);
            }
            // Drops the single trailing comma, giving "[51.47,-0.45],[40.64,-73.78]".
            string latlngs = arr.ToString().TrimEnd(',');

            // The codes end up inside single-quoted JavaScript strings that become HTML markup, so
            // they are HTML-encoded and any apostrophe is turned into an entity so it can't end
            // the string literal.
            string depEsc = System.Net.WebUtility.HtmlEncode(depIcao ?? string.Empty).Replace("'", "&#39;");
            string arrEsc = System.Net.WebUtility.HtmlEncode(arrIcao ?? string.Empty).Replace("'", "&#39;");

            string latStr = latCenter.ToString("G", CultureInfo.InvariantCulture);
            string lonStr = lonCenter.ToString("G", CultureInfo.InvariantCulture);

            // The Leaflet script, its stylesheet and the OpenStreetMap tiles are fetched from
            // their public servers when the page loads, so the map only shows with network access.
            // Doubled quotes in this verbatim string become single double quotes in the output.
            return @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <meta name='viewport' content='width=device-width, initial-scale=1.0'>
  <title>Route Map</title>
  <link rel='stylesheet' href='https://unpkg.com/leaflet@1.9.4/dist/leaflet.css' />
  <script src='https://unpkg.com/leaflet@1.9.4/dist/leaflet.js'></script>
  <style>
    html,body{height:100%;margin:0;background:#0F151C;color:#CFE9FF}
    #map{width:100%;height:100%}
    .leaflet-control-attribution,.leaflet-control-scale{
      background:rgba(30,38,48,.85);color:#CFE9FF;border:1px solid #2A3A48;border-radius:4px}
  </style>
</head>
<body>
  <div id='map'></div>
  <script>
    var map = L.map('map', {zoomControl:true, worldCopyJump:true}).setView([" + latStr + ", " + lonStr + @"], 6);
    L.tileLayer('https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png', {
      maxZoom: 19, attribution: '© OpenStreetMap'
    }).addTo(map);

    var route = [" + latlngs + @"];
    var polyline = L.polyline(route, {color:'deepskyblue', weight:4}).addTo(map);
    map.fitBounds(polyline.getBounds());

    // Labels at endpoints
    var makeLbl = function(txt) {
      return L.divIcon({
        html: '<div style=""color:#E6F5FF;font-weight:700;background:rgba(30,38,48,.6);' +
              'padding:2px 6px;border:1px solid #2A3A48;border-radius:4px;font-size:12px"">' + txt + '</div>',
        className: '', iconSize: null
      });
    };
    if (route.length>0) L.marker(route[0], {icon: makeLbl('" + depEsc + @"'), interactive:false}).addTo(map);
    if (route.length>1) L.marker(route[route.length-1], {icon: makeLbl('" + arrEsc + @"'), interactive:false}).addTo(map);
  </script>
</body>
</html>";
        }

        /// <summary>
        /// Builds a dark-themed page with a title and a message box; both values are HTML-encoded
        /// so the text shows exactly as written.
        /// </summary>
        private static string BuildMessageHtml(string title, string message)
        {
            string esc(string s) { return System.Net.WebUtility.HtmlEncode(s ?? string.Empty); }
            // white-space:pre-wrap in the box keeps line breaks in the message.
            return @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>" + esc(title) + @"</title>
  <style>
    html,body{background:#0F151C;color:#CFE9FF;margin:0;font-family:'Segoe UI',Roboto,Helvetica,Arial,sans-serif}
    .wrap{padding:12px 14px}
    h1{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}
    .box{background:#111926;border:1px solid #2A3A48;border-radius:6px;padding:12px;white-space:pre-wrap}
  </style>
</head>
<body>
  <div class='wrap'>
    <h1>" + esc(title) + @"</h1>
    <div class='box'>" + esc(message) + @"</div>
  </div>
</body>
</html>";
        }

        /// <summary>
        /// Load HTML now if the browser is ready; otherwise wait for IsBrowserInitializedChanged.
        /// </summary>
        private static void LoadHtmlIntoBrowser(ChromiumWebBrowser browser, string html, string baseUrl)
        {
            // Reference check; with no browser control there is nowhere to load the page.
            if (browser == null)
            {
                return;
            }

            // Before initialization the page is not loaded directly; a handler loads it once
            // IsBrowserInitialized turns true.
            if (!browser.IsBrowserInitialized)
            {
                // Attach a one-shot handler to load when ready
                DependencyPropertyChangedEventHandler onInitialized = null;
                // The handler variable is declared before it is assigned so the lambda can refer
                // to itself when unsubscribing.
                onInitialized = (s, e) =>
                {
                    // The event fires on any change of the property, so loading happens only on
                    // the change to initialized and the handler stays attached otherwise.
                    if (browser.IsBrowserInitialized)
                    {
                        // Unhook to avoid leaks
                        browser.IsBrowserInitializedChanged -= onInitialized;
                        // The handler is removed before loading, so it runs at most once even if
                        // the property changes again.
                        CefSharp.WebBrowserExtensions.LoadHtml(browser, html ?? string.Empty, baseUrl);
                    }
                };
                // Each call made before initialization adds its own handler, so every deferred
                // page is loaded when the event fires.
                browser.IsBrowserInitializedChanged += onInitialized;
                return;
            }

            // Already-initialized path loads immediately; null html becomes an empty page.
            CefSharp.WebBrowserExtensions.LoadHtml(browser, html ?? string.Empty, baseUrl);
        }
        #endregion Functionality
        /// <summary>
        /// Fills the rating rows from a string such as "Pass_100;Bad_-20;", writing the label part
        /// to the middle column and the value part to the right column. Empty or whitespace input
        /// leaves every row blank.
        /// </summary>
        private void LoadRatings(string ratings)
        {
            if (string.IsNullOrWhiteSpace(ratings))
                return;

            // Split into tokens like "Pass_x;Bad_y;"
            var tokens = ratings.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // Stops at whichever runs out first: tokens beyond the 22 rows are ignored, and rows
            // without a token stay empty.
            for (int i = 0; i < tokens.Length && i < _ratingTargets.Length; i++)
            {
                var token = tokens[i];
                // split into exactly two: [0]="Pass"/"Bad", [1]="<value>"
                var parts = token.Split(new[] { '_' }, 2);
                // A token with no underscore is skipped but still uses up its index, so its row
                // stays blank and later tokens keep their positions.
                if (parts.Length == 2)
                {
                    var (labTb, scoTb) = _ratingTargets[i];
                    var label = parts[0];
                    // Splitting with a limit of 2 cuts only at the first underscore, so "Pass_1_5"
                    // gives label "Pass" and value "1_5".
                    var value = parts[1];

                    // set texts
                    labTb.Text = label;
                    // Only the label is coloured; the score keeps its default foreground.
                    scoTb.Text = value;

                    // pick brush using the variable, not the property
                    var brush = label.Equals("Pass", StringComparison.OrdinalIgnoreCase)
                        ? Brushes.PaleGreen
                        : Brushes.Magenta;

                    // Case-insensitive match: "Pass" or "PASS" gives pale green, while any other
                    // label, e.g. "Bad", gives magenta.
                    labTb.Foreground = brush;
                }
            }
        }
    }
}
