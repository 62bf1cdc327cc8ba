/*
 * Lets the user pick a help document or the user log from a combo box, then either shows it inline
 * in a read-only rich text box or hands it to the shell to open in its default viewer. The list is
 * rebuilt on each Loaded event from the .rtf and .txt files in the Help folder under
 * Utility.resFolder, with "User Log" always first. Both the inline view and the Open button turn a
 * name into a file the same way: they check for "User Log" first and prefer .rtf over .txt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FSFO_V6.Classes;

namespace FSFO_V6.Controls
{
    public partial class Page_Help : Page
    {
        public Page_Help()
        {
            InitializeComponent();
            // Populating waits for Loaded instead of running here, and it runs again on every
            // later Loaded, which replaces the list and clears the selection.
            this.Loaded += Page_Loaded;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            PopulateFiles();
        }

        /// <summary>
        /// The user log from Utility.userDataFolder is shown as plain text. Any other entry loads
        /// &lt;name&gt;.rtf from the Help folder, falls back to &lt;name&gt;.txt, and otherwise
        /// shows a not-found note. Load errors appear in a message box instead of being thrown.
        /// </summary>
        private void cbHelpFile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Read the selected item and support both typed ComboBoxItem and plain strings
            string? selectedHelpItem = null;

            if (cbHelpFile.SelectedItem is ComboBoxItem cbi)
            {
                selectedHelpItem = cbi.Content as string;
            }
            else if (cbHelpFile.SelectedItem != null)
            {
                selectedHelpItem = cbHelpFile.SelectedItem.ToString();
            }

            // When PopulateFiles clears ItemsSource, this event is raised with no selection, and
            // this check returns early for that case.
            if (string.IsNullOrWhiteSpace(selectedHelpItem))
                return;

            // Handle special "User Log" option
            if (string.Equals(selectedHelpItem, "User Log", StringComparison.OrdinalIgnoreCase))
            {
                string logPath = Path.Combine(Utility.userDataFolder, "log.txt");
                if (File.Exists(logPath))
                {
                    try
                    {
                        // FileShare.ReadWrite lets the log be read while another handle still has
                        // it open for writing.
                        using (FileStream fs = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // The range spans the whole document, so Load replaces everything
                            // currently shown with the log text.
                            TextRange range = new TextRange(rtbHelpScreen.Document.ContentStart, rtbHelpScreen.Document.ContentEnd);
                            range.Load(fs, DataFormats.Text);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Error loading user log:\n{ex.Message}", "Log Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Could not locate the user log, please contact support", "Log Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return;
            }

            string helpDir = Path.Combine(Utility.resFolder, "Help");
            // Example: selecting "Setup" looks for Help\Setup.rtf first and Help\Setup.txt second.
            string rtfPath = Path.Combine(helpDir, selectedHelpItem + ".rtf");
            string txtPath = Path.Combine(helpDir, selectedHelpItem + ".txt");

            // Clear existing content
            rtbHelpScreen.Document.Blocks.Clear();

            // An .rtf file wins when both formats exist under the same name.
            if (File.Exists(rtfPath))
            {
                try
                {
                    using (FileStream fs = new FileStream(rtfPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        TextRange range = new TextRange(rtbHelpScreen.Document.ContentStart, rtbHelpScreen.Document.ContentEnd);
                        range.Load(fs, DataFormats.Rtf);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error loading RTF help file:\n{ex.Message}", "Load Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else if (File.Exists(txtPath))
            {
                try
                {
                    using (FileStream fs = new FileStream(txtPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        TextRange range = new TextRange(rtbHelpScreen.Document.ContentStart, rtbHelpScreen.Document.ContentEnd);
                        range.Load(fs, DataFormats.Text);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error loading TXT help file:\n{ex.Message}", "Load Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // Both candidate paths are listed so the user can see where the file was expected.
                rtbHelpScreen.AppendText($"Help file not found:\n{rtfPath}\n{txtPath}");
            }
        }

        /// <summary>
        /// Builds the list from the extensionless names of Help\*.rtf and Help\*.txt, with blanks
        /// removed. Names are merged case-insensitively, so Setup.rtf and SETUP.txt give one entry,
        /// and then sorted case-insensitively. A missing Help folder leaves only "User Log". Any
        /// exception leaves the list empty and is reported through Utility.WarnMessage.
        /// </summary>
        private void PopulateFiles()
        {
            try
            {
                // Clear any previous items
                cbHelpFile.ItemsSource = null;

                string helpDir = Path.Combine(Utility.resFolder, "Help");
                List<string> items = new List<string>();
                if (Directory.Exists(helpDir))
                {
                    var rtfNames = Directory.EnumerateFiles(helpDir, "*.rtf").Select(Path.GetFileNameWithoutExtension);
                    var txtNames = Directory.EnumerateFiles(helpDir, "*.txt").Select(Path.GetFileNameWithoutExtension);

                    items = rtfNames
                        .Concat(txtNames)
                        .Where(s => !string.IsNullOrWhiteSpace(s))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
                        .ToList();
                }

                // Always include User Log as the first option
                items.Insert(0, "User Log");

                cbHelpFile.ItemsSource = items;
            }
            catch (Exception ex)
            {
                Utility.WarnMessage($"Failed to populate help files:\n{ex.Message}", "FSFO Warning");
            }
        }

        /// <summary>
        /// Opens the selected entry outside the app, using the same name-to-path rules as the
        /// inline view. A missing selection or file gets a message box, and nothing is started.
        /// </summary>
        private void btnOpenFile_Click(object sender, RoutedEventArgs e)
        {
            // Retrieve the selected value
            string selectedItem = cbHelpFile.SelectedItem as string;
            // The items are plain strings from PopulateFiles, so the cast yields the name; with
            // nothing selected it is null and the prompt appears.
            if (string.IsNullOrWhiteSpace(selectedItem))
            {
                MessageBox.Show("Please select a help file first.", "No Selection", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Handle special "User Log" option
            if (string.Equals(selectedItem, "User Log", StringComparison.OrdinalIgnoreCase))
            {
                string logPath = Path.Combine(Utility.userDataFolder, "log.txt");
                if (!File.Exists(logPath))
                {
                    MessageBox.Show($"User log not found:\n{logPath}", "File Not Found", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                try
                {
                    // With UseShellExecute set to true, Process.Start opens the document in its
                    // registered application instead of running it as a program.
                    Process.Start(new ProcessStartInfo(logPath) { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Failed to open user log:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return;
            }

            string helpDir = Path.Combine(Utility.resFolder, "Help");
            string rtfPath = Path.Combine(helpDir, selectedItem + ".rtf");
            string txtPath = Path.Combine(helpDir, selectedItem + ".txt");
            // Uses the same preference as the inline view: .rtf, then .txt, otherwise null.
            string fileToOpen = File.Exists(rtfPath) ? rtfPath : (File.Exists(txtPath) ? txtPath : null);

            if (string.IsNullOrEmpty(fileToOpen))
            {
                MessageBox.Show($"Help file not found:\n{rtfPath}\n{txtPath}", "File Not Found", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo(fileToOpen)
                {
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to open help file:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
