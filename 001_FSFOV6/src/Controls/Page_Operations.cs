/*
 * Loads one of four generated HTML pages into the embedded Chromium browser when Populate is
 * pressed, and shows a status note with optional local and Zulu time underneath. The loadsheet is
 * built as monospaced text from FSUIPC payload data. The OFP is taken from the shared flight plan
 * data and wrapped in a page when it is only a fragment. Both map views are Leaflet pages that C#
 * drives by calling JavaScript functions once the main frame has finished loading. The moving map
 * uses a loaded flag and a 60-second timer: the load-end handler sets the flag, and each tick
 * pushes the aircraft position only while it is set. The platform-compatibility analyzer warning
 * is silenced for the whole file and restored at its end.
 */
#pragma warning disable CA1416

using FSFO_V6.Classes;
using static FSFO_V6.Classes.FlightPlan;
using CefSharp;
using CefSharp.Wpf;
using FSUIPC;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace FSFO_V6.Controls
{
    public partial class Page_Operations : Page
    {
        /// <summary>
        /// Only a definite true from Cef.IsInitialized counts as ready; every render path checks
        /// this before it touches the browser.
        /// </summary>
        private static bool IsCefReady => Cef.IsInitialized == true;
        /// <summary>
        /// Brush for normal, non-warning notes. UpdateNotes recreates and freezes it on every call,
        /// and freezing lets the UI-thread action use it whichever thread built it.
        /// </summary>
        private static Brush LightBlueBrush;
        /// <summary>
        /// The controls are null-checked before wiring, so a missing button or combo box leaves
        /// that path inert instead of throwing during construction.
        /// </summary>
        public Page_Operations()
        {
            InitializeComponent();

            // Wire shutdown
            this.Unloaded += Page_Operations_Unloaded;

            // Bind buttons
            if (btnPopulateDataSrc != null)
                btnPopulateDataSrc.Click += BtnPopulateDataSrc_Click;

            if (cbDataSr != null)
                cbDataSr.SelectionChanged += CbDataSr_SelectionChanged;
        }

        /// <summary>
        /// Only the OFP reloads as soon as it is picked, since it needs no simulator connection;
        /// picking any other entry changes nothing until Populate is pressed.
        /// </summary>
        private void CbDataSr_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //
            // Automatically update when the flight plan changes
            //
            if (IsSelected("OFP"))
            {
                RenderOfpToBrowser();
            }
        }

        /// <summary>
        /// Stops the moving-map timer and clears the loaded flag so no position script runs against
        /// a page that is gone; showing the map again must go through RenderMovingMapToBrowser to
        /// set the flag. Errors during teardown are ignored.
        /// </summary>
        private void Page_Operations_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                StopMapTimer();
                _mapLoaded = false;

            }
            catch { /* no-op */ }
        }

        // ---------------------------
        // DETERMINE WHICH ACTION TO TAKE
        // ---------------------------
        private void BtnPopulateDataSrc_Click(object sender, RoutedEventArgs e)
        {
            //
            // Check UI to ensure the browser is available
            //
            if (!IsCefReady || webBrowser == null)
            {
                // The browser check runs before any mode check, so no mode renders without CEF;
                // with a null control the fallback page is dropped by LoadHtmlIntoBrowser and the
                // orange note is the only feedback.
                UpdateNotes("Embedded browser unavailable. Showing message instead.", false, true);
                ShowBrowserUnavailable("Browser Unavailable", "CEF did not initialize. Please restart FSFO or reinstall the browser components.");
                return;
            }


            // User wants a Loadsheet Generated
            if (IsSelected("LoadSheet"))
            {
                // The loadsheet and the moving map both read live simulator data through FSUIPC,
                // so they need an open connection; the OFP needs none.
                if (FSUIPCConnection.IsOpen == false)
                {
                    UpdateNotes("You must be connected to MSFS to request a LoadSheet!", false, true);
                    return;
                }
                RenderLoadsheetToBrowser();
                return;
            }

            // User wants to view the OFP
            if (IsSelected("OFP"))
            {
                RenderOfpToBrowser();
                return;
            }

            // User wants to Plot the Moving Map with the Aircraft Position
            if (IsSelected("Moving Map"))
            {
                if (FSUIPCConnection.IsOpen == false)
                {
                    UpdateNotes("You must be connected to MSFS to load the moving map!", false, true);
                    return;
                }
                RenderMovingMapToBrowser();
                return;
            }

            // User wants the Flight Plan Render
            if (IsSelected("Flight Plan"))
            {
                // Only a blank string is rejected here; a non-blank string with no usable points
                // still loads the page and ends in the clearRoute message.
                if (string.IsNullOrWhiteSpace(Data.FltPln_LatLon))
                {
                    UpdateNotes("No Lat or Lon Information!", false, true);
                    return;
                }
                RenderRouteToBrowser();
                // If none of the four checks matches, for example with nothing selected, the click
                // leaves the browser and the notes unchanged.
                return;
            }

        }   // BtnClick

        // Updates UI based on status condition with option to include time
        private void UpdateNotes(string note, bool showTimes, bool orange)
        {
            var lightBlue = new SolidColorBrush(Color.FromArgb(255, 207, 233, 255));
            lightBlue.Freeze();
            LightBlueBrush = lightBlue;

            // Ensure we try to get around the socket error
            var setTxtInfo = new Action(() =>
            {
                var sb = new System.Text.StringBuilder();

                if (!string.IsNullOrWhiteSpace(note))
                    sb.AppendLine(note);

                if (showTimes)
                {
                    // Zulu time is read from the simulator's UTC clock rather than derived from
                    // its local time; both print as 24-hour HH:mm after the note
                    // line, for example "Local: 14:05".
                    var localT = FSUIPCConnection.LocalDateTime;
                    var zuluT = FSUIPCConnection.UTCDateTime;
                    sb.Append("Local: ").Append(localT.ToString("HH:mm"));
                    sb.Append("\tZulu: ").Append(zuluT.ToString("HH:mm"));
                }

                txtInfo.Text = sb.ToString();
                // Orange marks warnings and failures; every other note uses the light-blue brush.
                txtInfo.Foreground = orange ? Brushes.Orange : LightBlueBrush;
                txtInfo.Visibility = Visibility.Visible;
                txtInfo.Opacity = 1;
            });

            // Ensure on UI thread
            if (!txtInfo.Dispatcher.CheckAccess())
            {
                // Invoke blocks the caller until the text is set; on the UI thread the action runs
                // directly to skip a needless dispatch.
                txtInfo.Dispatcher.Invoke(setTxtInfo);
            }
            else
            {
                setTxtInfo();
            }
        }

        // Check to see if the combobox selection contains the right text
        private bool IsSelected(string key)
        {
            // Grab the raw text from either a ComboBoxItem or the control itself
            string sectionItemRaw = (cbDataSr.SelectedItem as ComboBoxItem)?.Content?.ToString()
                                    ?? (cbDataSr.SelectedItem?.ToString() ?? cbDataSr.Text);

            // The text comes from the ComboBoxItem content first, then from the item's own
            // ToString, then from the control text; with no selection and no text the result is
            // false.
            if (string.IsNullOrWhiteSpace(sectionItemRaw))
                return false;

            // Normalize for case-insensitive comparison
            string sectionItem = sectionItemRaw.Trim().ToLowerInvariant();
            // Both sides are trimmed and lowercased, so IsSelected("Moving Map") with the item
            // "Moving Map" compares "moving map" to "moving map" and matches. "Flight Plan" has no
            // alias and reaches the exact match at the end, and a null key is false there.
            key = key?.Trim()?.ToLowerInvariant();

            // Known aliases/synonyms for OFP
            if (key == "ofp")
                return sectionItem == "ofp" || sectionItem == "operational flight plan";

            // Loadsheets
            if (key == "loadsheets" || key == "loadsheet")
                return sectionItem == "loadsheet";

            // Moving Map
            if (key == "moving map")
                return sectionItem == "moving map";

            // Default: exact match
            return string.Equals(sectionItem, key, StringComparison.OrdinalIgnoreCase);
        }


        // -----------------------------
        // BROWSER LOAD HELPERS
        // -----------------------------
        private void ShowBrowserUnavailable(string title, string msg)
        {
            // Used when CEF or the page is not ready; the same dark page style as the other views
            // keeps the message in place of content.
            var html = BuildMessageHtml(title, msg);
            LoadHtmlIntoBrowser(webBrowser, html, "https://ops.local/");
        }

        private static string BuildMessageHtml(string title, string message)
        {
            // Title and message are escaped, so an exception text holding angle brackets shows as
            // plain text rather than markup.
            return @"
<!doctype html>
<html>
<head><meta charset='utf-8'/><style>
body{background:#0F151C;color:#CFE9FF;margin:0;font-family:'Segoe UI',sans-serif}
.wrap{padding:12px 14px}
h1{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}
.box{background:#111926;border:1px solid #2A3A48;border-radius:6px;padding:12px}
</style></head>
<body>
  <div class='wrap'>
    <h1>" + Escape(title) + @"</h1>
    <div class='box'>" + Escape(message ?? "") + @"</div>
  </div>
</body></html>";
        }

        /// <summary>
        /// Ampersands are replaced first; otherwise the "&amp;" in a fresh "&amp;lt;" would become
        /// "&amp;amp;lt;". Quotes are left as they are, so the result suits element text only.
        /// </summary>
        private static string Escape(string s) =>
            (s ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

        /// <summary>
        /// A null control is ignored. Before the native browser exists, the load is deferred to a
        /// handler instead of being lost.
        /// </summary>
        private static void LoadHtmlIntoBrowser(ChromiumWebBrowser browser, string html, string baseUrl)
        {
            if (browser == null) { return; }

            if (!browser.IsBrowserInitialized)
            {
                // Try again once the native host is ready
                DependencyPropertyChangedEventHandler onInitialized = null;
                // The handler checks the new state because the event reports any change; it
                // detaches itself before loading, so each deferred document loads exactly once.
                onInitialized = (a, _) =>
                {
                    if (browser.IsBrowserInitialized)
                    {
                        browser.IsBrowserInitializedChanged -= onInitialized;
                        browser.LoadHtml(html ?? string.Empty, baseUrl);
                    }
                };
                browser.IsBrowserInitializedChanged += onInitialized;
                return;
            }

            browser.LoadHtml(html ?? string.Empty, baseUrl);
        }

        // -------------------------
        // LOADSHEET
        // -------------------------
        private static string WrapAsDocument(string title, string bodyInnerHtml) =>
            @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>" + Escape(title) + @"</title>
  <style>
    html,body{background:#0F151C;color:#CFE9FF;margin:0}
    .wrap{padding:12px 14px;font-family:'Segoe UI', Roboto, Helvetica, Arial, sans-serif}
    h1{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}
    img{max-width:100%;height:auto}
    table{width:100%;border-collapse:collapse}
  </style>
</head>
<body>
  <div class='wrap'>
    <h1>" + Escape(title) + @"</h1>
    <div>" + (bodyInnerHtml ?? string.Empty) + @"</div>
  </div>
</body>
</html>";

        /// <summary>
        /// Input counts as a complete page when, after leading whitespace, it starts with a doctype
        /// or an html tag in any case: "  &lt;!DOCTYPE html&gt;…" is complete, "&lt;table&gt;…" is
        /// a fragment. Null or empty is never complete.
        /// </summary>
        private static bool LooksLikeFullHtml(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            var t = s.TrimStart();
            return t.StartsWith("<!doctype", StringComparison.OrdinalIgnoreCase)
                || t.StartsWith("<html", StringComparison.OrdinalIgnoreCase);
        }

        private void RenderLoadsheetToBrowser()
        {
            StopMapTimer();
            _mapLoaded = false;
            // Any exception while reading payload data or building the page is shown as an ERROR
            // page instead of reaching the click handler; the notes line then keeps its previous
            // text.
            try
            {
                if (!IsCefReady || webBrowser == null)
                {
                    ShowBrowserUnavailable("LOADSHEET", "Browser not ready.");
                    return;
                }

                // Build loadsheet text
                var loadsheetHtml = BuildLoadsheetHtml();

                LoadHtmlIntoBrowser(webBrowser, loadsheetHtml, "https://ops.local/");
                // The note carries local and Zulu time so the user can see when the weights were
                // read.
                UpdateNotes($"Loadsheet Updated:", true, false);
            }
            catch (Exception ex)
            {
                var html = BuildMessageHtml("ERROR", ex.Message);
                LoadHtmlIntoBrowser(webBrowser, html, "https://ops.local/");
            }
        }

        /// <summary>
        /// Always returns a complete page; without a connection it returns a message page, so
        /// callers need no check of their own.
        /// </summary>
        private string BuildLoadsheetHtml()
        {
            //
            //  Check for FSUIPC connection
            //
            if (FSUIPCConnection.IsOpen == false) { return BuildMessageHtml("LOADSHEET", "Loadsheet will be displayed here when connected to MSFS."); }

            //
            // Create the variables for displaying the loadsheet
            //
            FSUIPC.PayloadServices payload = FSUIPCConnection.PayloadServices;
            // RefreshData pulls fresh payload values from the simulator; all weights below are as
            // of this call.
            payload.RefreshData();
            
            // Check settings for pounds or kilograms
            var bKgs = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);

            // Temporarily get the number of passengers from Flight Plan Data
            string paxCount = Data.FltPln_Pax;

            //Prepare Time
            string time = $"{FSUIPCConnection.UTCDateTime.ToShortTimeString()} Z";

            // Create the layout

            var sb = new StringBuilder();

            // The branches differ only in units, chosen by the user's kilogram setting. Example: a
            // payload of 30000 and a dry operating weight of 90000 lbs give a zero fuel weight of
            // 120000; a max gross of 174200 with a gross of 150000 gives an underload of 24200.
            if (!bKgs)
            {
                var zeroFuelWeight = payload.PayloadWeightLbs + payload.EmptyWeightLbs;
                var underload = payload.MaxGrossWeightLbs - payload.GrossWeightLbs;
                sb.AppendLine($"ALL WEIGHTS IN POUNDS");
                sb.AppendLine();
                // PAX comes from the flight plan data, not from the simulator payload. The (int)
                // casts drop fractions, while F0 on zero fuel weight and underload rounds, so
                // 120000.6 prints as 120001 there but 1000.6 prints as 1000 in a cast row.
                sb.AppendLine($"TOTAL PAYLOAD          \t{(int)payload.PayloadWeightLbs}\tPAX  {paxCount}");
                sb.AppendLine($"DRY OPERATING WEIGHT   \t{(int)payload.EmptyWeightLbs}");
                sb.AppendLine($"GROSS WEIGHT           \t{(int)payload.GrossWeightLbs}\tMAX  {(int)payload.MaxGrossWeightLbs}");
                sb.AppendLine($"ZERO FUEL WEIGHT       \t{zeroFuelWeight:F0}");
                sb.AppendLine($"FUEL WEIGHT            \t{(int)payload.FuelWeightLbs}\tMAX  {(int)payload.FuelCapacityLbs}");
                sb.AppendLine($"UNDERLOAD              \t{underload:F0}");
                sb.AppendLine(); // line break
            }
            else
            {
                var zeroFuelWeight = payload.PayloadWeightKgs + payload.EmptyWeightKgs;
                var underload = payload.MaxGrossWeightKgs - payload.GrossWeightKgs;
                sb.AppendLine($"ALL WEIGHTS IN KILOGRAMS");
                sb.AppendLine();
                sb.AppendLine($"TOTAL PAYLOAD          \t{(int)payload.PayloadWeightKgs}\tPAX  {paxCount}");
                sb.AppendLine($"DRY OPERATING WEIGHT   \t{(int)payload.EmptyWeightKgs}");
                sb.AppendLine($"GROSS WEIGHT           \t{(int)payload.GrossWeightKgs}\tMAX  {(int)payload.MaxGrossWeightKgs}");
                sb.AppendLine($"ZERO FUEL WEIGHT       \t{zeroFuelWeight:F0}");
                sb.AppendLine($"FUEL WEIGHT            \t{(int)payload.FuelWeightKgs}\tMAX  {(int)payload.FuelCapacityKgs}");
                sb.AppendLine($"UNDERLOAD              \t{underload:F0}");
                sb.AppendLine(); // line break
            }


            // The rows rely on padded labels and tabs for alignment, which WrapPreHtml keeps by
            // placing the text in a pre block.
            return WrapPreHtml("LOADSHEET", sb.ToString());
        }

        private static string WrapPreHtml(string title, string preText)
        {
            // Same ampersand-first order as Escape; it expects non-null input, which holds because
            // the title is always a literal and preText is null-coalesced.
            string esc(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            return @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>" + esc(title) + @"</title>
  <style>
    html,body{background:#0F151C;color:#CFE9FF;margin:0}
    .wrap{padding:12px 14px;font-family:'Segoe UI', Roboto, Helvetica, Arial, sans-serif}
    h1{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}
    pre{white-space:pre-wrap;word-wrap:break-word;background:#111926;
         border:1px solid #2A3A48;border-radius:6px;padding:12px;
         font-family:Consolas, 'Cascadia Mono', 'Courier New', monospace;
         font-size:13px;line-height:1.35;color:#E6F5FF}
  </style>
</head>
<body>
  <div class='wrap'>
    <h1>" + esc(title) + @"</h1>
    <pre>" + esc(preText ?? string.Empty) + @"</pre>
  </div>
</body>
</html>";
        }

        // -------------------------
        // OPERATIONAL FLIGHT PLAN
        // -------------------------
        private void RenderOfpToBrowser()
        {
            StopMapTimer();
            _mapLoaded = false;
            string opsHtml = null;
            // The flight plan read sits inside the try so that any failure leaves opsHtml null and
            // falls into the not-available branch below.
            try
            {
                if (!IsCefReady || webBrowser == null)
                {
                    ShowBrowserUnavailable("Operational Flight Plan", "Browser not ready.");
                    return;
                }

                opsHtml = Data.FltPln_OpsFltPln;
            }
            catch { /* swallow */ }

            // Blank, whitespace-only or unreadable OFP data gives a message page and an orange
            // note.
            if (string.IsNullOrWhiteSpace(opsHtml))
            {
                UpdateNotes("OFP NOT AVAILABLE", false, true);
                var msgHtml = BuildMessageHtml("Operational Flight Plan", "No OFP data is available yet.");
                LoadHtmlIntoBrowser(webBrowser, msgHtml, "https://ops.local/");
                return;
            }

            // A complete page loads unchanged; a fragment is wrapped without escaping, so its tags
            // render as markup under the page heading.
            var docHtml = LooksLikeFullHtml(opsHtml) ? opsHtml : WrapAsDocument("Operational Flight Plan", opsHtml);

            LoadHtmlIntoBrowser(webBrowser, docHtml, "https://ops.local/");
            UpdateNotes($"OFP UPLOADED", false, false);
        }

        #region ====== MOVING MAP START ======
        // =============================================================
        // MOVING MAP (OpenStreetMap + Leaflet) — self-contained
        // =============================================================
        private DispatcherTimer _mapTimer;
        /// <summary>
        /// Set only by the map page's load-end handler and cleared on each new page render and on
        /// unload; UpdateMapPosition does nothing while it is false. The timer beside it is created
        /// once and reused.
        /// </summary>
        private bool _mapLoaded;

        // Build a simple HTML page with Leaflet that we push into the embedded browser.
        private static string BuildMovingMapHtml()
        {
            // We keep it self-contained by pulling Leaflet from a CDN.
            // - By default we show a world view.
            // - Later, we call updatePosition(lat, lon) from C# to move the marker and zoom.
            return @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>Moving Map</title>
  <link rel='stylesheet' href='https://unpkg.com/leaflet@1.9.4/dist/leaflet.css' />
  <script src='https://unpkg.com/leaflet@1.9.4/dist/leaflet.js'></script>
  <style>
    html, body { height: 100%; margin: 0; background: #0F151C; color:#CFE9FF; }
    #map { height: 100vh; width: 100vw; }
    .leaflet-control-attribution, .leaflet-control-scale {
      background: rgba(30,38,48,0.85); color:#CFE9FF; border:1px solid #2A3A48; border-radius:4px;
    }
  </style>
</head>
<body>
  <div id='map'></div>
  <script>
    // Initialize map
    var map = L.map('map', { zoomControl: true, worldCopyJump: true });
    var tiles = L.tileLayer('https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png', {
      maxZoom: 19,
      attribution: '© OpenStreetMap'
    }).addTo(map);

    var marker = L.marker([0,0], { title: 'Aircraft' }).addTo(map);

    // Exposed to C#: update marker and keep current zoom (default to 8)
    function updatePosition(lat, lon) {
      if (typeof lat !== 'number' || typeof lon !== 'number') return;
      var ll = L.latLng(lat, lon);
      marker.setLatLng(ll);
      var z = map.getZoom();
      if (!z || z < 2) z = 8;
      map.setView(ll, z, { animate: true });
    }

    // Export to window so CefSharp can find it even if scoping changes
    window.updatePosition = updatePosition;
  </script>
</body>
</html>";
        }

        // Public entry: call this when the combo selection is 'Moving Map'
        private void RenderMovingMapToBrowser()
        {
            if (!IsCefReady || webBrowser == null)
            {
                ShowBrowserUnavailable("Moving Map", "Browser not ready.");
                return;
            }

            // Clearing the flag first keeps timer ticks from calling updatePosition on the
            // previous page, or before the new page's script has defined it.
            _mapLoaded = false;
            var html = BuildMovingMapHtml();

            // Re-hook via a one-shot event
            EventHandler<FrameLoadEndEventArgs> once = null;
            // FrameLoadEnd fires for every frame, and only the main frame's end means the script
            // defining updatePosition has run. The handler removes itself, so each render pushes
            // its first position once.
            once = (s, e) =>
            {
                if (!e.Frame.IsMain) return;
                webBrowser.FrameLoadEnd -= once;
                // CefSharp raises FrameLoadEnd off the UI thread, so the first push is marshalled
                // to the UI thread, where the notes and timer live.
                _mapLoaded = true;

                // Back online on UI thread: push initial position and ensure timer
                Dispatcher.Invoke(() => UpdateMapPosition());
            };

            // Subscribing before the load starts means an early load-end is not missed.
            webBrowser.FrameLoadEnd += once;
            LoadHtmlIntoBrowser(webBrowser, html, "https://map.local/");

            // Start periodic updates
            StartMapTimer();
        }

        private void StartMapTimer()
        {
            if (_mapTimer == null)
            {
                // The tick handler is attached only when the timer is created, so repeated renders
                // never stack handlers. Background priority runs ticks on the UI thread after more
                // urgent work, and the 60-second interval moves the marker at most once a minute
                // after the first push.
                _mapTimer = new DispatcherTimer(DispatcherPriority.Background)
                {
                    // Change this to any frequency you like
                    Interval = TimeSpan.FromSeconds(60)
                };
                _mapTimer.Tick += (_, __) => UpdateMapPosition();
            }
            _mapTimer.Start();
        }

        private void StopMapTimer()
        {
            // Stopping keeps the timer and its handler for a later start; a null timer, when the
            // map was never opened, is ignored.
            if (_mapTimer != null) _mapTimer.Stop();
        }

        private void UpdateMapPosition()
        {
            // Runs from both the load-end handler and every tick, so it must be harmless whenever
            // the map page is not current or the browser is not ready.
            if (webBrowser == null || !_mapLoaded || !webBrowser.IsBrowserInitialized) { return; }

            double lat, lon;
            try
            {
                // Any exception while reading the shared position skips this update; the next tick
                // tries again.
                lat = MainWindow.acftLat.Value;
                lon = MainWindow.acftLon.Value;
            }
            catch
            {
                return;
            }

            // NaN means no position has been received yet, so no marker move is sent.
            if (double.IsNaN(lat) || double.IsNaN(lon)) { return; } // no values yet

            // Format with a culture-invariant '.' decimal and call into JS
            var latStr = lat.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
            // Invariant formatting keeps '.' as the decimal: under a comma-decimal culture 51.4775
            // would print as "51,4775", and the script call would receive four numbers instead of
            // two.
            var lonStr = lon.ToString("G", System.Globalization.CultureInfo.InvariantCulture);

            // Fire-and-forget (no result needed)
            webBrowser.ExecuteScriptAsync($"updatePosition({latStr}, {lonStr});");
            // The page recentres on the marker and keeps the user's zoom, falling back to zoom 8
            // when the map has no zoom yet or one below 2. Each call also refreshes the note with
            // the current times.
            UpdateNotes($"Position Updated:", true, false);
        }
        #endregion ==== MOVING MAP END ====

        #region ===== ROUTE MAP START ========
        private void RenderRouteToBrowser()
        {
            StopMapTimer();
            _mapLoaded = false;
            if (!IsCefReady || webBrowser == null)
            {
                ShowBrowserUnavailable("Route Map", "Browser not ready.");
                return;
            }

            // Load the base map document, then push the route once it's ready
            _routePageLoaded = false;
            // Same pattern as the moving map: the flag gates UpdateRouteOnPage until the new
            // page's main frame has loaded.
            var html = BuildRouteMapHtml();

            EventHandler<FrameLoadEndEventArgs> once = null;
            // One-shot main-frame handler; it detaches before drawing, so a later load of a
            // different page cannot redraw the route.
            once = (s, e) =>
            {
                if (!e.Frame.IsMain) return;
                webBrowser.FrameLoadEnd -= once;
                _routePageLoaded = true;
                Dispatcher.Invoke(() => UpdateRouteOnPage());
            };

            webBrowser.FrameLoadEnd += once;
            LoadHtmlIntoBrowser(webBrowser, html, "https://map.local/");
            // The note is written right away, before the page loads or the route is drawn, so it
            // reports the request rather than the drawing.
            UpdateNotes($"FLIGHT PLAN UPLOADED", false, false);
        }

        private void UpdateRouteOnPage()
        {
            if (webBrowser == null || !_routePageLoaded || !webBrowser.IsBrowserInitialized)
                return;

            // Build [[lat,lon], ...] from your Data model
            var coordinates = BuildRouteJsArrayFromFlightPlan();
            // Null means fewer than two points parsed; clearRoute removes any line and markers,
            // resets to zoom 2 over 0,0, and shows the message for about 3.5 seconds.
            if (string.IsNullOrEmpty(coordinates))
            {
                webBrowser.ExecuteScriptAsync("clearRoute('No route data available.');");
                return;
            }

            // Safe one-liner JS string so Cef doesn't choke on special chars
            var depIco = Data.Fltpln_DepIcoa ?? string.Empty;
            // Empty codes become '' through JsString, and setRoute then leaves out that airport's
            // marker.
            var arrIco = Data.FltPln_ArvIcoa ?? string.Empty;

            // Build a single-line JS call. No newlines, no verbatim string to avoid parse issues.
            var js = "setRoute(" + coordinates + ", " + JsString(depIco) + ", " + JsString(arrIco) + ");";

            // setRoute clears the previous drawing, draws the line, fits the view with 20-pixel
            // padding, and labels the first and last points with the codes; a drawing error shows
            // as an on-map message.
            webBrowser.ExecuteScriptAsync(js);
        }


        // Returns a JS array literal like: [[lat,lon],[lat,lon],...]
        // Returns null when the fltpln_LatLon cannot be computed
        private string BuildRouteJsArrayFromFlightPlan()
        {
            // Entries are "lat_lon" pairs separated by semicolons. Example:
            // "51.47_-0.45;40.64_-73.78" becomes "[[51.47,-0.45],[40.64,-73.78]]".
            var raw = Data.FltPln_LatLon ?? string.Empty;

            if (string.IsNullOrWhiteSpace(raw))
                return null;

            var pts = new System.Collections.Generic.List<string>();

            foreach (var entry in raw.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var e = entry.Trim();
                if (e.Length == 0) continue;

                // Keep lat,lon in the exact order your string was built
                var parts = e.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                // Entries without exactly two underscore-separated parts, such as "51.47" or
                // "1_2_3", are skipped, as are entries with an unparsable number, so bad points
                // thin the route instead of failing it.
                if (parts.Length != 2) continue;

                var a = parts[0].Trim();
                var b = parts[1].Trim();

                // Ensure invariant numeric text: parse -> format with '.' decimals
                if (TryParseDoubleAny(a, out double lat) && TryParseDoubleAny(b, out double lon))
                {
                    // Reformatting with the invariant culture keeps a comma decimal from splitting
                    // one number into two array elements.
                    var latStr = lat.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    var lonStr = lon.ToString("G", System.Globalization.CultureInfo.InvariantCulture);

                    pts.Add($"[{latStr},{lonStr}]");
                }
            }

            // A line needs two points, so one good entry is treated the same as none.
            if (pts.Count < 2) return null;

            return "[" + string.Join(",", pts) + "]";
        }

        // Basic leaflet HTML that exposes setRoute(points, depIcao, arrIcao) and clearRoute(msg)
        private static string BuildRouteMapHtml()
        {
            // The page exposes setRoute and clearRoute on window so ExecuteScriptAsync can call
            // them by name; it starts at zoom 2 over 0,0 with a scale bar in both unit systems.
            return @"
<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>Route Map</title>
  <link rel='stylesheet' href='https://unpkg.com/leaflet@1.9.4/dist/leaflet.css' />
  <script src='https://unpkg.com/leaflet@1.9.4/dist/leaflet.js'></script>
  <style>
    html, body { height: 100%; margin: 0; background: #0F151C; color:#CFE9FF; }
    #map { height: 100vh; width: 100vw; }
    .leaflet-control-attribution, .leaflet-control-scale {
      background: rgba(30,38,48,0.85); color:#CFE9FF; border:1px solid #2A3A48; border-radius:4px;
    }
    #msg {
      position:absolute; top:8px; left:50%; transform:translateX(-50%);
      background:rgba(20,26,33,0.9); color:#CFE9FF; padding:6px 10px; border-radius:6px; font: 13px/1.3 'Segoe UI',sans-serif;
      border:1px solid #2A3A48; display:none; z-index:1000;
    }
  </style>
</head>
<body>
  <div id='map'></div>
  <div id='msg'></div>
  <script>
    var map = L.map('map', { zoomControl: true, worldCopyJump: true });
    L.tileLayer('https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png', {
      maxZoom: 19, attribution: '© OpenStreetMap'
    }).addTo(map);
    L.control.scale({ imperial:true, metric:true }).addTo(map);

    var poly = null, depM = null, arrM = null;

    function showMsg(t) {
      var m = document.getElementById('msg');
      m.textContent = t || '';
      m.style.display = t ? 'block' : 'none';
      if (t) setTimeout(function(){ m.style.display='none'; }, 3500);
    }

    function clearRoute(msg) {
      if (poly) { map.removeLayer(poly); poly = null; }
      if (depM) { map.removeLayer(depM); depM = null; }
      if (arrM) { map.removeLayer(arrM); arrM = null; }
      map.setView([0,0], 2);
      showMsg(msg || 'Route cleared.');
    }

    function setRoute(points, depIcao, arrIcao) {
      try {
        clearRoute('');
        if (!Array.isArray(points) || points.length < 2) {
          showMsg('Need at least two route points.');
          return;
        }

        poly = L.polyline(points, { color:'#5CC8FF', weight:4 }).addTo(map);
        map.fitBounds(poly.getBounds(), { padding:[20,20] });

        if (depIcao) {
          depM = L.marker(points[0], { title: depIcao }).addTo(map);
          depM.bindTooltip(depIcao, {permanent:true, direction:'right', className:'icao'});
        }
        if (arrIcao) {
          arrM = L.marker(points[points.length-1], { title: arrIcao }).addTo(map);
          arrM.bindTooltip(arrIcao, {permanent:true, direction:'right', className:'icao'});
        }
      } catch (e) {
        showMsg('Failed to draw route.');
      }
    }

    // Expose for CefSharp
    window.setRoute = setRoute;
    window.clearRoute = clearRoute;

    // Initial neutral view
    map.setView([0,0], 2);
  </script>
</body>
</html>";
        }

        // Helpers:
        private static string JsString(string s)
        {
            // Backslashes are doubled before quotes are escaped, so the added backslashes are not
            // doubled again: O'Hare becomes 'O\'Hare'. Null or empty gives the empty literal ''.
            if (string.IsNullOrEmpty(s)) return "''";
            // Escape backslashes & single quotes
            var escaped = s.Replace("\\", "\\\\").Replace("'", "\\'");
            return $"'{escaped}'";
        }

        /// <summary>
        /// Tried in order: invariant, current culture, then commas swapped for dots. "51,47" fails
        /// the invariant parse because Float allows no group separators, parses as 51.47 under a
        /// comma-decimal culture, and otherwise becomes "51.47" in the last attempt.
        /// </summary>
        private static bool TryParseDoubleAny(string s, out double value)
        {
            // Accepts both '.' and ',' decimal, then validates as invariant
            if (double.TryParse(s, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.InvariantCulture, out value))
                return true;

            // If numbers came with commas, try current culture first
            if (double.TryParse(s, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.CurrentCulture, out value))
                return true;

            // Last chance: force replace commas with dots
            var s2 = (s ?? string.Empty).Replace(',', '.');
            return double.TryParse(s2, System.Globalization.NumberStyles.Float,
                                   System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Set by the route page's load-end handler and cleared on each route render;
        /// UpdateRouteOnPage draws only while it is true.
        /// </summary>
        private bool _routePageLoaded;
        #endregion =========  ROUTE DRAWING TO MAP END

    }   // END CLASS
}   // END NAMESPACE
#pragma warning restore CA1416
