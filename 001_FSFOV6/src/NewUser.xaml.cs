/*
 * Runs a first-run setup window. The id box writes each all-digit entry straight into the current
 * user settings. The install button copies the bundled add-on installer to a per-user folder,
 * clears its download mark, runs it through the shell and reports the outcome in the read-only
 * box. The button stays disabled until the installer exits. The update button only launches the
 * runway updater and does not wait for it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FSFO_V6.Classes;

namespace FSFO_V6
{
    public partial class NewUser : Window
    {
        public NewUser()
        {
            InitializeComponent();

            // Setting Text here raises TextChanged, so an all-digit stored value is written back
            // to the settings unchanged.
            txtSimBriefId.Text = UsersConfigs.CurrentUserSettings.Simbrf_Id;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Set while the handler rewrites the box itself, so the nested TextChanged raised by that
        /// rewrite returns at once instead of validating again.
        /// </summary>
        private bool _fixingSimBriefId;

        private void txtSimBriefId_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_fixingSimBriefId) return;

            var tb = (TextBox)sender;
            // Trimming only decides validity; a blank or whitespace-only entry returns early and
            // leaves the stored id as it was.
            string txt = tb.Text.Trim();

            if (string.IsNullOrEmpty(txt))
                return;

            // Check if all characters are digits
            if (!txt.All(char.IsDigit))
            {
                // For example "12a" becomes "0" with the caret at the end; because the nested
                // event is skipped, that "0" is not written to the settings here.
                _fixingSimBriefId = true;
                tb.Text = "0";                 // replace invalid text with 0
                tb.CaretIndex = tb.Text.Length;
                _fixingSimBriefId = false;

                return;
            }

            // Save only when valid numeric
            UsersConfigs.CurrentUserSettings.Simbrf_Id = tb.Text;
        }

        /// <summary>
        /// The outer catch shows any unexpected error, and the finally re-enables the button on
        /// every path, including the early returns.
        /// </summary>
        private async void btnInstallFsuipc7_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null) btn.IsEnabled = false;

            try
            {
                string installerSrc = Path.Combine(
                    Utility.resFolder, "Exe", "Install_FSUIPC7.exe");

                if (!File.Exists(installerSrc))
                {
                    txtFsuipc7.Text = "FSUIPC7 INSTALLER NOT FOUND";
                    txtFsuipc7.Foreground = Brushes.OrangeRed;
                    return;
                }

                // Stage a per-user writable copy
                string stageDir = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "FSFO_V6", "Installers");
                // Creates the whole folder chain if absent and does nothing if it already exists.
                Directory.CreateDirectory(stageDir);

                string installer = Path.Combine(stageDir, "Install_FSUIPC7.exe");
                try
                {
                    // An earlier copy may carry a read-only attribute, and overwriting a read-only
                    // file throws, so attributes are reset first.
                    if (File.Exists(installer))
                        File.SetAttributes(installer, FileAttributes.Normal);

                    File.Copy(installerSrc, installer, overwrite: true);
                }
                catch (Exception)
                {
                    // If staging fails for any reason, the bundled file is run in place instead.
                    installer = installerSrc;
                }

                // Applies to whichever path was chosen, so the bundled file itself may have its
                // mark cleared when staging failed.
                TryRemoveMarkOfTheWeb(installer);

                txtFsuipc7.Text = "INSTALLING FSUIPC7";
                txtFsuipc7.Foreground = Brushes.Khaki;

                // With shell execute, an installer that asks for administrator rights gets the
                // elevation prompt, and declining it raises the cancel error handled below.
                var psi = new ProcessStartInfo
                {
                    FileName = installer,                   
                    WorkingDirectory = Path.GetDirectoryName(installer),
                    UseShellExecute = true,                    
                    WindowStyle = ProcessWindowStyle.Normal
                };

                Process proc = null;
                try
                {
                    proc = Process.Start(psi);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    txtFsuipc7.Text = ex.NativeErrorCode == 1223   // ERROR_CANCELLED (UAC declined)
                        ? "INSTALL CANCELED/BLOCKED"
                        : ex.NativeErrorCode == 740                // ERROR_ELEVATION_REQUIRED
                            ? "ELEVATION REQUIRED"
                            : "FSUIPC7 INSTALL ERROR";
                    txtFsuipc7.Foreground = Brushes.OrangeRed;

                    MessageBox.Show(
                        ex.Message + $" (0x{ex.NativeErrorCode:X})",
                        "Installer Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Under shell execute, Process.Start can return null when no new process is
                // started.
                if (proc == null)
                {
                    txtFsuipc7.Text = "FSUIPC7 INSTALL ERROR (no process)";
                    txtFsuipc7.Foreground = Brushes.OrangeRed;
                    return;
                }

                // Waiting on a pool thread keeps the window responsive; the method resumes on the
                // UI thread afterwards, so the box can be updated directly.
                await Task.Run(() => proc.WaitForExit());

                // A nonzero exit code is shown with its value in gold rather than treated as a
                // failure.
                if (proc.ExitCode == 0)
                {
                    txtFsuipc7.Text = "FSUIPC7 INSTALL COMPLETE";
                    txtFsuipc7.Foreground = Brushes.PaleGreen;
                }
                else
                {
                    txtFsuipc7.Text = $"FSUIPC7 INSTALL FINISHED (code {proc.ExitCode})";
                    txtFsuipc7.Foreground = Brushes.Gold;
                }
            }
            catch (Exception ex)
            {
                txtFsuipc7.Text = "FSUIPC7 INSTALL ERROR";
                txtFsuipc7.Foreground = Brushes.OrangeRed;
                MessageBox.Show(ex.Message, "Installer Error",
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                if (btn != null) btn.IsEnabled = true;
            }
        }

        /// <summary>
        /// The updater is started and never awaited; a missing executable only raises a warning,
        /// and launch errors are shown in a message box.
        /// </summary>
        private void btnInstallMakeRwy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string exePath = Path.Combine(FSFO_V6.Classes.Utility.resFolder, "Exe", "FSFO_Make_Runway.exe");
                if (!File.Exists(exePath))
                {
                    MessageBox.Show("Executable not found:\n" + exePath,
                        "UPDATE DB", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                var psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = exePath,
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(exePath)
                };

                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to launch updater.\n\n" + ex.Message,
                    "UPDATE DB", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool DeleteFileW(string lpFileName);

        /// <summary>
        /// Deletes the file's Zone.Identifier alternate data stream, where Windows keeps its
        /// download-origin mark. Failures are only logged and never thrown, so the install goes on
        /// either way.
        /// </summary>
        private static void TryRemoveMarkOfTheWeb(string path)
        {
            try
            {
                // Normal clears every other attribute, such as read-only.
                File.SetAttributes(path, FileAttributes.Normal);
                string ads = path + ":Zone.Identifier";

                // Ignore errors like file-not-found; we only want to clear if it exists
                if (!DeleteFileW(ads))
                {
                    var code = Marshal.GetLastWin32Error();
                    if (code != 2 /*ERROR_FILE_NOT_FOUND*/ && code != 3 /*ERROR_PATH_NOT_FOUND*/)
                    {
                        // Any other failure code, for example access denied, is appended to the
                        // environment log.
                        Logs.CurrentFsfoLog.ENVIRONMENT += $"DeleteFileW Zone.Identifier failed, code: {code}{Environment.NewLine}";
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"TryRemoveMarkOfTheWeb error: {ex.Message}{Environment.NewLine}";
            }
        }
    }
}
