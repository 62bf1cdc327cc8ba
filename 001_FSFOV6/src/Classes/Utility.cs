/*
 * Shared helpers for the whole program. The converters turn stored text into numbers and flags
 * (invariant culture, 0 or false when the text does not parse); StringConversions offers them as
 * extension methods. The message helpers show the yes/no, warning and information boxes. The
 * file helpers write, ask before writing, and delete files; the conversions cover the units the
 * FSUIPC offsets use. The Reset helpers colour an entry field green when it holds a usable value
 * and orange when it does not. The folder members name the program's folder layout:
 * SetFsfoEnvironment creates the per-user folders at start-up, and GetConnectionString builds the
 * database connection from the application settings (App.config), never from a fixed address.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using FSFO_V6.Controls;
using FSUIPC;
using NAudio.Wave;

namespace FSFO_V6.Classes
{
    public static class Utility
    {
        #region FOLDERS

        /// <summary>
        /// The install folder, beside the executable; it holds only what ships with the program.
        /// </summary>
        public static string FsfoBaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Shipped resources: Exe (installers and the runway maker), Help (.rtf/.txt pages and help
        /// sounds), Backgrounds (.png) and Vosk (speech models).
        /// </summary>
        public static string resFolder = Path.Combine(FsfoBaseDir, "Res");
        /// <summary>
        /// Shipped data files, such as the phrase lists the sound recorder reads.
        /// </summary>
        public static string fsfoDataFolder = Path.Combine(FsfoBaseDir, "Data");
        /// <summary>
        /// The per-user application data folder, the one the "open user folder" buttons show. It
        /// holds the Music and Safety announcement folders and the exported text files.
        /// </summary>
        public static string userBaseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FSFO_V6");
        /// <summary>
        /// Settings, log, logbook database, licence data, controller assignments and browser cache.
        /// </summary>
        public static string userDataFolder = Path.Combine(userBaseDir, "UserData");
        /// <summary>
        /// One subfolder per aircraft profile (e.g. FENA320\FENA320.dat), created on activation and
        /// edited in the profile editor.
        /// </summary>
        public static string flowsChkFolder = Path.Combine(userBaseDir, "FlowsChecklists");
        /// <summary>
        /// Navigation data: runways.csv (written by the runway maker), airports.txt, gates.csv,
        /// VATSIM.dat and Boundaries.geojson.
        /// </summary>
        public static string navDataFolder = Path.Combine(userBaseDir, "NavData");
        /// <summary>
        /// Crew sounds: one folder per region (recorded into by the sound recorder), plus System
        /// and Ambiance.
        /// </summary>
        public static string soundFolder = Path.Combine(userBaseDir, "Sounds");
        /// <summary>
        /// Company documents; the finance reports go to its Reports subfolder.
        /// </summary>
        public static string companyFolder = Path.Combine(userBaseDir, "Company");
        /// <summary>
        /// The user's Downloads folder, where a browser saves the .pln flight plans the flows load.
        /// It belongs to the user, so SetFsfoEnvironment does not create it.
        /// </summary>
        public static string downloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

        /// <summary>
        /// Creates the per-user folders the program writes to (shipped folders under FsfoBaseDir
        /// are left alone), seeds them with the defaults a new user lacks, and writes the layout
        /// to the environment log. Called once at start-up,
        /// after the settings load and before anything saves.
        /// </summary>
        public static void SetFsfoEnvironment()
        {
            // The sound regions are the folders under Sounds: SAPI, and the default region with the
            // role folders that SoundPlayer plays from and the recorder records into.
            string region = Path.Combine(soundFolder, new UsersConfigs.UserSettings().Output_Region);
            string[] folders =
            {
                userBaseDir, userDataFolder, flowsChkFolder, navDataFolder, soundFolder, companyFolder,
                Path.Combine(userBaseDir, "Music"), Path.Combine(userBaseDir, "Safety"), Path.Combine(soundFolder, "SAPI"),
                Path.Combine(region, "Capt"), Path.Combine(region, "FO"), Path.Combine(region, "Crew"), Path.Combine(region, "Grnd")
            };

            foreach (string folder in folders)
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.ENVIRONMENT += "Could not create " + folder + ": " + ex.Message + Environment.NewLine;
                }
            }

            // What a new user starts from, never written over: the DEFAULT aircraft profile where the
            // Flight Plan page, the checklist runner and the Editor open it, and the shipped
            // Data\UserData (default.cfg) and Data\NavData files in the user's folders.
            string defaultProfile = Path.Combine(flowsChkFolder, "DEFAULT", "DEFAULT.dat");
            if (!File.Exists(defaultProfile)) WriteFile(defaultProfile, Aircraft.MSFS_Default.WriteProfile(true));

            foreach (var (shipped, folder) in new[] { ("UserData", userDataFolder), ("NavData", navDataFolder) })
            {
                try
                {
                    foreach (string file in Directory.GetFiles(Path.Combine(fsfoDataFolder, shipped)))
                    {
                        string target = Path.Combine(folder, Path.GetFileName(file));
                        if (!File.Exists(target)) File.Copy(file, target);
                    }
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.ENVIRONMENT += "Could not copy " + shipped + " defaults: " + ex.Message + Environment.NewLine;
                }
            }

            Logs.CurrentFsfoLog.ENVIRONMENT += "INSTALL FOLDER:   " + FsfoBaseDir + Environment.NewLine
                                            + "RESOURCE FOLDER:  " + resFolder + Environment.NewLine
                                            + "USER FOLDER:      " + userBaseDir + Environment.NewLine
                                            + "USER DATA FOLDER: " + userDataFolder + Environment.NewLine
                                            + "NAV DATA FOLDER:  " + navDataFolder + Environment.NewLine;
        }

        #endregion FOLDERS

        #region CONVERTERS

        /// <summary>
        /// Whole number from text, e.g. "145" gives 145 and "270.8" gives 270 (the fraction is
        /// dropped); blank or unreadable text gives 0.
        /// </summary>
        public static int CheckStringForInt(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return 0;

            if (int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result))
                return result;

            // "270.8" or "12,5" still give their whole part.
            if (TryParseDouble(value, out double d) && d >= int.MinValue && d <= int.MaxValue)
                return (int)Math.Truncate(d);

            return 0;
        }

        /// <summary>
        /// Flag from text: "True"/"False" in any case, or a number (non-zero is true); anything
        /// else, blank included, is false.
        /// </summary>
        public static bool CheckStringForBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;

            string s = value.Trim();
            if (bool.TryParse(s, out bool flag)) return flag;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number)) return number != 0;

            return false;
        }

        /// <summary>
        /// Number from text with '.' or ',' as the decimal mark; 0 when it does not parse.
        /// </summary>
        public static double CheckStringForDouble(string value)
        {
            return TryParseDouble(value, out double result) ? result : 0;
        }

        public static float CheckStringForFloat(string value)
        {
            return (float)CheckStringForDouble(value);
        }

        /// <summary>
        /// Parses invariant text ("35000", "0.7"); a ',' decimal mark ("0,7") is accepted too.
        /// Blank or unreadable text returns false with result 0.
        /// </summary>
        public static bool TryParseDouble(string value, out double result)
        {
            result = 0;
            if (string.IsNullOrWhiteSpace(value)) return false;

            string s = value.Trim();
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                || double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// A latitude or longitude in decimal degrees; false when it does not parse or lies
        /// outside -180..180.
        /// </summary>
        public static bool TryParseCoordinate(string value, out double degrees)
        {
            if (TryParseDouble(value, out degrees) && Math.Abs(degrees) <= 180.0)
                return true;

            degrees = 0;
            return false;
        }

        /// <summary>
        /// The leading device number of a microphone entry: "2: USB Microphone" and "2" both give
        /// 2; anything else gives device 0.
        /// </summary>
        public static int ParseMicrophoneIndex(string micSetting)
        {
            if (string.IsNullOrWhiteSpace(micSetting)) return 0;

            string head = micSetting.Split(':')[0].Trim();
            return int.TryParse(head, NumberStyles.Integer, CultureInfo.InvariantCulture, out int index) ? index : 0;
        }

        /// <summary>
        /// Drops the last n digits, e.g. (4500, 3) gives 4.
        /// </summary>
        public static int RemoveLastNDigits(int number, int n)
        {
            for (int i = 0; i < n; i++)
                number /= 10;
            return number;
        }

        /// <summary>
        /// A byte count as text in B, KB or MB, as the trouble ticket window (Windows/TroubleTicket)
        /// shows it, so both ticket views agree: 1536 gives "1.5 KB", 1000000 "976.6 KB".
        /// </summary>
        public static string FormatSize(long bytes)
        {
            if (bytes >= 1_048_576d) return (bytes / 1_048_576d).ToString("0.00") + " MB";
            if (bytes >= 1024d) return (bytes / 1024d).ToString("0.0") + " KB";
            return bytes.ToString() + " B";
        }

        #endregion CONVERTERS

        #region UNITS

        private const double FeetPerMeter = 3.280839895;
        private const double EarthRadiusFeet = 6371000.0 * FeetPerMeter;

        /// <summary>
        /// Whole metres, e.g. 3000 ft gives 914; callers scale it by 65536 for the altitude offset.
        /// </summary>
        public static int FeetToMeters(int feet)
        {
            return (int)Math.Round(feet / FeetPerMeter, MidpointRounding.AwayFromZero);
        }

        public static double MetersPerSecondToKnots(double metersPerSecond)
        {
            return metersPerSecond * 3600.0 / 1852.0;
        }

        /// <summary>
        /// Great-circle distance in feet between two points given in decimal degrees; the landing
        /// score compares it with runway lengths in feet.
        /// </summary>
        public static double HaversineDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double toRad = Math.PI / 180.0;
            double dLat = (lat2 - lat1) * toRad;
            double dLon = (lon2 - lon1) * toRad;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                     + Math.Cos(lat1 * toRad) * Math.Cos(lat2 * toRad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadiusFeet * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Blocks the calling thread for the given number of seconds (fractions allowed).
        /// </summary>
        public static void Sleep(float seconds)
        {
            if (seconds > 0)
                Thread.Sleep((int)(seconds * 1000));
        }

        private static readonly Random _random = new Random();

        /// <summary>
        /// Random whole number from min up to but not including max, e.g. (1, 4) gives 1, 2 or 3.
        /// </summary>
        public static int RandomNbrGenerated(int min, int max)
        {
            lock (_random)
            {
                return _random.Next(min, max);
            }
        }

        #endregion UNITS

        #region FILES

        /// <summary>
        /// Replaces the file with data, creating its folder first. A failure is written to the
        /// environment log; callers check File.Exists afterwards.
        /// </summary>
        public static void WriteFile(string path, string data)
        {
            try
            {
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);

                File.WriteAllText(path, data ?? string.Empty);
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += "WriteFile " + path + ": " + ex.Message + Environment.NewLine;
            }
        }

        /// <summary>
        /// Writes the file only when the user answers Yes to question.
        /// </summary>
        public static void WriteFileAskFirst(string path, string data, string question)
        {
            if (YesorNoMessage(question, "FSFO Confirm"))
                WriteFile(path, data);
        }

        /// <summary>
        /// Deletes the file at path after the user confirms; fileName is the name shown in the
        /// question. A missing file does nothing.
        /// </summary>
        public static void DeleteFile(string path, string fileName)
        {
            if (!File.Exists(path)) return;

            if (YesorNoMessage("Are you sure you want to delete " + fileName + "?", "FSFO Confirm"))
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    WarnMessage("Could not delete " + fileName + ": " + ex.Message, "FSFO Warning");
                }
            }
        }

        /// <summary>
        /// Deletes every file in the folder that matches the pattern (e.g. "*.wav"); a missing
        /// folder does nothing, and a file that cannot be deleted is logged and skipped.
        /// </summary>
        public static void DeleteFilesInDir(string folder, string pattern)
        {
            if (!Directory.Exists(folder)) return;

            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.ENVIRONMENT += "DeleteFilesInDir " + file + ": " + ex.Message + Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Creates the profile folder of an aircraft (flowsChkFolder\acft) if it is missing.
        /// </summary>
        public static void CreateAcftDirectory(string acft)
        {
            Directory.CreateDirectory(Path.Combine(flowsChkFolder, acft));
        }

        #endregion FILES

        #region DATABASE

        /// <summary>
        /// MySQL connection string for licence activation and trouble tickets. Server, port,
        /// database, user and password come only from the appSettings keys FsfoDbServer,
        /// FsfoDbPort, FsfoDbName, FsfoDbUser and FsfoDbPassword (App.config); a missing key is
        /// left out, so no server is named here.
        /// </summary>
        public static string GetConnectionString()
        {
            var settings = ConfigurationManager.AppSettings;
            var builder = new DbConnectionStringBuilder
            {
                ["Server"] = settings["FsfoDbServer"],
                ["Port"] = settings["FsfoDbPort"],
                ["Database"] = settings["FsfoDbName"],
                ["User Id"] = settings["FsfoDbUser"],
                ["Password"] = settings["FsfoDbPassword"]
            };
            return builder.ConnectionString;
        }

        /// <summary>
        /// Fetches web content as text; any failure or non-success status gives an empty string,
        /// which callers show as unavailable.
        /// </summary>
        public class Downloader
        {
            private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

            public async Task<string> DownloadContentAsync(string url)
            {
                try
                {
                    using (var response = await _client.GetAsync(url).ConfigureAwait(false))
                    {
                        if (!response.IsSuccessStatusCode)
                            return string.Empty;

                        return await response.Content.ReadAsStringAsync().ConfigureAwait(false) ?? string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.MISCELLANEOUS += "Download " + url + ": " + ex.Message + Environment.NewLine;
                    return string.Empty;
                }
            }
        }

        #endregion DATABASE

        #region MESSAGES

        /// <summary>
        /// Shows the box on the UI thread when an application is running, so it is owned by the
        /// main window and stays above it even when that window is topmost.
        /// </summary>
        private static MessageBoxResult ShowMessage(string msg, string title, MessageBoxButton buttons, MessageBoxImage image)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
                return dispatcher.Invoke(() => MessageBox.Show(msg, title, buttons, image));

            return MessageBox.Show(msg, title, buttons, image);
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool YesorNoMessage(string msg, string title)
        {
            return ShowMessage(msg, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public static void WarnMessage(string msg, string title)
        {
            ShowMessage(msg, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void InfoMessage(string msg, string title)
        {
            ShowMessage(msg, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        #endregion MESSAGES

        #region SCREEN

        /// <summary>
        /// Number box whose text did not parse: the text stays as typed and the box turns orange.
        /// </summary>
        public static void ResetTextBoxNumbers(TextBox textBox)
        {
            textBox.Foreground = Brushes.Orange;
        }

        /// <summary>
        /// Text box for codes or names: green when it holds text, orange when blank.
        /// </summary>
        public static void ResetTextBoxChar(TextBox textBox)
        {
            textBox.Foreground = string.IsNullOrWhiteSpace(textBox.Text) ? Brushes.Orange : Brushes.PaleGreen;
        }

        /// <summary>
        /// Green when value is a number above 0, orange otherwise ("0", blank, "FL350").
        /// </summary>
        public static void ResetTextBoxInt(TextBox textBox, string value)
        {
            textBox.Foreground = CheckStringForInt(value) > 0 ? Brushes.PaleGreen : Brushes.Orange;
        }

        public static void ResetTextBlockInt(TextBlock textBlock, string value)
        {
            textBlock.Foreground = CheckStringForInt(value) > 0 ? Brushes.PaleGreen : Brushes.Orange;
        }

        public static void ResetNumberComboBox(ComboBox comboBox, string value)
        {
            comboBox.Foreground = CheckStringForInt(value) > 0 ? Brushes.PaleGreen : Brushes.Orange;
        }

        /// <summary>
        /// Green for a YES or NO answer (any case), orange for anything else, blank included.
        /// </summary>
        public static void ResetYesNoComboBox(ComboBox comboBox, string value)
        {
            string answer = (value ?? string.Empty).Trim();
            bool isAnswer = answer.Equals("YES", StringComparison.OrdinalIgnoreCase)
                         || answer.Equals("NO", StringComparison.OrdinalIgnoreCase);
            comboBox.Foreground = isAnswer ? Brushes.PaleGreen : Brushes.Orange;
        }

        /// <summary>
        /// Green when an item with text is selected (or typed), orange otherwise.
        /// </summary>
        public static void ResetComboBoxChar(ComboBox comboBox)
        {
            string text = comboBox.SelectedItem is ComboBoxItem item
                ? item.Content?.ToString()
                : comboBox.SelectedItem?.ToString() ?? comboBox.Text;
            comboBox.Foreground = string.IsNullOrWhiteSpace(text) ? Brushes.Orange : Brushes.PaleGreen;
        }

        /// <summary>
        /// Green when ticked, orange when not.
        /// </summary>
        public static void ResetCheckBox(CheckBox checkBox)
        {
            checkBox.Foreground = checkBox.IsChecked == true ? Brushes.PaleGreen : Brushes.Orange;
        }

        /// <summary>
        /// Sets the inherited font size of a page or window, so every control on it that does not
        /// set its own size follows.
        /// </summary>
        public static void UpdateFontSize(FrameworkElement element, int size)
        {
            element.SetValue(TextElement.FontSizeProperty, (double)size);
        }

        /// <summary>
        /// Stores the window's top-left corner as "left;top" in Interface_LastLocString; the
        /// settings save that follows on close writes it to the settings file.
        /// </summary>
        public static void SaveWindowLocation(MainWindow window)
        {
            // A minimized or maximized window keeps its normal position in RestoreBounds.
            double left = window.Left, top = window.Top;
            if (window.WindowState != WindowState.Normal && !window.RestoreBounds.IsEmpty)
            {
                left = window.RestoreBounds.Left;
                top = window.RestoreBounds.Top;
            }
            if (double.IsNaN(left) || double.IsNaN(top)) return;

            UsersConfigs.CurrentUserSettings.Interface_LastLocString =
                ((int)left).ToString(CultureInfo.InvariantCulture) + ";" + ((int)top).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Moves the window to the "left;top" stored by SaveWindowLocation; text that does not hold
        /// two numbers leaves the window where it is.
        /// </summary>
        public static void RestoreWindowLocation(MainWindow window)
        {
            string[] parts = (UsersConfigs.CurrentUserSettings.Interface_LastLocString ?? string.Empty).Split(';');
            if (parts.Length == 2 && TryParseDouble(parts[0], out double left) && TryParseDouble(parts[1], out double top))
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = left;
                window.Top = top;
            }
        }

        /// <summary>
        /// Clears the state of the flight that just ended so the next one starts fresh: the flight
        /// info and flags, the engine start state, the pilot score and its log, and the logbook
        /// entry data. The flight plan itself is kept, so it can be flown again.
        /// </summary>
        public static void ResetAllFlags()
        {
            FlightData.CurrentInfo.ResetAll();
            FlightData.Flags.ResetAll();
            Ground_Actions.isEngStarted = false;
            Ground_Actions.isInitialEngStartChkDone = false;
            PilotScore.Criteria.ResetAll();
            PilotScore.Log.ResetAll();
            LogBook.Data.ResetAll();
        }

        #endregion SCREEN

        #region SIMULATOR

        private const string MinFsuipcVersion = "7.56";

        /// <summary>
        /// Compares the running FSUIPC with the minimum version the program needs and, when it is
        /// older, notes it in the FSUIPC log and the alerts box (the install offer itself is made by
        /// FsuipcMgt.ConnectionTest).
        /// </summary>
        public static void ChkFsuipcVersion()
        {
            try
            {
                string running = FSUIPCConnection.FSUIPCVersion.ToString();
                if (Version.TryParse(running, out var runningVersion) && Version.TryParse(MinFsuipcVersion, out var minimum)
                    && runningVersion.CompareTo(minimum) < 0)
                {
                    string msg = "FSUIPC " + running + " is older than " + MinFsuipcVersion + "; please update FSUIPC.";
                    Logs.CurrentFsfoLog.FSUIPC += msg + Environment.NewLine;
                    if (Page_CheckLstFlows.CurrentInstance != null)
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.FSUIPC += "ChkFsuipcVersion: " + ex.Message + Environment.NewLine;
            }
        }

        /// <summary>
        /// Plays Res\Help\name.wav. With wait set, the calling thread is held until the sound ends
        /// (a Thread.Interrupt stops it early); otherwise it plays in the background. With loop set,
        /// it repeats until interrupted.
        /// </summary>
        public static void PlayHelpMedia(string name, bool wait, bool loop)
        {
            string file = Path.Combine(resFolder, "Help", name + ".wav");
            if (!File.Exists(file))
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += "Help media not found: " + file + Environment.NewLine;
                return;
            }

            if (!wait)
            {
                Task.Run(() => PlayHelpMedia(name, true, loop));
                return;
            }

            try
            {
                using (var reader = new AudioFileReader(file))
                using (var output = new WaveOutEvent())
                {
                    output.Init(reader);
                    do
                    {
                        reader.Position = 0;
                        output.Play();
                        while (output.PlaybackState == PlaybackState.Playing)
                            Thread.Sleep(100);
                    }
                    while (loop);
                }
            }
            catch (ThreadInterruptedException)
            {
                // Stopped by the caller; leaving the using blocks stops the sound.
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += "PlayHelpMedia: " + ex.Message + Environment.NewLine;
            }
        }

        /// <summary>
        /// The iFly 737's countdown that waits for a system to reach its target state
        /// (IFLY_B737.DroFunc_v2). Blocks the calling thread.
        /// </summary>
        public static void DroFunc_v2(string msg, int waitTime, int system) => Aircraft.IFLY_B737.DroFunc_v2(waitTime, msg, system);

        #endregion SIMULATOR
    }

    /// <summary>
    /// The Utility converters as extension methods ("150".CheckStringForInt()). They live apart
    /// because a using static import of Utility does not bring extension methods in as plain
    /// calls, and other files call the converters unqualified.
    /// </summary>
    public static class StringConversions
    {
        public static int CheckStringForInt(this string value) => Utility.CheckStringForInt(value);
        public static bool CheckStringForBool(this string value) => Utility.CheckStringForBool(value);
        public static double CheckStringForDouble(this string value) => Utility.CheckStringForDouble(value);
    }
}
