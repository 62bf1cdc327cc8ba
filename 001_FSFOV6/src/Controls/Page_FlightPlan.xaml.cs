/*
 * Mirrors the shared FlightPlan.Data record into editable fields and writes user edits back. It
 * also validates the chosen checklist file and the age of the plan's weather timestamp, and shows
 * a text briefing and an altitude chart. On load it fills the fields, chart, profile list and
 * briefing, then restores the last profile and checklist; their selection events can refill the
 * checklist list and run validation. The SimBrief download and Calculate buttons both end by
 * refreshing fields, chart and radio frequencies. Start Flight needs an open FSUIPC connection, a
 * profile, a checklist and a flight time, and it flips the shared Flags.isFlightStarted state.
 */
using FSFO_V6.Aircraft;
using FSFO_V6.Classes;
using static FSFO_V6.Classes.AcftServices;
using static FSFO_V6.Classes.FlightData;
using static FSFO_V6.Classes.FlightPlan;
using FSFO_V6.Controls;
using FSFO_V6.Helpers;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading.Tasks;

namespace FSFO_V6.Controls
{
    public partial class Page_FlightPlan : Page
    {
        /// <summary>
        /// Set only after InitializeComponent succeeds, so a page that failed to build never
        /// becomes the current instance; each newly built page replaces the previous one.
        /// </summary>
        public static Page_FlightPlan CurrentInstance { get; private set; }
        /// <summary>
        /// Shared by all instances and overwritten on every profile selection, including an empty
        /// selection.
        /// </summary>
        static string selectedProfile;

        public Page_FlightPlan()
        {
            // A XAML parse failure shows the redistributable message, and any other exception
            // shows its own message. In both cases the page content is replaced by an error pane,
            // and the Loaded handler is never attached, so none of the loading below runs.
            try
            {
                InitializeComponent();
                // Filling the controls waits for Loaded, so the named controls created by
                // InitializeComponent exist before they are used.
                Loaded += Page_FlightPlan_Loaded;
                CurrentInstance = this;
            }
            catch (System.Windows.Markup.XamlParseException xpe)
            {
                Content = BuildFatalPane(
                    "FSFO Flight Plan page could not load the embedded map module.\n" +
                    "Install the Microsoft Visual C++ 2015–2022 x64 Redistributable and restart.");
                Logs.CurrentFsfoLog.FLIGHTPLAN += "XAML parse failed: " + xpe + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Content = BuildFatalPane("Flight Plan page failed to load.\n" + ex.Message);
                Logs.CurrentFsfoLog.FLIGHTPLAN += "Init failed: " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Builds the error panel entirely in code, so it works even when the XAML-defined controls
        /// were never created.
        /// </summary>
        private static UIElement BuildFatalPane(string message)
        {
            return new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(30, 38, 48)),
                Padding = new Thickness(16),
                Child = new TextBlock
                {
                    Text = message,
                    Foreground = Brushes.OrangeRed,
                    FontSize = 14,
                    TextWrapping = TextWrapping.Wrap
                }
            };
        }

        private async void Page_FlightPlan_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The label reflects a flight already in progress, so returning to this page
                // mid-flight shows End Flight in orange.
                btnStart.Content = Flags.isFlightStarted ? "End Flight" : "Start Flight";
                btnStart.Foreground = Flags.isFlightStarted ? Brushes.Orange : Brushes.SkyBlue;

                // Font size falls back to 12 when the configured value does not give a positive
                // number, for example a setting of 0.
                int cs = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_FontSize);
                Utility.UpdateFontSize(this, cs > 0 ? cs : 12);

                // Each step has its own try block, so one failure is logged and the later steps
                // still run. The profile list must be filled before the stored profile text is
                // applied at the end.
                try { FetchFltPlanData(); }
                catch (Exception ex) { Logs.CurrentFsfoLog.FLIGHTPLAN += "FetchFltPlanData: " + ex + Environment.NewLine; }

                try { SetupChart(); }
                catch (Exception ex) { Logs.CurrentFsfoLog.FLIGHTPLAN += "SetupChart: " + ex + Environment.NewLine; }

                try { LoadAcftProfiles(); }
                catch (Exception ex) { Logs.CurrentFsfoLog.FLIGHTPLAN += "LoadAcftProfiles: " + ex + Environment.NewLine; }

                // The briefing downloads are awaited here, so the profile and checklist text below
                // is applied only after the briefing finishes or fails.
                try { await LoadVatsimAndSimBrfDataAsync(); }
                catch (Exception ex) { Logs.CurrentFsfoLog.FLIGHTPLAN += "LoadVatsimData: " + ex + Environment.NewLine; }

                try { CheckPerfData(); }
                catch (Exception ex) { Logs.CurrentFsfoLog.FLIGHTPLAN += "CheckPerfData: " + ex + Environment.NewLine; }

