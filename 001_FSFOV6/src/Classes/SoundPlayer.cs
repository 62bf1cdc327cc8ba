/*
 * Turns crew messages into audio on the pilot and cabin output devices. It either synthesizes text
 * with one shared SAPI synthesizer or plays recorded WAV files from a region folder through an
 * NAudio chain of gain, hard clipping, static, a 2 kHz high-pass filter and a volume fader.
 * PlaySoundHelper is the usual entry point: it picks SAPI or recorded playback from the region
 * setting and routes by crew member, and the readback methods feed it one character file at a
 * time. Static busy flags per seat make overlapping requests return without playing, and each flag
 * is cleared when its playback ends. System and ambience one-shots queue behind a shared
 * semaphore, while looping music and ambience run on background tasks stopped through per-loop
 * cancellation tokens.
 */
using System;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NAudio.Dsp;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds no instance state; instances exist only to call the instance playback methods, and all
    /// coordination goes through the static flags and locks below.
    /// </summary>
    public class SoundPlayer
    {
        /// <summary>
        /// Set while pilot-seat audio plays, by the pilot SAPI methods and PlayPilotsSoundAsync;
        /// callers that find it true return instead of overlapping.
        /// </summary>
        public static bool isPilotsPlaying { get; set; } = false;
        /// <summary>
        /// Crew-seat counterpart, also held by PlaySafetyMessageAsync, so crew speech started while
        /// an announcement plays returns without playing.
        /// </summary>
        public static bool isCrewPlaying { get; set; } = false;

        public static bool isSystemPlaying { get; set; } = false;

        /// <summary>
        /// True from StartBoardingMusic until StopBoardingMusic runs or the loop task ends.
        /// </summary>
        public static bool isLoopMusicPlaying { get; set; } = false;

        /// <summary>
        /// Guard StartBoardingAmbiance and StartRampAmbiance against a second copy of the same
        /// loop; cleared by the matching Stop method and again by the background task when its loop
        /// returns.
        /// </summary>
        public static bool isLoopBoardingPlaying { get; set; } = false;
        public static bool isLoopRampAmbiancePlaying { get; set; } = false;
        /// <summary>
        /// One token source per loop, replaced on every start; the Stop methods cancel it and
        /// PlayWavLoopUntilFlag polls its token to end playback.
        /// </summary>
        public static CancellationTokenSource _ctsMusic;
        public static CancellationTokenSource _ctsBoarding;
        public static CancellationTokenSource _ctsRampAmbiance;

        /// <summary>
        /// One synthesizer shared by every SAPI call; voice, rate, volume and output stream are set
        /// on it per call, so it is only touched inside _synthLock.
        /// </summary>
        private static readonly SpeechSynthesizer _sapiSynth = new SpeechSynthesizer();
        /// <summary>
        /// Lets one system or ambience one-shot play at a time; later calls wait asynchronously for
        /// their turn instead of being dropped as the seat flags do.
        /// </summary>
        private static readonly SemaphoreSlim _systemLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Guards _sapiSynth while settings are applied and while Speak renders, and is released
        /// before the rendered audio plays, so another message can be synthesized meanwhile.
        /// </summary>
        private static readonly object _synthLock = new object();
        /// <summary>
        /// Whole-word, case-insensitive matches used by FixAcronymPronunciations; \b leaves longer
        /// words such as ECAMS untouched. They are compiled once because they run on every SAPI
        /// message.
        /// </summary>
        private static readonly Regex ReECAM = new Regex(@"\bECAM\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        private static readonly Regex ReTCAS = new Regex(@"\bTCAS\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        private static readonly Regex ReEFIS = new Regex(@"\bEFIS\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        private static readonly Regex ReEicas = new Regex(@"\bEICAS\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Speaks message with the given SAPI voice on the pilot device and completes when playback
        /// stops. If pilot audio is already playing, it returns at once without playing. Errors,
        /// including a voice name that is not installed, are logged, and the flag is still cleared.
        /// </summary>
        public async Task SAPI_PlayPilotsAsync(string voice, string message, string volume)
        {
            // Check-then-set of the seat flag, so a second pilot message during playback is
            // dropped, not queued.
            if (isPilotsPlaying) return;
            isPilotsPlaying = true;

            try
            {
                // The rate setting is clamped to SAPI's -10..10 range and rounded half to even,
                // e.g. "2.5" gives 2 and "15" gives 10; unparsable text keeps 0.
                int rateInt = 0;
                if (double.TryParse(UsersConfigs.CurrentUserSettings.Output_SapiRate, out double rateValue))
                    rateInt = (int)Math.Round(Math.Max(-10, Math.Min(10, rateValue)));

                // volume is a 0..1 fraction scaled to SAPI's percent, e.g. "0.75" gives 75 and "0"
                // is raised to the floor of 10; unparsable text keeps 90.
                int volPercent = 90;
                if (double.TryParse(volume, out double volValue))
                    volPercent = (int)Math.Round(Math.Max(10, Math.Min(100, volValue * 100.0)));

                var selectedDevice = UsersConfigs.CurrentUserSettings.Output_Pilots;
                // The leading number of the device setting, or -1 (NAudio's default device) when
                // there is none.
                int deviceNumber = GetOutPutDeviceNumber(selectedDevice);

                byte[] wavData;
                lock (_synthLock)
                {
                    // An empty or blank voice falls back to a fixed installed voice name.
                    _sapiSynth.SelectVoice(string.IsNullOrWhiteSpace(voice)
                        ? "Microsoft Zira Desktop"
                        : voice);
                    _sapiSynth.Rate = rateInt;
                    _sapiSynth.Volume = volPercent;

                    // Speak blocks until the whole message is rendered into the memory stream as a
                    // complete WAV, so the bytes can be replayed after the lock is released.
                    using (var ms = new MemoryStream())
                    {
                        _sapiSynth.SetOutputToWaveStream(ms);
                        _sapiSynth.Speak(message);
                        wavData = ms.ToArray();
                    }
                }

                // WaveFileReader parses the WAV header SAPI wrote; the using blocks keep the
                // stream, reader and device alive until the awaited stop.
                using (var ms2 = new MemoryStream(wavData))
                using (var reader = new WaveFileReader(ms2))
                using (var output = new WaveOutEvent { DeviceNumber = deviceNumber })
                {
                    // PlaybackStopped fires when the reader runs out or the device errors;
                    // completing this task lets the using blocks dispose everything only after the
                    // sound has finished.
                    var tcs = new TaskCompletionSource<bool>();
                    output.Init(reader);
                    output.PlaybackStopped += (s, e) => tcs.TrySetResult(true);
                    output.Play();
                    await tcs.Task;
                }
            }
            catch (Exception ex)
            {
                // Failures are appended to the log string instead of thrown, so callers awaiting
                // this method see no exception.
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
            finally
            {
                isPilotsPlaying = false;
            }
        }

        /// <summary>
        /// Same steps as SAPI_PlayPilotsAsync, but gated by isCrewPlaying and played on the cabin
        /// crew device.
        /// </summary>
        public async Task SAPI_PlayCabinCrewAsync(string voice, string message, string volume)
        {
            if (isCrewPlaying) return;
            isCrewPlaying = true;

            try
            {
                int rateInt = 0;
                if (double.TryParse(UsersConfigs.CurrentUserSettings.Output_SapiRate, out double rateValue))
                    rateInt = (int)Math.Round(Math.Max(-10, Math.Min(10, rateValue)));

                int volPercent = 90;
                if (double.TryParse(volume, out double volValue))
                    volPercent = (int)Math.Round(Math.Max(10, Math.Min(100, volValue * 100.0)));

                // The cabin crew device setting picks the output here; the volume argument still
                // comes from the caller.
                var selectedDevice = UsersConfigs.CurrentUserSettings.Output_CabinCrew;
                int deviceNumber = GetOutPutDeviceNumber(selectedDevice);

                byte[] wavData;
                lock (_synthLock)
                {
                    _sapiSynth.SelectVoice(string.IsNullOrWhiteSpace(voice)
                        ? "Microsoft Zira Desktop"
                        : voice);
                    _sapiSynth.Rate = rateInt;
                    _sapiSynth.Volume = volPercent;

                    using (var ms = new MemoryStream())
                    {
                        _sapiSynth.SetOutputToWaveStream(ms);
                        _sapiSynth.Speak(message);
                        wavData = ms.ToArray();
                    }
                }

                using (var ms2 = new MemoryStream(wavData))
                using (var reader = new WaveFileReader(ms2))
                using (var output = new WaveOutEvent { DeviceNumber = deviceNumber })
                {
                    var tcs = new TaskCompletionSource<bool>();
                    output.Init(reader);
                    output.PlaybackStopped += (s, e) => tcs.TrySetResult(true);
                    output.Play();
                    await tcs.Task;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
            finally
            {
                isCrewPlaying = false;
            }
        }

        /// <summary>
        /// Same steps as SAPI_PlayPilotsAsync: same pilot flag and pilot device, with voice and
        /// volume supplied by the caller.
        /// </summary>
        public async Task SAPI_PlayCrewToPilotAsync(string voice, string message, string volume)
        {
            if (isPilotsPlaying) return;
            isPilotsPlaying = true;

            try
            {
                int rateInt = 0;
                if (double.TryParse(UsersConfigs.CurrentUserSettings.Output_SapiRate, out double rateValue))
                    rateInt = (int)Math.Round(Math.Max(-10, Math.Min(10, rateValue)));

                int volPercent = 90;
                if (double.TryParse(volume, out double volValue))
                    volPercent = (int)Math.Round(Math.Max(10, Math.Min(100, volValue * 100.0)));

                var selectedDevice = UsersConfigs.CurrentUserSettings.Output_Pilots;
                int deviceNumber = GetOutPutDeviceNumber(selectedDevice);


                byte[] wavData;
                lock (_synthLock)
                {
                    _sapiSynth.SelectVoice(string.IsNullOrWhiteSpace(voice)
                        ? "Microsoft Zira Desktop"
                        : voice);
                    _sapiSynth.Rate = rateInt;
                    _sapiSynth.Volume = volPercent;

                    using (var ms = new MemoryStream())
                    {
                        _sapiSynth.SetOutputToWaveStream(ms);
                        _sapiSynth.Speak(message);
                        wavData = ms.ToArray();
                    }
                }

                using (var ms2 = new MemoryStream(wavData))
                using (var reader = new WaveFileReader(ms2))
                using (var output = new WaveOutEvent { DeviceNumber = deviceNumber })
                {
                    var tcs = new TaskCompletionSource<bool>();
                    output.Init(reader);
                    output.PlaybackStopped += (s, e) => tcs.TrySetResult(true);
                    output.Play();
                    await tcs.Task;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
            finally
            {
                isPilotsPlaying = false;
            }
        }

        /// <summary>
        /// Plays a recorded file, relative to the sound folder's region subfolder, on the pilot
        /// device through the radio effect chain, and completes when playback stops. A missing file
        /// is logged and skipped, and if pilot audio is already playing the call returns without
        /// playing.
        /// </summary>
        public async Task PlayPilotsSoundAsync(string file)
        {
            try
            {
                // A null region or file becomes an empty segment, e.g. region "US" with file
                // "FO\2.wav" gives soundFolder\US\FO\2.wav.
                string fullPath = Path.Combine(
                    Utility.soundFolder,
                    UsersConfigs.CurrentUserSettings.Output_Region ?? string.Empty,
                    file ?? string.Empty);

                // Existence is checked before the busy flag, so a missing file is logged even
                // while pilot audio plays.
                if (!File.Exists(fullPath))
                {
                    Logs.CurrentFsfoLog.SOUNDPLAYER += $"File not found: {fullPath}" + Environment.NewLine;
                    return;
                }

                if (isPilotsPlaying) return;

                isPilotsPlaying = true;

                // The inner finally clears the flag even when reading or playback throws, and the
                // outer catch then logs the error.
                try
                {
                    using (var audioFile = new AudioFileReader(fullPath))
                    {
                        int is_distorted = 0;
                        int is_staticed = 0;

                        // digital light effect
                        if (!file.StartsWith("FO\\Greetings_", StringComparison.OrdinalIgnoreCase))
                        {
                            // Greeting recordings under FO\Greetings_ skip clipping and static but
                            // still pass through gain, the high-pass filter and the fader; any
                            // setting above zero turns its effect on.
                            if (Utility.CheckStringForFloat(UsersConfigs.CurrentUserSettings.Output_Distort) > 0f)
                                is_distorted = 1;

                            if (Utility.CheckStringForFloat(UsersConfigs.CurrentUserSettings.Output_Static) > 0f)
                                is_staticed = 1;
                        }

                        string selectedDevice = UsersConfigs.CurrentUserSettings.Output_Pilots ?? string.Empty;
                        int deviceNumber = GetOutPutDeviceNumber(selectedDevice);

                        // master volume
                        float masterGain = ParseSlider(UsersConfigs.CurrentUserSettings.Output_PilotVolume, fallback: 1.0f); // default 100%

                        // base pilot volume
                        ISampleProvider stereoProvider = audioFile;

                        // directional gain (dB to linear) — PILOT UI
                        const float DefaultDirGainDb = 0.0f;

                        // Directional gain in dB, accepted in current or invariant culture and
                        // clamped to 0..24, e.g. "6" gives 10^(6/20) ≈ 2.0 times and 24 gives
                        // about 15.8 times; negative or unparsable text gives 0 dB, a gain of 1.
                        float dirGainDb = DefaultDirGainDb;

                        string directionalGainStr = UsersConfigs.CurrentUserSettings.Output_PilotDbGain;

                        if (!string.IsNullOrWhiteSpace(directionalGainStr))
                        {
                            if (float.TryParse(
                                    directionalGainStr,
                                    NumberStyles.Float,
                                    CultureInfo.CurrentCulture,
                                    out var g) ||
                                float.TryParse(
                                    directionalGainStr,
                                    NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out g))
                            {
                                // The clamp keeps this stage a boost, never a cut.
                                if (g < 0f) g = 0f;
                                if (g > 24f) g = 24f;
                                dirGainDb = g;
                            }
                        }

                        // Converts dB to linear amplitude as 10^(dB/20), so 0 dB maps to exactly
                        // 1.0.
                        float dirGainLinear = (float)Math.Pow(10.0, dirGainDb / 20.0);

                        // The chain order is dB gain, optional clipping, optional static, a 2 kHz
                        // high-pass filter that also thins the added noise, and last the pilot
                        // fader; because clipping follows the boost, a raised dB gain reaches the
                        // clip level sooner.
                        stereoProvider = new VolumeSampleProvider(stereoProvider)
                        {
                            Volume = dirGainLinear
                        };

                        // distort/static only effect the stereo path
                        if (is_distorted == 1)
                        {
                            // The clip level falls linearly as distortion rises: 0 gives 1.0, 0.5
                            // gives 0.55 and 1 gives 0.1. ParseSlider caps the setting at 1, so
                            // the level stays within 0.1..1.0.
                            float distort = ParseSlider(UsersConfigs.CurrentUserSettings.Output_Distort, 0.0f);

                            float minv = 1.0f;
                            float maxv = 0.1f;
                            float clipLevel = (1f - distort) * (minv - maxv) + maxv; // ~0.1..1.0

                            stereoProvider = new HardClipDistortionSampleProvider(
                                stereoProvider,
                                drive: 1.0f,
                                clipLevel: clipLevel);
                        }

                        if (is_staticed == 1)
                        {
                            // Static strength is the peak noise amplitude added per sample, 0..1
                            // after ParseSlider.
                            float strength = ParseSlider(UsersConfigs.CurrentUserSettings.Output_Static, 0.0f);
                            stereoProvider = new StaticSampleProvider(stereoProvider, strength);
                        }

                        // high pass filter on stereo path (feeds to headset)
                        stereoProvider = new BiQuadFilterSampleProvider(
                            stereoProvider,
                            BiQuadFilter.HighPassFilter(
                                stereoProvider.WaveFormat.SampleRate,
                                2000,
                                0.707f));

                        // pilot fader
                        stereoProvider = new VolumeSampleProvider(stereoProvider)
                        {
                            Volume = masterGain
                        };

                        // Each call opens its own WaveOutEvent on the chosen device and disposes
                        // it after the awaited stop.
                        using (var outputDevice = new WaveOutEvent())
                        {
                            outputDevice.DeviceNumber = deviceNumber;
                            outputDevice.Init(stereoProvider); // single WaveOut
                            // Device volume stays at full, so the level comes only from the
                            // chain's gain stages.
                            outputDevice.Volume = 1.0f; // master device volume unchanged

                            var tcs = new TaskCompletionSource<bool>();
                            outputDevice.PlaybackStopped += (s, e) => tcs.TrySetResult(true);

                            outputDevice.Play();
                            // ConfigureAwait(false) resumes on a pool thread, so the device is
                            // disposed and the flag cleared without returning to the UI thread.
                            await tcs.Task.ConfigureAwait(false);
                        }
                    }
                }
                finally
                {
                    isPilotsPlaying = false;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Cabin crew counterpart of PlayPilotsSoundAsync: the same effect chain on the cabin crew
        /// device, gated by isCrewPlaying, with a fixed gain stage instead of the configurable dB
        /// gain.
        /// </summary>
        public async Task PlayCabinCrewSoundAsync(string file)
        {
            try
            {
                string fullPath = Path.Combine(
                    Utility.soundFolder,
                    UsersConfigs.CurrentUserSettings.Output_Region ?? string.Empty,
                    file ?? string.Empty);

                if (!File.Exists(fullPath))
                {
                    Logs.CurrentFsfoLog.SOUNDPLAYER += $"File not found: {fullPath}" + Environment.NewLine;
                    return;
                }

                if (isCrewPlaying) return;

                isCrewPlaying = true;

                try
                {
                    using (var audioFile = new AudioFileReader(fullPath))
                    {
                        int is_distorted = 0;
                        int is_staticed = 0;

                        // digital light effect
                        string justFileName = Path.GetFileName(fullPath) ?? string.Empty;

                        // Effects are also skipped for any file whose name begins with Greetings,
                        // not just the FO\Greetings_ prefix.
                        if (!file.StartsWith("FO\\Greetings_", StringComparison.OrdinalIgnoreCase)
                            && !justFileName.StartsWith("Greetings", StringComparison.OrdinalIgnoreCase))
                        {
                            if (Utility.CheckStringForFloat(UsersConfigs.CurrentUserSettings.Output_Distort) > 0f)
                                is_distorted = 1;

                            if (Utility.CheckStringForFloat(UsersConfigs.CurrentUserSettings.Output_Static) > 0f)
                                is_staticed = 1;
                        }

                        string selectedDevice = UsersConfigs.CurrentUserSettings.Output_CabinCrew ?? string.Empty;
                        int deviceNumber = GetOutPutDeviceNumber(selectedDevice);

                        // users volumes
                        float masterGain = ParseSlider(UsersConfigs.CurrentUserSettings.Output_CrewVolume, fallback: 1.0f);

                        ISampleProvider stereoProvider = audioFile;

                        // A fixed boost of 10^0.6 ≈ 3.98 times, i.e. 12 dB, applied before
                        // clipping, so crew audio reaches a given clip level at a lower input than
                        // pilot audio at 0 dB.
                        float crewGain = (float)Math.Pow(10.0, 0.6);
                        stereoProvider = new VolumeSampleProvider(stereoProvider)
                        {
                            Volume = crewGain
                        };

                        // distort/static only effect the stero path
                        if (is_distorted == 1)
                        {
                            float distort = ParseSlider(UsersConfigs.CurrentUserSettings.Output_Distort, 0.0f);

                            float minv = 1.0f;
                            float maxv = 0.1f;
                            // Same mapping as the pilot path: distortion 0, 0.5 and 1 give clip
                            // levels 1.0, 0.55 and 0.1.
                            float clipLevel = (1f - distort) * (minv - maxv) + maxv;

                            stereoProvider = new HardClipDistortionSampleProvider(
                                stereoProvider,
                                drive: 1.0f,
                                clipLevel: clipLevel);
                        }

                        if (is_staticed == 1)
                        {
                            float strength = ParseSlider(UsersConfigs.CurrentUserSettings.Output_Static, 0.0f);
                            stereoProvider = new StaticSampleProvider(stereoProvider, strength);
                        }

                        // high pass filter on stereo path (feeds to headset)
                        stereoProvider = new BiQuadFilterSampleProvider(
                            stereoProvider,
                            BiQuadFilter.HighPassFilter(
                                stereoProvider.WaveFormat.SampleRate,
                                2000,
                                0.707f));

                        // The crew volume slider, 0..1, defaults to 1 when unset or unparsable; as
                        // the last stage it also scales the static.
                        stereoProvider = new VolumeSampleProvider(stereoProvider)
                        {
                            Volume = masterGain
                        };

                        using (var outputDevice = new WaveOutEvent())
                        {
                            outputDevice.DeviceNumber = deviceNumber;

                            // The stop event is hooked before Play, so the awaited task cannot
                            // miss the end of playback.
                            var tcs = new TaskCompletionSource<bool>();
                            outputDevice.PlaybackStopped += (s, e) => tcs.TrySetResult(true);

                            outputDevice.Init(stereoProvider);
                            outputDevice.Play();

                            await tcs.Task.ConfigureAwait(false);
                        }
                    }
                }
                finally
                {
                    isCrewPlaying = false;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Plays the Windows exclamation sound, only when the warning-beeps setting is true.
        /// </summary>
        public static void PlayWarningBeep()
        {
            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_WarningBeeps)) return;
            SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// Routes one message to a seat by the member number labelled in the cases. A region
        /// setting starting with SAPI selects synthesized speech from message; otherwise soundfile
        /// is played as a recording. A seat that is already playing makes the call return silently,
        /// and exceptions are logged.
        /// </summary>
        public static async Task PlaySoundHelper(string soundfile, int member, string message)
        {
            try
            {
                // SAPI PATH
                if (UsersConfigs.CurrentUserSettings.Output_Region.StartsWith("SAPI"))
                {
                    // Respells acronyms for the synthesizer, e.g. "check ECAM" becomes "check E
                    // KAM", before underscores are turned into spaces.
                    string overrideMes = FixAcronymPronunciations(message);
                    switch (member)
                    {
                        case 0: // CO-PILOT
                        case 1: // CAPTAIN
                            if (isPilotsPlaying) break;
                            var player0 = new SoundPlayer();
                            // Member 0 uses the co-pilot voice and member 1 the captain voice,
                            // both on the pilot device at the pilot volume.
                            await player0.SAPI_PlayPilotsAsync(
                                (member == 0)
                                    ? UsersConfigs.CurrentUserSettings.Output_SapiCoPilots
                                    : UsersConfigs.CurrentUserSettings.Output_SapiPilots,
                                overrideMes.Replace("_", " "),
                                UsersConfigs.CurrentUserSettings.Output_PilotVolume
                            );

                            break;

                        case 2: // CABIN CREW
                            if (isCrewPlaying) break;
                            var player2 = new SoundPlayer();

                            // An optional chime before the announcement; the chime's own call sets
                            // and clears isCrewPlaying, so the flag is free again when the speech
                            // starts.
                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_PlayDingBeforeMsg))
                            {
                                await player2.PlayCabinCrewSoundAsync(Utility.soundFolder + "\\Ambiance\\ding_Sound.wav");
                                // Blocks the calling thread for 750 ms to leave a gap between the
                                // chime and the speech.
                                Thread.Sleep(750);
                            }

                            await player2.SAPI_PlayCabinCrewAsync(
                                UsersConfigs.CurrentUserSettings.Output_SapiCabinCrew,
                                overrideMes.Replace("_", " "),
                                UsersConfigs.CurrentUserSettings.Output_CrewVolume
                            );

                            break;

                        case 3: // PNF
                            if (isPilotsPlaying) break;
                            var player3 = new SoundPlayer();
                            // PNF always plays the recorded soundfile, even in SAPI mode.
                            await player3.PlayPilotsSoundAsync(soundfile);

                            break;


                        case 4: // SOUND BOARD


                            if (isCrewPlaying || isPilotsPlaying) break;
                            var player4 = new SoundPlayer();

                            // Sound-board text is spoken with the cabin crew voice, but on the
                            // pilot device at pilot volume, holding the pilot flag.
                            await player4.SAPI_PlayPilotsAsync(
                                UsersConfigs.CurrentUserSettings.Output_SapiCabinCrew,
                                overrideMes.Replace("_", " "),
                                UsersConfigs.CurrentUserSettings.Output_PilotVolume
                            );

                            break;
                    }

                    return;
                }

                // NON-SAPI PATH
                switch (member)
                {
                    // In recorded mode, every seat except cabin crew plays through the pilot
                    // device and the pilot flag.
                    case 0: // CoPilot
                    case 1: // Captain
                    case 3: // PNF
                    case 4: // SBOARD
                        if (!isPilotsPlaying)
                        {
                            var player = new SoundPlayer();
                            // A PNF message may be preceded by a squelch sound when that option is
                            // on; the squelch call clears the pilot flag before the message plays.
                            if (member == 3 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings
                                    .GenOpts_PlaysSquelch))
                                await player.PlayPilotsSoundAsync(Utility.soundFolder + "\\Ambiance\\squelch.wav");
                            await player.PlayPilotsSoundAsync(soundfile);
                        }

                        break;

                    case 2: // Crew
                        if (!isCrewPlaying)
                        {
                            var player = new SoundPlayer();
                            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_PlayDingBeforeMsg))
                            {
                                await player.PlayCabinCrewSoundAsync(Utility.soundFolder + "\\Ambiance\\ding_Sound.wav");
                                Thread.Sleep(750);
                            }
                            await player.PlayCabinCrewSoundAsync(soundfile);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Plays a file from the sound folder's System subfolder on the cabin or pilot device at
        /// its recorded level, waiting its turn on _systemLock, and completes when playback stops.
        /// A missing file is logged and skipped.
        /// </summary>
        public static async Task PlaySystemSound(string soundfile, bool cabin = false)
        {
            // Acquired before the try, so the finally releases only a lock this call holds; the
            // early return for a missing file still releases it.
            await _systemLock.WaitAsync();
            try
            {
                string fullPath = Path.Combine(Utility.soundFolder, "System", soundfile);

                if (!File.Exists(fullPath))
                {
                    Logs.CurrentFsfoLog.SOUNDPLAYER += $"File not found: {fullPath}" + Environment.NewLine;
                    return;
                }

                int deviceNumber = cabin
                    ? GetOutPutDeviceNumber(UsersConfigs.CurrentUserSettings.Output_CabinCrew)
                    : GetOutPutDeviceNumber(UsersConfigs.CurrentUserSettings.Output_Pilots);

                using (var audioFile = new AudioFileReader(fullPath))
                using (var outputDevice = new WaveOutEvent())
                {
                    var tcs = new TaskCompletionSource<bool>();

                    outputDevice.DeviceNumber = deviceNumber;
                    outputDevice.PlaybackStopped += (_, __) => tcs.TrySetResult(true);
                    outputDevice.Init(audioFile);
                    outputDevice.Play();

                    await tcs.Task;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex.ToString() + Environment.NewLine;
            }
            finally
            {
                _systemLock.Release();
            }
        }

        /// <summary>
        /// Like PlaySystemSound, but reads from the Ambiance subfolder and scales by the seat's
        /// volume slider (0..1, full volume as fallback).
        /// </summary>
        public static async Task PlayAmbianceSound(string soundfile, bool cabin = true)
        {
            await _systemLock.WaitAsync();
            try
            {
                // Always resolve to Ambiance for this API
                string fullPath = Path.Combine(Utility.soundFolder, "Ambiance", soundfile ?? string.Empty);

                if (!File.Exists(fullPath))
                {
                    Logs.CurrentFsfoLog.SOUNDPLAYER += $"File not found: {fullPath}" + Environment.NewLine;
                    return;
                }

                int deviceNumber = cabin
                    ? GetOutPutDeviceNumber(UsersConfigs.CurrentUserSettings.Output_CabinCrew)
                    : GetOutPutDeviceNumber(UsersConfigs.CurrentUserSettings.Output_Pilots);

                // Use per-seat slider volume
                float seatVol = cabin
                    ? ParseSlider(UsersConfigs.CurrentUserSettings.Output_CrewVolume, fallback: 1.0f)
                    : ParseSlider(UsersConfigs.CurrentUserSettings.Output_PilotVolume, fallback: 1.0f);

                using (var audioFile = new AudioFileReader(fullPath))
                using (var outputDevice = new WaveOutEvent())
                {
                    // RunContinuationsAsynchronously keeps the code after the await, including
                    // disposal of the device, from running inline inside the PlaybackStopped
                    // handler.
                    var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                    outputDevice.DeviceNumber = deviceNumber;
                    outputDevice.PlaybackStopped += (_, __) => tcs.TrySetResult(true);

                    // Attach volume provider BEFORE Init so it's actually used
                    ISampleProvider sampleProvider = new VolumeSampleProvider(audioFile)
                    {
                        Volume = seatVol
                    };

                    outputDevice.Init(sampleProvider);
                    outputDevice.Play();

                    await tcs.Task.ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex.ToString() + Environment.NewLine;
            }
            finally
            {
                _systemLock.Release();
            }
        }

        /// <summary>
        /// Reads a runway designator back one character at a time from the FO or Capt folder, e.g.
        /// "27L" plays 2.wav, 7.wav, then Left.wav. In SAPI mode, the matching pilot voice speaks
        /// the whole string at once.
        /// </summary>
        public static async Task PlayBackRwy(string nbrStr, bool coPilot = false)
        {
            try
            {
                // The pause setting is in tenths of a second, e.g. "3" gives 300 ms after each
                // character, the last one included.
                int pause = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Output_ReadbackPause) * 100;

                // 0 routes to the co-pilot and 1 to the captain in PlaySoundHelper, and the folder
                // must agree with it.
                int pilot = 0;
                string folder = "FO\\";

                if (!coPilot)
                {
                    folder = "Capt\\";
                    pilot = 1;
                }

                if (UsersConfigs.CurrentUserSettings.Output_Region.StartsWith("SAPI"))
                {
                    if (coPilot)
                    {
                        await PlaySoundHelper(nbrStr, 0, nbrStr);
                        return;
                    }

                    await PlaySoundHelper(nbrStr, 1, nbrStr);
                    return;
                }

                // Each character waits for its file to finish before the next one starts; if pilot
                // audio is already playing, PlaySoundHelper skips that character but the pause
                // still runs.
                foreach (char nbr in nbrStr)
                {
                    switch (nbr)
                    {
                        case 'L':
                            await PlaySoundHelper(folder + "Left.wav", pilot, nbrStr);
                            break;
                        case 'R':
                            await PlaySoundHelper(folder + "Right.wav", pilot, nbrStr);
                            break;
                        case 'C':
                            await PlaySoundHelper(folder + "Center.wav", pilot, nbrStr);
                            break;
                        default:
                            // Any other character, digit or not, maps to a file named after it; a
                            // missing file is logged and skipped.
                            await PlaySoundHelper(folder + $"{nbr}.wav", pilot, nbrStr);
                            break;
                    }

                    await Task.Delay(pause);
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Same as PlayBackRwy without the L, R and C word mapping: every character plays the file
        /// named after it, e.g. "A3" plays A.wav, then 3.wav.
        /// </summary>
        public static async Task PlayBackChar(string nbrStr, bool coPilot = false)
        {
            try
            {
                int pause = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Output_ReadbackPause) * 100;

                int pilot = 0;
                string folder = "FO\\";

                if (!coPilot)
                {
                    folder = "Capt\\";
                    pilot = 1;
                }

                if (UsersConfigs.CurrentUserSettings.Output_Region.StartsWith("SAPI"))
                {
                    if (coPilot)
                    {
                        await PlaySoundHelper(nbrStr, 0, nbrStr);
                        return;
                    }

                    await PlaySoundHelper(nbrStr, 1, nbrStr);
                    return;
                }

                foreach (char nbr in nbrStr)
                {
                    await PlaySoundHelper(folder + $"{nbr}.wav", pilot, nbrStr);
                    await Task.Delay(pause);
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SOUNDPLAYER += ex + Environment.NewLine;
            }
        }

        /// <summary>
        /// Wraps a WaveStream so reads never reach its end: when the source runs out, it rewinds to
        /// the start and keeps filling the buffer.
        /// </summary>
        public class LoopStream : WaveStream
        {
            private readonly WaveStream sourceStream;

            public LoopStream(WaveStream sourceStream)
            {
                this.sourceStream = sourceStream;
            }

            public override WaveFormat WaveFormat => sourceStream.WaveFormat;
            public override long Length => sourceStream.Length;

            public override long Position
            {
                get => sourceStream.Position;
                set => sourceStream.Position = value;
            }

            /// <summary>
            /// Fills the whole request across the wrap point, e.g. with 100 bytes left and 400
            /// requested, 100 come from the end and 300 from the start after rewinding.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                int totalBytesRead = 0;

                while (totalBytesRead < count)
                {
                    int bytesRead = sourceStream.Read(buffer, offset + totalBytesRead, count - totalBytesRead);
                    if (bytesRead == 0)
                    {
                        // Stops instead of rewinding when the source yields nothing from position
                        // 0, which would otherwise spin forever; the read then returns only what
                        // it has.
                        if (sourceStream.Position == 0)
                            break;
                        sourceStream.Position = 0;
                    }

                    totalBytesRead += bytesRead;
                }

                return totalBytesRead;
            }
        }

        /// <summary>
        /// Parses a 0..1 slider value in the current culture, then in the invariant culture, and
        /// clamps it, e.g. "0.8" gives 0.8, "2" gives 1 and "-1" gives 0. Blank or unparsable text
        /// returns fallback.
        /// </summary>
        private static float ParseSlider(string s, float fallback)
        {
            if (!string.IsNullOrWhiteSpace(s))
            {
                // Accept both current culture and invariant, and clamp to [0..1]
                if (float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var f) ||
                    float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    if (f < 0f) f = 0f;
                    if (f > 1f) f = 1f;
                    return f;
                }
            }

            return fallback;
        }

        /// <summary>
        /// Takes the device index from the leading digits of the saved device label, e.g. "2
        /// Speakers" gives 2. Blank text or a label not starting with digits gives -1, which
        /// WaveOutEvent treats as the default device.
        /// </summary>
        private static int GetOutPutDeviceNumber(string selectedOutput)
        {
            if (!string.IsNullOrWhiteSpace(selectedOutput))
            {
                var match = Regex.Match(selectedOutput, @"^\s*(\d+)");
                if (match.Success && int.TryParse(match.Groups[1].Value, out int result))
                {
                    return result;
                }
            }

            return -1;
        }

        /// <summary>
        /// Respells acronyms so SAPI voices say them as words; null or empty text is returned
        /// unchanged.
        /// </summary>
        private static string FixAcronymPronunciations(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            // Replace all whole-word occurrences (case-insensitive)
            text = ReECAM.Replace(text, "E KAM");
            text = ReTCAS.Replace(text, "T KAS");
            text = ReEFIS.Replace(text, "E FIS");
            text = ReEicas.Replace(text, "EYE CAS");
            return text;
        }

        /// <summary>
        /// Starts the looping boarding music from the user's Music folder, falling back to a
        /// bundled file when the chosen track is missing. It does nothing when music is already
        /// playing or neither file exists.
        /// </summary>
        public static void StartBoardingMusic()
        {
            if (isLoopMusicPlaying)
                return;

            string filepath =
                Utility.userBaseDir + "\\Music\\" + UsersConfigs.CurrentUserSettings.Sops_Boarding + ".wav";

            if (!File.Exists(filepath))
                filepath = Utility.soundFolder + "\\Ambiance\\Qatar.wav";

            if (!File.Exists(filepath))
                return;

            // A fresh token source on every start, since a cancelled one cannot be reused.
            _ctsMusic = new CancellationTokenSource();
            var cts = _ctsMusic;

            isLoopMusicPlaying = true;

            // PlayWavLoopUntilFlag blocks until cancelled, so it runs on a pool thread; the flag
            // is cleared again when it returns, unless a later start has replaced the token source.
            Task.Run(() =>
            {
                AudioPlayer.PlayWavLoopUntilFlag(filepath, cts.Token);
                if (ReferenceEquals(_ctsMusic, cts))
                    isLoopMusicPlaying = false;
            });
        }

        /// <summary>
        /// Cancels the loop and clears the flag at once, so a new start can follow immediately; the
        /// device itself stops within about 100 ms, when the polling loop sees the token.
        /// </summary>
        public static void StopBoardingMusic()
        {
            if (!isLoopMusicPlaying)
                return;

            if (isLoopMusicPlaying)
            {
                _ctsMusic?.Cancel();
                isLoopMusicPlaying = false;
            }
        }

        /// <summary>
        /// Same start pattern as the boarding music, for the boarding noise loop, with no fallback
        /// file.
        /// </summary>
        public static void StartBoardingAmbiance()
        {
            if (isLoopBoardingPlaying)
                return;

            string filepath = Utility.soundFolder + "\\Ambiance\\boarding_Noise.wav";

            if (!File.Exists(filepath))
                return;

            _ctsBoarding = new CancellationTokenSource();
            var cts = _ctsBoarding;

            isLoopBoardingPlaying = true;

            Task.Run(() =>
            {
                AudioPlayer.PlayWavLoopUntilFlag(filepath, cts.Token);
                if (ReferenceEquals(_ctsBoarding, cts))
                    isLoopBoardingPlaying = false;
            });
        }

        /// <summary>
        /// Same stop pattern as StopBoardingMusic, for the boarding noise loop.
        /// </summary>
        public static void StopBoardingAmbiance()
        {
            if (!isLoopBoardingPlaying)
                return;

            if (isLoopBoardingPlaying)
            {
                _ctsBoarding?.Cancel();
                isLoopBoardingPlaying = false;
            }
        }

        /// <summary>
        /// Same start pattern for the ramp noise loop, with no fallback file.
        /// </summary>
        public static void StartRampAmbiance()
        {
            if (isLoopRampAmbiancePlaying)
                return;

            string filepath = Utility.soundFolder + "\\Ambiance\\ramp_Noise.wav";

            if (!File.Exists(filepath))
                return;

            _ctsRampAmbiance = new CancellationTokenSource();
            var cts = _ctsRampAmbiance;

            isLoopRampAmbiancePlaying = true;

            Task.Run(() =>
            {
                AudioPlayer.PlayWavLoopUntilFlag(filepath, cts.Token);
                if (ReferenceEquals(_ctsRampAmbiance, cts))
                    isLoopRampAmbiancePlaying = false;
            });
        }

        /// <summary>
        /// Same stop pattern for the ramp noise loop.
        /// </summary>
        public static void StopRampAmbiance()
        {
            if (!isLoopRampAmbiancePlaying)
                return;

            if (isLoopRampAmbiancePlaying)
            {
                _ctsRampAmbiance?.Cancel();
                isLoopRampAmbiancePlaying = false;
            }
        }

        /// <summary>
        /// Picks the safety announcement: a file named after the setting in the user's Safety
        /// folder, the bundled default when the setting is DEFAULT, or the region's Crew recording
        /// when it starts with FLT_. Later checks override the earlier path, and nothing plays if
        /// crew audio is busy or the file is missing.
        /// </summary>
        public static void StartSafetyMessage()
        {
            if (isCrewPlaying)
                return;

            string filepath =
                Utility.userBaseDir + "\\Safety\\" + UsersConfigs.CurrentUserSettings.Sops_SafetyMessage + ".wav";

            if (UsersConfigs.CurrentUserSettings.Sops_SafetyMessage == "DEFAULT")
                filepath = Utility.soundFolder + "\\Ambiance\\Default_Safety.wav";

            if (UsersConfigs.CurrentUserSettings.Sops_SafetyMessage.StartsWith("FLT_"))
                filepath = Path.Combine(Utility.soundFolder, UsersConfigs.CurrentUserSettings.Output_Region, "Crew",
                    "Safety_Message.wav");

            if (!File.Exists(filepath))
                return;

            // Started without awaiting, so this method returns while the announcement plays.
            Task.Run(() => AudioPlayer.PlaySafetyMessageAsync(filepath));
        }

        /// <summary>
        /// Plays any existing WAV on the cabin crew device through the same path as the safety
        /// message, returning before it finishes.
        /// </summary>
        public static void PlayWavFile(string filePath)
        {
            if (!File.Exists(filePath)) return;

            Task.Run(() => AudioPlayer.PlaySafetyMessageAsync(filePath));
        }


        // internal helpers

        public class AudioPlayer
        {
            /// <summary>
            /// Plays a file once on the cabin crew device, holding isCrewPlaying for the duration.
            /// It returns at once when the file is missing or crew audio is already playing.
            /// </summary>
            public static async Task PlaySafetyMessageAsync(string wavFilePath)
            {
                if (!File.Exists(wavFilePath) || isCrewPlaying) return;

                int _deviceNumber = GetOutPutDeviceNumber(UsersConfigs.CurrentUserSettings.Output_CabinCrew);
                float _volume = 1.0f;
                // The raw crew setting becomes the reader's volume, with 1.0 when it does not
                // parse.
                if (float.TryParse(UsersConfigs.CurrentUserSettings.Output_CrewVolume, out var parsedVolume))
                    _volume = parsedVolume;

                isCrewPlaying = true;
                try
                {
                    using (var audioFile = new AudioFileReader(wavFilePath) { Volume = _volume })
                    using (var output = new WaveOutEvent { DeviceNumber = _deviceNumber })
                    {
                        var tcs = new TaskCompletionSource<bool>();
                        output.Init(audioFile);
                        output.PlaybackStopped += (s, e) => tcs.TrySetResult(true);
                        output.Play();
                        await tcs.Task;
                    }
                }
                finally
                {
                    isCrewPlaying = false;
                }
            }

            /// <summary>
            /// Loops a WAV on the cabin crew device until the token is cancelled, blocking the
            /// calling thread the whole time.
            /// </summary>
            public static void PlayWavLoopUntilFlag(string wavFilePath, CancellationToken cancellationToken)
            {
                var cfg = UsersConfigs.CurrentUserSettings;
                int deviceNumber = GetOutPutDeviceNumber(cfg?.Output_CabinCrew);

                // The volume used when the ambience slider is unset or unparsable.
                const float BaseGain = 0.35f;

                // user seat volume
                float userVol = ParseSlider(cfg?.Output_AmbianceVolume, fallback: BaseGain);

                // directional gain (dB to linear)
                float dirGainDb = 0.0f;
                // The ambience dB gain is parsed and clamped like the pilot's, to 0..24 dB.
                if (cfg != null && !string.IsNullOrWhiteSpace(cfg.Output_AmbianceDbGain))
                {
                    if (float.TryParse(cfg.Output_AmbianceDbGain, NumberStyles.Float, CultureInfo.CurrentCulture,
                            out var g) ||
                        float.TryParse(cfg.Output_AmbianceDbGain, NumberStyles.Float, CultureInfo.InvariantCulture,
                            out g))
                    {
                        if (g < 0f) g = 0f;
                        if (g > 24f) g = 24f;
                        dirGainDb = g;
                    }
                }

                float dirGainLinear = (float)Math.Pow(10.0, dirGainDb / 20.0);

                // final linear gain
                float outputGain = userVol * dirGainLinear;
                // The combined gain is limited to 4 times, e.g. slider 0.35 with 12 dB gives 0.35
                // × 3.98 ≈ 1.39, while slider 1 with 24 dB would be 15.8 and is cut to 4.
                if (outputGain > 4.0f) outputGain = 4.0f;
                if (outputGain < 0.0f) outputGain = 0.0f;

                using (var audioFile = new AudioFileReader(wavFilePath))
                using (var loopStream = new LoopStream(audioFile))
                {
                    // LoopStream supplies endless audio, and this stage applies the combined gain.
                    var volSampleProvider = new VolumeSampleProvider(loopStream.ToSampleProvider())
                    {
                        Volume = outputGain
                    };

                    using (var outputDevice = new WaveOutEvent { DeviceNumber = deviceNumber })
                    {
                        outputDevice.Volume = 1.0f; // let directional gain/volume live in stream
                        outputDevice.Init(volSampleProvider);
                        outputDevice.Play();

                        // Polls the token every 100 ms, so a stop takes effect within about that
                        // delay; the using blocks then dispose the device, the loop and the
                        // reader.
                        while (!cancellationToken.IsCancellationRequested)
                            Thread.Sleep(100);

                        outputDevice.Stop();
                    }
                }
            }
        }


        /// <summary>
        /// Radio-style distortion: multiplies each sample by drive and clamps it to ±clipLevel,
        /// e.g. with clipLevel 0.55, a sample of 0.7 becomes 0.55 and -0.9 becomes -0.55.
        /// </summary>
        public class HardClipDistortionSampleProvider : ISampleProvider
        {
            private readonly ISampleProvider source;
            private readonly float drive;
            private readonly float clipLevel;

            public HardClipDistortionSampleProvider(ISampleProvider source, float drive, float clipLevel)
            {
                this.source = source;
                this.drive = drive;
                this.clipLevel = clipLevel;
                WaveFormat = source.WaveFormat;
            }

            public WaveFormat WaveFormat { get; }

            /// <summary>
            /// Processes only the samples the source returned, in place in the caller's buffer, so
            /// end-of-stream passes through unchanged.
            /// </summary>
            public int Read(float[] buffer, int offset, int count)
            {
                var samplesRead = source.Read(buffer, offset, count);
                for (int n = offset; n < offset + samplesRead; n++)
                {
                    var sample = buffer[n] * drive;

                    if (sample > clipLevel)
                        sample = clipLevel;
                    else if (sample < -clipLevel)
                        sample = -clipLevel;

                    buffer[n] = sample;
                }

                return samplesRead;
            }
        }

        /// <summary>
        /// Adds uniform noise within ±staticAmount to every sample, e.g. 0.2 shifts each sample by
        /// up to 0.2 either way; the sum is not limited, so loud samples can exceed ±1.
        /// </summary>
        public class StaticSampleProvider : ISampleProvider
        {
            private readonly ISampleProvider source;
            private readonly float staticAmount;
            /// <summary>
            /// One generator per instance, seeded from the system clock by the parameterless
            /// constructor.
            /// </summary>
            private readonly Random random = new Random();

            public StaticSampleProvider(ISampleProvider source, float staticAmount)
            {
                this.source = source;
                this.staticAmount = staticAmount;
                WaveFormat = source.WaveFormat;
            }

            public WaveFormat WaveFormat { get; }

            public int Read(float[] buffer, int offset, int count)
            {
                var samplesRead = source.Read(buffer, offset, count);
                for (int n = offset; n < offset + samplesRead; n++)
                {
                    var staticSample = (float)((random.NextDouble() * 2.0 - 1.0) * staticAmount);
                    buffer[n] += staticSample;
                }

                return samplesRead;
            }
        }

        /// <summary>
        /// Runs every sample through one BiQuadFilter in place; the filter keeps its state across
        /// Read calls, so filtering continues smoothly between buffers.
        /// </summary>
        public class BiQuadFilterSampleProvider : ISampleProvider
        {
            private readonly ISampleProvider source;
            private readonly BiQuadFilter filter;

            public BiQuadFilterSampleProvider(ISampleProvider source, BiQuadFilter filter)
            {
                this.source = source;
                this.filter = filter;
                WaveFormat = source.WaveFormat;
            }

            public WaveFormat WaveFormat { get; }

            public int Read(float[] buffer, int offset, int count)
            {
                var samplesRead = source.Read(buffer, offset, count);
                for (int n = offset; n < offset + samplesRead; n++)
                {
                    buffer[n] = filter.Transform(buffer[n]);
                }

                return samplesRead;
            }
        }
    }
}
