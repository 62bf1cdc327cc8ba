/*
 * Code-behind for a four-page setup wizard that switches visible panels, launches Windows settings
 * pages and runs a System.Speech recognizer on the default microphone. When the window loads, the
 * engine is created and begins continuous recognition with a small idle grammar. Its level, state
 * and recognition events are passed to the UI thread through SafeUI. Starting practice swaps in
 * one grammar per practice phrase, and each result carrying a matching "phrase" semantic key
 * increments that item's count. When every item reaches its target, the engine swaps back to idle.
 * Every swap stops recognition, replaces the grammars and then restarts listening, and the engine
 * is disposed when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Speech.Recognition;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FSFO_V6.Classes;

namespace FSFO_V6
{
    public partial class SpeechSetupWindow : Window
    {
        /// <summary>
        /// LED fills for the microphone indicator: active while practising, idle while the engine
        /// is starting or on the idle grammar, and stopped after practice ends.
        /// </summary>
        private Brush LedActive = (Brush)new BrushConverter().ConvertFromString("#22C55E");
        private Brush LedIdle = (Brush)new BrushConverter().ConvertFromString("#F59E0B");
        private Brush LedStopped = (Brush)new BrushConverter().ConvertFromString("#EF4444");

        /// <summary>
        /// Stays null until the Loaded handler creates it, so handlers that touch the engine check
        /// for null first.
        /// </summary>
        private System.Speech.Recognition.SpeechRecognitionEngine _eng;
        /// <summary>
        /// True while InitializeComponent applies the XAML slider value and while the constructor
        /// applies the saved one, so the ValueChanged handler ignores those programmatic changes;
        /// it is cleared only once slider, label and threshold agree.
        /// </summary>
        private bool _suppressConfEvent = true;          // guard around initial load
        private float _confidenceThreshold = 0.6f;       // current runtime/UI threshold
        /// <summary>
        /// Last requested grammar mode; SwapGrammarAsync sets it before stopping the engine and
        /// reads it to decide which grammars to load.
        /// </summary>
        private GrammarMode _mode;
        /// <summary>
        /// Bound to icPhrases; counts change only on the UI thread, inside the recognition handler.
        /// </summary>
        private ObservableCollection<PracticeItem> _practiceItems;

        #region LED
        private void SetMicLed(Brush fill, string tooltip)
        {
            if (MicLed == null) return;
            MicLed.Fill = fill;
            MicLed.ToolTip = tooltip;
        }
        #endregion
        /// <summary>
        /// The Title binding formats this as "Speech Setup{0}", so step 3 reads "Speech Setup –
        /// Step 3"; it raises no change notification, which is why ShowStep resets the DataContext.
        /// </summary>
        public string StepTitle => $" – Step {_step}";

        private static double ParseConfidence(string s, double fallback)
        {
            if (string.IsNullOrWhiteSpace(s)) return fallback;
            s = s.Trim();
            if (s.StartsWith(".")) s = "0" + s;     // handle ".60"
            s = s.Replace(',', '.');                 // handle "0,60"
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v)
                ? Math.Max(0.40, Math.Min(0.90, v))
                : fallback;
        }

        #region FLOW CONTROL
        private int _step = 1;
        /// <summary>
        /// Each phrase becomes both a PracticeItem and a grammar whose semantic value is this exact
        /// text, so recognitions are matched back to items by these strings.
        /// </summary>
        private readonly List<string> _practice = new List<string> { 
            "set heading two five zero", 
            "set altitude flight level three three zero",
            "flaps five",
            "gear down",
            "lnav on",
            "after start checklist" };

        /// <summary>
        /// Builds the practice items and loads the saved accuracy; the engine itself is created
        /// later in the Loaded handler, once the window's controls are live.
        /// </summary>
        public SpeechSetupWindow()
        {
            InitializeComponent();
            _practiceItems = new ObservableCollection<PracticeItem>(
                _practice.Select(p => new PracticeItem {
                    Phrase = p,
                    Target = 3})); // using 3 repeats as default for every phrase

            icPhrases.ItemsSource = _practiceItems;
            double confValue;
            // Missing settings or a missing value fall back to "0.60", and unparseable text falls
            // back to 0.6; the clamp then maps "0.95" to 0.9 and "0.3" to 0.4.
            if (!double.TryParse(UsersConfigs.CurrentUserSettings?.Input_VoiceAccuracy
                    ?? "0.60",
                    System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture,
                    out confValue))
                confValue = 0.6;

            // Clamp to slider range
            confValue = Math.Max(slConf.Minimum, Math.Min(slConf.Maximum, confValue));

            slConf.Value = confValue;
            lblConf.Text = confValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            _confidenceThreshold = (float)confValue;
            _suppressConfEvent = false;

            // Events 
            Loaded += SpeechSetupWindow_Loaded;
            // The Closed handler cancels recognition and disposes the engine.
            Closed += SpeechSetupWindow_Closed;
            ShowStep(1);
        }

        /// <summary>
        /// Shows exactly one panel, disables Back on the first page and replaces Next with Close on
        /// the last.
        /// </summary>
        private void ShowStep(int n)
        {
            _step = n;
            Step1.Visibility = n == 1 ? Visibility.Visible : Visibility.Collapsed;
            Step2.Visibility = n == 2 ? Visibility.Visible : Visibility.Collapsed;
            Step3.Visibility = n == 3 ? Visibility.Visible : Visibility.Collapsed;
            Step4.Visibility = n == 4 ? Visibility.Visible : Visibility.Collapsed;

            btnBack.IsEnabled = n > 1;
            btnNext.Visibility = n < 4 ? Visibility.Visible : Visibility.Collapsed;
            btnClose.Visibility = n == 4 ? Visibility.Visible : Visibility.Collapsed;
            // Force Title rebind
            this.DataContext = null;
            // Setting the DataContext to null and back makes the Title binding read StepTitle
            // again.
            this.DataContext = this;
        }

        /// <summary>
        /// Both buttons clamp to the 1–4 range, so ShowStep never receives a page number without a
        /// panel.
        /// </summary>
        private void btnBack_Click(object s, RoutedEventArgs e) => ShowStep(Math.Max(1, _step - 1));
        private void btnNext_Click(object s, RoutedEventArgs e) => ShowStep(Math.Min(4, _step + 1));
        private void btnClose_Click(object s, RoutedEventArgs e) => Close();
        #endregion

        #region Sttep 3 Training
        /// <summary>
        /// Each settings button goes through TryStart, so a launch failure has no visible effect.
        /// </summary>
        private void OpenSoundInput_Click(object s, System.Windows.RoutedEventArgs e) => TryStart("control.exe", "mmsys.cpl,,1");
        private void OpenMicPrivacy_Click(object s, System.Windows.RoutedEventArgs e) => TryStart("ms-settings:privacy-microphone");
        private void OpenSpeechSettings_Click(object s, System.Windows.RoutedEventArgs e) => TryStart("ms-settings:speech");
        private void OpenTimeAndLanguage_Click(object s, System.Windows.RoutedEventArgs e) => TryStart("ms-settings:regionlanguage");
        private void OpenTrainingUI_Click(object s, System.Windows.RoutedEventArgs e)
        {
            if (TryStart("control.exe", "/name Microsoft.SpeechRecognition")) return;
            if (TryStart("ms-settings:speech")) return;
            MessageBox.Show(
                "Could not open the Speech Recognition training UI.\n\n" +
                "Manual path: Control Panel → Ease of Access → Speech Recognition → “Train your computer to better understand you.”",
                "Speech Training",
                MessageBoxButton.OK, MessageBoxImage.Information);
        }
        #endregion

        #region Step 4 Speech Recognition
        /// <summary>
        /// Refuses to run while the main voice mode is active, then swaps the engine to the
        /// practice grammars while both buttons are disabled, so two swaps cannot overlap.
        /// </summary>
        private async void StartPractice_Click(object sender, RoutedEventArgs e)
        {
            if (FlightData.Flags.isVoiceActive)
            {
                Utility.InfoMessage("Speech training cannot be used while the speech mode is active.", "FSFO Info");
                return;
            }

            // Resetting Count also raises Complete, so the ticks are hidden again before a new
            // round.
            foreach (var i in _practiceItems) i.Count = 0;                 // reset only our counts

            if (_eng == null) { AppendLog("Engine not initialized."); return; }

            btnStartPractice.IsEnabled = false;
            btnStopPractice.IsEnabled = false;

            SetMicLed(LedIdle, "Starting…");

            await SwapGrammarAsync(GrammarMode.Practice);

            SetMicLed(LedActive, "Mic: Active");
            btnStopPractice.IsEnabled = true;
            btnStartPractice.IsEnabled = true;
            AppendLog("Practice started. Speak the phrases shown above.");
        }

        /// <summary>
        /// Returns the engine to the idle grammar rather than halting it, so recognition keeps
        /// running on the idle phrases while the LED shows stopped.
        /// </summary>
        private async void StopPractice_Click(object sender, RoutedEventArgs e)
        {
            if (_eng == null) return;
            btnStartPractice.IsEnabled = false;
            btnStopPractice.IsEnabled = false;

            await SwapGrammarAsync(GrammarMode.Idle);

            SetMicLed(LedStopped, "Mic: Stopped");
            btnStartPractice.IsEnabled = true;
            btnStopPractice.IsEnabled = true;

            AppendLog("Practice stopped (back to idle).");
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Errors are logged, not thrown, so the click handlers always re-enable their buttons
        /// afterwards.
        /// </summary>
        private async Task SwapGrammarAsync(GrammarMode mode)
        {
            try
            {
                _mode = mode;

                // Make the handoff atomic: stop → unload → load → start next loop
                await StopListeningAsync(1500);

                // Unloading happens only after the stop has completed or timed out, so grammars
                // are replaced while the engine is not recognising.
                _eng.UnloadAllGrammars();
                if (_mode == GrammarMode.Practice)
                    LoadPracticeGrammarCore(_practiceItems.Select(p => p.Phrase));
                else
                    LoadIdleGrammarCore();

                AppendLog($"Grammars loaded: {_eng.Grammars.Count}  Mode: {_mode}");
                // Restarts continuous listening; if the engine is still running after the stop
                // timeout, this throws and the catch below logs it.
                _eng.RecognizeAsync(RecognizeMode.Multiple);
            }
            catch (Exception ex)
            {
                AppendLog("Swap error: " + ex.Message);
            }
        }

        /// <summary>
        /// The returned task completes when RecognizeCompleted fires or after timeoutMs, whichever
        /// comes first, and never faults.
        /// </summary>
        private System.Threading.Tasks.Task StopListeningAsync(int timeoutMs = 1500)
        {
            var tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            System.EventHandler<System.Speech.Recognition.RecognizeCompletedEventArgs> completed = null;
            // The handler removes itself, so repeated swaps do not pile up subscriptions.
            completed = (s, e) => {
                _eng.RecognizeCompleted -= completed;
                tcs.TrySetResult(true);
            };
            _eng.RecognizeCompleted += completed;
            // Stop lets the current phrase finish and Cancel ends at once; either can throw
            // depending on engine state, and both exceptions are ignored.
            try { _eng.RecognizeAsyncStop(); } catch { /* ignore */ }
            try { _eng.RecognizeAsyncCancel(); } catch { /* ignore */ }
            return System.Threading.Tasks.Task.WhenAny(tcs.Task,
                                           System.Threading.Tasks.Task.Delay(timeoutMs));
        }

        /// <summary>
        /// Any failure during setup is logged in the on-screen log; if creating the engine throws,
        /// _eng stays null and Start practice reports that.
        /// </summary>
        private void SpeechSetupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _eng = CreateEnginePrefer("en-US");
                // The end-silence timeout of 0.5 s matches the default of the end-of-speech
                // silence slider.
                _eng.BabbleTimeout = TimeSpan.FromSeconds(2);
                _eng.InitialSilenceTimeout = TimeSpan.FromSeconds(3);
                _eng.EndSilenceTimeout = TimeSpan.FromSeconds(0.50);
                _eng.EndSilenceTimeoutAmbiguous = TimeSpan.FromSeconds(0.25);

                _eng.SetInputToDefaultAudioDevice();
                // Any exception from this recognizer setting is ignored, so startup continues.
                try { _eng.UpdateRecognizerSetting("CFGConfidenceRejectionThreshold", 30); } catch { }

                // Engine events are raised off the UI thread, so every handler goes through SafeUI
                // before it touches controls.
                _eng.AudioLevelUpdated += (s, a) => SafeUI(() => pbLevel.Value = a.AudioLevel);
                _eng.AudioStateChanged += (s, a) => SafeUI(() => AppendLogUnsafe($"[AudioState] {a.AudioState}"));

                _eng.SpeechDetected += (s, a) => SafeUI(() => AppendLogUnsafe("[Detected] Speech"));
                _eng.SpeechHypothesized += (s, a) => SafeUI(() => AppendLogUnsafe($"[Hypo] \"{a.Result?.Text}\""));
                _eng.SpeechRecognitionRejected += (s, a) => SafeUI(() => AppendLogUnsafe($"[--] Rejected"));

                // Only results from practice grammars carry the "phrase" key, so idle-grammar
                // results are logged but never counted; for example, "uh gear down please" yields
                // key "gear down" and raises that item from 1/3 to 2/3.
                _eng.SpeechRecognized += (s, r) => SafeUI(() =>
                {
                    var res = r.Result; if (res == null) return;
                    AppendLogUnsafe($"[{res.Confidence:P0}] \"{res.Text}\"");
                    
                    string key = null;
                    if (res.Semantics != null && res.Semantics.ContainsKey("phrase"))
                        key = res.Semantics["phrase"].Value as string;
                    if (!string.IsNullOrEmpty(key))
                    {
                        var it = _practiceItems.FirstOrDefault(i =>
                            string.Equals(i.Phrase, key, StringComparison.OrdinalIgnoreCase));
                        if (it != null)
                        {
                            it.Count++;
                            AppendLogUnsafe($"✔ {key} ({it.Count}/{it.Target})");
                            // Once every item's Count has reached its Target, the engine is
                            // switched back to the idle grammar.
                            if (_practiceItems.All(i => i.Complete))
                            {
                                SwapGrammarAsync(GrammarMode.Idle);
                                AppendLogUnsafe("All phrases complete. Returning to idle.");
                            }
                        }
                    }  
                });

                // Listening on the idle grammar from the start lets the level bar and audio state
                // work on step 1, before any practice.
                SetMicLed(LedIdle, "Mic: Idle");
                LoadIdleGrammarCore();
                _eng.RecognizeAsync(RecognizeMode.Multiple);

                AppendLog("Engine started (idle grammar).");
                LogRecognizerInfo();
            }
            catch (Exception ex)
            {
                AppendLog("Engine start error: " + ex.Message);
            }

            void LogRecognizerInfo()
            {
                var ri = _eng.RecognizerInfo;
                AppendLog($"Recognizer: {ri.Name}  Culture: {ri.Culture}  Id: {ri.Id}");
            }
        }

        /// <summary>
        /// Exceptions are swallowed, so closing the window always completes.
        /// </summary>
        private void SpeechSetupWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (_eng != null)
                {
                    _eng.RecognizeAsyncCancel();
                    _eng.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Picks the first installed recognizer whose culture name equals preferCulture, ignoring
        /// case, otherwise the first installed one; for example, with only en-GB installed, an
        /// en-GB engine is used.
        /// </summary>
        private static SpeechRecognitionEngine CreateEnginePrefer(string preferCulture)
        {
            SpeechRecognitionEngine engine = null;

            var installed = SpeechRecognitionEngine.InstalledRecognizers();
            var byCulture = installed.FirstOrDefault(r =>
                string.Equals(r.Culture.Name, preferCulture, StringComparison.OrdinalIgnoreCase));

            if (byCulture != null)
                engine = new SpeechRecognitionEngine(byCulture);

            if (engine == null)
            {
                var any = installed.FirstOrDefault();
                if (any == null)
                {
                    // Caught by the Loaded handler and written to the log.
                    throw new InvalidOperationException("No speech recognizers are installed.");
                }
                engine = new SpeechRecognitionEngine(any);
            }

            return engine;
        }
        /// <summary>
        /// Runs the action directly on the UI thread; from other threads it is queued with
        /// BeginInvoke and not waited for.
        /// </summary>
        private void SafeUI(Action action)
        {
            if (!Dispatcher.CheckAccess()) Dispatcher.BeginInvoke(action);
            else action();
        }

        /// <summary>
        /// Callable from any thread; AppendLogUnsafe must run on the UI thread because it writes
        /// txtLog.
        /// </summary>
        private void AppendLog(string line) => SafeUI(() => AppendLogUnsafe(line));
        private void AppendLogUnsafe(string line)
        {
            // Backend Speech Log
            Logs.CurrentFsfoLog.SPEECH += line + Environment.NewLine;
            // UI Window Log for user to see
            txtLog.Text += line + Environment.NewLine;
        }

        /// <summary>
        /// The grammar culture is copied from the recognizer, because System.Speech rejects
        /// grammars whose culture differs from the recognizer's.
        /// </summary>
        private void LoadIdleGrammarCore()
        {
            // Keep it tiny: only a couple of singleton phrases that cannot match the practice wildcard
            var gb = new System.Speech.Recognition.GrammarBuilder
            {
                Culture = _eng.RecognizerInfo.Culture
            };

            // These choices carry no "phrase" semantic key, so recognising them never advances a
            // practice count.
            gb.Append(new System.Speech.Recognition.Choices("check", "mic check", "testing"));

            var g = new System.Speech.Recognition.Grammar(gb)
            {
                Name = "Idle",
                Priority = 1
            };

            _eng.LoadGrammar(g);
        }

        /// <summary>
        /// Loads one grammar per phrase; a null sequence counts as empty, and null or blank entries
        /// are skipped.
        /// </summary>
        private void LoadPracticeGrammarCore(System.Collections.Generic.IEnumerable<string> phrases)
        {
            foreach (var raw in phrases ?? System.Linq.Enumerable.Empty<string>())
            {
                var p = (raw ?? "").Trim();
                if (p.Length == 0) continue;

                var gb = new System.Speech.Recognition.GrammarBuilder
                {
                    Culture = _eng.RecognizerInfo.Culture
                };

                // The wildcards before and after the phrase let surrounding words still match, so
                // the user need not say the phrase alone.
                gb.AppendWildcard(); // add this first wildcard

                // Lock to this exact phrase
                var exact = new System.Speech.Recognition.Choices(
                    new System.Speech.Recognition.SemanticResultValue(p, p));

                // The recognition handler reads this key name and value; renaming the key stops
                // all counting.
                gb.Append(new System.Speech.Recognition.SemanticResultKey("phrase", exact));

                gb.AppendWildcard(); // add this trailing wildcard

                // Names follow the phrase, for example "Cmd:flaps five".
                var g = new System.Speech.Recognition.Grammar(gb)
                {
                    Name = "Cmd:" + p,
                    Priority = 2,   // main mode
                    Weight = 1.0f
                };

                _eng.LoadGrammar(g);
            }
        }

        /// <summary>
        /// Rounds to two decimals and writes the value to the user settings on every move; for
        /// example, 0.6500001 is stored as "0.65".
        /// </summary>
        private void slConf_ValueChanged(object s, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_suppressConfEvent) return;

            _confidenceThreshold = (float)Math.Round(e.NewValue, 2);
            lblConf.Text = _confidenceThreshold.ToString("0.00", CultureInfo.InvariantCulture);
            UsersConfigs.CurrentUserSettings.Input_VoiceAccuracy =
                _confidenceThreshold.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void slEndSil_ValueChanged(object s, RoutedPropertyChangedEventArgs<double> e)
        {
            // Also returns during InitializeComponent, when the XAML value fires this before the
            // engine exists.
            if (_eng == null) return;
            // Clamps to the slider's range and applies the new end-silence timeout to the running
            // engine at once.
            var secs = Math.Max(0.2, Math.Min(1.5, e.NewValue));
            lblEndSil.Text = secs.ToString("0.0");
            _eng.EndSilenceTimeout = TimeSpan.FromSeconds(secs);
        }

        /// <summary>
        /// Shell execute lets both executable names and ms-settings: URIs open; any launch error
        /// returns false instead of throwing.
        /// </summary>
        private static bool TryStart(string fileName, string args = null)
        {
            try
            {
                var psi = new ProcessStartInfo { FileName = fileName, UseShellExecute = true };
                if (!string.IsNullOrEmpty(args)) psi.Arguments = args;
                Process.Start(psi);
                return true;
            }
            catch { return false; }
        }

        private enum GrammarMode { Idle, Practice }

        /// <summary>
        /// Count's setter also raises Complete, so the tick's DataTrigger updates. Complete is
        /// derived: with Target 3, a Count of 3 or more is complete.
        /// </summary>
        public sealed class PracticeItem : INotifyPropertyChanged
        {
            public string Phrase { get; set; }
            public int Target { get; set; } = 3;
            private int _count;
            public int Count
            {
                get => _count;
                set { _count = value; OnPropertyChanged(nameof(Count)); OnPropertyChanged(nameof(Complete)); }
            }
            public bool Complete => Count >= Target;
            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string n) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(n));
        }
        #endregion
    }
}