                // During a flight the page shows what was actually loaded at start; otherwise it
                // shows the last choices saved in user settings. Setting the text of these
                // editable boxes can select a matching item and raise the selection handler, which
                // refills the checklist list and validates it.
                if (Flags.isFlightStarted)
                {
                    cbAcftProfile.Text = CurrentInfo.acftProfileLoaded;
                    cbChklist.Text = CurrentInfo.chkLstLoaded;
                }
                else
                {
                    cbAcftProfile.Text = UsersConfigs.CurrentUserSettings.FlightPlan_LastUserProfile;
                    cbChklist.Text = UsersConfigs.CurrentUserSettings.FlightPlan_LastUserChecklist;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.FLIGHTPLAN += "Loaded: " + ex + Environment.NewLine;
            }
        }

        private void FetchFltPlanData()
        {
            // Copies the shared plan into the fields only once both airports are known, so an
            // empty plan leaves whatever the user typed. The text-box assignments raise
            // TextChanged, whose equality checks leave the plan unchanged.
            try
            {
                if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa) &&
                    !string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    cbCargoFlight.Text = FlightPlan.Data.FltPln_Cargo ?? string.Empty;
                    cbCompanyFlight.Text = FlightPlan.Data.FltPln_Career ?? string.Empty;
                    txtFlightNumber.Text = FlightPlan.Data.Fltpln_FltNumber ?? string.Empty;
                    txtDepAirport.Text = FlightPlan.Data.Fltpln_DepIcoa ?? string.Empty;
                    cbInitAlt.Text = FlightPlan.Data.Perf_DepInitAlt ?? string.Empty;
                    cbPlannedAlt.Text = FlightPlan.Data.FltPln_Altitude ?? string.Empty;
                    cbDepTransAlt.Text = FlightPlan.Data.FltPln_DepTransAlt ?? string.Empty;
                    cbTurnAroundFlight.Text = FlightPlan.Data.FltPln_TurnAround ?? string.Empty;
                    txtArvAirport.Text = FlightPlan.Data.FltPln_ArvIcoa ?? string.Empty;
                    cbArvTransAlt.Text = FlightPlan.Data.FltPln_ArvTransAlt ?? string.Empty;
                    txtPayload.Text = FlightPlan.Data.FltPln_Payload ?? string.Empty;
                    txtFuel.Text = FlightPlan.Data.FltPln_Fuel ?? string.Empty;
                    txtPassengers.Text = FlightPlan.Data.FltPln_Pax ?? string.Empty;
                    txtDistance.Text = FlightPlan.Data.FltPln_Dist ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.FLIGHTPLAN += "FetchFltPlanData: " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Colours typed values and syncs them back into FlightPlan.Data, but only while a plan
        /// with both airports exists; before that, typing changes nothing in the shared record.
        /// </summary>
        private void TextBoxDataCheck_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox txtBox)
            {
                string currentText = txtBox.Text ?? "";

                if (!string.IsNullOrEmpty(FlightPlan.Data.Fltpln_DepIcoa) &&
                    !string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa))
                {
                    // Dispatch is by control name, so a box renamed in the XAML loses its handling
                    // here without any error.
                    switch (txtBox.Name)
                    {
                        case "txtDistance":
                            // Distance is only coloured, never written back. For example, "0" or
                            // "-5" parse and turn orange, "1200" turns green, and "12a" is handed
                            // to ResetTextBoxNumbers.
                            if (int.TryParse(currentText, out _))
                            {
                                txtBox.Foreground = Convert.ToInt32(currentText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                            }
                            else
                            {
                                Utility.ResetTextBoxNumbers(txtDistance);
                            }
                            break;

                        case "txtFlightNumber":
                            // The flight number is written back on any change and shows green from
                            // three characters up: "DAL" is green, "DL" is orange.
                            if (txtFlightNumber.Text != FlightPlan.Data.Fltpln_FltNumber)
                            {
                                FlightPlan.Data.Fltpln_FltNumber = txtFlightNumber.Text;
                            }

                            txtFlightNumber.Foreground = (txtFlightNumber.Text.Length > 2) ? Brushes.PaleGreen : Brushes.Orange;
                            break;

                        case "txtDepAirport":
                            // Airport codes are not written into the plan here; Calculate passes
                            // them to the calculator instead.
                            Utility.ResetTextBoxChar(txtDepAirport); ;
                            break;

                        case "txtArvAirport":
                            Utility.ResetTextBoxChar(txtArvAirport);
                            break;

                        case "txtPayload":
                            // A valid integer is stored and coloured. Whatever the box holds
                            // afterwards, including text left by ResetTextBoxNumbers, is stored
                            // again by the check below, so the plan ends up matching the box.
                            if (int.TryParse(currentText, out _))
                            {
                                if (FlightPlan.Data.FltPln_Payload != currentText)
                                {
                                    FlightPlan.Data.FltPln_Payload = currentText;
                                }
                                txtBox.Foreground = Convert.ToInt32(currentText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                            }
                            else
                            {
                                Utility.ResetTextBoxNumbers(txtPayload);
                            }

                            if (FlightPlan.Data.FltPln_Payload != txtPayload.Text)
                            {
                                FlightPlan.Data.FltPln_Payload = txtPayload.Text;
                            }
                            break;

                        case "txtFuel":
                            // Same two-step sync as payload: after this case, fuel in the plan
                            // equals the box text, numeric or not.
                            if (int.TryParse(currentText, out _))
                            {
                                if (FlightPlan.Data.FltPln_Fuel != currentText)
                                {
                                    FlightPlan.Data.FltPln_Fuel = currentText;
                                }
                                txtBox.Foreground = Convert.ToInt32(currentText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                            }
                            else
                            {
                                Utility.ResetTextBoxNumbers(txtFuel);
                            }

                            if (FlightPlan.Data.FltPln_Fuel != txtFuel.Text)
                            {
                                FlightPlan.Data.FltPln_Fuel = txtFuel.Text;
                            }
                            break;

                        case "txtPassengers":
                            // Same two-step sync as payload and fuel, applied to the passenger
                            // count.
                            if (int.TryParse(currentText, out _))
                            {
                                if (FlightPlan.Data.FltPln_Pax != currentText)
                                {
                                    FlightPlan.Data.FltPln_Pax = currentText;
                                }
                                txtBox.Foreground = Convert.ToInt32(currentText) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                            }
                            else
                            {
                                Utility.ResetTextBoxNumbers(txtPassengers);
                            }

                            if (FlightPlan.Data.FltPln_Pax != txtPassengers.Text)
                            {
                                FlightPlan.Data.FltPln_Pax = txtPassengers.Text;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the newly selected item rather than the combo's Text, so the value is the item's
        /// content or its ToString(). When nothing was added, for example when a selection is
        /// cleared, the value is an empty string. Unlike the text-box handler, this runs without
        /// requiring a loaded plan.
        /// </summary>
        private void ComboBoxDataCheck_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox cbBox)
            {
                string currentSelection = "";

                if (e.AddedItems.Count > 0)
                {
                    if (e.AddedItems[0] is ComboBoxItem selectedItem)
                    {
                        currentSelection = selectedItem.Content?.ToString() ?? "";
                    }
                    else
                    {
                        currentSelection = e.AddedItems[0]?.ToString() ?? "";
                    }
                }

                // An empty value or "0" shows orange and anything else green; some cases below
                // recolour the box again.
                cbBox.Foreground = string.IsNullOrEmpty(currentSelection) || currentSelection == "0" ? Brushes.Orange : Brushes.PaleGreen;

                switch (cbBox.Name)
                {
                    case "cbAcftType":
                        CurrentInfo.acftType = currentSelection;
                        break;

                    case "cbAcftProfile":
                        // A profile is a folder under flowsChkFolder, and its file names without
                        // ".dat" become the checklist choices. The profile is saved as the last
                        // user profile only when that folder exists. This matters because
                        // ValidateChecklistConfig builds its path from the saved value.
                        string acftProfileToLoad = Path.Combine(Utility.flowsChkFolder, currentSelection.ToString());

                        if (Directory.Exists(acftProfileToLoad))
                        {
                            UsersConfigs.CurrentUserSettings.FlightPlan_LastUserProfile = currentSelection;
                            var files = Directory.GetFiles(acftProfileToLoad);
                            // Clearing the list can raise this handler for cbChklist with nothing
                            // added, which stores an empty last checklist until a new one is
                            // picked.
                            cbChklist.Items.Clear();

                            foreach (var file in files)
                            {
                                string fileName = Path.GetFileName(file);
                                cbChklist.Items.Add(fileName.Replace(".dat", ""));
                            }
                        }

                        // DEFAULT replaces the colour set above with orange. The loaded-profile
                        // values below are recorded whether or not the folder existed.
                        if (currentSelection == "DEFAULT")
                        {
                            cbAcftProfile.Foreground = Brushes.Orange;
                        }
                        else
                        {
                            cbAcftProfile.Foreground = Brushes.PaleGreen;
                        }

                        selectedProfile = currentSelection;
                        CurrentInfo.acftProfileLoaded = currentSelection;
                        break;

                    case "cbChklist":
                        // The checklist name is saved first because ValidateChecklistConfig reads
                        // it back from settings. Only the DEFAULT profile pulls default data for
                        // the chosen checklist. The info box is cleared because validation only
                        // appends to it.
                        UsersConfigs.CurrentUserSettings.FlightPlan_LastUserChecklist = currentSelection;

                        if (CurrentInfo.acftProfileLoaded == "DEFAULT")
                        {
                            FlightData.FetchDefaultData(currentSelection);
                        }

                        txtAcftInfo.Clear();
                        ValidateChecklistConfig();
                        break;

                    case "cbPlannedAlt":
                        // Only integer altitudes are stored; the raw selection is then passed to
                        // ResetNumberComboBox either way.
                        if (int.TryParse(currentSelection, out _))
                        {
                            if (FlightPlan.Data.FltPln_Altitude != currentSelection)
                            {
                                FlightPlan.Data.FltPln_Altitude = currentSelection;
                            }
                        }

                        Utility.ResetNumberComboBox(cbPlannedAlt, currentSelection);
                        break;

                    case "cbInitAlt":
                        if (int.TryParse(currentSelection, out _))
                        {
                            if (FlightPlan.Data.Perf_DepInitAlt != currentSelection)
                            {
                                FlightPlan.Data.Perf_DepInitAlt = currentSelection;
                            }
                        }

                        Utility.ResetNumberComboBox(cbInitAlt, currentSelection);
                        break;

                    case "cbDepTransAlt":
                        // Transition altitudes are stored without an integer check, unlike the
                        // initial and planned altitudes.
                        if (FlightPlan.Data.FltPln_DepTransAlt != currentSelection)
                        {
                            FlightPlan.Data.FltPln_DepTransAlt = currentSelection;
                        }

                        Utility.ResetNumberComboBox(cbDepTransAlt, currentSelection);
                        break;

                    case "cbArvTransAlt":
                        if (FlightPlan.Data.FltPln_ArvTransAlt != currentSelection)
                        {
                            FlightPlan.Data.FltPln_ArvTransAlt = currentSelection;
                        }
                        Utility.ResetNumberComboBox(cbArvTransAlt, currentSelection);
                        break;

                    case "cbCompanyFlight":
                        if (FlightPlan.Data.FltPln_Career != currentSelection)
                        {
                            FlightPlan.Data.FltPln_Career = currentSelection;
                        }

                        Utility.ResetYesNoComboBox(cbCompanyFlight, currentSelection);
                        break;

                    case "cbTurnAroundFlight":
                        if (FlightPlan.Data.FltPln_TurnAround != currentSelection)
                        {
                            FlightPlan.Data.FltPln_TurnAround = currentSelection;
                        }

                        // Any value starting with "Y" counts as a turn-around, so "YES" sets the
                        // flag and "NO" or empty clears it. The check is case-sensitive.
                        if (currentSelection.StartsWith("Y"))
                        {
                            Flags.isTurnAroundFlight = true;
                        }
                        else
                        {
                            Flags.isTurnAroundFlight = false;
                        }

                        Utility.ResetYesNoComboBox(cbTurnAroundFlight, currentSelection);
                        break;

                    case "cbCargoFlight":
                        if (FlightPlan.Data.FltPln_Cargo != currentSelection)
                        {
                            FlightPlan.Data.FltPln_Cargo = currentSelection;
                        }

                        Utility.ResetYesNoComboBox(cbCargoFlight, currentSelection);
                        break;
                }
            }
        }

        private void LoadAcftProfiles()
        {
            // Fills the profile list from a semicolon-separated string, trimming names and
            // dropping empty entries; for example, "P1; P2;;" gives two items. Items are appended,
            // not replaced, each time this runs.
            string acftProfileList = Activation.CurrentActiveAcftProfiles();

            if (string.IsNullOrWhiteSpace(acftProfileList))
            {
                Logs.CurrentFsfoLog.FLIGHTPLAN += "LoadAcftProfiles: no active profiles." + Environment.NewLine;
                return;
            }

            string[] allItems = acftProfileList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in allItems)
            {
                cbAcftProfile.Items.Add(item.Trim());
            }
        }

        private void ValidateChecklistConfig()
        {
            // Checks the file named by the saved profile and checklist settings, not by the combo
            // boxes' current text. It collects every problem instead of stopping at the first.
            // Results are appended to txtAcftInfo, so callers clear it first.
            string fileFullPath = Path.Combine(Path.Combine(Utility.flowsChkFolder,
                UsersConfigs.CurrentUserSettings.FlightPlan_LastUserProfile),
                UsersConfigs.CurrentUserSettings.FlightPlan_LastUserChecklist + ".dat");

            if (!File.Exists(fileFullPath))
            {
                txtAcftInfo.AppendText($"File not found: {fileFullPath}{Environment.NewLine}");
                return;
            }

            // Phases 1–13 and 100 must each appear at least once, and any of 1–16 or 100 is
            // accepted. So phase 14 is allowed but optional, and phase 17 is an error.
            var allowedPhases = new HashSet<int>(Enumerable.Range(1, 13)) { 100 };
            var allowedButtons = new HashSet<int>(Enumerable.Range(1, 16)) { 100 };
            var seenRequired = new HashSet<int>();

            string[] lines = File.ReadAllLines(fileFullPath);
            var errors = new List<string>();
            int? expectedFieldCount = null;

            bool seenType = false;
            bool seenUser = false;

            for (int i = 0; i < lines.Length; i++)
            {
                int lineNum = i + 1;
                string line = lines[i];

                // Blank lines are errors and are skipped before the field count is taken, so they
                // never set the expected count.
                if (string.IsNullOrWhiteSpace(line))
                {
                    errors.Add($"Line {lineNum}: blank or whitespace");
                    continue;
                }

                string[] parts = line.Split(';');

                if (expectedFieldCount == null)
                {
                    expectedFieldCount = parts.Length;
                }
                else if (parts.Length != expectedFieldCount)
                {
                    errors.Add($"Line {lineNum}: expected {expectedFieldCount} fields, saw {parts.Length}");
                }

                string firstToken = parts[0];

                // TYPE and USER header lines are matched case-insensitively, and both skip the
                // phase checks through the continue below.
                if (firstToken.Equals("type", StringComparison.OrdinalIgnoreCase) ||
                    firstToken.Equals("user", StringComparison.OrdinalIgnoreCase))
                {
                    if (firstToken.Equals("type", StringComparison.OrdinalIgnoreCase))
                    {
                        if (lineNum != 1)
                        {
                            errors.Add($"Line {lineNum}: unexpected 'type' line (must be line 1)");
                        }

                        if (seenType)
                        {
                            errors.Add($"Line {lineNum}: duplicate 'type' line");
                        }

                        // Only a TYPE line with a non-blank value counts as seen. Its trimmed
                        // value is pushed into CurrentInfo and the aircraft type box, so
                        // validating also updates the displayed type.
                        if (parts.Length < 2 || string.IsNullOrWhiteSpace(parts[1]))
                        {
                            errors.Add("Line 1: missing aircraft type value");
                        }
                        else
                        {
                            seenType = true;
                            string acftType = parts[1].Trim();

                            CurrentInfo.acftType = acftType;
                            cbAcftType.Text = acftType;
                        }
                    }

                    if (firstToken.Equals("user", StringComparison.OrdinalIgnoreCase))
                    {
                        if (lineNum != 2)
                        {
                            errors.Add($"Line {lineNum}: unexpected 'user' line (must be line 2)");
                        }

                        if (seenUser)
                        {
                            errors.Add($"Line {lineNum}: duplicate 'user' line");
                        }

                        // The next three fields are kept as one semicolon-joined string. With
                        // fewer than four fields nothing is stored, so the previous value stays,
                        // but the line still counts as seen.
                        if (parts.Length >= 4)
                        {
                            CurrentInfo.userCreatedChkFlows = $"{parts[1]};{parts[2]};{parts[3]}";
                        }

                        seenUser = true;
                    }

                    continue;
                }

                // A non-integer first token is reported and skips the range checks for that line.
                if (!int.TryParse(firstToken, out int phase))
                {
                    errors.Add($"Line {lineNum}: phase '{firstToken}' is not an integer");
                    continue;
                }

                if (!allowedButtons.Contains(phase))
                {
                    errors.Add($"Line {lineNum}: phase '{phase}' must be one of 1–16 or 100");
                }

                if (allowedPhases.Contains(phase))
                {
                    seenRequired.Add(phase);
                }
            }

            if (!seenType)
            {
                errors.Add("Missing TYPE line (line 1)");
            }

            if (!seenUser)
            {
                errors.Add("Missing USER line (line 2)");
            }

            // Lists required phases that never appeared, in ascending order; for example, a file
            // covering 1–12 and 100 reports "13".
            List<int> missing = allowedPhases
                .Where(p => !seenRequired.Contains(p))
                .OrderBy(p => p)
                .ToList();

            if (missing.Count > 0)
            {
                errors.Add("Missing required phase(s): " + string.Join(", ", missing) + Environment.NewLine + "Please restore your Checklist via the editor screen.");
            }

            // Any error beeps and lists every problem in red; only a fully clean file shows the
            // green pass line.
            if (errors.Any())
            {
                SoundPlayer.PlayWarningBeep();
                txtAcftInfo.Foreground = Brushes.Red;
                txtAcftInfo.AppendText("❌ Validation FAILED:" + Environment.NewLine);
                foreach (var err in errors)
                {
                    txtAcftInfo.AppendText("  • " + err + Environment.NewLine);
                }
            }
            else
            {
                txtAcftInfo.Foreground = Brushes.PaleGreen;
                txtAcftInfo.AppendText("✅ Checklist configuration passed validation." + Environment.NewLine);
            }
        }

        private void CheckPerfData()
        {
            // Freshness is judged by the plan's weather timestamp, read as Unix seconds.
            int fltPlanTimestamp = Utility.CheckStringForInt(FlightPlan.Data.Fltpln_MetarDate);
            txtFlightPlnInfo.Clear();

            DateTime fltPlanTime;
            // A missing, non-positive or unconvertible timestamp shows the invalid-timestamp
            // message and returns before the age check.
            try
            {
                if (fltPlanTimestamp <= 0)
                {
                    throw new FormatException("Weather timestamp missing or not numeric.");
                }
                fltPlanTime = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(fltPlanTimestamp)).UtcDateTime;
            }
            catch
            {
                SoundPlayer.PlayWarningBeep();
                txtFlightPlnInfo.Foreground = Brushes.Red;
                txtFlightPlnInfo.AppendText("❌ Flight Plan (Data/Weather) timestamp is invalid." + Environment.NewLine);
                return;
            }

            // A plan older than three hours is outdated: a METAR stamped 10:00Z is current at
            // 12:59Z and outdated at 13:01Z. A timestamp in the future gives a negative age and
            // counts as current.
            TimeSpan age = DateTime.UtcNow - fltPlanTime;
            if (age > TimeSpan.FromHours(3))
            {
                SoundPlayer.PlayWarningBeep();
                txtFlightPlnInfo.Foreground = Brushes.Red;
                txtFlightPlnInfo.AppendText($"❌ Flight Plan (Data/Weather) is outdated (METAR: {fltPlanTime:yyyy-MM-dd HH:mm}Z)." + Environment.NewLine);
                return;
            }

            txtFlightPlnInfo.Foreground = Brushes.PaleGreen;
            txtFlightPlnInfo.AppendText("✅ Flight Plan (Data/Weather) is current." + Environment.NewLine);
        }

        private async void btnDownloadSimbrief_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button stays disabled for the whole download, so a second download can't
                // start partway through. It is re-enabled on both the success and the failure
                // path.
                btnDownloadSimbrief.IsEnabled = false;

                // The fetch runs on the thread pool, and code after the await resumes on the UI
                // thread, which the control updates below need.
                await Task.Run(() => SimBriefService.FetchSimBriefDataAsync());
                // SetFligtPlnData runs before the fields are filled and again after the frequency
                // lookup.
                FlightPlan.SetFligtPlnData();

                // Populate UI
                FetchFltPlanData();
                SetupChart();
                CheckPerfData();

                // ✅ VATSIM “frequency stamp”: DEP CTAF + ARR CTAF
                var dep = (FlightPlan.Data.Fltpln_DepIcoa ?? "").Trim();
                var arr = (FlightPlan.Data.FltPln_ArvIcoa ?? "").Trim();

                // Frequencies are looked up only when both airports are present. The result is
                // kept in Radios.CurrentRoute, and a null result is only logged.
                if (!string.IsNullOrWhiteSpace(dep) && !string.IsNullOrWhiteSpace(arr))
                {
                    var route = await FSFO_V6.Helpers.Radios.GetRouteRadiosAsync(dep, arr);
                    if (route != null)
                    {
                        FSFO_V6.Helpers.Radios.CurrentRoute = route;

                        var depCtaf = route.Departure?.PrimaryCtaf ?? "N/A";
                        var arrCtaf = route.Arrival?.PrimaryCtaf ?? "N/A";

                        Logs.CurrentFsfoLog.FLIGHTPLAN +=
                            $"VATSIM Frequencies downloaded. DEP {dep} CTAF={depCtaf}, ARR {arr} CTAF={arrCtaf}" + Environment.NewLine;
                    }
                    else
                    {
                        Logs.CurrentFsfoLog.FLIGHTPLAN +=
                            $"VATSIM Frequencies failed (route == null)" + Environment.NewLine;
                    }
                }

                FlightPlan.SetFligtPlnData();
                btnDownloadSimbrief.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Any failure in the chain, including the frequency lookup, shows the same
                // download warning.
                Utility.WarnMessage(
                    "FSFO could not download your flight plan; please check to ensure the plan hasn't expired and/or your simbrief ID is correct.",
                    "FSFO Warning"
                );
                Logs.CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
                btnDownloadSimbrief.IsEnabled = true;
            }
        }

        private async void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Minimum input: both airports at least 3 characters, planned altitude at least 3
                // characters ("350" passes, "35" does not), and non-empty passengers, flight
                // number and cargo. Otherwise a hint lists what to check.
                if (txtDepAirport.Text.Length >= 3 &&
                    txtArvAirport.Text.Length >= 3 &&
                    cbPlannedAlt.Text.Length > 2 &&
                    txtPassengers.Text.Length > 0 && txtFlightNumber.Text.Length > 0 && cbCargoFlight.Text.Length > 0)
                {
                    btnCalculate.IsEnabled = false;
                    txtFlightPlnInfo.Clear();

                    // Missing ATIS text is replaced by a fixed placeholder before calculating.
                    if (string.IsNullOrEmpty(FlightPlan.Data.FltPln_DepAtis))
                    {
                        FlightPlan.Data.FltPln_DepAtis = "NOT AVAILABLE";
                    }

                    if (string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvAtis))
                    {
                        FlightPlan.Data.FltPln_ArvAtis = "NOT AVAILABLE";
                    }

                    string cargoYesOrNo = cbCargoFlight.Text;

                    // Blank yes/no and numeric boxes get default values in the plan; non-blank
                    // ones keep what the change handlers already stored.
                    if (cargoYesOrNo == "")
                    {
                        FlightPlan.Data.FltPln_Cargo = "NO";
                    }

                    string turnAroundYesNo = cbTurnAroundFlight.Text;

                    if (turnAroundYesNo == "")
                    {
                        FlightPlan.Data.FltPln_TurnAround = "NO";
                    }

                    string careerPilotYesNo = cbCompanyFlight.Text;

                    if (careerPilotYesNo == "")
                    {
                        FlightPlan.Data.FltPln_Career = "NO";
                    }

                    string initAlt = cbInitAlt.Text;

                    if (initAlt == "")
                    {
                        FlightPlan.Data.Perf_DepInitAlt = "0";
                    }

                    string payload = txtPayload.Text;

                    if (payload == "")
                    {
                        FlightPlan.Data.FltPln_Payload = "0";
                    }

                    string fuel = txtFuel.Text;

                    if (fuel == "")
                    {
                        FlightPlan.Data.FltPln_Fuel = "0";
                    }

                    // Blank departure data fields for recalculation
                    FlightPlan.Data.Perf_DepPacks = "NO";
                    FlightPlan.Data.Perf_DepSid = "YES";
                    FlightPlan.Data.Perf_DepThrust = "TOGA";
                    FlightPlan.Data.Perf_DepAntiIce = "NO";
                    // This resets the initial altitude to "0" after the blank-box default above,
                    // so what reaches cbInitAlt is either the calculator's result or "0".
                    FlightPlan.Data.Perf_DepInitAlt = "0";
                    FlightPlan.Data.Perf_DepZfwCg = "30";

                    // Speeds and weights start at "0" so values from a previous plan are not
                    // carried into the new calculation.
                    FlightPlan.Data.Perf_DepV1 = "0";
                    FlightPlan.Data.Perf_DepVR = "0";
                    FlightPlan.Data.Perf_DepV2 = "0";

                    FlightPlan.Data.Perf_DepZfw = "0";
                    FlightPlan.Data.Perf_DepCleanSpd = "0";

                    // Blank arrival data fields for recalculation
                    FlightPlan.Data.Perf_ArvMins = "200";
                    FlightPlan.Data.Perf_ArvMissedAlt = "0";
                    FlightPlan.Data.Perf_ArvNewAlt = "0";
                    FlightPlan.Data.Perf_ApprType = "ILS";
                    FlightPlan.Data.Perf_ArvVref = "0";
                    FlightPlan.Data.Perf_ArvWindHdg = "0";
                    FlightPlan.Data.Perf_ArvTemps = "0";
                    FlightPlan.Data.Perf_ArvQnh = "0";
                    FlightPlan.Data.Perf_ArvWindSpd = "0";

                    // The calculator takes airports, altitude and passengers straight from the
                    // boxes, and its results are then read back from FlightPlan.Data into the
                    // fields below.
                    FlightDataCalculator.CalculateFlightData(txtDepAirport.Text, txtArvAirport.Text, cbPlannedAlt.Text, txtPassengers.Text);

                    // These assignments raise the fields' change handlers, which store the same
                    // values back into the plan.
                    cbInitAlt.Text = FlightPlan.Data.Perf_DepInitAlt;
                    cbDepTransAlt.Text = FlightPlan.Data.FltPln_DepTransAlt;
                    cbArvTransAlt.Text = FlightPlan.Data.FltPln_ArvTransAlt;
                    cbCargoFlight.Text = FlightPlan.Data.FltPln_Cargo;
                    cbTurnAroundFlight.Text = FlightPlan.Data.FltPln_TurnAround;
                    cbCompanyFlight.Text = FlightPlan.Data.FltPln_Career;
                    txtPayload.Text = FlightPlan.Data.FltPln_Payload;
                    txtFuel.Text = FlightPlan.Data.FltPln_Fuel;
                    txtDistance.Text = FlightPlan.Data.FltPln_Dist;

                    SetupChart();

                    // ✅ VATSIM frequencies AFTER the flight plan data is populated
                    var dep = (FlightPlan.Data.Fltpln_DepIcoa ?? "").Trim();
                    var arr = (FlightPlan.Data.FltPln_ArvIcoa ?? "").Trim();

                    if (!string.IsNullOrWhiteSpace(dep) && !string.IsNullOrWhiteSpace(arr))
                    {
                        var route = await FSFO_V6.Helpers.Radios.GetRouteRadiosAsync(dep, arr);
                        if (route != null)
                        {
                            FSFO_V6.Helpers.Radios.CurrentRoute = route;

                            var depCtaf = route.Departure?.PrimaryCtaf ?? "N/A";
                            var arrCtaf = route.Arrival?.PrimaryCtaf ?? "N/A";

                            Logs.CurrentFsfoLog.FLIGHTPLAN +=
                                $"VATSIM Frequencies downloaded. DEP {dep} CTAF={depCtaf}, ARR {arr} CTAF={arrCtaf}" +
                                Environment.NewLine;
                        }
                        else
                        {
                            Logs.CurrentFsfoLog.FLIGHTPLAN +=
                                $"VATSIM Frequencies failed (route == null)" + Environment.NewLine;
                        }
                    }

                    // The button is re-enabled before the success check, so it is usable whether
                    // or not the calculator produced a route.
                    btnCalculate.IsEnabled = true;

                    // Checks to see if there are errors in the calculator
                    if (Utility.CheckStringForInt(FlightPlan.Data.FltPln_Dist) > 0)
                    {
                        // A positive distance counts as success. Without one, the fields keep
                        // their colours and no message is shown.
                        Utility.ResetTextBoxChar(txtDepAirport);
                        Utility.ResetTextBoxChar(txtArvAirport);
                        txtPassengers.Foreground = Brushes.PaleGreen;
                        txtFlightPlnInfo.Text = "Manual Flight Plan Created";

                        txtPassengers.Foreground = Brushes.PaleGreen;
                    }
                }
                else
                {
                    Utility.InfoMessage(
                        "Please check the following: " + Environment.NewLine +
                        Environment.NewLine +
                        "1. Departure ICOA (e.g. KBOS)" + Environment.NewLine +
                        "2. Arrival ICOA (e.g. KLAX)" + Environment.NewLine +
                        "3. Flight Number (e.g. DAL457)" + Environment.NewLine +
                        "4. Planned Altitude (e.g. 37000)" + Environment.NewLine +
                        "5. Passengers (e.g. 124)" + Environment.NewLine +
                        "6. Cargo (e.g. NO)",
                        "FSFO Info"
                    );
                }
            }
            catch (Exception ex)
            {
                // Errors re-enable the button and show the full exception text, not just its
                // message.
                btnCalculate.IsEnabled = true;
                Logs.CurrentFsfoLog.FLIGHTPLAN += ex.ToString() + Environment.NewLine;
                Utility.WarnMessage(ex.ToString(), "FSFO Warning");
            }
        }

        private void btnMove_Click(object sender, RoutedEventArgs e)
        {
            // Proceeds only when the FSUIPC connection is open and ground1_or_Air0 is not 0. Both
            // conditions are reported together in one message.
            if (MainWindow.ground1_or_Air0.Value == 0 || !FSUIPC.FSUIPCConnection.IsOpen)
            {
                MessageBox.Show("\nYou must be connected to MSFS\nYou must be on the ground\nTo move your aircraft");
                return;
            }

            General_Services.MoveAcftToLastLoc();
        }

        private void btnPerformance_Click(object sender, RoutedEventArgs e)
        {
            // Navigates the main window's frame to departure performance, and does nothing if the
            // main window is not a MainWindow.
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow?.MainFrame.Navigate(new Page_Performance_Departure());
        }

        private void btnOpenOfp_Click(object sender, RoutedEventArgs e)
        {
            // An OFP that parses as an absolute http, https or file URI is handed to the shell;
            // anything else is treated as HTML content.
            string raw = FlightPlan.Data.FltPln_OpsFltPln;
            if (string.IsNullOrWhiteSpace(raw))
            {
                MessageBox.Show("No OFP data available.", "OFP", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            try
            {
                // If OFP is a clean URL, just open it.
                if (Uri.TryCreate(raw.Trim(), UriKind.Absolute, out var uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFile))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = uri.AbsoluteUri,
                        UseShellExecute = true
                    });
                    return;
                }

                // Otherwise: embed the OFP in a lightweight HTML shell.
                string html = LooksLikeFullHtml(raw) ? raw : WrapAsDocument("Operational Flight Plan", raw);

                // Each open writes a new uniquely named file to the temp folder, so repeated
                // clicks do not overwrite a page a browser may still show.
                string tmp = Path.Combine(Path.GetTempPath(), $"fsfo_ofp_{Guid.NewGuid():N}.html");
                File.WriteAllText(tmp, html, System.Text.Encoding.UTF8);

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = tmp,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                // Failures from the file write or the shell launch end here with the exception
                // message.
                MessageBox.Show("Could not open the OFP in your default browser.\n\n" + ex.Message,
                                "Open Failed", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // Ends or starts a flight depending on Flags.isFlightStarted.
            try
            {
                // END FLIGHT?
                if (Flags.isFlightStarted)
                {
                    bool isShutdown = string.Equals(
                        CurrentInfo.flightSegment,
                        "SHUTDOWN",
                        StringComparison.OrdinalIgnoreCase
                    );

                    // Ending early is allowed but needs confirmation unless phase 12 is complete
                    // and the segment is SHUTDOWN, compared case-insensitively. Declining leaves
                    // the flight running.
                    if (!Flags.isPhaseCompleted12 || !isShutdown)
                    {
                        if (!Utility.YesorNoMessage(
                                "Are you sure you want to end your flight before the following is completed:" + Environment.NewLine +
                                Environment.NewLine +
                                "1. You must complete the Shutdown or Parking phase." + Environment.NewLine +
                                "2. You must be in the SHUTDOWN Flight Phase.",
                                "FSFO Confirm"))
                            return;
                    }

                    // Ending clears all flags through ResetAllFlags and restores the start button.
                    Utility.ResetAllFlags();
                    btnStart.Content = "Start Flight";
                    btnStart.Foreground = Brushes.SkyBlue;
                    return;
                }

                // NOT STARTED: ensure FSUIPC is open before doing ANYTHING else
                if (!FSUIPC.FSUIPCConnection.IsOpen)
                {
                    // Offers to connect, and declining stops here. Accepting calls
                    // OpenFsuipConnection, whose outcome is checked again below because it may not
                    // succeed.
                    if (Utility.YesorNoMessage(
                            "FSFO is not connected to MSFS.  Would you like to connect it now?",
                            "FSFO Confirm"))
                    {
                        (Application.Current.MainWindow as MainWindow)?.OpenFsuipConnection();
                    }
                    else
                    {
                        Utility.InfoMessage("Please Connect to MSFS before starting your flight.", "FSFO Info");
                        return;
                    }
                }

                // Re-check after possible connect
                if (!FSUIPC.FSUIPCConnection.IsOpen)
                {
                    Utility.InfoMessage("Please Connect to MSFS before starting your flight.", "FSFO Info");
                    return;
                }

                // Basic data checks
                if (string.IsNullOrWhiteSpace(cbAcftProfile?.Text) ||
                    string.IsNullOrWhiteSpace(cbChklist?.Text))
                {
                    // Profile and checklist only need non-blank text, so a typed name with no
                    // matching folder still passes this check.
                    Utility.InfoMessage("Please select an aircraft profile and checklist.", "FSFO Info");
                    return;
                }
                // FltPln_FltTime serves as the marker that a plan was calculated or downloaded.
                if (string.IsNullOrWhiteSpace(FlightPlan.Data.FltPln_FltTime))
                {
                    Utility.InfoMessage("Please calculate or download a simbrief flight plan.", "FSFO Info");
                    return;
                }

                // Turn-around handling
                if (!string.IsNullOrWhiteSpace(UsersConfigs.CurrentUserSettings?.Sops_BatteryOnTurnArnd) &&
                    UsersConfigs.CurrentUserSettings.Sops_BatteryOnTurnArnd.StartsWith("Y", StringComparison.OrdinalIgnoreCase) &&
                    AcftSystemStatus.PowerPlants.Battery())
                {
                    // Runs only when the setting starts with Y (any case) and the battery is on.
                    // It forces the turn-around box and flag on, announces the turn-around, then
                    // blocks the UI thread for two seconds before continuing.
                    var spPilot = new SoundPlayer();
                    cbTurnAroundFlight.Text = "YES";
                    Flags.isTurnAroundFlight = true;

                    spPilot.SAPI_PlayPilotsAsync(
                        UsersConfigs.CurrentUserSettings.Output_SapiPilots,
                        "TURN AROUND FLIGHT DETECTED",
                        "1"
                    );
                    Thread.Sleep(2000);
                }

                // START FLIGHT
                FsuipcMgt.ProcessFsuipcStrings();

                // The loaded profile and checklist are recorded so this page shows them when it is
                // revisited during the flight.
                Flags.isInitialSysSet = false;
                Flags.isFlightStarted = true;

                CurrentInfo.acftProfileLoaded = cbAcftProfile.Text;
                CurrentInfo.chkLstLoaded = cbChklist.Text;

                btnStart.Content = "End Flight";
                btnStart.Foreground = Brushes.Orange;

                // Opening the door and switching pages both follow user settings; switching also
                // hides the navigation bar.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_OpenDoorOnStart))
                {
                    FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.TOGGLE_AIRCRAFT_EXIT, 1);
                }

                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_SwitchToChkLstPg))
                {
                    if (Application.Current.MainWindow is MainWindow mainWindow && mainWindow.MainFrame != null)
                    {
                        mainWindow.MainFrame.Navigate(new Page_CheckLstFlows());
                        if (mainWindow.NavBar != null)
                        {
                            mainWindow.NavBar.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go to the ENVIRONMENT log with a probe line of connection state,
                // profile, checklist and flight time, using "<null>" for missing values.
                Logs.CurrentFsfoLog.ENVIRONMENT += "[btnStart_Click] " + ex + Environment.NewLine;
                Logs.CurrentFsfoLog.ENVIRONMENT +=
                    $"[Start Probe] FSUIPC={FSUIPC.FSUIPCConnection.IsOpen} " +
                    $"Prof={cbAcftProfile?.Text ?? "<null>"} Chk={cbChklist?.Text ?? "<null>"} " +
                    $"FltTime={FlightPlan.Data.FltPln_FltTime ?? "<null>"}" + Environment.NewLine;
                MessageBox.Show("Start Flight failed. Details were written to the log.", "FSFO", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private async void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // Requires an open connection, then runs the payload action and, once it has
            // completed, the fuel action.
            if (!FSUIPC.FSUIPCConnection.IsOpen)
            {
                Utility.InfoMessage("You must be connected to MSFS to load the Payload and Fuel", "FSFO Info");
                return;
            }

            await Common_Events.FlowAndChecklistActions("PAYLOAD", "FP", 1);
            await Common_Events.FlowAndChecklistActions("FUEL", "FP", 1);
        }

        private static double[] ParseDoubles(string input)
        {
            // Parses a semicolon-separated number list, trying the current culture first and the
            // invariant culture if that fails. Blank input gives an empty array, and unparsable
            // tokens are dropped. For example, "100; 2,500;x;;300" under en-US gives 100, 2500,
            // 300.
            if (string.IsNullOrWhiteSpace(input))
            {
                return Array.Empty<double>();
            }

            var tokens = input.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var output = new List<double>(tokens.Length);

            foreach (var token in tokens)
            {
                var t = token.Trim();
                if (double.TryParse(t, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                                    System.Globalization.CultureInfo.CurrentCulture, out double val) ||
                    double.TryParse(t, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                                    System.Globalization.CultureInfo.InvariantCulture, out val))
                {
                    output.Add(val);
                }
            }

            return output.ToArray();
        }

        private void SetupChart()
        {
            try
            {
                // Rebuilds the chart from the plan's fix altitude and ground height lists. Each
                // value is plotted at its index, so the two lines line up only when both lists
                // parse to matching points.
                if (chart == null)
                {
                    Logs.CurrentFsfoLog.FLIGHTPLAN += "SetupChart: chart control not found (null). Skipping chart render." + Environment.NewLine;
                    return;
                }

                string fixAltString = FlightPlan.Data.FltPln_FixAlt ?? string.Empty;  // semicolon-separated
                string fixGndString = FlightPlan.Data.FltPln_FixGrndHt ?? string.Empty;

                double[] fixAltValues = ParseDoubles(fixAltString);
                double[] fixGndValues = ParseDoubles(fixGndString);

                // Need at least 2 points; empties in between were already skipped by the parser
                if (fixAltValues.Length < 2 || fixGndValues.Length < 2)
                {
                    // Fewer than two values in either list clears the chart instead of drawing a
                    // partial one.
                    chart.Series = new SeriesCollection();
                    return;
                }

                chart.Series = new SeriesCollection
                {
                    new LineSeries { Title = "Aircraft Altitude", Values = new ChartValues<double>(fixAltValues) },
                    new LineSeries { Title = "Ground Altitude",   Values = new ChartValues<double>(fixGndValues) }
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and leave an empty chart rather than stale series.
                Logs.CurrentFsfoLog.FLIGHTPLAN += "SetupChart: " + ex + Environment.NewLine;
                if (chart != null) chart.Series = new SeriesCollection();
            }
        }

        private static bool LooksLikeFullHtml(string s)
        {
            // Text counts as a whole HTML document when, after leading whitespace, it starts with
            // a doctype or html tag in any case.
            if (string.IsNullOrWhiteSpace(s)) return false;
            var t = s.TrimStart();
            return t.StartsWith("<!doctype", StringComparison.OrdinalIgnoreCase)
                || t.StartsWith("<html", StringComparison.OrdinalIgnoreCase);
        }

        private static string WrapAsDocument(string title, string bodyInnerHtml)
        {
            // Ampersands are replaced first so the entities produced for < and > are not escaped
            // again; for example, "A<B" becomes "A&lt;B". Only the title is escaped, and the body
            // is inserted as given so its markup renders.
            string esc(string x) => (x ?? string.Empty)
                .Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

            // CSS braces are doubled because this is an interpolated string.
            return
$@"<!doctype html>
<html>
<head>
  <meta charset='utf-8'/>
  <meta http-equiv='X-UA-Compatible' content='IE=edge'/>
  <title>{esc(title)}</title>
  <style>
    html,body{{background:#0F151C;color:#CFE9FF;margin:0}}
    .wrap{{padding:12px 14px;font-family:'Segoe UI',Roboto,Helvetica,Arial,sans-serif}}
    h1{{color:skyblue;font-size:14px;margin:0 0 8px 0;font-weight:600}}
    img{{max-width:100%;height:auto}} table{{width:100%;border-collapse:collapse}}
  </style>
</head>
<body>
  <div class='wrap'>
    <h1>{esc(title)}</h1>
    <div>{bodyInnerHtml}</div>
  </div>
</body>
</html>";
        }

        private async Task LoadVatsimAndSimBrfDataAsync()
        {
            // Builds the briefing: a UTC header, weather and ATIS for departure and arrival, then
            // VATSIM info for each known airport. The text is shown only when complete, so any
            // failure replaces the whole briefing with an error line.
            try
            {
                // Codes are trimmed and upper-cased for the section titles and the VATSIM lookup;
                // an empty code falls back to a DEPARTURE or ARRIVAL title.
                string depIcao = (FlightPlan.Data.Fltpln_DepIcoa ?? "").Trim().ToUpperInvariant();
                string arrIcao = (FlightPlan.Data.FltPln_ArvIcoa ?? "").Trim().ToUpperInvariant();

                DateTime nowUtc = DateTime.UtcNow;

                var sb = new System.Text.StringBuilder(2048);
                sb.AppendLine("FSFO PRE-FLIGHT BRIEFING - " + string.Format("{0:yyyy-MM-dd HH:mm}Z", nowUtc));
                sb.AppendLine();

                // ---------- WEATHER (DEP) ----------
                string depMetarRaw = FlightPlan.Data.FltPln_DepMetar;
                string depAtisRaw = FlightPlan.Data.FltPln_DepAtis;

                string depMetarBrief = BuildMetarBrief(depMetarRaw);
                AppendSection(sb, "WEATHER – " + (string.IsNullOrEmpty(depIcao) ? "DEPARTURE" : depIcao),
                              IndentBlock(depMetarBrief, spaces: 2));

                // Blank ATIS becomes a fixed placeholder; otherwise markup is stripped before
                // indenting.
                AppendSection(sb, "ATIS – " + (string.IsNullOrEmpty(depIcao) ? "DEPARTURE" : depIcao),
                              IndentBlock(NormalizePlain(string.IsNullOrWhiteSpace(depAtisRaw) ? "ATIS NOT AVAILABLE" : depAtisRaw), spaces: 2));

                // ---------- WEATHER (ARR) ----------
                string arrMetarRaw = FlightPlan.Data.FltPln_ArvMetar;
                string arrAtisRaw = FlightPlan.Data.FltPln_ArvAtis;

                string arrMetarBrief = BuildMetarBrief(arrMetarRaw);
                AppendSection(sb, "WEATHER – " + (string.IsNullOrEmpty(arrIcao) ? "ARRIVAL" : arrIcao),
                              IndentBlock(arrMetarBrief, spaces: 2));

                AppendSection(sb, "ATIS – " + (string.IsNullOrEmpty(arrIcao) ? "ARRIVAL" : arrIcao),
                              IndentBlock(NormalizePlain(string.IsNullOrWhiteSpace(arrAtisRaw) ? "ATIS NOT AVAILABLE" : arrAtisRaw), spaces: 2));

                // ---------- VATSIM ----------
                if (!string.IsNullOrEmpty(depIcao)) sb.Append(await FlightPlan.GetAllVatsimInfoAsync(depIcao, true));
                // The two lookups run one after the other, with the departure call flagged true
                // and the arrival call false.
                if (!string.IsNullOrEmpty(arrIcao)) sb.Append(await FlightPlan.GetAllVatsimInfoAsync(arrIcao, false));

                // Finalize UI
                txtFltData.TextAlignment = TextAlignment.Left;
                txtFltData.VerticalContentAlignment = VerticalAlignment.Top;
                txtFltData.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.FLIGHTPLAN += "LoadVatsimAndSimBrfDataAsync: " + ex + Environment.NewLine;
                txtFltData.Text = "Pre-flight briefing unavailable." + Environment.NewLine + ex.Message;
            }
        }

        private static string BuildMetarBrief(string metarRaw)
        {
            // Turns a raw METAR into a fixed seven-row table; every item not found shows "—". Line
            // breaks become spaces first so the word-boundary patterns work across a wrapped
            // report.
            if (string.IsNullOrWhiteSpace(metarRaw))
                return "METAR NOT AVAILABLE";

            string m = metarRaw.Trim().Replace("\r\n", " ").Replace("\n", " ");

            // Observed (e.g., 291356Z -> 291356Z)
            string observed = RegexMatch(m, @"\b(\d{2})(\d{2})(\d{2})Z\b");

            // Wind: 24006KT, VRB00G12KT, 36008G18KT
            string windText = "";
            // For example, "36008G18KT" gives "360° @ 08 kt (G18)" and "VRB03KT" gives "VRB @ 03
            // kt". Only the first wind group is used.
            var wind = Regex.Match(m, @"\b(\d{3}|VRB)(\d{2,3})(G(\d{2,3}))?KT\b");
            if (wind.Success)
            {
                string dir = wind.Groups[1].Value;
                string spd = wind.Groups[2].Value;
                string gst = wind.Groups[4].Success ? wind.Groups[4].Value : null;

                string dirText = dir == "VRB" ? "VRB" : dir + "°";
                string spdText = spd.PadLeft(2, '0');
                windText = $"{dirText} @ {spdText} kt" + (gst != null ? $" (G{gst})" : "");
            }

            // Visibility: 10SM or 9999
            string visText = "";
            // Statute-mile visibility wins; otherwise the first standalone four-digit group is
            // taken as metres, so "9999" gives "9999 m". Groups like A2992 or Q1013 don't match
            // because a letter touches the digits.
            var visSm = Regex.Match(m, @"\b(\d+)(SM)\b");
            if (visSm.Success)
            {
                visText = $"{visSm.Groups[1].Value} SM";
            }
            else
            {
                var visMeters = Regex.Match(m, @"\b(\d{4})\b");
                if (visMeters.Success)
                    visText = $"{visMeters.Groups[1].Value} m";
            }

            // Clouds: FEW020, BKN025 etc (all layers; ceiling from the lowest BKN/OVC)
            var clouds = Regex.Matches(m, @"\b(FEW|SCT|BKN|OVC)(\d{3})(CB|TCU)?\b");
            string cloudsText = "";
            string ceilingText = ""; // derived from lowest BKN/OVC layer
            // Every layer is listed in order, and the ceiling is the lowest BKN or OVC base. For
            // example, "FEW020 BKN035 OVC080" lists all three and gives 3500 ft. With only FEW or
            // SCT layers the ceiling row shows "—".
            if (clouds.Count > 0)
            {
                var layers = new List<string>();
                int firstCeilingLayerHundreds = int.MaxValue;

                foreach (Match cl in clouds)
                {
                    string code = cl.Groups[1].Value;
                    int hundreds = 0; int.TryParse(cl.Groups[2].Value, out hundreds);
                    string extra = cl.Groups[3].Success ? cl.Groups[3].Value : "";

                    string layer = $"{code}{cl.Groups[2].Value}{extra}";
                    layers.Add(layer);

                    if ((code == "BKN" || code == "OVC") && hundreds < firstCeilingLayerHundreds)
                        firstCeilingLayerHundreds = hundreds;
                }

                cloudsText = string.Join(" ", layers);
                if (firstCeilingLayerHundreds != int.MaxValue)
                {
                    int feet = firstCeilingLayerHundreds * 100;
                    ceilingText = feet.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ft";
                }
            }
            else
            {
                // CAVOK, SKC and NSC are checked only when no layers matched, and NSC is shown as
                // SKC.
                if (m.Contains("CAVOK")) { cloudsText = "CAVOK"; ceilingText = "—"; }
                else if (m.Contains("SKC") || m.Contains("NSC")) { cloudsText = "SKC"; ceilingText = "—"; }
            }

            // Temp/Dew: 13/06 or M01/M03
            string tempDew = "";
            // For example, "M01/M03" gives "-1°C / -3°C" through ParseSignedTwo.
            var td = Regex.Match(m, @"\b(M?\d{2})/(M?\d{2})\b");
            if (td.Success)
            {
                int t = ParseSignedTwo(td.Groups[1].Value);
                int d = ParseSignedTwo(td.Groups[2].Value);
                tempDew = $"{t}°C / {d}°C";
            }

            // Altimeter: A2992 (inHg), Q1013 (hPa)
            string altim = "";
            var aGroup = Regex.Match(m, @"\bA(\d{4})\b"); // inHg ×100
            var qGroup = Regex.Match(m, @"\bQ(\d{4})\b"); // hPa
            // An A group is preferred when both are present. "A2992" becomes "29.92 inHg" by
            // inserting the decimal point after two digits. "Q1013" becomes "1013 hPa (29.91
            // inHg)" using the hPa-to-inHg factor.
            if (aGroup.Success)
            {
                if (double.TryParse(aGroup.Groups[1].Value.Insert(2, "."), System.Globalization.NumberStyles.Number,
                                    System.Globalization.CultureInfo.InvariantCulture, out double inHg))
                    altim = $"{inHg.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)} inHg";
            }
            else if (qGroup.Success)
            {
                if (int.TryParse(qGroup.Groups[1].Value, out int hpa))
                {
                    double inHg = hpa * 0.0295299830714;
                    altim = $"{hpa} hPa ({inHg.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)} inHg)";
                }
            }

            var rows = new[]
            {
        new { Label = "Observed",  Value = string.IsNullOrEmpty(observed) ? "—" : observed },
        new { Label = "Wind",      Value = string.IsNullOrEmpty(windText) ? "—" : windText },
        new { Label = "Vis",       Value = string.IsNullOrEmpty(visText)  ? "—" : visText  },
        new { Label = "Clouds",    Value = string.IsNullOrEmpty(cloudsText)? "—" : cloudsText },
        new { Label = "Ceiling",   Value = string.IsNullOrEmpty(ceilingText)? "—" : ceilingText },
        new { Label = "Temp/Dew",  Value = string.IsNullOrEmpty(tempDew)  ? "—" : tempDew  },
        new { Label = "Altimeter", Value = string.IsNullOrEmpty(altim)    ? "—" : altim    }
    };

            // Labels are padded to the longest one, "Altimeter" at 9 characters, so the colons
            // align. The trailing newline is trimmed, and the caller's IndentBlock adds two more
            // spaces per line.
            int w = rows.Max(r => r.Label.Length);
            var sb = new System.Text.StringBuilder();
            foreach (var r in rows)
            {
                sb.Append("  ");                // 2 leading spaces
                sb.Append(r.Label.PadRight(w));  // pad labels
                sb.Append(" : ");                // spaces around colon
                sb.AppendLine(r.Value);
            }
            return sb.ToString().TrimEnd();
        }

        // quick regex helper (returns group 0 or "")
        private static string RegexMatch(string input, string pattern)
        {
            // For the observed-time pattern, the match is returned unchanged, for example
            // "291356Z".
            try { var mm = Regex.Match(input, pattern); return mm.Success ? mm.Value : ""; }
            catch { return ""; }
        }

        private static int ParseSignedTwo(string token)
        {
            // Reads METAR temperatures, where a leading M means minus: "M05" gives -5 and "13"
            // gives 13. Empty or unparsable input gives 0.
            if (string.IsNullOrEmpty(token)) return 0;
            bool neg = token.StartsWith("M", StringComparison.OrdinalIgnoreCase);
            if (!int.TryParse(neg ? token.Substring(1) : token, System.Globalization.NumberStyles.Integer,
                              System.Globalization.CultureInfo.InvariantCulture, out int n))
                n = 0;
            return neg ? -n : n;
        }

        private static string CenterLine(string text, int width = 70)
        {
            // Left-pads by half the leftover width and adds no right padding; for example, a
            // 10-character line at width 70 gets 30 spaces. Text at or over the width is returned
            // trimmed but unpadded.
            if (string.IsNullOrEmpty(text)) return "";
            text = text.Trim();
            if (text.Length >= width) return text;
            int pad = (width - text.Length) / 2;
            return new string(' ', pad) + text;
        }

        // Indent every line by N spaces
        private static string IndentBlock(string s, int spaces)
        {
            // Line endings are normalized to \n, so the result uses \n only; for example, "a\r\nb"
            // with 2 spaces gives "  a\n  b". Null or empty input is returned as is.
            if (string.IsNullOrEmpty(s)) return s;
            string pad = new string(' ', spaces);
            return pad + s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\n" + pad);
        }

        private static void AppendSection(System.Text.StringBuilder sb, string title, string body)
        {
            // Writes the upper-cased title indented by one space, then the body or "  N/A" when it
            // is blank, then a blank separator line.
            sb.AppendLine(" " + title.ToUpperInvariant()); // “WEATHER – KBNA” etc
            if (string.IsNullOrWhiteSpace(body))
                sb.AppendLine("  N/A");
            else
                sb.AppendLine(body.TrimEnd());

            sb.AppendLine();
        }

        // Tiny HTML-stripper for ATIS text fields that may contain <br/>, etc.
        private static string NormalizePlain(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            // The lazy pattern removes each tag separately without inserting spaces, so "RWY
            // 27<br/>QNH" becomes "RWY 27QNH". Runs of three or more newlines shrink to one blank
            // line.
            s = Regex.Replace(s, "<.*?>", string.Empty);
            s = s.Replace("\r\n", "\n").Replace("\r", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return s.Trim();
        }
    }
}
