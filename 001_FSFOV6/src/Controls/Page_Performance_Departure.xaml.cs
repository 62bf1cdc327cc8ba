/*
 * Loads the current flight plan's departure performance values into the page's combo boxes and
 * text boxes, then writes each user change back to FlightPlan.Data through one shared selection
 * handler and one shared text handler. Both handlers branch on the sender control's Name, so
 * renaming a control in the markup silently stops its value from being saved. Each handler colours
 * its field PaleGreen or Orange by validity, and both do nothing while the departure ICAO is
 * empty. Picking a runway also looks up and shows its heading, size, ILS frequency and condition.
 */
using FSFO_V6.Classes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FSFO_V6.Controls
{
    public partial class Page_Performance_Departure : Page
    {
        /// <summary>
        /// Static handle to the most recently constructed instance; each navigation to this page
        /// creates a new page and overwrites it.
        /// </summary>
        public static Page_Performance_Departure CurrentInstance { get; private set; }

        public Page_Performance_Departure()
        {
            try
            {
                // Must run first, because the named controls are null until the markup is loaded
                // and the two fetch calls below use them.
                InitializeComponent();

                CurrentInstance = this;

                // Flap options are loaded before the saved data so that cbDepFlaps already holds
                // its items when its saved text is applied.
                FetchPerfOptions();

                // Setting control text here raises the change handlers, which write the same
                // values back; their inequality checks keep those writes from being repeated.
                FetchPerfData();

                this.Loaded += Page_Performance_Departure_Loaded;
            }
            catch (Exception ex)
            {
                // Constructor failures are appended to the flight plan log instead of being
                // thrown, so the page can still appear with some fields unfilled.
                Logs.CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
            }
        }

        private void Page_Performance_Departure_Loaded(object sender, RoutedEventArgs e)
        {
            // A setting that does not parse to a positive number falls back to 12; for example, 0
            // or a negative value both give 12.
            int fontSize = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_FontSize);
            if (fontSize <= 0)
                fontSize = 12;
            Utility.UpdateFontSize(this, fontSize);
        }

        private void FetchPerfOptions()
        {
            // The option string is semicolon separated; for example, "1; 2;;3" gives the items
            // "1", "2" and "3", because empty entries are dropped and each part is trimmed.
            string takeoffFlaps = AcftSystemStatus.ConfigOptions.TakeoffFlaps();
            cbDepFlaps.Items.Clear();
            foreach (string flap in takeoffFlaps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cbDepFlaps.Items.Add(flap.Trim());
            }
        }

        ///<summary>
        /// Fill in the departure fields.
        ///</summary>
        private void FetchPerfData()
        {
            // The fields are filled only when both the departure and arrival ICAO are set;
            // otherwise every control keeps its markup default.
            if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa) && !string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
            {
                cbDepSID.Text = FlightPlan.Data.Perf_DepSid;
                cbDepPacks.Text = FlightPlan.Data.Perf_DepPacks;
                cbDepInitialAltitude.Text = FlightPlan.Data.Perf_DepInitAlt;
                cbDepFlaps.Text = FlightPlan.Data.Perf_DepFlaps;
                cbDepPlannedAltitude.Text = FlightPlan.Data.FltPln_Altitude;
                cbDepTemp.Text = FlightPlan.Data.Perf_DepFlexTemp;
                cbDepTransAltitude.Text = FlightPlan.Data.FltPln_DepTransAlt;
                cbDepThrust.Text = FlightPlan.Data.Perf_DepThrust;
                cbDepAntiIce.Text = FlightPlan.Data.Perf_DepAntiIce;
                txtV1.Text = FlightPlan.Data.Perf_DepV1;
                txtVR.Text = FlightPlan.Data.Perf_DepVR;
                txtV2.Text = FlightPlan.Data.Perf_DepV2;
                txtCost.Text = FlightPlan.Data.Perf_CostIndex;
                txtZFW.Text = FlightPlan.Data.Perf_DepZfw;
                txtZFWCG.Text = FlightPlan.Data.Perf_DepZfwCg;
                txtCleanSpd.Text = FlightPlan.Data.Perf_DepCleanSpd;
                // The leading newline puts the METAR on its own line under the runway details.
                txtDepWeather.Text = Environment.NewLine + FlightPlan.Data.FltPln_DepMetar;
                // The runway list is loaded before the saved runway text is applied, so that the
                // saved value has an item to match.
                FlightPlan.LoadRunways(FlightPlan.Data.Fltpln_DepIcoa, true, cbDepRunway);
                cbDepRunway.Text = FlightPlan.Data.FltPln_DepRwy;
            }
        }

        private void ComboBoxDataCheck_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox cbx)
            {
                // The text comes from the newly added item; when nothing was added, such as after
                // the selection is cleared, it stays empty and the box turns orange.
                string selectedText = "";
                if (e.AddedItems.Count > 0)
                {
                    // Items may be ComboBoxItem objects, whose Content is used, or plain values,
                    // whose ToString is used; a null in either case becomes empty.
                    selectedText = e.AddedItems[0] is ComboBoxItem item ? item.Content?.ToString() ?? "" : e.AddedItems[0]?.ToString() ?? "";
                }

                // This colouring runs before the ICAO guard, so the combo boxes are coloured even
                // when no departure airport is set.
                cbx.Foreground = string.IsNullOrEmpty(selectedText) ? Brushes.Orange : Brushes.PaleGreen;

                // Do not process changing anything on this page if the first airport CBO's are empty.
                if (string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa))
                    return;

                switch (cbx.Name)
                {
                    case "cbDepPlannedAltitude":
                        // Only whole numbers are stored; for example, "35000" is saved, but
                        // "FL350" is not, although the box is still passed to the reset helper
                        // below.
                        if (int.TryParse(selectedText, out int _) && FlightPlan.Data.FltPln_Altitude != selectedText)
                        {
                            FlightPlan.Data.FltPln_Altitude = selectedText;
                        }
                        Utility.ResetNumberComboBox(cbDepPlannedAltitude, selectedText);
                        break;
                    case "cbDepInitialAltitude":
                        if (int.TryParse(selectedText, out int _) && FlightPlan.Data.Perf_DepInitAlt != selectedText)
                        {
                            FlightPlan.Data.Perf_DepInitAlt = selectedText;
                        }
                        Utility.ResetNumberComboBox(cbDepInitialAltitude, selectedText);
                        break;
                    // The runway is stored before the lookup because GetRunwayData reads
                    // FltPln_DepRwy from FlightPlan.Data, not the selected text.
                    case "cbDepRunway":
                        try
                        {
                            if (FlightPlan.Data.FltPln_DepRwy != selectedText)
                            {
                                FlightPlan.Data.FltPln_DepRwy = selectedText; //Update immediately
                            }
                            // The ICAO is already known to be non-empty here, so the else branch
                            // is reached only when the runway text is empty.
                            if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa) && !string.IsNullOrEmpty(FlightPlan.Data.FltPln_DepRwy))
                            {
                                var sel = FlightPlan.GetRunwayData(FlightPlan.Data.Fltpln_DepIcoa, FlightPlan.Data.FltPln_DepRwy, 0);
                                if (sel != null)
                                {
                                    string selectedRunway = FlightPlan.Data.FltPln_DepRwy;
                                    string opposite = sel.OppositeRunwayDesignator ?? "";

                                    // When the comparison returns 0, the opposite designator goes
                                    // in the first text block and the selected one in the second;
                                    // any other result reverses them.
                                    if (FlightPlan.CompareRunwayDesignators(selectedRunway, opposite) == 0)
                                    {
                                        txtDepNorthRwy.Text = opposite;
                                        txtDepSouthRwy.Text = selectedRunway;
                                    }
                                    else
                                    {
                                        txtDepNorthRwy.Text = selectedRunway;
                                        txtDepSouthRwy.Text = opposite;
                                    }

                                    txtRunwayHeading.Text = sel.Heading ?? "";
                                    txtRunwayWidth.Text = sel.Width ?? "";
                                    txtRunwayLength.Text = sel.Length ?? "";
                                    txtIlsFreq.Text = sel.ILSfreq ?? "";
                                    // The condition comes from the stored runway data, not from
                                    // the lookup result, so it may belong to an earlier fetch.
                                    txtRunwayCondition.Text = FlightPlan.StoredRunwayData.DepRwyCondition ?? "";

                                    Utility.ResetTextBlockInt(txtRunwayHeading, txtRunwayHeading.Text);
                                    Utility.ResetTextBlockInt(txtRunwayWidth, txtRunwayWidth.Text);
                                    Utility.ResetTextBlockInt(txtRunwayLength, txtRunwayLength.Text);

                                    // An ILS frequency counts as present only when its text is
                                    // longer than two characters; an empty string or a placeholder
                                    // such as "0" shows orange.
                                    if (txtIlsFreq.Text.Length > 2)
                                        txtIlsFreq.Foreground = Brushes.PaleGreen;
                                    else
                                        txtIlsFreq.Foreground = Brushes.Orange;

                                    // Only the exact text "CLEAR" shows green; any other wording
                                    // or casing, including an empty condition, shows orange.
                                    if (txtRunwayCondition.Text == "CLEAR")
                                        txtRunwayCondition.Foreground = Brushes.PaleGreen;
                                    else
                                        txtRunwayCondition.Foreground = Brushes.Orange;
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Dep ICAO: " + (FlightPlan.Data.Fltpln_DepIcoa ?? "null") + Environment.NewLine + "Dep Runway: " + (FlightPlan.Data.FltPln_DepRwy ?? "null"));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Lookup failures are shown in a message box and not rethrown, so the
                            // runway text blocks keep their earlier values.
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                        break;
                    case "cbDepTransAltitude":
                        // The transition altitude, SID, packs, flaps, flex temperature, thrust and
                        // anti-ice values are stored as selected, without any numeric check; only
                        // the reset helper that follows differs between them.
                        if (FlightPlan.Data.FltPln_DepTransAlt != selectedText)
                            FlightPlan.Data.FltPln_DepTransAlt = selectedText;
                        Utility.ResetNumberComboBox(cbDepTransAltitude, selectedText);
                        break;
                    case "cbDepSID":
                        if (FlightPlan.Data.Perf_DepSid != selectedText)
                            FlightPlan.Data.Perf_DepSid = selectedText;
                        Utility.ResetYesNoComboBox(cbDepSID, selectedText);
                        break;
                    case "cbDepPacks":
                        if (FlightPlan.Data.Perf_DepPacks != selectedText)
                            FlightPlan.Data.Perf_DepPacks = selectedText;
                        Utility.ResetYesNoComboBox(cbDepPacks, selectedText);
                        break;
                    case "cbDepFlaps":
                        if (FlightPlan.Data.Perf_DepFlaps != selectedText)
                            FlightPlan.Data.Perf_DepFlaps = selectedText;
                        Utility.ResetComboBoxChar(cbDepFlaps);
                        break;
                    case "cbDepTemp":
                        if (FlightPlan.Data.Perf_DepFlexTemp != selectedText)
                            FlightPlan.Data.Perf_DepFlexTemp = selectedText;
                        Utility.ResetNumberComboBox(cbDepTemp, selectedText);
                        break;
                    case "cbDepThrust":
                        if (FlightPlan.Data.Perf_DepThrust != selectedText)
                            FlightPlan.Data.Perf_DepThrust = selectedText;
                        Utility.ResetComboBoxChar(cbDepThrust);
                        break;
                    case "cbDepAntiIce":
                        if (FlightPlan.Data.Perf_DepAntiIce != selectedText)
                            FlightPlan.Data.Perf_DepAntiIce = selectedText;
                        Utility.ResetYesNoComboBox(cbDepAntiIce, selectedText);
                        break;
                }
            }
        }

        ///<summary>
        /// Check to see if the CBO's are empty or not, and change the colors accordingly.
        ///</summary>
        private void TextBoxDataCheck_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unlike the combo box handler, this one returns before any colouring when the
            // departure ICAO is empty, so the text boxes are left uncoloured in that case.
            if (sender is TextBox tbx)
            {
                string selectedText = tbx.Text ?? "";

                // Do not process changing anything on this page if the first airport CBO's are empty.
                if (string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa))
                    return;

                switch (tbx.Name)
                {
                    case "txtV1":
                        // The value is stored only if it parses as an integer; parsing again below
                        // is safe because it has already succeeded, and values of 0 or less are
                        // kept but shown orange, for example "0" or "-5".
                        if (int.TryParse(selectedText, out int _))
                        {
                            if (FlightPlan.Data.Perf_DepV1 != selectedText)
                                FlightPlan.Data.Perf_DepV1 = selectedText;
                            txtV1.Foreground = Convert.ToInt32(selectedText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            // Non-numeric text, including an empty box, is not stored; the
                            // previous value stays in FlightPlan.Data.
                            Utility.ResetTextBoxNumbers(txtV1);
                        }
                        break;
                    case "txtVR":
                        if (int.TryParse(selectedText, out int _))
                        {
                            if (FlightPlan.Data.Perf_DepVR != selectedText)
                                FlightPlan.Data.Perf_DepVR = selectedText;
                            txtVR.Foreground = Convert.ToInt32(selectedText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtVR);
                        }
                        break;
                    case "txtV2":
                        if (int.TryParse(selectedText, out int _))
                        {
                            if (FlightPlan.Data.Perf_DepV2 != selectedText)
                                FlightPlan.Data.Perf_DepV2 = selectedText;
                            txtV2.Foreground = Convert.ToInt32(selectedText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtV2);
                        }
                        break;
                    case "txtCost":
                        // The cost index follows the same rule as the speeds, so a cost index of 0
                        // is saved but shown orange.
                        if (int.TryParse(selectedText, out int _))
                        {
                            if (FlightPlan.Data.Perf_CostIndex != selectedText)
                                FlightPlan.Data.Perf_CostIndex = selectedText;
                            txtCost.Foreground = Convert.ToInt32(selectedText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtCost);
                        }
                        break;
                    case "txtZFW":
                        // ZFW and ZFW CG are parsed as decimals using the current culture, so
                        // "61.5" is accepted and shown green where a period is the decimal
                        // separator.
                        if (decimal.TryParse(selectedText, out decimal zfw))
                        {
                            if (FlightPlan.Data.Perf_DepZfw != selectedText)
                                FlightPlan.Data.Perf_DepZfw = selectedText;
                            txtZFW.Foreground = zfw > decimal.Zero ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtZFW);
                        }
                        break;
                    case "txtZFWCG":
                        if (decimal.TryParse(selectedText, out decimal zfwcg))
                        {
                            if (FlightPlan.Data.Perf_DepZfwCg != selectedText)
                                FlightPlan.Data.Perf_DepZfwCg = selectedText;
                            txtZFWCG.Foreground = zfwcg > decimal.Zero ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtZFWCG);
                        }
                        break;
                    case "txtCleanSpd":
                        // The clean speed uses the same integer rule as the V-speeds.
                        if (int.TryParse(selectedText, out int _))
                        {
                            if (FlightPlan.Data.Perf_DepCleanSpd != selectedText)
                                FlightPlan.Data.Perf_DepCleanSpd = selectedText;
                            txtCleanSpd.Foreground = Convert.ToInt32(selectedText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtCleanSpd);
                        }
                        break;
                }
            }
        }

        private void SwitchToFlightPlan_Click(object sender, RoutedEventArgs e)
        {
            // Navigation happens only when the main window is the application's MainWindow type;
            // otherwise the click does nothing.
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
            {
                // A new page is built on each click, so that page loads its data again from
                // FlightPlan.Data.
                mainWindow.MainFrame.Navigate(new Page_FlightPlan());
            }
        }

        private void SwitchToArrivalPerformance_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
            {
                // A new arrival page is created each time, and returning here also builds a new
                // departure page, which replaces CurrentInstance.
                mainWindow.MainFrame.Navigate(new Page_Performance_Arrival());
            }
        }
    }
}
