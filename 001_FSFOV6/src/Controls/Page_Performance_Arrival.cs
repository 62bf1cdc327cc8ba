/*
 * Fills the arrival performance controls from the aircraft's configured flap and autobrake lists
 * and from the arrival values held in FlightPlan.Data, then keeps the two in step as the pilot
 * edits. The constructor fills the option lists before the saved values so that stored selections
 * can find their items. The XAML wires the change handlers during InitializeComponent, so each
 * value assigned while loading also passes through them. Every edit goes through one of two shared
 * handlers that switch on the control's name, colour the control, and write the value back to
 * FlightPlan.Data only once an arrival ICAO is set.
 */
using FSFO_V6.Classes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static FSFO_V6.Classes.Logs;
using static FSFO_V6.Classes.UsersConfigs;

namespace FSFO_V6.Controls
{
    /// <summary>
    /// Interaction logic for Page_Performance_Arrival.xaml
    /// </summary>
    public partial class Page_Performance_Arrival : System.Windows.Controls.Page
    {
        /// <summary>
        /// Order matters: FetchPerfData selects flap and autobrake entries by index, so the lists
        /// must already be filled. An exception anywhere is appended to the flight-plan log and
        /// swallowed. If it happens before Loaded is subscribed, the font size is never applied.
        /// </summary>
        public Page_Performance_Arrival()
        {
            try
            {
                InitializeComponent();
                FetchPerfOptions();
                FetchPerfData();
                Loaded += Page_Performance_Arrival_Loaded;
            }
            catch (Exception ex)
            {
                CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
            }
        }

        private void Page_Performance_Arrival_Loaded(object sender, RoutedEventArgs e)
        {
            // Any non-positive result from CheckStringForInt falls back to size 12.
            int fontSize = Utility.CheckStringForInt(CurrentUserSettings.Interface_FontSize);
            if (fontSize <= 0)
            {
                fontSize = 12;
            }
            Utility.UpdateFontSize(this, fontSize);
        }

        /// <summary>
        /// Each option string is a semicolon-separated list. For example, "UP; 1;; FULL" yields the
        /// items "UP", "1" and "FULL", because empty entries are dropped and the rest trimmed.
        /// Clearing first keeps a repeated call from duplicating items.
        /// </summary>
        private void FetchPerfOptions()
        {
            string flaps = AcftSystemStatus.ConfigOptions.LandingFlaps();

            cbArvFlaps.Items.Clear();
            string[] flapsArray = flaps.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string flap in flapsArray)
            {
                cbArvFlaps.Items.Add(flap.Trim());
            }

