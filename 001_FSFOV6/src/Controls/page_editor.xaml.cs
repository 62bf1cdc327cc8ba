/*
 * Lets the user edit a per-aircraft procedure file made of semicolon lines of the form
 * phase;code;system;response, where code 1 is a flow item and code 2 a checklist item. Choosing a
 * base profile lists its available systems in the left grid and its saved files in
 * cbSavedProfiles, and choosing a saved file splits its lines into one string buffer per phase
 * number. Choosing a phase turns that phase's buffer into rows of the right grid. Every add, move,
 * remove or phase change calls SaveCurrentPhase, which writes the rows back into the buffer of the
 * selected phase, so the buffers are the state that Save Profile joins under the type and user
 * header lines and writes to disk. Printing and deleting work on the file on disk named by the
 * base and saved profile selections, and saving, restoring or deleting reloads the editor by
 * navigating to a fresh page instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Text;
using FSFO_V6.Classes;
using FSFO_V6.Aircraft;

namespace FSFO_V6.Controls
{
    public partial class Page_Editor : Page
    {
        /// <summary>
        /// One row of the left grid: a system that can be added to a phase, with the responses it
        /// accepts and its interactive flag, built by GetProfileOptionsList from an option line of
        /// the form name;responses;interactive.
        /// </summary>
        public class ProfileOption
        {
            public string SystemName { get; set; }
            public string Event { get; set; }      // "FLOW" or "CHK"
            public List<string> EventOptions { get; set; } // Options for the Event dropdown
            public string Response { get; set; }
            /// <summary>
            /// Filled from the comma list in the option line's second field; Response starts as its
            /// first entry, or null when that list is empty.
            /// </summary>
            public List<string> ResponseOptions { get; set; } // Options for each combobox
            /// <summary>
            /// Third field of the option line, shown as it stands in a read-only column;
            /// btnPrintOptions_Click treats the value Yes as interactive.
            /// </summary>
            public string Int { get; set; }
        }

        /// <summary>
        /// One row of the right grid and one saved line of the current phase; Event holds the
        /// display word FLOW or CHK, or the raw code when it is neither, and SaveCurrentPhase turns
        /// it back into the code.
        /// </summary>
        public class PhaseDetail
        {
            public string System { get; set; }  // e.g. "AUTOBRAKE", "SEAT_BELTS"
            public string Event { get; set; }   // e.g. "FLOW" or "CHK"
            public string Response { get; set; } // e.g. "YES", "NO", "ON", "OFF"
        };

        /// <summary>
        /// Master list of options for the selected base profile; the left grid always shows a
        /// sorted copy, so reordering by search never changes this list.
        /// </summary>
        private List<ProfileOption> _allOptions = new List<ProfileOption>();
        /// <summary>
        /// Rows of the selected phase, bound to dgCurrentPhase; edits made here reach the phase
        /// buffers only when SaveCurrentPhase runs.
        /// </summary>
        private ObservableCollection<PhaseDetail> phaseDetails = new ObservableCollection<PhaseDetail>();
        /// <summary>
        /// The file's user header line, kept as read so Save Profile writes it back unchanged apart
        /// from trailing whitespace.
        /// </summary>
        private string userLine = "";
        /// <summary>
        /// One buffer per phase number, each holding that phase's lines separated by newlines;
        /// loading leaves a newline after every line while SaveCurrentPhase joins them without a
        /// trailing one, and the TrimEnd in btnSaveProfile_Click makes both forms save the same
        /// way.
        /// </summary>
        private string phase1 = "";
        private string phase2 = "";
        private string phase3 = "";
        private string phase4 = "";
        private string phase5 = "";
        private string phase6 = "";
        private string phase7 = "";
        private string phase8 = "";
        private string phase9 = "";
        private string phase10 = "";
        private string phase11 = "";
        private string phase12 = "";
        private string phase13 = "";
        private string phase14 = "";
        private string phase15 = "";
        private string phase16 = "";
        /// <summary>
        /// Buffer for phase 100, the turn-around entry of the phase lists.
        /// </summary>
        private string phase100 = "";

        public Page_Editor()
        {
            InitializeComponent();
            // Selecting a base profile here already fires the base and saved profile handlers, so
            // the option grid and phase buffers can be filled before the phase grid is bound
            // below.
            LoadComboBoxes();
            dgCurrentPhase.ItemsSource = phaseDetails;
            // System and Event are never edited in place; only Response is editable, and
            // dgCurrentPhase_BeginningEdit narrows that further to the free-text systems.
            dgCurrentPhase.Columns[0].IsReadOnly = true;
            dgCurrentPhase.Columns[1].IsReadOnly = true;
            // Sorting is off because row order is the order of the saved lines, which only the Up
            // and Down buttons change.
            dgCurrentPhase.CanUserSortColumns = false;

            Loaded += Page_Editor_Loaded;
        }
        private void Page_Editor_Loaded(object sender, RoutedEventArgs e)
        {
            var fs = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_FontSize);
            // Any parsed font size of zero or less falls back to 12.
            if (fs <= 0) fs = 12;
            Utility.UpdateFontSize(this, fs);
        }
        /// <summary>
        /// Fills the base profile list from the profile folders and sets the aircraft type list to
        /// the two families that have their own phase names and print headings in this page.
        /// </summary>
        private void LoadComboBoxes()
        {
            cbAcftType.ItemsSource = new[] { "BOEING", "AIRBUS" };
            LoadAcftProfiles(cbBaseProfiles);
        }
        /// <summary>
        /// Marks double clicks as handled before either grid sees them, so a double click does not
        /// start the grid's own double-click handling such as entering edit mode.
        /// </summary>
        private void SuppressDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Re-sorts the option grid on every keystroke; nothing is filtered out, matching systems
        /// just move to the top.
        /// </summary>
        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            ApplySearchOrder(txtSearchSys.Text);
        }
        /// <summary>
        /// Orders all options by where the query first appears in SystemName, ignoring case.
        /// Example: query light over Dome_Lights, Lights_Wing and Packs gives positions 5, 0 and
        /// -1, so the order becomes Lights_Wing, Dome_Lights, Packs. Equal positions, and all
        /// non-matches, fall back to an ordinal case-insensitive name sort.
        /// </summary>
        private void ApplySearchOrder(string query)
        {
            // Nothing to order until a base profile has produced options.
            if (_allOptions == null || _allOptions.Count == 0) return;

            // empty query → alpha sort by SystemName
            if (string.IsNullOrWhiteSpace(query))
            {
                var alpha = _allOptions
                    .OrderBy(o => o.SystemName, StringComparer.OrdinalIgnoreCase)
                    .ToList();

                // A new list is assigned each time, so the grid's selected row is lost whenever
                // the search text changes.
                dgProfileOptions.ItemsSource = alpha;
                return;
            }

            // Surrounding spaces are ignored; a blank query has already taken the plain
            // alphabetical branch above.
            var q = query.Trim();
            var ci = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;

            var ordered = _allOptions
                .Select(o => new
                {
                    Item = o,
                    Pos = ci.IndexOf(o.SystemName ?? string.Empty, q, System.Globalization.CompareOptions.IgnoreCase) // -1 if not found
                })
                .OrderBy(x => x.Pos == -1 ? 1 : 0)              // matches first
                .ThenBy(x => x.Pos == -1 ? int.MaxValue : x.Pos) // smaller pos = earlier match
                .ThenBy(x => x.Item.SystemName, StringComparer.OrdinalIgnoreCase) // stable alpha tie-break
                .Select(x => x.Item)
                .ToList();

            dgProfileOptions.ItemsSource = ordered;
        }
        /// <summary>
        /// Opens the link with the shell's default handler and marks the event handled so the page
        /// itself does not navigate.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }
        /// <summary>
        /// Builds flowsChkFolder/base/saved.dat from the two profile selections. The base items are
        /// plain strings added by LoadAcftProfiles, so the ComboBoxItem cast yields null and the
        /// combo's Text is used; the saved part falls back to the selected string, or to an empty
        /// name, which gives a path ending in just .dat.
        /// </summary>
        private string getPath()
        {
            // Get Base Profile from its ComboBox
            string baseProfile = (cbBaseProfiles.SelectedItem as ComboBoxItem)?.Content?.ToString()
                              ?? cbBaseProfiles.Text;

            // Get Saved Profile (selected item or editable text)
            string savedProfile = (cbSavedProfiles.SelectedItem as ComboBoxItem)?.Content?.ToString()
                                ?? cbSavedProfiles.SelectedItem?.ToString() ?? "";
            return Path.Combine(Utility.flowsChkFolder, baseProfile, savedProfile + ".dat");
        }
        /// <summary>
        /// Collects the flow lines (code 1) of one phase from the saved file on disk, each as
        /// system and response spaced out to a 36-character line. Example: AUTOBRAKE and RTO are 12
        /// characters together, so 24 spaces go between them; when the pair is 36 characters or
        /// longer the loop runs zero times and the two are joined directly. The file is read
        /// afresh, so edits not yet saved are not included.
        /// </summary>
        private string GetPrintedFlowData(string phase)
        {
            string profileData = "";
            string savedPath = getPath();

            if (File.Exists(savedPath))
            {
                string[] lines = File.ReadAllLines(savedPath);
                foreach (string line in lines)
                {
                    string[] fields = line.Split(';');
                    if (fields[0] == phase)
                    {
                        if (fields[1] == "1")
                        {
                            int pad = 36 - (fields[2].Length + fields[3].Length);
                            profileData += fields[2];
                            for (int i = 0; i < pad; i++)
                            {
                                profileData += " ";
                            }
                            profileData += fields[3] + Environment.NewLine;
                        }
                    }
                }
            }
            return profileData;
        }
        /// <summary>
        /// Same as GetPrintedFlowData but for checklist lines (code 2), filling the gap with dots,
        /// so AUTOBRAKE and RTO print as AUTOBRAKE, 24 dots, then RTO.
        /// </summary>
        private string GetPrintedChkData(string phase)
        {
            string profileData = "";
            string savedPath = getPath();

            if (File.Exists(savedPath))
            {
                string[] lines = File.ReadAllLines(savedPath);
                foreach (string line in lines)
                {
                    string[] fields = line.Split(';');
                    if (fields[0] == phase)
                    {
                        if (fields[1] == "2")
                        {
                            int pad = 36 - (fields[2].Length + fields[3].Length);
                            profileData += fields[2];
                            for (int i = 0; i < pad; i++)
                            {
                                profileData += ".";
                            }
                            profileData += fields[3] + Environment.NewLine;
                        }
                    }
                }
            }
            return profileData;
        }
        /// <summary>
        /// Builds a printable text of all flows followed by all checklists for phases 1 to 13 of
        /// the saved file, headed with the phase names of the chosen aircraft family, writes it
        /// upper-cased into the user folder and opens it with notepad.exe. Phases 14 to 16 and 100
        /// are not printed, and the file is read again for every phase and kind.
        /// </summary>
        private void PrintProcedures()
        {
            string print = "";
            string flows = "";
            string checklists = "";

            string savedPath = getPath();

            if (File.Exists(savedPath))
            {
                // Headings follow the type combo, not the type line inside the file; with no type
                // selected, or a type other than the two families, both strings stay empty.
                switch (cbAcftType.SelectedItem as string)
                {
                    case "BOEING":
                        flows += "\tPREFLIGHT FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("1");
                        checklists += System.Environment.NewLine + "PREFLIGHT CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("1");
                        flows += System.Environment.NewLine + "\tBEFORE START FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("2");
                        checklists += System.Environment.NewLine + "BEFORE START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("2");
                        flows += System.Environment.NewLine + "\tENGINE START" + Environment.NewLine;
                        flows += GetPrintedFlowData("3");
                        checklists += System.Environment.NewLine + "ENGINE START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("3");
                        flows += System.Environment.NewLine + "\tAFTER START FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("4");
                        checklists += System.Environment.NewLine + "AFTER START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("4");
                        flows += System.Environment.NewLine + "\tBEFORE TAXI FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("5");
                        checklists += System.Environment.NewLine + "BEFORE TAXI CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("5");
                        flows += System.Environment.NewLine + "\tBEFORE TAKEOFF FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("6");
                        checklists += System.Environment.NewLine + "BEFORE TAKEOFF CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("6");
                        flows += System.Environment.NewLine + "\tAFTER TAKEOFF FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("7");
                        checklists += System.Environment.NewLine + "AFTER TAKEOFF CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("7");
                        flows += System.Environment.NewLine + "\tDESCENT FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("8");
                        checklists += System.Environment.NewLine + "DESCENT CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("8");
                        flows += System.Environment.NewLine + "\tAPPROACH FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("9");
                        checklists += System.Environment.NewLine + "APPROACH CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("9");
                        flows += System.Environment.NewLine + "\tLANDING FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("10");
                        checklists += System.Environment.NewLine + "LANDING CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("10");
                        flows += System.Environment.NewLine + "\tAFTER LANDING FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("11");
                        checklists += System.Environment.NewLine + "AFTER LANDING CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("11");
                        flows += System.Environment.NewLine + "\tSHUTDOWN FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("12");
                        checklists += System.Environment.NewLine + "SHUTDOWN CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("12");
                        flows += System.Environment.NewLine + "\tRUNWAY CHANGE FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("13");
                        checklists += System.Environment.NewLine + "RUNWAY CHANGE CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("13") + Environment.NewLine;
                        break;

                    case "AIRBUS":
                        flows += "\tCOCKPIT PREP FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("1");
                        checklists += System.Environment.NewLine + "COCKPIT PREP CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("1");
                        flows += System.Environment.NewLine + "\tBEFORE START FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("2");
                        checklists += System.Environment.NewLine + "BEFORE START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("2");
                        flows += System.Environment.NewLine + "\tENGINE START" + Environment.NewLine;
                        flows += GetPrintedFlowData("3");
                        checklists += System.Environment.NewLine + "ENGINE START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("3");
                        flows += System.Environment.NewLine + "\tAFTER START FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("4");
                        checklists += System.Environment.NewLine + "AFTER START CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("4");
                        flows += System.Environment.NewLine + "\tTAXI FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("5");
                        checklists += System.Environment.NewLine + "TAXI CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("5");
                        flows += System.Environment.NewLine + "\tLINE UP FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("6");
                        checklists += System.Environment.NewLine + "LINE UP CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("6");
                        flows += System.Environment.NewLine + "\tAFTER TAKEOFF FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("7");
                        checklists += System.Environment.NewLine + "AFTER TAKEOFF CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("7");
                        flows += System.Environment.NewLine + "\tDESCENT FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("8");
                        checklists += System.Environment.NewLine + "DESCENT CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("8");
                        flows += System.Environment.NewLine + "\tAPPROACH FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("9");
                        checklists += System.Environment.NewLine + "APPROACH CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("9");
                        flows += System.Environment.NewLine + "\tLANDING FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("10");
                        checklists += System.Environment.NewLine + "LANDING CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("10");
                        flows += System.Environment.NewLine + "\tAFTER LANDING FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("11");
                        checklists += System.Environment.NewLine + "AFTER LANDING CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("11");
                        flows += System.Environment.NewLine + "\tPARKING FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("12");
                        checklists += System.Environment.NewLine + "PARKING CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("12");
                        flows += System.Environment.NewLine + "\tRUNWAY CHANGE FLOW" + Environment.NewLine;
                        flows += GetPrintedFlowData("13");
                        checklists += System.Environment.NewLine + "RUNWAY CHANGE CHECKLIST" + Environment.NewLine;
                        checklists += GetPrintedChkData("13") + Environment.NewLine;
                        break;
                }
                // Whenever a family matched, both strings hold at least their headings, so this
                // only skips the unmatched type case.
                if (flows.Length > 0 && checklists.Length > 0)
                {
                    // The print file is named after the saved profile and is written again on
                    // every print.
                    string notepadPath = Utility.userBaseDir + "\\" + cbSavedProfiles.SelectedItem?.ToString() + "_Print.txt";

                    //all in one
                    print = flows + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                    print += "-----------------------------------" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                    print += checklists;
                    Utility.WriteFile(notepadPath, print.ToUpper());
                    // notepad.exe is started on the written file and the method returns without
                    // waiting for it.
                    Process.Start("notepad.exe", notepadPath);
                }
            }
        }
        /// <summary>
        /// Reloads everything that depends on the base profile: GetProfileOptionsList also refills
        /// the saved profile list and selects the file named like the base profile, which loads its
        /// phase buffers. The option grid starts in alphabetical order, so search text already in
        /// the box is applied only when it next changes.
        /// </summary>
        private void cbBaseProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null result from a failed read becomes an empty list so the sort below always has
            // a list to work on.
            _allOptions = GetProfileOptionsList() ?? new List<ProfileOption>();

            dgProfileOptions.ItemsSource = _allOptions
                .OrderBy(o => o.SystemName, StringComparer.OrdinalIgnoreCase)
                .ToList();

            // System and Interactive are fixed facts of an option; only its Event and Response
            // combos are changed before adding.
            dgProfileOptions.Columns[0].IsReadOnly = true;
            dgProfileOptions.Columns[3].IsReadOnly = true;
        }
        /// <summary>
        /// Gives the phase combo the family's phase names; each entry begins with the phase number
        /// and a hyphen, which cbPhase_SelectionChanged and SaveCurrentPhase split off to choose
        /// the buffer, so any new entry must keep that form.
        /// </summary>
        private void cbAcftType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty or missing selection leaves the current phase list in place.
            string acftType = (cbAcftType.SelectedItem as string)?.Trim() ?? "";
            if (!string.IsNullOrEmpty(acftType))
            {
                switch (acftType)
                {
                    case "BOEING":
                        cbPhase.ItemsSource = new[]
                        {
                    "1-PRE FLIGHT",
                    "2-BEFORE START",
                    "3-ENGINE START",
                    "4-AFTER START",
                    "5-TAXI",
                    "6-BEFORE TAKEOFF",
                    "7-AFTER TAKEOFF",
                    "8-DESCENT",
                    "9-APPROACH",
                    "10-LANDING",
                    "11-AFTER LANDING",
                    "12-SHUTDOWN",
                    "13-RUNWAY CHANGE",
                    "100-TURN AROUND"
                };
                        break;

                    case "AIRBUS":
                        cbPhase.ItemsSource = new[]
                        {
                    "1-COCKPIT PREPARATION",
                    "2-BEFORE START",
                    "3-ENGINE START",
                    "4-AFTER START",
                    "5-TAXI",
                    "6-LINE UP",
                    "7-AFTER TAKEOFF",
                    "8-DESCENT",
                    "9-APPROACH",
                    "10-LANDING",
                    "11-AFTER LANDING",
                    "12-PARKING",
                    "13-RUNWAY CHANGE",
                    "100-TURN AROUND"
                };
                        break;

                    // Any other non-empty type gets the same phase names as BOEING.
                    default:
                        // Fallback so it's always defined
                        cbPhase.ItemsSource = new[]
                        {
                    "1-PRE FLIGHT",
                    "2-BEFORE START",
                    "3-ENGINE START",
                    "4-AFTER START",
                    "5-TAXI",
                    "6-BEFORE TAKEOFF",
                    "7-AFTER TAKEOFF",
                    "8-DESCENT",
                    "9-APPROACH",
                    "10-LANDING",
                    "11-AFTER LANDING",
                    "12-SHUTDOWN",
                    "13-RUNWAY CHANGE",
                    "100-TURN AROUND"
                };
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the base profile name, refills cbSavedProfiles from the files in that profile's
        /// folder, and turns the option text into ProfileOption rows. The text is the common
        /// options followed by the profile's own, one option per line as
        /// name;responses;interactive, and lines with fewer than three fields are skipped. Returns
        /// an empty list when there is no base profile or no option text, and null after any
        /// exception.
        /// </summary>
        public List<ProfileOption> GetProfileOptionsList()
        {
            try
            {
                string basepath = string.Empty;
                if (cbBaseProfiles.SelectedItem != null)
                {
                    if (cbBaseProfiles.SelectedItem is ComboBoxItem)
                    {
                        basepath = ((ComboBoxItem)cbBaseProfiles.SelectedItem).Content.ToString();
                    }
                    else
                    {
                        basepath = cbBaseProfiles.SelectedItem.ToString();  // Editable text case
                    }
                }
                else
                {
                    basepath = cbBaseProfiles.Text; // Fallback
                }
                if (string.IsNullOrEmpty(basepath))
                {
                    MessageBox.Show("No base profile selected.");
                    return new List<ProfileOption>();
                }

                string supportedProfiles = Common_Events.ProfileOptions();
                string baseFolder = Path.Combine(Utility.flowsChkFolder, basepath);

                // When the folder exists its files become the saved profile list and the file
                // named like the base profile is selected, which loads it into the phase buffers
                // through cbSavedProfiles_SelectionChanged; that name also becomes the default
                // save name. Without such a file nothing is selected and the save name is empty.
                if (Directory.Exists(baseFolder))
                {
                    var files = Directory.GetFiles(baseFolder);
                    // Clearing the items fires cbSavedProfiles_SelectionChanged with no selection,
                    // which returns at once.
                    cbSavedProfiles.Items.Clear();
                    foreach (var file in files)
                    {
                        // Get only the file name without extension and add it to cbSavedProfiles
                        string fileName = Path.GetFileName(file);
                        // Every occurrence of .dat is removed from the file name, so files of
                        // other types are listed under their full name.
                        cbSavedProfiles.Items.Add(fileName.Replace(".dat", ""));
                    }
                    //default values
                    cbSavedProfiles.SelectedItem = basepath;
                    txtFileName.Text = cbSavedProfiles.SelectedItem?.ToString();
                }
                // The profile's own options are appended to the common ones, so a system defined
                // in both sources appears twice in the grid.
                supportedProfiles += Activation.AcftProfileOptions(basepath);

                if (string.IsNullOrWhiteSpace(supportedProfiles))
                {
                    MessageBox.Show($"No profile options text found for profile: {basepath}");
                    return new List<ProfileOption>();
                }

                // Both CRLF and LF line endings split the text, and blank lines are dropped.
                var lines = supportedProfiles.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                var profileOptions = new List<ProfileOption>();

                foreach (var line in lines)
                {
                    var parts = line.Split(new[] { ';' });
                    if (parts.Length < 3)
                        continue;

                    var eventValue = "1"; // all profile options start as FLOW

                    // With the code fixed at 1 this always yields FLOW; the mapping is the same
                    // one cbPhase_SelectionChanged uses when reading phase lines.
                    string displayEvent = eventValue == "1" ? "FLOW" : (eventValue == "2" ? "CHK" : eventValue);

                    // Responses are the comma list of the second field, trimmed, with empty
                    // entries dropped; an option with no responses gets a null default Response.
                    var responseOptions = parts[1]
                        .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(r => r.Trim())
                        .ToList();


                    var profileOption = new ProfileOption
                    {
                        SystemName = parts[0].Trim(),
                        Event = displayEvent,
                        EventOptions = new List<string> { "FLOW", "CHK" },
                        Response = responseOptions.FirstOrDefault(),
                        ResponseOptions = responseOptions,
                        Int = parts[2].Trim()
                    };

                    profileOptions.Add(profileOption);
                }
                // Sorted with the default culture-aware comparer; the callers sort again with an
                // ordinal case-insensitive one.
                return profileOptions.OrderBy(o => o.SystemName).ToList();
            }
            catch (Exception)
            {
                // Any exception ends here with this message and returns null, which the base
                // profile handler turns into an empty list.
                MessageBox.Show("No Profiles exist for this aircraft; please click the restore button to generate a profile.");
                return null;
            }
        }
        /// <summary>
        /// Copies the clicked option, with the Event and Response picked in its combos, into the
        /// current phase. Example: rows A, B, C with B selected give A, new, B, C, and the new row
        /// becomes the selection, so a second add lands above it. With no selection the row is
        /// appended. The buffer is updated at once through SaveCurrentPhase.
        /// </summary>
        private void btnAddRow_Click(object sender, RoutedEventArgs e)
        {
            // Get the ProfileOption from the button that was clicked.
            if (!(sender is Button btn)) return;
            // CommandParameter is bound to the button's own row, so this is the clicked option
            // rather than the grid's selected row.
            var senderRow = btn.CommandParameter as ProfileOption;
            if (senderRow == null)
                return;

            var newPhaseDetail = new PhaseDetail
            {
                System = senderRow.SystemName,
                Event = senderRow.Event,
                Response = senderRow.Response
            };

            // --- Insert relative to current selection ---
            int insertIndex = phaseDetails.Count; // default: append at end

            if (dgCurrentPhase.SelectedItem is PhaseDetail selected)
            {
                int selIndex = phaseDetails.IndexOf(selected);
                if (selIndex >= 0) insertIndex = selIndex; // insert ABOVE the selected row
            }
            phaseDetails.Insert(insertIndex, newPhaseDetail);
            dgCurrentPhase.SelectedItem = newPhaseDetail;
            dgCurrentPhase.ScrollIntoView(newPhaseDetail);

            SaveCurrentPhase();
        }
        /// <summary>
        /// Reads the chosen saved file into the phase buffers and the user line, and selects the
        /// aircraft type from its type line. Blank lines, lines whose first field is not type, user
        /// or a number, and numeric lines with fewer than four fields are ignored. The phase grid
        /// is then reloaded from the new buffers for the selected phase.
        /// </summary>
        private void cbSavedProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The base profile name is read with the same fallbacks as getPath, plus the selected
            // string itself.
            string currentBaseAcft = (cbBaseProfiles.SelectedItem as ComboBoxItem)?.Content?.ToString()
                               ?? cbBaseProfiles.SelectedItem?.ToString()
                               ?? cbBaseProfiles.Text;
            string currentProfileName = cbSavedProfiles.SelectedItem?.ToString();

            // The handler also fires with no selection while the list is cleared and refilled, and
            // this return keeps that from loading anything.
            if (string.IsNullOrWhiteSpace(currentBaseAcft) || string.IsNullOrWhiteSpace(currentProfileName))
                return;

            string acftFolder = Path.Combine(Utility.flowsChkFolder, currentBaseAcft); // .../flowsChkFolder/<Acft>
            string filePath = Path.Combine(acftFolder, currentProfileName + ".dat");

            // A missing file is only logged; the buffers keep whatever they held before.
            if (!File.Exists(filePath))
            {
                Logs.CurrentFsfoLog.EDITOR += "Checklist not found in editor " + filePath;
                return;
            }

            // The save name follows the loaded file, so Save Profile writes back to it unless the
            // name is changed.
            txtFileName.Text = currentProfileName;

            // Clear out old phase buffers
            phase1 = phase2 = phase3 = phase4 = phase5 = phase6 = phase7 =
            phase8 = phase9 = phase10 = phase11 = phase12 = phase13 =
            phase14 = phase15 = phase16 = phase100 = "";
            // The user line is reset along with the buffers, so a file without one saves with the
            // default user line.
            userLine = "";

            // Read & distribute by first token
            foreach (string raw in File.ReadAllLines(filePath))
            {
                if (string.IsNullOrWhiteSpace(raw))
                    continue;

                // Split keeps empty fields, so a line such as type;AIRBUS;; yields four fields.
                var parts = raw.Split(';');
                if (parts.Length == 0) continue;
                string key = parts[0].Trim();

                // Header type; aircraft family like BOEING / AIRBUS / etc.
                if (key.Equals("type", StringComparison.OrdinalIgnoreCase))
                {
                    if (parts.Length >= 2)
                    {
                        string acftType = parts[1].Trim(); // e.g., "BOEING", "AIRBUS", "DHC8", "C525"
                        // Setting SelectedItem fires cbAcftType_SelectionChanged, which swaps in
                        // that family's phase names.
                        if (cbAcftType.Items.Contains(acftType))
                            cbAcftType.SelectedItem = acftType;
                        else
                            cbAcftType.Text = acftType; // editable fallback
                    }
                    continue;
                }

                // User line
                if (key.Equals("user", StringComparison.OrdinalIgnoreCase))
                {
                    userLine = raw; // keep exact original so RTRIM is symmetric
                    continue;
                }

                // 1..16 or 100 lines
                if (int.TryParse(key, out _) && parts.Length >= 4)
                {
                    // Lines are kept exactly as read, in file order, each followed by a newline; a
                    // number such as 17 passes TryParse but matches no case and is dropped.
                    switch (key)
                    {
                        case "1": phase1 += raw + Environment.NewLine; break;
                        case "2": phase2 += raw + Environment.NewLine; break;
                        case "3": phase3 += raw + Environment.NewLine; break;
                        case "4": phase4 += raw + Environment.NewLine; break;
                        case "5": phase5 += raw + Environment.NewLine; break;
                        case "6": phase6 += raw + Environment.NewLine; break;
                        case "7": phase7 += raw + Environment.NewLine; break;
                        case "8": phase8 += raw + Environment.NewLine; break;
                        case "9": phase9 += raw + Environment.NewLine; break;
                        case "10": phase10 += raw + Environment.NewLine; break;
                        case "11": phase11 += raw + Environment.NewLine; break;
                        case "12": phase12 += raw + Environment.NewLine; break;
                        case "13": phase13 += raw + Environment.NewLine; break;
                        case "14": phase14 += raw + Environment.NewLine; break;
                        case "15": phase15 += raw + Environment.NewLine; break;
                        case "16": phase16 += raw + Environment.NewLine; break;
                        case "100": phase100 += raw + Environment.NewLine; break;
                    }
                }
                // silently ignore anything else (comments, unexpected lines, etc.)
            }
            // Shows the new file's rows for the selected phase.
            cbPhase_SelectionChanged(null, null);
        }
        /// <summary>
        /// Shows the chosen phase's buffer as rows, then writes the rows straight back, so the
        /// buffer comes out normalised: codes 1 and 2 become FLOW and CHK on the way in and codes
        /// again on the way out, fields are trimmed and Standby values outside 1 to 600 become 60.
        /// The phase being left needs no saving here because every add, move and remove already
        /// wrote it back.
        /// </summary>
        private void cbPhase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectedPhase = cbPhase.SelectedItem as string;
            if (string.IsNullOrWhiteSpace(selectedPhase))
                return;

            // The number before the first hyphen chooses the buffer, so 13-RUNWAY CHANGE gives 13.
            string[] parts = selectedPhase.Split('-');
            if (parts.Length < 2)
                return;

            string phaseNumber = parts[0].Trim();
            string dataBuffer = "";

            switch (phaseNumber)
            {
                case "1": dataBuffer = phase1; break;
                case "2": dataBuffer = phase2; break;
                case "3": dataBuffer = phase3; break;
                case "4": dataBuffer = phase4; break;
                case "5": dataBuffer = phase5; break;
                case "6": dataBuffer = phase6; break;
                case "7": dataBuffer = phase7; break;
                case "8": dataBuffer = phase8; break;
                case "9": dataBuffer = phase9; break;
                case "10": dataBuffer = phase10; break;
                case "11": dataBuffer = phase11; break;
                case "12": dataBuffer = phase12; break;
                case "13": dataBuffer = phase13; break;
                case "14": dataBuffer = phase14; break;
                case "15": dataBuffer = phase15; break;
                case "16": dataBuffer = phase16; break;
                case "100": dataBuffer = phase100; break;
            }

            // Clearing before filling means an unknown number or an empty buffer shows an empty
            // grid.
            phaseDetails.Clear();

            if (!string.IsNullOrWhiteSpace(dataBuffer))
            {
                // Splitting on the newline sequence matches how the buffers are built, both when
                // loaded from the file and when rewritten by SaveCurrentPhase.
                string[] lines = dataBuffer.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    // Fields are phase;code;system;response; only the last three become a row,
                    // since the phase comes from the combo.
                    string[] fields = line.Split(new[] { ';' });
                    if (fields.Length >= 4)
                    {
                        string codeEvent = fields[1].Trim();
                        string displayEvent = codeEvent == "1" ? "FLOW" : (codeEvent == "2" ? "CHK" : codeEvent);
                        PhaseDetail detail = new PhaseDetail
                        {
                            System = fields[2].Trim(),
                            Event = displayEvent,
                            Response = fields[3].Trim()
                        };
                        phaseDetails.Add(detail);
                    }
                }
            }
            SaveCurrentPhase();
        }
        /// <summary>
        /// Moves the selected row one place up and selects it again so repeated clicks keep moving
        /// the same row, then updates the buffer.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {

            PhaseDetail selectedDetail = dgCurrentPhase.SelectedItem as PhaseDetail;
            if (selectedDetail == null)
            {
                MessageBox.Show("Please select a row to move.");
                return;
            }

            int currentIndex = phaseDetails.IndexOf(selectedDetail);
            // Index 0 means the row is already first.
            if (currentIndex <= 0)
            {
                MessageBox.Show("The selected row is already at the top.");
                return;
            }

            phaseDetails.Move(currentIndex, currentIndex - 1);
            dgCurrentPhase.SelectedItem = selectedDetail;
            SaveCurrentPhase();

        }
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {


            PhaseDetail selectedDetail = dgCurrentPhase.SelectedItem as PhaseDetail;
            if (selectedDetail == null)
            {
                MessageBox.Show("Please select a row to move.");
                return;
            }

            int currentIndex = phaseDetails.IndexOf(selectedDetail);
            // Count - 1 is the last index, so with a single row both Up and Down report it as
            // already at the end.
            if (currentIndex >= phaseDetails.Count - 1) // Ensure it's not already the last element
            {
                MessageBox.Show("The selected row is already at the bottom.");
                return;
            }

            phaseDetails.Move(currentIndex, currentIndex + 1);
            dgCurrentPhase.SelectedItem = selectedDetail;
            SaveCurrentPhase();

        }
        /// <summary>
        /// Removes the grid's selected row and writes the change to the buffer; with nothing
        /// selected the click does nothing.
        /// </summary>
        private void btnRemoveRow_Click(object sender, RoutedEventArgs e)
        {
            PhaseDetail row = dgCurrentPhase.SelectedItem as PhaseDetail;
            if (row != null)
            {
                phaseDetails.Remove(row);
                SaveCurrentPhase();
            }
        }
        /// <summary>
        /// Lets only the free-text systems listed below edit their Response, and cancels the edit
        /// before it starts for any other system. DisplayIndex 2 is the Response column while the
        /// columns keep their declared order; edits to other columns are left to their read-only
        /// settings.
        /// </summary>
        private void dgCurrentPhase_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var col = e.Column;
            // Check if the current column is the Response column
            if (col.DisplayIndex == 2)
            {
                // Only free-text systems may have their Response edited
                var thisRow = e.Row.Item as PhaseDetail;
                if (thisRow != null)
                {
                    // Names are compared exactly, case included, while SaveCurrentPhase matches
                    // Standby ignoring case.
                    if (thisRow.System == "Misc_Text" ||
                       thisRow.System == "Capt" ||
                       thisRow.System == "Capt_Actions" ||
                       thisRow.System == "Play_Wav" ||
                       thisRow.System == "Play_Sapi_Copilot" ||
                       thisRow.System == "Standby" ||
                       thisRow.System == "Play_Sapi_Pilot")
                    {
                        e.Cancel = false;
                        e.Column.IsReadOnly = false;
                        dgCurrentPhase.IsReadOnly = false;
                    }
                    else
                    {
                        e.Cancel = true; // Prevent editing for all other systems
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites the selected phase's buffer from the grid rows. Each row becomes
        /// phase;code;system;response, with FLOW and CHK turned into 1 and 2 and any other Event
        /// written as it stands. Example: in phase 9 a CHK row Auto_Brakes with RTO becomes
        /// 9;2;Auto_Brakes;RTO. Lines are joined by newlines with no trailing one, and with no rows
        /// the buffer becomes empty, which leaves that phase out of the saved file.
        /// </summary>
        private void SaveCurrentPhase()
        {
            if (cbPhase.SelectedItem == null)
                return;

            // Ensure any in-progress cell editor commits
            dgCurrentPhase.CommitEdit(DataGridEditingUnit.Cell, true);
            dgCurrentPhase.CommitEdit(DataGridEditingUnit.Row, true);

            // The phase number is the text before the first hyphen of the combo entry, the same
            // split that chose the buffer when the phase was selected.
            string phaseNumber = (cbPhase.SelectedItem as string)?.Split('-')[0].Trim();
            if (string.IsNullOrEmpty(phaseNumber))
                return;

            var lines = new List<string>();

            foreach (var detail in phaseDetails)
            {
                // Decode "FLOW" or "CHK" back to the raw codes that downstream expects
                string codeEvent =
                    detail.Event.Equals("FLOW", StringComparison.OrdinalIgnoreCase) ? "1" :
                    detail.Event.Equals("CHK", StringComparison.OrdinalIgnoreCase) ? "2" :
                                                                                  detail.Event;

                // Standby rows carry a number of seconds, and anything that is not a whole number
                // from 1 to 600 is saved as 60. Examples: 45 stays 45, while 0, 601 or abc become
                // 60.
                if (detail.System.Equals("Standby", StringComparison.OrdinalIgnoreCase))
                {
                    int seconds;
                    if (!int.TryParse((detail.Response ?? "").Trim(), out seconds) || seconds < 1 || seconds > 600)
                        seconds = 60;

                    // write bare number (no time units)
                    lines.Add($"{phaseNumber};{codeEvent};{detail.System};{seconds}");
                }
                else
                {
                    lines.Add($"{phaseNumber};{codeEvent};{detail.System};{detail.Response}");
                }
                 
            }

            string concatenatedData = string.Join(Environment.NewLine, lines);

            // Only the buffer of the selected phase is replaced; all others keep their text.
            switch (phaseNumber)
            {
                case "1": phase1 = concatenatedData; break;
                case "2": phase2 = concatenatedData; break;
                case "3": phase3 = concatenatedData; break;
                case "4": phase4 = concatenatedData; break;
                case "5": phase5 = concatenatedData; break;
                case "6": phase6 = concatenatedData; break;
                case "7": phase7 = concatenatedData; break;
                case "8": phase8 = concatenatedData; break;
                case "9": phase9 = concatenatedData; break;
                case "10": phase10 = concatenatedData; break;
                case "11": phase11 = concatenatedData; break;
                case "12": phase12 = concatenatedData; break;
                case "13": phase13 = concatenatedData; break;
                case "14": phase14 = concatenatedData; break;
                case "15": phase15 = concatenatedData; break;
                case "100": phase100 = concatenatedData; break;
            }
        }
        /// <summary>
        /// Lists each subfolder of the profiles folder as a base profile and selects DEFAULT when
        /// present, ignoring case, or else the first folder. Setting SelectedIndex fires the passed
        /// combo's selection handler, so for cbBaseProfiles the options and saved files load
        /// straight away. A missing profiles folder leaves the combo empty after a message.
        /// </summary>
        public static void LoadAcftProfiles(ComboBox cb)
        {
            cb.Items.Clear();

            if (!Directory.Exists(Utility.flowsChkFolder))
            {
                MessageBox.Show("Folder not found: " + Utility.flowsChkFolder, "Error");
                return;
            }

            foreach (var dir in Directory.GetDirectories(Utility.flowsChkFolder))
            {
                var name = System.IO.Path.GetFileName(dir);
                cb.Items.Add(name);
            }

            if (cb.Items.Count > 0)
            {
                var items = cb.Items.Cast<object>().ToList();
                int idx = items.FindIndex(o => string.Equals(o as string, "DEFAULT", StringComparison.OrdinalIgnoreCase));
                if (idx >= 0) cb.SelectedIndex = idx; else cb.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Previews the selected option's callout: the copilot clip named after the system, then
        /// the captain clip named after the chosen response. Example: Dome_Lights with SET gives
        /// FO\Dome_Lights.wav and Capt\SET.wav under the sound folder for the user's output region.
        /// </summary>
        private async void btnPlaySelection_Click(object sender, RoutedEventArgs e)
        {
            if (dgProfileOptions.SelectedItem == null)
            {
                Utility.InfoMessage("Please select a row first.", "FSFO Info");
                return;
            }

            // Get the SystemName (e.g. Dome_Lights) from the selected row
            string systemName = GetCellText(0);   // 0 = SystemName column
            string responseName = GetCellText(2);   // 2 = Response column

            if (string.IsNullOrWhiteSpace(responseName) || string.IsNullOrWhiteSpace(systemName))
            {
                Utility.InfoMessage("Could not read pilot/copilot from the selected row.", "FSFO Info");
                return;
            }

            //SystemName and Response voice name1
            string copilotFile = Path.Combine(
                Utility.soundFolder,
                UsersConfigs.CurrentUserSettings.Output_Region,
                "FO\\" + systemName + ".wav");

            string pilotFile = Path.Combine(
                Utility.soundFolder,
                UsersConfigs.CurrentUserSettings.Output_Region,
                "Capt\\" + responseName + ".wav");

            // Without the copilot clip nothing is played, while a missing captain clip is replaced
            // by the Set clip.
            if (!System.IO.File.Exists(copilotFile))
            {
                Utility.InfoMessage("There is no wav file associated with " + systemName +
                    ".  You CAN still use this option as a FLOW." + System.Environment.NewLine + System.Environment.NewLine +
                    "If you need this wav file to complete your checklist, please make a request via DISCORD.", "FSFO Info");
                return;
            }
            if (!System.IO.File.Exists(pilotFile))
            {
                responseName = "Set"; //default.
            }

            // Play the two wav files in sequence
            // Using async ensures the UI thread isn't blocked while the audio plays
            try
            {
                // Each call is awaited, so the captain clip starts only after the copilot clip's
                // task completes; underscores become spaces in the third argument, so Dome_Lights
                // is passed as Dome Lights.
                await SoundPlayer.PlaySoundHelper("FO\\" + systemName + ".wav", 0, systemName.Replace("_", " "));
                await SoundPlayer.PlaySoundHelper("Capt\\" + responseName + ".wav", 1, responseName.Replace("_", " "));
            }
            catch (Exception ex)
            {
                Utility.WarnMessage("Error playing sound: " + ex.Message, "FSFO Warning");
            }
        }
        /// <summary>
        /// Reads what a cell of the option grid shows for the selected row. Text columns give a
        /// TextBlock directly, template columns are searched depth-first for the first TextBlock
        /// inside them, and a cell with no content yields an empty string.
        /// </summary>
        private string GetCellText(int columnIndex)
        {
            var cellContent = dgProfileOptions.Columns[columnIndex].GetCellContent(
                dgProfileOptions.SelectedItem);

            if (cellContent == null) return "";

            // If it’s already a TextBlock, just read Text
            if (cellContent is TextBlock tb)
                return tb.Text;

            // Otherwise, we traverse the visual tree to find the first descendant TextBlock.
            var textBlock = FindVisualChild<TextBlock>(cellContent);
            return textBlock?.Text ?? "";
        }
        // Recursive helper to find a visual child of a given type
        private static T FindVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) return null;

            // Each child is checked before its own subtree and before the next child, so the first
            // match in that depth-first order is returned, or null when there is none.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);
                if (child is T t)
                    return t;
                var result = FindVisualChild<T>(child);
                if (result != null)
                    return result;
            }
            return null;
        }
        /// <summary>
        /// Writes a guide to the profile file format followed by every system available to the base
        /// profile, with its response choices and whether it is interactive, to ChecklistExport.txt
        /// in the user folder and opens it with notepad.exe. The systems come from the same two
        /// option sources as GetProfileOptionsList.
        /// </summary>
        private void btnPrintOptions_Click(object sender, RoutedEventArgs e)
        {
            //FLOWS
            var filePath = Path.Combine(Utility.userBaseDir, "ChecklistExport.txt");
            var supportedProfiles = Common_Events.ProfileOptions();

            // The base profile is read from the combo's Text, the same way the save and restore
            // buttons read it.
            string acftName = cbBaseProfiles.Text;
            if (string.IsNullOrEmpty(acftName))
            {
                Utility.InfoMessage("No base profile selected.", "FSFO Info");
                return;
            }

            supportedProfiles += Activation.AcftProfileOptions(acftName);

            // split out lines
            var lines = supportedProfiles.Split(
                new[] { "\r\n", "\n" },
                StringSplitOptions.RemoveEmptyEntries
            );

            // format for checklists/flows
            var sb = new StringBuilder();
            foreach (var line in lines)
            {
                // format: Name;A,B,C,...;Yes|No
                var parts = line.Split(new[] { ';' });
                if (parts.Length < 3)
                    continue;

                var name = parts[0];
                var subs = parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Only Yes in the third field, ignoring case and surrounding spaces, marks an
                // option interactive; anything else is listed as call only.
                var isYes = parts[2]
                                .Trim()
                                .Equals("Yes", StringComparison.OrdinalIgnoreCase);

                // Heading: Name + marker
                sb.Append(name)
                  .Append(isYes ? " (Interactive)" : " (CALL ONLY)")
                  .AppendLine();
                // Standby lists the range of seconds SaveCurrentPhase accepts instead of response
                // options.
                if (name.Equals("Standby", StringComparison.OrdinalIgnoreCase))
                {
                    sb.AppendLine($" - 1 through 600");
                }
                else
                {
                    foreach (var sub in subs)
                        sb.AppendLine($" - {sub.ToUpper()}");
                }

                // blank line between entries
                sb.AppendLine();
            }

            // The header lines, phase numbers and type codes in this guide describe the same
            // format that cbSavedProfiles_SelectionChanged parses and btnSaveProfile_Click writes.
            var guideText = "If you'd like to manually create or update your profile, please use the following structure as a guide." +
                Environment.NewLine + Environment.NewLine +
                "All SOPs must start with two lines - The first line ID's the type (BOEING or AIRBUS).  The Second line is for user generated flows/checklist.  You can cut and paste these:" +
                Environment.NewLine + Environment.NewLine +
                "type;AIRBUS;;" + Environment.NewLine +
                "user;;;" + Environment.NewLine + Environment.NewLine +

                "[STRUCTURE]" + Environment.NewLine +
                "Phase;Type;System;Response" + Environment.NewLine + Environment.NewLine +
                "[PHASES]" + Environment.NewLine +
                "1 =  Preflight or Cockpit Preparation" + Environment.NewLine +
                "2 =  Before Start" + Environment.NewLine +
                "3 =  Engine Start" + Environment.NewLine +
                "4 =  After Start" + Environment.NewLine +
                "5 =  Taxi" + Environment.NewLine +
                "6 =  Before Takeoff or Lineup" + Environment.NewLine +
                "7 =  After Takeoff" + Environment.NewLine +
                "8 =  Descent" + Environment.NewLine +
                "9 =  Approach" + Environment.NewLine +
                "10 = Landing" + Environment.NewLine +
                "11 = After Landing" + Environment.NewLine +
                "12 = Shutdown or Parking" + Environment.NewLine +
                "13 = Runway Change" + Environment.NewLine +
                "14 = User Defined" + Environment.NewLine +
                "15 = User Defined" + Environment.NewLine +
                "16 = User Defined" + Environment.NewLine + Environment.NewLine +
                "[TYPES]" + Environment.NewLine +
                "1  = Flow" + Environment.NewLine +
                "2  = Checklist" + Environment.NewLine + Environment.NewLine +

                "Flow = the do step.\r\n" +
                "A memorized, spatial sweep of switches/controls (often left-to-right/top-to-bottom) to configure the aircraft. Fast, heads-up, done from memory without reading a list. Example: “Before Start flow” across overhead → pedestal → MCP.\r\n\r\n" +
                "Checklist = the verify step.\r\n" +
                "A short, written challenge-response used to confirm critical items are correctly set (and catch misses). It’s not meant to teach the steps—just to verify them. Example: “Before Start checklist” confirms Packs, Beacon, Doors, Fuel Pumps, etc.\r\n\r\n" +
                "How they work together: Do the flow to set the airplane up, then run the checklist to confirm.\r\n" +
                "Normal ops: flow → checklist.\r\n" +
                "Abnormals/emergencies: use the QRH/abnormal checklist (procedure-driven), not a flow" + Environment.NewLine + Environment.NewLine +


                "[SYSTEM]" + Environment.NewLine +
                "Auto_Brakes (Interactive) < this is the System. **Do NOT Copy and Paste: (Interactive)**" + Environment.NewLine +
                " - RTO" + Environment.NewLine +
                " - OFF" + Environment.NewLine +
                " - SET" + Environment.NewLine + Environment.NewLine +
                "[RESPONSES]" + Environment.NewLine +
                "Auto_Brakes (Interactive)" + Environment.NewLine +
                " - RTO  < this is a response option for this System." + Environment.NewLine +
                " - OFF  < this is a response option for this System." + Environment.NewLine +
                " - SET  < this is a response option for this System." + Environment.NewLine + Environment.NewLine +

                "[**NOTE**]" + Environment.NewLine +
                "SET Commands used during the flows (i.e. 1) will result in the following:" + Environment.NewLine +
                " - ANTI-ICE: Turns ENGINE_ANTI_ICE and WING_ANTI_ICE ON when OAT < 10°C and precipitation is detected; otherwise OFF." + Environment.NewLine +
                " - PACKS: Sets packs according to the option selected on the FSFO Departure Performance page." + Environment.NewLine +
                " - ALTITUDE: Sets the autopilot altitude to the Initial Altitude (or Planned Altitude) selected on the FSFO Flight Plan page." + Environment.NewLine +
                " - HEADING: Sets the heading bug to the departure runway heading selected on the FSFO Departure Performance page." + Environment.NewLine +
                " - AIRSPEED: Sets IAS to the V2 speed entered on the FSFO Departure Performance page." + Environment.NewLine +
                " - AUTO_BRAKES: Sets according to the option selected on the FSFO Arrival Performance page." + Environment.NewLine +
                " - FLAPS: Sets according to the option selected on the FSFO Departure Performance page." + Environment.NewLine +
                " - COCKPIT_LIGHTS: Turns ON during night, dawn, and dusk; OFF during daytime." + Environment.NewLine +
                " - DOME_LIGHTS: Turns ON during night, dawn, and dusk; OFF during daytime." + Environment.NewLine +
                " - WING_LIGHTS: Turns ON during night, dawn, and dusk; OFF during daytime." + Environment.NewLine + Environment.NewLine +

                "[EXAMPLE]" + Environment.NewLine +
                "1;1;Dome_Lights;SET < this is a flow, the copilot will turn on the Dome Light at night, or off during daylight for the Preflight Flow" + Environment.NewLine +
                "1;1;Auto_Brakes;RTO < this is a flow, the copilot will simply set the auto brakes to RTO during the Preflight Flow" + Environment.NewLine +
                "1;2;Auto_Brakes;RTO < this is a checklist, the copilot will call out the system and the pilot will respond during the Preflight Checklist" + Environment.NewLine + Environment.NewLine + Environment.NewLine +

                "Below is the list of the available systems for aircraft: " + cbBaseProfiles.Text.ToUpper() + Environment.NewLine + Environment.NewLine;

            // Write & open in Notepad
            File.WriteAllText(filePath, guideText + sb.ToString(), Encoding.UTF8);
            Process.Start("notepad.exe", filePath);
        }
        /// <summary>
        /// Printing needs some saved profile text; PrintProcedures then works from the path built
        /// by getPath and does nothing when that file does not exist.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (cbSavedProfiles.Text.Length > 0)
            {
                PrintProcedures();
            }
            else
            {
                Utility.InfoMessage("Please select a saved profile", "FSFO Info");
            }
        }
        /// <summary>
        /// Writes the whole profile: the type line from the type combo, the user line, then every
        /// non-empty phase buffer in the order 1 to 16 and 100, each trimmed at the end and joined
        /// by newlines. Example: type BOEING, no user line and only phase 2 holding 2;1;Beacon;ON
        /// give the three lines type;BOEING;;, user;;; and 2;1;Beacon;ON.
        /// </summary>
        private void btnSaveProfile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Make sure the grid and cell editor have committed to the collection
                dgCurrentPhase.CommitEdit(DataGridEditingUnit.Cell, true);
                dgCurrentPhase.CommitEdit(DataGridEditingUnit.Row, true);

                // Flush the current phase into the phase strings
                SaveCurrentPhase();

                // Build the two header lines
                string typeLine = $"type;{(cbAcftType.Text ?? string.Empty)};;";
                // The stored user line is reused as read, otherwise the empty default with four
                // fields.
                string userPayload = string.IsNullOrWhiteSpace(userLine) ? "user;;;" : userLine.TrimEnd();

                // Collect non-empty lines in order
                var lines = new[]
                {
                    typeLine,
                    userPayload,
                    phase1, phase2, phase3, phase4, phase5, phase6, phase7, phase8,
                    phase9, phase10, phase11, phase12, phase13, phase14, phase15, phase16, phase100
                }
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.TrimEnd()); // normalize

                string dataToSave = string.Join(Environment.NewLine, lines);

                // Base profile and file name are checked only after the text is built, and nothing
                // is written when either is blank.
                if (!(cbBaseProfiles.Text is string basepath) || string.IsNullOrWhiteSpace(basepath))
                {
                    Utility.WarnMessage("Please select a Base Profile.", "FSFO Warning");
                    return;
                }

                string fileName = (txtFileName.Text ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    Utility.WarnMessage("Please enter a file name.", "FSFO Warning");
                    return;
                }

                // Ensure aircraft subfolder exists
                string acftFolder = Path.Combine(Utility.flowsChkFolder, basepath);
                // Creating the folder lets a new base profile name be saved without the folder
                // existing already, and does nothing when it exists.
                Directory.CreateDirectory(acftFolder);

                string filePath = Path.Combine(acftFolder, fileName + ".dat");

                // Your helper handles the confirmation prompt and actual write
                Utility.WriteFileAskFirst(filePath, dataToSave, "Are you sure you want to save this profile?");

                // The file existing after the write is taken as success.
                if (File.Exists(filePath))
                {
                    if (Utility.YesorNoMessage("File Saved! Are you finished editing?  Selecting Yes will Restart the Form.", "FSFO Confirm"))
                    {
                        MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                        // Navigating to a new page instance discards all buffers and selections,
                        // so the editor starts over from the folders on disk.
                        mainWindow.MainFrame.Navigate(new Controls.Page_Editor());
                    }
                }
                else
                {
                    Utility.WarnMessage("There was an issue saving your file.", "FSFO Warning");
                }
            }
            catch (Exception ex)
            {
                Utility.WarnMessage(ex.Message, "FSFO Warning");
            }
        }
        /// <summary>
        /// Asks to regenerate the base profile's default file through
        /// Activation.RestoreAcftProfile, writes it as base/base.dat over any existing file, and
        /// reloads the page. Only a result longer than ten characters is treated as a profile; any
        /// shorter result leads to the warning.
        /// </summary>
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            if (cbBaseProfiles.Text.Length > 0)
            {
                string newProfile = "";
                if (Utility.YesorNoMessage("Are you sure you want to restore the " + cbBaseProfiles.Text.Replace(".dat", "") + " profile?", "FSFO Confirm"))
                {
                    //restore it
                    newProfile = Activation.RestoreAcftProfile(cbBaseProfiles.Text);
                }
                if (newProfile.Length > 10)
                {
                    //write the new file and warn
                    Utility.WriteFile(Path.Combine(Path.Combine(Utility.flowsChkFolder, cbBaseProfiles.Text), cbBaseProfiles.Text + ".dat"), newProfile);
                    Utility.InfoMessage("Restore Completed, the form will restart to capture the changes.", "FSFO Info");
                    MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                    mainWindow.MainFrame.Navigate(new Controls.Page_Editor());

                }
                else
                {
                    Utility.WarnMessage("FSFO encountered a problem restoring this profile; please contact support.", "FSFO Warning");
                }
            }
            else
            {
                Utility.InfoMessage("Please select an aircraft Profile.", "FSFO Info");
            }
        }
        /// <summary>
        /// Deletes the file named by the current base and saved selections through
        /// Utility.DeleteFile, passing the file name the helper takes, and reloads the page only
        /// when the file is really gone; with no such file the click does nothing.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            string savedPath = getPath();
            if (File.Exists(savedPath))
            {
                // The helper ends with ".dat", so appended the filename
                Utility.DeleteFile(savedPath, cbSavedProfiles.SelectedItem.ToString() + ".dat");

                // Re-check if the file was really deleted
                if (!File.Exists(savedPath))
                {
                    Utility.InfoMessage("Profile removed, the form will now be reload to capture the changes.", "FSFO Info");
                    MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                    mainWindow.MainFrame.Navigate(new Controls.Page_Editor());

                }
            }
        }
    }
}
