/*
 * Shows weather either from the loaded flight plan or as METAR text downloaded for a typed airport
 * code. The constructor fills the text block and the code box from FlightPlan.Data as soon as the
 * named controls exist, and the user's font size is applied once the page has loaded. The button
 * handler picks a source by the combo box's displayed text. SIMBRIEF rebuilds the flight-plan
 * view, while the other two build a query URL for the typed code and put the downloaded text
 * straight into the text block.
 */
using FSFO_V6.Classes;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace FSFO_V6.Controls
{
    public partial class Page_Weather : Page
    {
        public static Page_Weather CurrentInstance { get; private set; }

        public Page_Weather()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to named controls that only exist
            // from that point on.
            LoadInitData();
            Loaded += Page_Weather_Loaded;
        }

        private void Page_Weather_Loaded(object sender, RoutedEventArgs e)
        {
            // Any setting that yields zero or below, such as 0 or -3, is replaced by 12 before the
            // size is applied to the whole page.
            int size = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_FontSize);
            if (size <= 0) size = 12;
            Utility.UpdateFontSize(this, size);
        }

        private void LoadInitData()
        {
            // Clearing first lets the SIMBRIEF button call this again without duplicating the
            // text, and it also removes the download placeholder.
            textblockWeather.Inlines.Clear();
            try
            {
                // Prefills the code box with the departure airport, so a live download targets it
                // unless the user types another code.
                textWxIcoa.Text = FlightPlan.Data.Fltpln_DepIcoa;

                // Each section repeats one layout: a sky-blue heading, a blank line, the departure
                // text, a blank line, and then the arrival text.
                textblockWeather.Inlines.Add(new Run("[METAR]") { Foreground = Brushes.SkyBlue });
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_DepMetar));
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_ArvMetar));
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());

                textblockWeather.Inlines.Add(new Run("[TAF]") { Foreground = Brushes.SkyBlue });
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_DepTaf));
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_ArvTaf));
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());

                textblockWeather.Inlines.Add(new Run("[ATIS]") { Foreground = Brushes.SkyBlue });
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_DepAtis));
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new LineBreak());
                textblockWeather.Inlines.Add(new Run(FlightPlan.Data.FltPln_ArvAtis));
            }
            catch (Exception)
            {
                textblockWeather.Inlines.Add(new Run("WEATHER UNAVAILABLE"));
            }
        }

        private async void buttonGetWx_Click(object sender, RoutedEventArgs e)
        {
            string output = string.Empty;
            // Assigning Text replaces all inlines, so this placeholder stays visible while a
            // download is awaited.
            textblockWeather.Text = "DOWNLOADING WEATHER";

            switch (comboWxSource.Text)
            {
                case "SIMBRIEF":
                    LoadInitData();
                    break;

                case "VATSIM":
                    string vatIcoa = textWxIcoa?.Text?.Trim();
                    if (string.IsNullOrWhiteSpace(vatIcoa))
                    {
                        Utility.InfoMessage("Please enter a valid ICAO code", "FSFO Info");
                        return;
                    }

                    var wxVatsim = new Utility.Downloader();
                    string vatsimURL = "https://metar.vatsim.net/metar.php?id=" + vatIcoa.ToLower();
                    // The await resumes on the UI thread, so the text block can be set directly
                    // afterwards.
                    output = await wxVatsim.DownloadContentAsync(vatsimURL);

                    if (output.Length > 0)
                        textblockWeather.Text = output;
                    else
                        textblockWeather.Text = "WEATHER UNAVAILABLE";
                    break;

                case "AVIATION":
                    string avIcoa = textWxIcoa?.Text?.Trim();
                    if (string.IsNullOrWhiteSpace(avIcoa))
                    {
                        Utility.InfoMessage("Please enter a valid ICAO code", "FSFO Info");
                        return;
                    }

                    var wxAWC = new Utility.Downloader();
                    // Same flow as the VATSIM case, but the code is upper-cased here and
                    // lower-cased there, e.g. "Egll" becomes ids=EGLL here and id=egll for VATSIM.
                    string awcURL = "https://aviationweather.gov/data/metar/?ids=" + avIcoa.ToUpper();
                    output = await wxAWC.DownloadContentAsync(awcURL);

                    if (output.Length > 0)
                        textblockWeather.Text = output;
                    else
                        textblockWeather.Text = "WEATHER UNAVAILABLE";
                    break;
            }
        }
    }
}