            string autoBrakes = AcftSystemStatus.ConfigOptions.AutoBrakes();
            cbArvAutobrakes.Items.Clear();
            string[] autoBrakeArray = autoBrakes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string autoBrake in autoBrakeArray)
            {
                cbArvAutobrakes.Items.Add(autoBrake.Trim());
            }
        }

        private void FetchPerfData()
        {
            // Saved values are loaded only when both the departure and arrival ICAO are set;
            // otherwise every control keeps its empty XAML state.
            if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa) && !string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
            {
                cbArvTransAltitude.Text = FlightPlan.Data.FltPln_ArvTransAlt;
                cbArvNewAltitude.Text = FlightPlan.Data.Perf_ArvNewAlt;
                cbApprType.Text = FlightPlan.Data.Perf_ApprType;
                cbArvMissedAltitude.Text = FlightPlan.Data.Perf_ArvMissedAlt;

                // A null or "FULL" flap value selects the last option in the list. With an empty
                // list, Count - 1 is -1, which leaves nothing selected. An empty string is not
                // null, so it takes the Text branch instead.
                if (FlightPlan.Data.Perf_ArvFlaps == "FULL" || FlightPlan.Data.Perf_ArvFlaps == null)
                {
                    // Setting SelectedIndex raises SelectionChanged, so the chosen option is also
                    // written back to Perf_ArvFlaps by ComboBoxDataCheck_SelectionChanged.
                    cbArvFlaps.SelectedIndex = cbArvFlaps.Items.Count - 1;
                }
                else
                {
                    cbArvFlaps.Text = FlightPlan.Data.Perf_ArvFlaps;
                }

                if (!string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_ArvAutoBrakes))
                {
                    cbArvAutobrakes.Text = FlightPlan.Data.Perf_ArvAutoBrakes;
                }
                else
                {
                    // A blank saved value defaults to the first autobrake option, and that default
                    // is then stored through SelectionChanged.
                    cbArvAutobrakes.SelectedIndex = 0;
                }

                txtVREF.Text = FlightPlan.Data.Perf_ArvVref;
                txtMinimums.Text = FlightPlan.Data.Perf_ArvMins;
                txtWindSpd.Text = FlightPlan.Data.Perf_ArvWindSpd;
                txtWindHdg.Text = FlightPlan.Data.Perf_ArvWindHdg;
                txtArvTemp.Text = FlightPlan.Data.Perf_ArvTemps;
                txtArvQNH.Text = FlightPlan.Data.Perf_ArvQnh;
                // The METAR is shown one line below the top of the block.
                txtArvWeather.Text = Environment.NewLine + FlightPlan.Data.FltPln_ArvMetar;

                // The runway list must be loaded before the saved runway is assigned, so that the
                // text can match one of the loaded items.
                FlightPlan.LoadRunways(FlightPlan.Data.FltPln_ArvIcoa, true, cbArvRunway);
                cbArvRunway.Text = FlightPlan.Data.FltPln_ArvRwy;
            }
        }

        /// <summary>
        /// Shared handler for every ComboBox on the page; the control's Name picks which
        /// FlightPlan.Data field receives the value.
        /// </summary>
        private void ComboBoxDataCheck_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                string value = "";
                // When a selection is cleared, AddedItems is empty and the value stays "", which
                // colours the box orange.
                if (e.AddedItems.Count > 0)
                {
                    // Items declared as ComboBoxItem give their Content; plain string items, such
                    // as those added by FetchPerfOptions, give their ToString.
                    if (e.AddedItems[0] is ComboBoxItem selectedItem)
                    {
                        value = selectedItem.Content?.ToString() ?? "";
                    }
                    else
                    {
                        value = e.AddedItems[0]?.ToString() ?? "";
                    }
                }

                // The colour is set before the ICAO check, so a box is recoloured even when
                // nothing can be stored.
                comboBox.Foreground = string.IsNullOrEmpty(value) ? Brushes.Orange : Brushes.PaleGreen;

                if (string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    return;
                }

                switch (comboBox.Name)
                {
                    case "cbArvRunway":
                        // The comparison avoids reassigning a field that already holds the same
                        // value; each case below follows the same pattern.
                        if (FlightPlan.Data.FltPln_ArvRwy != value)
                        {
                            FlightPlan.Data.FltPln_ArvRwy = value;
                        }

                        // The runway details are refreshed only when both the arrival ICAO and
                        // runway are set. Clearing the selection stores "" and falls through to
                        // the message box below.
                        if (!string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa) && !string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvRwy))
                        {
                            FlightPlan.RunwayData currentRwy = FlightPlan.GetRunwayData(FlightPlan.Data.FltPln_ArvIcoa, FlightPlan.Data.FltPln_ArvRwy, 1);

                            if (currentRwy != null)
                            {
                                string rwySelected = FlightPlan.Data.FltPln_ArvRwy;
                                string rwyOpposite = currentRwy.OppositeRunwayDesignator ?? "";

                                // Compare the shorter runway designator first
                                int result = FlightPlan.CompareRunwayDesignators(rwySelected, rwyOpposite);
                                // A result of 0 puts the opposite designator in the north slot and
                                // the selected one in the south slot; any other result swaps them.
                                if (result == 0)
                                {
                                    txtDepNorthRwy.Text = rwyOpposite;
                                    txtDepSouthRwy.Text = rwySelected;
                                }
                                else
                                {
                                    txtDepNorthRwy.Text = rwySelected;
                                    txtDepSouthRwy.Text = rwyOpposite;
                                }

                                // Missing runway fields are shown as empty text rather than left
                                // holding the previous runway's values.
                                txtRunwayHeading.Text = currentRwy.Heading ?? "";
                                txtRunwayWidth.Text = currentRwy.Width ?? "";
                                txtRunwayLength.Text = currentRwy.Length ?? "";
                                txtIlsFreq.Text = currentRwy.ILSfreq ?? "";
                                txtRunwayCondition.Text = FlightPlan.StoredRunwayData.ArvRwyCondition ?? "";

                                // Each helper call runs after its text is assigned, so it receives
                                // the new runway value.
                                Utility.ResetTextBlockInt(txtRunwayHeading, txtRunwayHeading.Text);
                                Utility.ResetTextBlockInt(txtRunwayWidth, txtRunwayWidth.Text);
                                Utility.ResetTextBlockInt(txtRunwayLength, txtRunwayLength.Text);

                                // Any ILS frequency longer than two characters counts as present.
                                // For example, "110.30" is green, while "" or "0" is orange.
                                if (txtIlsFreq.Text.Length > 2)
                                {
                                    txtIlsFreq.Foreground = Brushes.PaleGreen;
                                }
                                else
                                {
                                    txtIlsFreq.Foreground = Brushes.Orange;
                                }

                                // Only the exact text "CLEAR" is green; any other condition,
                                // including an empty one, is orange.
                                if (txtRunwayCondition.Text == "CLEAR")
                                {
                                    txtRunwayCondition.Foreground = Brushes.PaleGreen;
                                }
                                else
                                {
                                    txtRunwayCondition.Foreground = Brushes.Orange;
                                }
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Arv ICAO: " + (FlightPlan.Data.FltPln_ArvIcoa ?? "null") + Environment.NewLine +
                                "Arv Runway: " + (FlightPlan.Data.FltPln_ArvRwy ?? "null"));
                        }
                        break;

                    case "cbArvTransAltitude":
                        if (FlightPlan.Data.FltPln_ArvTransAlt != value)
                        {
                            FlightPlan.Data.FltPln_ArvTransAlt = value;
                        }

                        // The value is stored before the combo box is passed to
                        // ResetNumberComboBox.
                        Utility.ResetNumberComboBox(cbArvTransAltitude, value);
                        break;

                    case "cbArvNewAltitude":
                        if (FlightPlan.Data.Perf_ArvNewAlt != value)
                        {
                            FlightPlan.Data.Perf_ArvNewAlt = value;
                        }

                        Utility.ResetNumberComboBox(cbArvNewAltitude, value);
                        break;

                    case "cbArvMissedAltitude":
                        if (FlightPlan.Data.Perf_ArvMissedAlt != value)
                        {
                            FlightPlan.Data.Perf_ArvMissedAlt = value;
                        }

                        Utility.ResetNumberComboBox(cbArvMissedAltitude, value);
                        break;

                    case "cbArvFlaps":
                        if (FlightPlan.Data.Perf_ArvFlaps != value)
                        {
                            FlightPlan.Data.Perf_ArvFlaps = value;
                        }
                        break;

                    case "cbArvAutobrakes":
                        if (FlightPlan.Data.Perf_ArvAutoBrakes != value)
                        {
                            FlightPlan.Data.Perf_ArvAutoBrakes = value;
                        }
                        break;

                    case "cbApprType":
                        if (FlightPlan.Data.Perf_ApprType != value)
                        {
                            FlightPlan.Data.Perf_ApprType = value;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Shared handler for the numeric text boxes. It does nothing at all, not even recolouring,
        /// until an arrival ICAO is set. The same handler fires while FetchPerfData fills the
        /// boxes, and the equality checks then leave the stored values untouched.
        /// </summary>
        private void TextBoxDataCheck_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (sender is TextBox changedBox)
            {
                string value = changedBox.Text ?? "";

                if (string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    return;
                }

                int outValue;

                switch (changedBox.Name)
                {
                    case "txtVREF":
                        // Only text that parses as a whole number is stored, so an empty or
                        // invalid box keeps the previous flight-plan value.
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvVref != value)
                            {
                                FlightPlan.Data.Perf_ArvVref = value;
                            }

                            // Zero and negative values are kept but shown in orange. For example,
                            // "0" is orange and "145" is green.
                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtVREF);
                        }
                        break;

                    case "txtMinimums":
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvMins != value)
                            {
                                FlightPlan.Data.Perf_ArvMins = value;
                            }

                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtMinimums);
                        }
                        break;

                    case "txtWindSpd":
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvWindSpd != value)
                            {
                                FlightPlan.Data.Perf_ArvWindSpd = value;
                            }

                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtWindSpd);
                        }
                        break;

                    case "txtWindHdg":
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvWindHdg != value)
                            {
                                FlightPlan.Data.Perf_ArvWindHdg = value;
                            }

                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtWindHdg);
                        }
                        break;

                    // A sub-zero temperature such as "-5" parses and is stored, but it is coloured
                    // orange by the same > 0 rule.
                    case "txtArvTemp":
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvTemps != value)
                            {
                                FlightPlan.Data.Perf_ArvTemps = value;
                            }

                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtArvTemp);
                        }
                        break;

                    case "txtArvQNH":
                        // QNH must be a whole number. "1013" is stored and shown in green, while
                        // "29.92" fails TryParse, is not stored, and goes to ResetTextBoxNumbers.
                        if (Int32.TryParse(value, out outValue))
                        {
                            if (FlightPlan.Data.Perf_ArvQnh != value)
                            {
                                FlightPlan.Data.Perf_ArvQnh = value;
                            }

                            changedBox.Foreground = (System.Convert.ToInt32(value) > 0 ? Brushes.PaleGreen : Brushes.Orange);
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtArvQNH);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each click navigates to a new page instance. Nothing happens if the application's main
        /// window is not a MainWindow.
        /// </summary>
        private void SwitchToFlightPlan_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
            {
                mainWindow.MainFrame.Navigate(new Page_FlightPlan());
            }
        }

        /// <summary>
        /// Uses the same navigation pattern as SwitchToFlightPlan_Click, targeting the departure
        /// performance page.
        /// </summary>
        private void SwitchToDeparturePerformance_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
            {
                mainWindow.MainFrame.Navigate(new Page_Performance_Departure());
            }
        }
    }
}
