/*
 * Binds the page to the current user-settings object, fills its device, voice, file and product
 * lists in the background, and reacts to the page's buttons and combos. On load, each list is
 * built by RunWithTimeout on a worker thread and then put into its control through the dispatcher.
 * All of this runs under one cancellation token, which Unloaded cancels before it saves the
 * settings. The mic and output lists must finish before SetDefaultMicAsync runs, because that step
 * may replace the mic list. Each flow-options row follows one scheme: the row's event combo
 * decides the choices and enabled state of its trigger and value combos, through BuildLists and
 * GetDefaultValue.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace FSFO_V6.Controls
{
    public partial class Page_UserSettings : Page
    {
        /// <summary>
        /// Set by the first btnSet click and cleared by the stop branch of a later click; being
        /// static, it is shared by every instance of this page.
        /// </summary>
        private static bool _isListening = false;
        /// <summary>
        /// Token source for the current controller or keyboard listen; the stop branch of btnSet
        /// cancels it.
        /// </summary>
        private static CancellationTokenSource _cts;
        /// <summary>
        /// Cancels the background list loads; it is replaced on each Loaded and cancelled on
        /// Unloaded, so work left over from an earlier visit stops.
        /// </summary>
        CancellationTokenSource _loadCts;

        /// <summary>
        /// Hooks Loaded and Unloaded, so list loading starts each time the page is shown and
        /// settings are saved each time it is left.
        /// </summary>
        public Page_UserSettings()
        {
            InitializeComponent();
            Loaded += Page_UserSettings_Loaded;
            Unloaded += Page_UserSettings_Unloaded;
        }

        /// <summary>
        /// Runs the page's list loads under a fresh token; cancellation ends quietly and any other
        /// failure is logged.
        /// </summary>
        private async void Page_UserSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Cancels any load still running from an earlier Loaded before a new one starts, so
            // two runs never fill the same combos.
            _loadCts?.Cancel();
            _loadCts = new CancellationTokenSource();
            var ct = _loadCts.Token;

            try
            {
                // Fast/local stuff first
                DataContext = Classes.UsersConfigs.CurrentUserSettings;

                // These loads don't depend on each other; they start at once and keep running
                // while the mic and output step below is awaited.
                var independents = new[]
                {
            LoadRegionsAsync(ct),
            LoadVoicesAsync(ct),
            LoadAircraftComboAsync(ct),
            LoadBoardingMusicAsync(ct),
            LoadSafetyMessagesAsync(ct),
            LoadBackgroundImgsAsync(ct),
            LoadControllersAsync(ct),
            ApplyFontSizeAsync(ct)
        };

                // Both lists are awaited before SetDefaultMicAsync because it may clear and refill
                // cbMicInput; if it ran first, the later mic load could overwrite its locked
                // default entry.
                var micTask = LoadMicInputsAsync(ct);
                var outputTask = LoadOutputsAsync(ct);
                await Task.WhenAll(micTask, outputTask);

                // NOW select the stored mic/output (lists are populated)
                await SetDefaultMicAsync(ct);

                // Awaited last, so a fault in one of the independent loads reaches the catch
                // blocks below; a cancelled dispatcher update ends up in the
                // OperationCanceledException branch.
                await Task.WhenAll(independents);

            }
            catch (OperationCanceledException)
            {
                // user navigated away; ignore
            }
            catch (Exception ex)
            {
                // The exception is appended to the environment log instead of leaving this async
                // void handler, where it would otherwise be rethrown on the dispatcher.
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "[Settings.Loaded] " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Runs every time the page is left and persists the settings then.
        /// </summary>
        private void Page_UserSettings_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancels first so background loads stop updating controls, then saves the current
                // user settings; a failure in either step is only logged.
                _loadCts?.Cancel();
                Classes.UsersConfigs.SaveUserSettings();
            }
            catch (Exception ex)
            {
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "SaveUserSettings: " + ex + Environment.NewLine;
            }
        }




        /// Run work off-UI with a soft timeout so a single slow call can’t block everything.
        private static async Task<T> RunWithTimeout<T>(Func<T> work, string name, int ms, CancellationToken ct)
        {
            // The work runs on the thread pool and races a delay of ms milliseconds. If the delay
            // wins, a timeout is logged and default is returned, which is null for the array and
            // string results used here. The work itself keeps running, and its result is dropped.
            try
            {
                // The token only prevents the work from starting; Task.Run does not interrupt work
                // that is already running.
                var task = Task.Run(work, ct);
                // A cancelled ct also ends the race, either through the cancelled delay (logged as
                // a timeout) or a cancelled task (logged as a failure). Both cases return default
                // rather than throw.
                var done = await Task.WhenAny(task, Task.Delay(ms, ct));
                if (done != task)
                {
                    Classes.Logs.CurrentFsfoLog.ENVIRONMENT +=
                        $"[Settings] {name} timed out after {ms}ms" + Environment.NewLine;
                    // Example: with ms = 5000 and work that needs 8 seconds, null comes back after
                    // about 5 seconds; the callers test for null and leave their combo unchanged.
                    return default!;
                }
                return await task;
            }
            catch (Exception ex)
            {
                // Every exception, including those thrown by the work, is logged and turned into
                // default, so the callers' null checks cover failure as well as timeout.
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT +=
                    $"[Settings] {name} failed: {ex}" + Environment.NewLine;
                return default!;
            }
        }

        /// Populate region ComboBox from the sound folder's subfolders.
        private async Task LoadRegionsAsync(CancellationToken ct)
        {
            // A missing sound folder yields an empty array, which clears the combo; only a timeout
            // or failure (null) leaves it untouched.
            var baseFolder = Classes.Utility.soundFolder;
            var subs = await RunWithTimeout(() =>
                Directory.Exists(baseFolder) ? Directory.GetDirectories(baseFolder) : Array.Empty<string>(),
                "GetRegions", 5000, ct);

            if (subs is null) return;

            // Items change on the UI thread at Background priority, below input and rendering; a
            // cancelled token lets a departed page skip the update.
            await Dispatcher.InvokeAsync(() =>
            {
                cbRegion.Items.Clear();
                foreach (var folderPath in subs)
                {
                    var name = Path.GetFileName(folderPath);
                    // These two subfolders are never offered as regions; every other subfolder
                    // name is added unchanged, in the order GetDirectories returns it.
                    if (name == "System" || name == "Ambiance") continue;
                    cbRegion.Items.Add(name);
                }
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// Enumerate installed SAPI voice names (off UI thread), then populate ComboBoxes.
        private async Task LoadVoicesAsync(CancellationToken ct)
        {
            // The synthesizer is created and disposed inside the worker, so only a plain string
            // array crosses to the UI thread; voices with no info or an empty name are dropped.
            var names = await RunWithTimeout(() =>
            {
                var list = new List<string>();
                using (var synth = new SpeechSynthesizer())
                {
                    foreach (var v in synth.GetInstalledVoices())
                    {
                        var n = v?.VoiceInfo?.Name;
                        if (!string.IsNullOrEmpty(n)) list.Add(n);
                    }
                }
                return list.ToArray();
            }, "GetVoiceSynthesis", 5000, ct);

            if (names is null) return;

            await Dispatcher.InvokeAsync(() =>
            {
                // The same names fill all three voice combos; the null-conditional calls skip any
                // combo that isn't present.
                cbSapiPilotsOutput?.Items.Clear();
                cbSapiCoPilotsOutput?.Items.Clear();
                cbSapiCabinCrewOutput?.Items.Clear();

                foreach (var n in names)
                {
                    cbSapiPilotsOutput?.Items.Add(n);
                    cbSapiCoPilotsOutput?.Items.Add(n);
                    cbSapiCabinCrewOutput?.Items.Add(n);
                }
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }
        /// <summary>
        /// Builds one label per output device in the form "index: product name", e.g. "0:
        /// Speakers", where the prefix is the device number passed to GetCapabilities.
        /// </summary>
        private async Task LoadOutputsAsync(CancellationToken ct)
        {
            var devices = await RunWithTimeout(() =>
            {
                int count = WaveOut.DeviceCount;
                var arr = new string[count];
                for (int i = 0; i < count; i++)
                {
                    var caps = WaveOut.GetCapabilities(i);
                    arr[i] = i + ": " + caps.ProductName;
                }
                return arr;
            }, "GetOutputDevices", 5000, ct);

            if (devices is null) return;

            await Dispatcher.InvokeAsync(() =>
            {
                // Both output combos share the same array as ItemsSource, so their lists are
                // identical; unlike the mic list, entries are plain strings with no separate id.
                cbPilotsOutput.ItemsSource = devices;
                cbCabinCrewOutput.ItemsSource = devices;
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// <summary>
        /// Builds (label, id) pairs off the UI thread and turns them into ComboBoxItems only inside
        /// the dispatcher call, because ComboBoxItem is a UI element bound to the thread that
        /// creates it.
        /// </summary>
        private async Task LoadMicInputsAsync(CancellationToken ct)
        {
            var items = await RunWithTimeout(() =>
            {
                int count = WaveIn.DeviceCount;
                var arr = new (string name, int id)[count];
                for (int i = 0; i < count; i++)
                {
                    var caps = WaveIn.GetCapabilities(i);
                    arr[i] = ($"{i}: {caps.ProductName}", i);
                }
                return arr;
            }, "GetMicInputs", 5000, ct);

            if (items is null) return;

            await Dispatcher.InvokeAsync(() =>
            {
                cbMicInput.Items.Clear();
                foreach (var it in items)
                {
                    // Tag keeps the numeric device id, so code that reads the selection need not
                    // parse it out of the "i: name" text.
                    cbMicInput.Items.Add(new ComboBoxItem { Content = it.name, Tag = it.id });
                }
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// <summary>
        /// Expects a semicolon-separated list from AcftTables; "A;B;;C" becomes A, B, C because
        /// empty entries are removed. A null, blank, timed-out or failed result leaves the combo as
        /// it was.
        /// </summary>
        private async Task LoadAircraftComboAsync(CancellationToken ct)
        {
            var acfTables = await RunWithTimeout(() => Classes.Activation.AcftTables(), "AcftTables", 3000, ct);
            if (string.IsNullOrWhiteSpace(acfTables)) return;

            string[] items = acfTables.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            await Dispatcher.InvokeAsync(() =>
            {
                cbAircraft.Items.Clear();
                foreach (var it in items) cbAircraft.Items.Add(it);
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }
        /// <summary>
        /// Offers DEFAULT first, then each .wav in the user Music folder by its name without
        /// extension; Music\Jazz.wav appears as Jazz.
        /// </summary>
        private async Task LoadBoardingMusicAsync(CancellationToken ct)
        {
            var folder = System.IO.Path.Combine(Classes.Utility.userBaseDir, "Music");
            var files = await RunWithTimeout(() =>
                Directory.Exists(folder) ? Directory.GetFiles(folder, "*.wav") : Array.Empty<string>(),
                "GetBoardingMusic", 5000, ct);

            if (files is null) return;

            var names = files.Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
            names.Insert(0, "DEFAULT");

            await Dispatcher.InvokeAsync(() =>
            {
                cbBoardingMusic.ItemsSource = names;
                // The stored boarding choice is written to Text after the new list is assigned, so
                // it can match an item in that list.
                cbBoardingMusic.Text = Classes.UsersConfigs.CurrentUserSettings.Sops_Boarding;
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// Load Safety recordings for Cabin announcements (off UI thread).
        private async Task LoadSafetyMessagesAsync(CancellationToken ct)
        {
            var folder = System.IO.Path.Combine(Classes.Utility.userBaseDir, "Safety");
            var files = await RunWithTimeout(() =>
                Directory.Exists(folder) ? Directory.GetFiles(folder, "*.wav") : Array.Empty<string>(),
                "GetSafetyMessages", 5000, ct);

            if (files is null) return;

            var names = files.Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
            // The two fixed entries always lead, DEFAULT at index 0 and FLT_ATTENDANT at index 1,
            // followed by the file names in folder order; a file carrying either name is listed a
            // second time.
            names.Insert(0, "DEFAULT");
            names.Insert(1, "FLT_ATTENDANT");

            await Dispatcher.InvokeAsync(() =>
            {
                cbSafetyMsg.ItemsSource = names;
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// Load background images for UI settings (off UI thread).
        private async Task LoadBackgroundImgsAsync(CancellationToken ct)
        {
            var folder = System.IO.Path.Combine(Classes.Utility.resFolder, "Backgrounds");
            var files = await RunWithTimeout(() =>
                Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png") : Array.Empty<string>(),
                "GetBackgroundImgs", 5000, ct);

            if (files is null) return;

            // Only .png files are listed, with no fixed leading entry, so an empty or missing
            // folder leaves the combo with no choices.
            var names = files.Select(f => Path.GetFileNameWithoutExtension(f)).ToList();

            await Dispatcher.InvokeAsync(() =>
            {
                cbBackground.ItemsSource = names;
            }, System.Windows.Threading.DispatcherPriority.Background, ct);
        }

        /// <summary>
        /// PopulateComboControllerNames is handed the combo itself and runs on a worker thread
        /// without RunWithTimeout, so it has no time limit and its exceptions reach the final
        /// WhenAll in the Loaded handler.
        /// </summary>
        private async Task LoadControllersAsync(CancellationToken ct)
        {
            await Task.Run(() =>
            {
                Classes.Controllers.PopulateComboControllerNames(cbController);
            }, ct);
        }

        /// <summary>
        /// Reads the stored font size on a worker and applies it through a synchronous Invoke, so
        /// the worker waits until the UI thread has resized the page.
        /// </summary>
        private async Task ApplyFontSizeAsync(CancellationToken ct)
        {
            await Task.Run(() =>
            {
                // A zero or negative result from CheckStringForInt falls back to 12; for example,
                // a stored value that yields 0 gives 12, while one that yields 16 is used as is.
                var size = Classes.Utility.CheckStringForInt(Classes.UsersConfigs.CurrentUserSettings.Interface_FontSize);
                if (size <= 0) size = 12;
                // UpdateFontSize must be executed on the UI
                Dispatcher.Invoke(() => Classes.Utility.UpdateFontSize(this, size));
            }, ct);
        }

        /// Pick mic based on speech engine and handle enable/disable (off UI thread).
        private async Task SetDefaultMicAsync(CancellationToken ct)
        {
            // A missing settings object or engine value becomes an empty string, which
            // CheckForDefaultMic treats like any non-Microsoft engine: it unlocks and rebuilds the
            // mic list.
            await Task.Run(() =>
            {
                var eng = Classes.UsersConfigs.CurrentUserSettings?.Input_SpeechRecognitionEng ?? string.Empty;
                Dispatcher.Invoke(() => CheckForDefaultMic(eng));
            }, ct);
        }

        /// <summary>
        /// Fills cbMicInput synchronously on the UI thread with the same "id: name" items and
        /// device-id tags that LoadMicInputsAsync produces; CheckForDefaultMic calls it for
        /// non-Microsoft engines.
        /// </summary>
        private void GetMicInputs()
        {
            try
            {
                cbMicInput.Items.Clear();
                int deviceCount = WaveIn.DeviceCount;
                for (int deviceId = 0; deviceId < deviceCount; deviceId++)
                {
                    WaveInCapabilities deviceCapabilities = WaveIn.GetCapabilities(deviceId);

                    ComboBoxItem item = new ComboBoxItem
                    {
                        Content = deviceId + ": " + deviceCapabilities.ProductName,
                        Tag = deviceId // store the actual device ID
                    };

                    cbMicInput.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // A failing device query is logged, and any items added before the failure stay in
                // the list.
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "GetMicInputs: " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// One handler serves all the page buttons and dispatches on the button's x:Name, so
        /// renaming a button in XAML needs the matching case renamed here; a name with no case does
        /// nothing.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button btn)
                {
                    switch (btn.Name)
                    {
                        case "btnTestPilot":
                            // The button is disabled and its text made transparent for the whole
                            // sample, so it can't be started twice; both are restored after the
                            // last sound.
                            btnTestPilot.IsEnabled = false;

                            btnTestPilot.Foreground = new SolidColorBrush(Colors.Transparent);
                            // The sample lines are awaited one after another, with 750 ms gaps, so
                            // they never overlap.
                            await Classes.SoundPlayer.PlaySoundHelper("FO\\Fuel.wav", 0, "Fuel");
                            await Classes.SoundPlayer.PlayBackChar("32546", true);
                            await Task.Delay(750);
                            await Classes.SoundPlayer.PlayBackChar("32546", false);
                            await Classes.SoundPlayer.PlaySoundHelper("Capt\\Checked.wav", 1, "Checked");
                            await Task.Delay(750);
                            await Classes.SoundPlayer.PlaySoundHelper("GRND\\Engine_Start1.wav", 3, "Engines Started");

                            btnTestPilot.IsEnabled = true;
                            btnTestPilot.Foreground = new SolidColorBrush(Colors.SkyBlue);

                            break;

                        case "btnTestCrew":
                            btnTestCrew.IsEnabled = false;

                            btnTestCrew.Foreground = new SolidColorBrush(Colors.Transparent);
                            await Classes.SoundPlayer.PlaySoundHelper("Crew\\ElecDeviceOff_Message.wav", 2, "At this time, please ensure that all larger electronic devices are switched off and secured for landing. We'll be on the ground soon.  ");

                            btnTestCrew.IsEnabled = true;
                            btnTestCrew.Foreground = new SolidColorBrush(Colors.SkyBlue);

                            break;

                        case "btnTestBoardingMusic":
                            btnTestBoardingMusic.IsEnabled = false;

                            btnTestBoardingMusic.Foreground = new SolidColorBrush(Colors.Transparent);
                            // The music stops as soon as InfoMessage returns, so it plays only
                            // while that call holds.
                            Classes.SoundPlayer.StartBoardingMusic();
                            Classes.Utility.InfoMessage("Stop boarding music?", "FSFO Info");
                            Classes.SoundPlayer.StopBoardingMusic();

                            btnTestBoardingMusic.IsEnabled = true;
                            btnTestBoardingMusic.Foreground = new SolidColorBrush(Colors.SkyBlue);

                            break;

                        case "btnTestBoardingSound":
                            btnTestBoardingSound.IsEnabled = false;

                            btnTestBoardingSound.Foreground = new SolidColorBrush(Colors.Transparent);
                            // Ramp ambiance plays first and boarding ambiance second, each stopped
                            // after its own InfoMessage returns, so this test never plays the two
                            // at once.
                            Classes.SoundPlayer.StartRampAmbiance();
                            Classes.Utility.InfoMessage( "Stop Ramp Ambiance and Start Boarding Ambiance?", "FSFO Info");

                            Classes.SoundPlayer.StopRampAmbiance();
                            Classes.SoundPlayer.StartBoardingAmbiance();
                            Classes.Utility.InfoMessage("Stop Boarding Ambiance?", "FSFO Info");
                            Classes.SoundPlayer.StopBoardingAmbiance();

                            btnTestBoardingSound.IsEnabled = true;
                            btnTestBoardingSound.Foreground = new SolidColorBrush(Colors.SkyBlue);

                            break;

                        case "btnOpenUserData":
                            try
                            {
                                // UseShellExecute lets the shell open the folder path with its
                                // default handler; a failure is shown to the user rather than
                                // logged.
                                Process.Start(new ProcessStartInfo
                                {
                                    FileName = Classes.Utility.userBaseDir,
                                    UseShellExecute = true
                                });
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Could not open data folder.\n" + ex.Message,
                                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            break;

                        case "btnOpenSettings":
                            try
                            {
                                // Opens the user guide page through the shell, which uses the
                                // default browser; a failure is shown in a message box.
                                Process.Start(new ProcessStartInfo("https://userguide.example/wiki/index.php/Main_Page")
                                {
                                    UseShellExecute = true
                                });
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Failed to open the user guide website:\n" + ex.Message,
                                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            break;

                        case "btnSet":
                            // The first click starts a listen; a click while listening cancels it
                            // through _cts and clears the input box.
                            if (!_isListening)
                            {
                                _isListening = true;
                                // A fresh token source for each listen, so a token cancelled by an
                                // earlier stop cannot end this listen at once.
                                _cts = new CancellationTokenSource();

                                txtControllerInput.Text = "LISTENING";
                                btnSet.BorderBrush = new SolidColorBrush(Colors.Orange);
                                btnSet.Foreground = new SolidColorBrush(Colors.Orange);

                                // A controller entry whose text starts with "Key" (any case)
                                // selects keyboard listening; anything else is treated as a game
                                // controller.
                                if (cbController.Text.StartsWith("Key", StringComparison.OrdinalIgnoreCase))
                                {
                                    await Classes.Controllers.ListenForKeyboardPress(
                                        textControllerGuid, txtControllerInput, cbAction, _cts.Token);
                                }
                                else
                                {
                                    await Classes.Controllers.ListenForControllerButtonPress(
                                        textControllerGuid, cbController, cbAction, txtControllerInput, _cts.Token);
                                }

                                _isListening = false;

                                // Green marks that the listen left text in the box; the button
                                // colours return to normal whichever way the listen ended.
                                if (txtControllerInput.Text.Length > 0)
                                    txtControllerInput.Foreground = new SolidColorBrush(Colors.PaleGreen);

                                btnSet.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
                                btnSet.Foreground = new SolidColorBrush(Colors.SkyBlue);
                            }
                            else
                            {
                                _isListening = false;
                                // Cancelling the token ends the awaited listen started by the
                                // earlier click, which then resets the button colours from its own
                                // branch.
                                _cts?.Cancel();

                                btnSet.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
                                btnSet.Foreground = new SolidColorBrush(Colors.SkyBlue);
                                txtControllerInput?.Clear();
                            }

                            break;

                        case "btnClear":
                            // The same "Key" prefix rule picks whether keyboard or joystick
                            // assignments are cleared for the selected action.
                            if (cbController.Text.StartsWith("Key", StringComparison.OrdinalIgnoreCase))
                            {
                                Classes.Controllers.ClearInputs(textControllerGuid, cbController, cbAction, "Key");
                            }
                            else
                            {
                                Classes.Controllers.ClearInputs(textControllerGuid, cbController, cbAction, "Joy");
                            }

                            txtControllerInput?.Clear();

                            break;

                        case "btnDeleteController":
                            // Removes the stored controller assignments file from the user data
                            // folder; the controller combos are not refreshed here.
                            Classes.Utility.DeleteFile(Path.Combine(Classes.Utility.userDataFolder, "controllers.dat"), "controllers.dat");
                            break;

                        case "btnLicData":
                            Classes.Activation.ShowDataFromFile();
                            break;

                        case "btnChkForUpdate":
                            // check online for new releases
                            if (Application.Current?.MainWindow is MainWindow main)
                            {
                                // Disabled during the online check so it cannot be started twice;
                                // nothing happens when the main window is not a MainWindow.
                                btnChkForUpdate.IsEnabled = false;
                                await main.CheckForUpdatesAsync(msg: true);
                                btnChkForUpdate.IsEnabled = true;
                            }

                            break;

                        case "btnActivate":
                            btnActivate.IsEnabled = false;
                            txtActivationStatus.Text = "Processing…";
                            txtActivationStatus.Foreground = new SolidColorBrush(Colors.Magenta);

                            // Serial and email are trimmed, so leading or trailing spaces do not
                            // reach ActivateAsync.
                            var serial = txtSerial.Text.Trim();
                            var email = txtEmail.Text.Trim();
                            bool ok;

                            try
                            {
                                // ArgumentException and InvalidOperationException each get their
                                // own message box and status text, then re-enable the button and
                                // return; any other exception goes to the outer log.
                                ok = await Classes.Activation.ActivateAsync(serial, email);
                            }
                            catch (ArgumentException ex)
                            {
                                MessageBox.Show(ex.Message, "Validation Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                                txtActivationStatus.Text = "VALIDATION ERROR";
                                btnActivate.IsEnabled = true;
                                return;
                            }
                            catch (InvalidOperationException ex)
                            {
                                MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                txtActivationStatus.Text = "CONFIG ERROR";
                                btnActivate.IsEnabled = true;
                                return;
                            }

                            // A false result covers every failure ActivateAsync reports; the
                            // message lists possible causes, but this code does not tell them
                            // apart.
                            if (ok)
                            {
                                MessageBox.Show("Activation succeeded!", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
                                txtActivationStatus.Text = "ACTIVATED";
                                txtActivationStatus.Foreground = new SolidColorBrush(Colors.PaleGreen);
                            }
                            else
                            {
                                MessageBox.Show("Activation failed (invalid serial, max uses reached, or DB error).", "Failure", MessageBoxButton.OK, MessageBoxImage.Error);
                                txtActivationStatus.Text = "ACTIVATION FAILED";
                            }

                            btnActivate.IsEnabled = true;
                            break;
                        
                        case "btnOpenSpeechTrainer":
                            {
                                // The trainer opens modeless with Show, centred on the window that
                                // holds this page or else on the main window; with neither, it
                                // opens at its default position.
                                var win = new SpeechSetupWindow();

                                var owner = Window.GetWindow(this) ?? Application.Current?.MainWindow;
                                if (owner != null)
                                {
                                    win.Owner = owner;
                                    win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                }

                                win.Show();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Also catches exceptions from the awaited steps in each case, which an async void
                // handler would otherwise pass to the dispatcher.
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "Button_Click: " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Selects the first item whose text contains needle, ignoring case; for example, "USB Mic"
        /// matches "2: USB Mic Array". A blank needle or an empty combo does nothing, and no match
        /// leaves the selection unchanged.
        /// </summary>
        private void SelectComboItemByContains(ComboBox combo, string needle)
        {
            if (string.IsNullOrWhiteSpace(needle) || combo.Items.Count == 0)
                return;

            // If items are ComboBoxItem with Content
            for (int i = 0; i < combo.Items.Count; i++)
            {
                var item = combo.Items[i];

                // Handle ComboBoxItem first
                var cbi = item as ComboBoxItem;
                // ComboBoxItems are compared by their Content text and other items by ToString, so
                // both the mic items and plain string lists work.
                string text = cbi != null ? (cbi.Content ?? "").ToString() : (item ?? "").ToString();

                if (text.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by most combos: the named cases do extra work, and every combo then gets its
        /// foreground recoloured from its selected text.
        /// </summary>
        private void ComboBox_SelectionItemChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is not ComboBox combo)
                return;

            // Only string items and ComboBoxItems yield text; any other item type, or no
            // selection, leaves selectedText empty.
            string selectedText = string.Empty;
            if (combo.SelectedItem is string s)
                selectedText = s;
            else if (combo.SelectedItem is ComboBoxItem item)
                selectedText = item.Content?.ToString() ?? string.Empty;

            switch (combo.Name)
            {
                case "cbController":
                    // GetDeviceGuid is handed the GUID text box and fills it for the chosen
                    // controller name.
                    Classes.Controllers.GetDeviceGuid(selectedText, textControllerGuid);
                    break;
                
                case "cbAction":
                    // An assignment is loaded only when the GUID box holds more than 12
                    // characters; a standard 36-character GUID text qualifies, while an empty box
                    // does not.
                    if (!string.IsNullOrEmpty(textControllerGuid?.Text) &&
                        textControllerGuid.Text.Length > 12)
                    {
                        try
                        {
                            var action = selectedText;
                            if (!string.IsNullOrEmpty(action))
                            {
                                Classes.Controllers.LoadControllerAssignment(textControllerGuid, txtControllerInput, action);
                            }
                        }
                        catch (Exception ex)
                        {
                            Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "LoadControllerAssignment: " + ex + Environment.NewLine;
                        }
                    }
                    break;

                case "cbRegion":
                    {
                        // Regions whose names start with SAPI show the three voice combos. Any
                        // other region hides them, and Hidden keeps their layout space; their
                        // labels then read SAPI NA.
                        bool isSapi = selectedText.StartsWith("SAPI", StringComparison.OrdinalIgnoreCase);

                        if (cbSapiCabinCrewOutput != null) cbSapiCabinCrewOutput.Visibility = isSapi ? Visibility.Visible : Visibility.Hidden;
                        if (cbSapiCoPilotsOutput != null) cbSapiCoPilotsOutput.Visibility = isSapi ? Visibility.Visible : Visibility.Hidden;
                        if (cbSapiPilotsOutput != null) cbSapiPilotsOutput.Visibility = isSapi ? Visibility.Visible : Visibility.Hidden;

                        if (lblSapiPilotsOutput != null) lblSapiPilotsOutput.Content = isSapi ? "SAPI Pilot:" : "SAPI NA";
                        if (lblSapiCoPilotOutput != null) lblSapiCoPilotOutput.Content = isSapi ? "SAPI CoPilot:" : "SAPI NA";
                        if (lblSapiCabinCrewOutput != null) lblSapiCabinCrewOutput.Content = isSapi ? "SAPI Cabin:" : "SAPI NA";
                        break;
                    }


                case "cbSpeechEng":
                    {
                        // Only an exact Microsoft choice (any case) locks the mic list; every
                        // other choice unlocks it and keeps the current selection.
                        bool isMicrosoft = string.Equals(selectedText, "Microsoft", StringComparison.OrdinalIgnoreCase);

                        if (isMicrosoft)
                        {
                            // The missing-recognizer warning does not stop the lock or the
                            // default-mic selection that follow.
                            bool engOk = Classes.Microsoft_Speech.HasEnglishRecognizer();
                            if (!engOk)
                            {
                                Classes.Utility.WarnMessage(
                                    "No English speech recognizer is installed. " + Environment.NewLine +
                                    "Install an English speech pack in Windows: Settings > Time & Language > Speech.",
                                    "FSFO Warning");
                            }

                            // Lock mic list & label
                            if (cbMicInput != null) cbMicInput.IsEnabled = false;
                            if (lblMicInput != null)
                            {
                                lblMicInput.Foreground = System.Windows.Media.Brushes.Orange;
                                lblMicInput.Content = "Mic Locked:";
                            }

                            // Best effort: show Windows default device in the combo
                            try
                            {
                                // Tries to select the default device by substring match in the
                                // existing list; the list is not replaced here, so no match keeps
                                // the previous selection.
                                var name = Classes.Microsoft_Speech.GetDefaultMicName();
                                if (!string.IsNullOrWhiteSpace(name))
                                    SelectComboItemByContains(cbMicInput, name);
                            }
                            catch (Exception ex)
                            {
                                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "Default mic selection failed: " + ex + Environment.NewLine;
                            }
                        }

                        else
                        {
                            // Unlock mic list & label
                            if (cbMicInput != null) cbMicInput.IsEnabled = true;
                            if (lblMicInput != null)
                            {
                                lblMicInput.Foreground = System.Windows.Media.Brushes.White;
                                lblMicInput.Content = "Mic Input:";
                            }

                            // A list still holding the Microsoft placeholder is rebuilt from the
                            // devices; an existing device list is kept and no Windows default is
                            // forced.
                            if (cbMicInput != null && cbMicInput.Items.OfType<string>().Any())
                                GetMicInputs();
                        }

                        break;
                    }


            }


            // Set combo box highlights...
            if (string.Equals(selectedText, "NONE", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(selectedText, "NO", StringComparison.OrdinalIgnoreCase))
            {
                // Exactly NONE or NO (any case) shows orange; everything else, including an empty
                // selection, shows pale green.
                combo.Foreground = System.Windows.Media.Brushes.Orange;
            }
            else
            {
                combo.Foreground = System.Windows.Media.Brushes.PaleGreen;
            }
        }

        /// <summary>
        /// Only string items are handled. The choice is written to acftTable before
        /// GetActivationStatus is called, and the returned text becomes the status; exactly
        /// ACTIVATED shows green, anything else orange.
        /// </summary>
        private void cbAircraft_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox)?.SelectedItem is string selectedText)
            {
                Classes.Activation.acftTable = selectedText;

                // Show the activation as needed...
                txtActivationStatus.Text = Classes.Activation.GetActivationStatus();
                if (txtActivationStatus.Text != "ACTIVATED")
                {
                    txtActivationStatus.Foreground = new SolidColorBrush(Colors.Orange);
                }
                else
                {
                    txtActivationStatus.Foreground = new SolidColorBrush(Colors.PaleGreen);
                }
            }
        }

        /// <summary>
        /// Both Checked and Unchecked are wired here, so ResetCheckBox runs on every toggle.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkBox)
            {
                Classes.Utility.ResetCheckBox(checkBox);
            }
        }

        private void TextBoxDataCheck_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                // These two boxes are capped at 4000. Typing 4500, for example, rewrites the text
                // to 4000, which raises TextChanged again and reruns this handler on the new text.
                if (textBox.Name == "txtAppr" || textBox.Name == "txtMinFlapExt")
                {
                    if (Classes.Utility.CheckStringForInt(textBox.Text) > 4000)
                    {
                        textBox.Text = "4000";
                    };
                }

                // ResetTextBoxInt receives the possibly capped text for every box wired to this
                // handler.
                Classes.Utility.ResetTextBoxInt(textBox, textBox.Text);
            }
        }

        /// <summary>
        /// Colours identifier-style boxes: non-empty text is green and empty text orange.
        /// </summary>
        private void TextBoxColorCheck_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                if (textBox.Text.Length > 0) { textBox.Foreground = new SolidColorBrush(Colors.PaleGreen); }
                else { textBox.Foreground = new SolidColorBrush(Colors.Orange); }
                // Checked last, so text starting with LIST (case-sensitive) turns orange even
                // though it is not empty; this covers the LISTENING text that btnSet writes.
                if (textBox.Text.StartsWith("LIST")) { textBox.Foreground = new SolidColorBrush(Colors.Orange); }
            }
        }

        /// <summary>
        /// Called once after load with the stored engine. For Microsoft, the mic list is replaced
        /// by one entry naming the Windows default device, or a placeholder when none is found, and
        /// is locked. For any other engine, the list is unlocked and rebuilt from the wave-in
        /// devices by GetMicInputs.
        /// </summary>
        private void CheckForDefaultMic(string speechEngine)
        {
            try
            {
                if (string.Equals(speechEngine ?? string.Empty, "Microsoft", StringComparison.OrdinalIgnoreCase))
                {
                    string defaultMic = Classes.Microsoft_Speech.GetDefaultMicName();

                    if (cbMicInput != null)
                    {
                        cbMicInput.Items.Clear();
                        // This entry is a plain string, not a ComboBoxItem, so it carries no
                        // device-id Tag.
                        cbMicInput.Items.Add(!string.IsNullOrWhiteSpace(defaultMic)
                            ? defaultMic
                            : "No default input device");
                        // Selecting index 0 raises the shared selection handler, which colours the
                        // combo by that text.
                        cbMicInput.SelectedIndex = 0;
                        cbMicInput.IsEnabled = false;
                    }

                    if (lblMicInput != null)
                    {
                        lblMicInput.Foreground = System.Windows.Media.Brushes.Orange;
                        lblMicInput.Content = "Mic Locked:";
                    }
                }
                else
                {
                    if (cbMicInput != null)
                    {
                        cbMicInput.IsEnabled = true;  
                        GetMicInputs();
                        // The rebuilt list shows the stored mic again (the box is bound to Input_Mic).
                        SelectComboItemByContains(cbMicInput, Classes.UsersConfigs.CurrentUserSettings.Input_Mic);
                    }

                    if (lblMicInput != null)
                    {
                        lblMicInput.Foreground = System.Windows.Media.Brushes.White;
                        lblMicInput.Content = "Mic Input:";
                    }
                }
            }
            catch (Exception ex)
            {
                Classes.Logs.CurrentFsfoLog.ENVIRONMENT += "CheckForDefaultMic: " + ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Initialises every phase row when the group box loads, so the trigger and value combos
        /// have their lists before any event is changed.
        /// </summary>
        private void FlowOptions_GroupBoxLoaded(object sender, RoutedEventArgs e)
        {
            var gb = sender as GroupBox;
            var root = gb?.Content as Grid;
            if (root == null) return;

            // for each phase row grid (column 1, rows 1..12)
            foreach (var rowGrid in root.Children.OfType<Grid>())
            {
                // Only nested grids in column 1, rows 1 to 12, are phase rows; row 0 of column 1
                // holds the policy combo rather than a grid.
                if (Grid.GetColumn(rowGrid) != 1) continue;

                int row = Grid.GetRow(rowGrid);
                if (row < 1 || row > 12) continue;

                // event combo is (0,0) inside rowGrid
                UpdateRowFromEventGrid(rowGrid);
            }
        }

        /// <summary>
        /// The event combo's direct parent must be its row grid; if the combo is wrapped in another
        /// panel, this handler does nothing.
        /// </summary>
        private void FlowEvent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is not ComboBox eventCombo) return;
            var rowGrid = eventCombo.Parent as Grid;
            if (rowGrid == null) return;
            UpdateRowFromEventGrid(rowGrid);
        }

        /// <summary>
        /// Returns the first ComboBox among the grid's direct children at the given cell, or null;
        /// nested children are not searched.
        /// </summary>
        private static ComboBox FindCombo(Grid g, int row, int col)
        {
            foreach (var child in g.Children)
            {
                if (child is ComboBox cb &&
                    Grid.GetRow(cb) == row &&
                    Grid.GetColumn(cb) == col)
                    return cb;
            }
            return null;
        }

        /// <summary>
        /// Normalises the selection to trimmed upper case. Event combos hold plain strings, so
        /// SelectedValue is the text itself. Trigger and value combos hold ComboBoxItems with
        /// SelectedValuePath Content, so their SelectedValue is the text too, and the fallback
        /// reads Content directly. No selection gives an empty string.
        /// </summary>
        private static string GetSelectedContentString(ComboBox cb)
        {
            if (cb.SelectedValue is string sv && !string.IsNullOrWhiteSpace(sv))
                return sv.Trim().ToUpperInvariant();

            // fallback for ComboBoxItems
            string s = (cb.SelectedItem as ComboBoxItem)?.Content as string;

            return (s ?? string.Empty).Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Replaces the items with new ComboBoxItems; clearing drops the current selection, so
        /// callers must read it beforehand.
        /// </summary>
        private static void SetItems(ComboBox cb, IEnumerable<string> items)
        {
            cb.Items.Clear();
            foreach (var it in items)
                cb.Items.Add(new ComboBoxItem { Content = it });
        }

        /// <summary>
        /// Rebuilds one phase row from its event; a row missing any of the three combos is left
        /// alone.
        /// </summary>
        private void UpdateRowFromEventGrid(Grid rowGrid)
        {
            // row layout: 
            // (0,0)=Event, (0,1)=Trigger, (1,0)=Value
            var evtCb = FindCombo(rowGrid, 0, 0);
            var trgCb = FindCombo(rowGrid, 0, 1);
            var valCb = FindCombo(rowGrid, 1, 0);
            if (evtCb == null || trgCb == null || valCb == null) return;

            // evt as string from the ComboBox
            string evt = GetSelectedContentString(evtCb);
            // OFF is mapped to NONE, which disables the row.
            if (evt == "OFF") evt = "NONE";

            // keep previous selections
            string prevTrg = GetSelectedContentString(trgCb);
            string prevVal = GetSelectedContentString(valCb);

            BuildLists(
                evt: evt,
                triggers: out var trgList,
                values: out var valList,
                triggerEnabled: out bool trgEnabled,
                valueEnabled: out bool valEnabled
            );

            // update Trigger combo
            SetItems(trgCb, trgList);
            trgCb.IsEnabled = trgEnabled;

            // update Value combo
            SetItems(valCb, valList);
            valCb.IsEnabled = valEnabled;

            // restore/derive selection
            if (!trgEnabled)
            {
                // A disabled combo still selects NA, the only item BuildLists gives it.
                trgCb.SelectedValue = "NA";
            }
            else
            {
                // A previous trigger that is not in the new list falls back to the first entry;
                // switching from SYSTEM with FLAPS to LIGHTS, for example, gives LANDING.
                if (!trgList.Contains(prevTrg))
                    prevTrg = trgList[0];
                trgCb.SelectedValue = prevTrg;
            }

            if (!valEnabled)
            {
                valCb.SelectedValue = "NA";
            }
            else
            {
                // Example: changing from TIME with value 45 to AGL, 45 is not among 1000 to 20000,
                // so GetDefaultValue picks 3000; changing from TIME 10 to IAS keeps 10, because it
                // exists in 0 to 30.
                if (!valList.Contains(prevVal))
                    prevVal = GetDefaultValue(evt, valList);
                valCb.SelectedValue = prevVal;
            }
        }

        /// <summary>
        /// Maps an event name to its trigger and value lists and whether each combo is enabled.
        /// Both lists are always non-empty, which the callers rely on when they take the first
        /// entry.
        /// </summary>
        private static void BuildLists(
            string evt,
            out List<string> triggers,
            out List<string> values,
            out bool triggerEnabled,
            out bool valueEnabled)
        {
            triggers = new List<string>();
            values = new List<string>();
            triggerEnabled = true;
            valueEnabled = true;

            switch (evt)
            {
                case "NONE":
                    triggers.Add("NA");
                    values.Add("NA");
                    triggerEnabled = false;
                    valueEnabled = false;
                    break;

                // TIME gives 61 values, 0 to 60, with the trigger disabled.
                case "TIME":
                    triggers.Add("NA");
                    triggerEnabled = false;
                    // 0..60 mins
                    for (int m = 0; m <= 60; m++)
                        values.Add(m.ToString(CultureInfo.InvariantCulture));
                    break;

                // IAS gives 31 values, 0 to 30.
                case "IAS":
                    triggers.Add("NA");
                    triggerEnabled = false;
                    // 0..30 (no units)
                    for (int k = 0; k <= 30; k++)
                        values.Add(k.ToString(CultureInfo.InvariantCulture));
                    break;

                // AGL and MSL share 20 values: 1000, 2000, up to 20000.
                case "AGL":
                case "MSL":
                    triggers.Add("NA");
                    triggerEnabled = false;
                    // 1000..20000 step 1000
                    for (int ft = 1000; ft <= 20000; ft += 1000)
                        values.Add(ft.ToString(CultureInfo.InvariantCulture));
                    break;

                // TOD gives 30 values starting at 1, unlike TIME and IAS, which start at 0.
                case "TOD":
                    triggers.Add("NA");
                    triggerEnabled = false;
                    // 1..30 (no units)
                    for (int k = 1; k <= 30; k++)
                        values.Add(k.ToString(CultureInfo.InvariantCulture));
                    break;

                // The three boolean-style events enable both combos, each with its own trigger
                // list and TRUE/FALSE values.
                case "SYSTEM":
                    triggers.AddRange(new[] { "BRAKE", "DOORS", "FLAPS" });
                    values.AddRange(new[] { "TRUE", "FALSE" });
                    break;

                case "LIGHTS":
                    triggers.AddRange(new[] { "LANDING", "BEACON", "TAXI", "NAV" });
                    values.AddRange(new[] { "TRUE", "FALSE" });
                    break;

                case "EVENT":
                    triggers.AddRange(new[] { "RUNWAY", "PUSHBACK" });
                    values.AddRange(new[] { "TRUE", "FALSE" });
                    break;

                // Any unknown text, including an empty selection, disables the row the same way
                // NONE does.
                default:
                    // fallback
                    triggers.Add("NA");
                    values.Add("NA");
                    triggerEnabled = false;
                    valueEnabled = false;
                    break;
            }
        }
        /// <summary>
        /// Picks the preferred default for each event; it is used only when the previous value is
        /// missing from the new list. Each Contains check falls back to the first entry if the
        /// preferred value is absent. MSL, for example, gives 10000 and AGL gives 3000.
        /// </summary>
        private static string GetDefaultValue(string evt, List<string> values)
        {
            switch (evt)
            {
                case "TIME": return values.Contains("10") ? "10" : values[0];
                case "IAS": return values.Contains("10") ? "10" : values[0];
                case "AGL": return values.Contains("3000") ? "3000" : values[0];
                case "MSL": return values.Contains("10000") ? "10000" : values[0];
                case "TOD": return values.Contains("20") ? "20" : values[0];
                case "SYSTEM":
                case "LIGHTS":
                // The boolean-style events default to TRUE.
                case "EVENT": return "TRUE";
                default: return values[0];
            }
        }
    }
}
