/*
 * Turns recognised English speech into cockpit actions. Initialize builds one System.Speech
 * grammar from fixed phrases, the aircraft's flap names and digit-sequence rules, and wires up the
 * recognised event. StartListening and StopListening attach the default microphone and start or
 * cancel continuous recognition under one lock. Each recognised phrase must pass IsMicReady and
 * the confidence threshold. It is then either decoded as a spoken value by HandleInline or
 * dispatched by RecognizeBaseOrAwait, which sets shared flags that the checklist, intercom and
 * pushback code read. A bare value command opens a three-second wait held in the static
 * _awaitingParam, _expectedCommand and _paramTimer fields, and the next acted-on phrase closes it.
 */
using FSFO_V6.Controls;
using FSFO_V6.Helpers;
using static FSFO_V6.Helpers.Pushback;
using FSFO_V6.Windows;
using FSUIPC;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Speech.Recognition;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Media;
namespace FSFO_V6.Classes
{
    /// <summary>
    /// All speech state lives in static fields, so there is one recogniser and one pending-value
    /// wait per process. Initialize must have built the engine before audio can be attached, though
    /// StartListening calls it itself when the engine is missing.
    /// </summary>
    internal static class Microsoft_Speech
    {
        /// <summary>
        /// StartListening and StopListening share this lock so a start and a stop never interleave
        /// their attach, recognise and detach steps on the engine. The recognised-event handler
        /// does not take it.
        /// </summary>
        private static readonly object _speechSync = new object();
        //For debugging only
        private const bool DEBUG_SIMULATE_NO_EN = false;

        /// <summary>
        /// Null until Initialize finds an English recogniser, and it stays null when none is
        /// installed. EnsureAudioInputAttached turns that null into an InvalidOperationException.
        /// </summary>
        private static SpeechRecognitionEngine? recognizer = null;
        /// <summary>
        /// Minimum Result.Confidence, from 0 to 1, that a phrase needs before it is acted on. For
        /// example, with 0.5 a result scored 0.48 is dropped without any message.
        /// </summary>
        private static float accuracyRate;
        /// <summary>
        /// True from PromptForParam until the timer expires or an acted-on phrase closes the wait.
        /// _paramTimer and _expectedCommand are only read while this is true.
        /// </summary>
        private static bool _awaitingParam;
        /// <summary>
        /// The bare command text that PromptForParam is waiting to complete, kept in the casing it
        /// was spoken in rather than lower-cased, such as "set heading".
        /// </summary>
        private static string _expectedCommand;
        /// <summary>
        /// One-shot three-second timer that PromptForParam replaces on every call. It stays null
        /// until the first prompt.
        /// </summary>
        private static System.Timers.Timer _paramTimer;

        /// <summary>
        /// Creates the engine for the first installed English recogniser, binds it to the default
        /// audio device, loads one combined grammar and subscribes the recognised handler. Any
        /// failure is logged and shown in a message box, and recognizer is cleared, so the next
        /// StartListening initialises again. Each call builds a new engine and subscribes the
        /// handler to that new engine.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                // A setting that converts to 0 falls back to 0.5, so the configured threshold
                // never ends up as zero.
                accuracyRate = Utility.CheckStringForFloat(UsersConfigs.CurrentUserSettings.Input_VoiceAccuracy);
                if (accuracyRate == 0)
                    accuracyRate = 0.5F;

                // Without an English recogniser nothing is built and the method returns quietly,
                // because every phrase below is English.
                var eng = GetEnglishRecognizer();
                if (eng is null)
                    return;

                // The engine takes this recogniser's culture, and the grammar builders below are
                // given the same culture.
                recognizer = new SpeechRecognitionEngine(eng);

                //This line of code BREAK speech if system wide mic delay is not set correct in windows
                recognizer.SetInputToDefaultAudioDevice();

                //Seed word pool with language
                var baseWords = new GrammarBuilder(new Choices(
                "voice test",
                "preflight checklist",
                "cockpit prep checklist",
                "cockpit preparation checklist",
                "before start checklist",
                "start engines",
                "after start checklist",
                "before taxi checklist",
                "taxi checklist",
                "before takeoff checklist",
                "takeoff checklist",
                "lineup checklist",
                "after takeoff checklist",
                "descent checklist",
                "approach checklist",
                "landing checklist",
                "after landing checklist",
                "shutdown checklist",
                "parking checklist",

                "preflight flow",
                "lets get started",
                "cockpit prep flow",
                "cockpit preparation flow",
                "before start flow",
                "after start flow",
                "before taxi flow",
                "taxi flow",
                "before takeoff flow",
                "takeoff flow",
                "lineup flow",
                "after takeoff flow",
                "descent flow",
                "approach flow",
                "landing flow",
                "after landing flow",
                "shutdown flow",
                "parking flow",
                "supplemental checklist one",
                "supplemental checklist two",
                "supplemental checklist three",
                "supplemental flow one",
                "supplemental flow two",
                "supplemental flow three",

                "gear up",
                "gear down",
                "takeoff power",
                "climb power",
                "parking brake on",
                "parking brake off",
                "flaps up",
                "flaps one",
                "flaps two",
                "flaps three",
                "flaps four",
                "flaps five",
                "flaps eight",
                "flaps ten",
                "flaps fifteen",
                "flaps seventeen",
                "flaps eighteen",
                "flaps twenty",
                "flaps twenty-five",
                "flaps twenty-four",
                "flaps thirty",
                "flaps thirty-three",
                "flaps thirty-five",
                "flaps forty",
                "flaps forty-five",
                "flaps full",
                "set heading",
                "set speed",
                "set altitude",
                "set flight level",
                "autopilot one",
                "autopilot a",
                "autopilot two",
                "autopilot b",
                "autopilot on",
                "autopilot off",
                "lateral navigation",
                "l-nav",
                "vertical navigation",
                "v-nav",
                "navigation mode",
                "nav mode",
                "vertical speed mode",
                "level change mode",
                "approach mode",
                "heading select",
                "managed mode",
                "open climb",
                "open descent",
                "managed climb",
                "managed descent",

                "all set for the brief",
                "ready for the briefing",
                "departure briefing",
                "approach briefing",
                "no questions",

                "standard pressure",
                "set altimeters",

                "set comm 1",
                "squawk",
                "contact tower",
                "contact center",
                "contact departure",
                "contact approach",
                "contact tower",
                "contact ground",
                "contact clearance delivery",
                "tune unicom",
                "tune c-taf",
                "tune ATIS",
                "tune weather",

                "ground from cockpit",
                "ready for push back",
                "nose left",
                "nose right",
                "nose straight",
                "stop push back",
                "abort push back",

                "anti-ice on",
                "anti-ice off",
                "wipers on",
                "wipers off",

                "seatbelt sign on",
                "seatbelt sign off",
                "extend speed brake",
                "retract speed brake",
                "arm speed brake",
                "disarm speed brake",

                "taxi lights on",
                "taxi lights off",
                "turn off lights on",
                "turn off lights off",
                "strobe lights on",
                "strobe lights off",
                "landing lights on",
                "landing lights off",
                "crossing lights on",
                "crossing lights off",

                "ready for the checklist",
                "run the checklist",
                "go ahead",
                "negative",
                "yes",
                "a-firm",
                "roger",
                "thank you",

                "prepare cabin for takeoff",
                "prepare cabin for landing",
                "we have turbulence ahead",
                "We have cleared the turbulence",
                "you can expect a delay",
                "would you mind getting me a cup of coffee",
                "Would you mind covering while I use the restroom",

                "close",
                "steady",
                "strobe and steady",
                "on",
                "onn",
                "set",
                "off",
                "on and auto",
                "up",
                "down",
                "cutoff",
                "closed",
                "tested",
                "completed",
                "checked",
                "armed",
                "auto",
                "clear",
                "continuous",
                "Rejected Takeoff",
                "free and zero",
                "normal",
                "normal and auto",
                "takeoff no blue",
                "landing no blue",
                "no blue",
                "notified",
                "max",
                "idle",
                "locked",
                "confirmed",
                "as required",
                "nav",
                "removed",
                "manual",
                "advised",
                "r-t-o",
                "not required",
                "received"
                ));

                // Flap detent names come from the default aircraft profile. Empty slots are
                // dropped, so a profile with five named detents yields five tokens.
                var allFlaps = new[]
                {
                    FlightData.DefaultAcft.flaps1, FlightData.DefaultAcft.flaps2,
                    FlightData.DefaultAcft.flaps3, FlightData.DefaultAcft.flaps4,
                    FlightData.DefaultAcft.flaps5, FlightData.DefaultAcft.flaps6,
                    FlightData.DefaultAcft.flaps7, FlightData.DefaultAcft.flaps8,
                    FlightData.DefaultAcft.flaps9
                };

                var flapTokens = allFlaps
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToArray();

                // numeric building blocks
                var digits = new Choices("zero","one","two","three","four","five","six","seven","eight","nine");

                // multi-word rules
                var g3 = new GrammarBuilder("set heading");
                // Minimum and maximum are both 3, so "set heading two seven" cannot match this
                // rule. A full phrase such as "set heading two seven zero" arrives with its three
                // digit words, and HandleInline turns it into "270".
                g3.Append(digits, 3, 3);              // exactly three digits

                // Speed uses the same three-word digit run, so 250 knots is spoken "set speed two
                // five zero". A two-digit speed has to be said with a leading zero.
                var g4 = new GrammarBuilder("set speed");
                g4.Append(digits, 3, 3);

                // HandleInline multiplies this three-digit value by 100, so "set flight level
                // three five zero" targets 35000.
                var g5 = new GrammarBuilder("set flight level");
                g5.Append(digits, 3, 3);              // FL: one-three-five

                // The rule has no decimal word, so a frequency such as 122.80 is spoken "set comm
                // 1 one two two eight zero" and passed on as "12280".
                var g6 = new GrammarBuilder("set comm 1");
                g6.Append(digits, 5, 5);               // exactly five digits

                // Transponder codes are four digit words, for example "squawk one two zero zero"
                // becomes "1200".
                var g7 = new GrammarBuilder("squawk");
                g7.Append(digits, 4, 4);               // exactly four digits

                // Altitude accepts only whole thousands from one to nine, each as a single phrase.
                // HandleInline maps them through a matching table, so no other altitude can be
                // recognised through this rule.
                var thousands = new Choices(
                "one thousand","two thousand","three thousand","four thousand","five thousand",
                "six thousand","seven thousand","eight thousand","nine thousand");

                var g8 = new GrammarBuilder("set altitude");
                g8.Append(thousands);

                // root offers each rule as one alternative, so an utterance must match one whole
                // fixed phrase or one whole value rule. The bare commands such as "set heading"
                // stay in baseWords so they can be spoken without digits and open the value
                // prompt.
                var root = new Choices();

                // Recognized Single words added here...
                root.Add(baseWords);
                // The flap rule is added only when the profile names at least one detent. With no
                // detents, only the fixed flap phrases in baseWords remain.
                if (flapTokens.Length > 0)
                {
                    var flapList = new Choices(flapTokens);
                    var flapRule = new GrammarBuilder("flaps");
                    flapRule.Append(flapList);
                    root.Add(flapRule);
                }

                // Muli-Words...
                root.Add(g3);
                root.Add(g4);
                root.Add(g5);
                root.Add(g6);
                root.Add(g7);
                root.Add(g8);

                // Assign the recognizer's culture.
                foreach (var gb in new[] { baseWords, g3, g4, g5, g6, g7, g8 })
                    gb.Culture = eng.Culture;

                // Everything is loaded as the single grammar built from this wrapper, so all
                // phrases share one confidence threshold and one handler.
                var combined = new GrammarBuilder { Culture = eng.Culture };
                combined.Append(root);

                // Unload before appending to avoid “duplicate rule” errors.
                recognizer.UnloadAllGrammars();
                recognizer.LoadGrammar(new Grammar(combined));
                // The handler ignores results unless IsMicReady, so recognition can run
                // continuously while push-to-talk or mute decides what is acted on.
                recognizer.SpeechRecognized += Recognizer_SpeechRecognized;

                Logs.CurrentFsfoLog.SPEECH += $"Initialized English recognizer: {eng.Name} ({eng.Culture.Name}){Environment.NewLine}";
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SPEECH += $"Error initializing speech recognizer: {ex}{Environment.NewLine}";
                recognizer = null;
                MessageBox.Show("Error initializing speech recognizer: " + ex.Message,
                                "FSFO Speech", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs for every phrase the grammar matches. It drops results when the mic is not ready or
        /// confidence is below accuracyRate. It sends the six value-bearing prefixes to
        /// HandleInline and passes every other phrase to RecognizeBaseOrAwait. After an inline
        /// value it also closes any pending PromptForParam wait.
        /// </summary>
        private static void Recognizer_SpeechRecognized(object? sender, SpeechRecognizedEventArgs e)
        {
            try
            {
                // Readiness is checked per result rather than by stopping recognition, so pressing
                // or releasing push-to-talk takes effect on the very next phrase.
                if (!IsMicReady()) return;

                if (e.Result.Confidence < accuracyRate) return;

                // The trailing space in each prefix below separates a phrase with digits from the
                // bare command. "set heading" alone fails StartsWith("set heading ") and reaches
                // RecognizeBaseOrAwait, which opens the value prompt.
                var text = e.Result.Text;
               
                // With radio commands disabled, a "set comm 1 ..." or "squawk ..." phrase skips
                // HandleInline and falls to RecognizeBaseOrAwait, where the full text matches no
                // case, so no radio is tuned. RecognizeBaseOrAwait is started without await, so
                // this handler returns while an awaited action inside it may still be running.
                bool isRadioCmdsDisabled = FSFO_V6.Classes.Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableRadioCmds);

                //Receiving commands from Voice interference...
                if (text.StartsWith("set heading ")) HandleInline(text, 2, 3);
                else if (text.StartsWith("set speed ")) HandleInline(text, 2, 3);
                else if (text.StartsWith("set comm 1 ") && !isRadioCmdsDisabled) HandleInline(text, 3, 5);
                else if (text.StartsWith("squawk ") && !isRadioCmdsDisabled) HandleInline(text, 1, 4);
                else if (text.StartsWith("set flight level ")) HandleInline(text, 3, 3);
                else if (text.StartsWith("set altitude ")) HandleInline(text, 2, 1);
                else { RecognizeBaseOrAwait(text); return; }

                // Reached only after HandleInline has run. A pending prompt is closed here, and
                // the timer is stopped so its timeout does not fire later for a wait that has
                // already ended.
                if (_awaitingParam)
                {
                    _paramTimer.Stop();
                    _awaitingParam = false;

                    if (_expectedCommand == "set comm 1")
                    {
                        // The whole recognised text is split, command words included, and a value
                        // is reported only when that yields exactly five words. Each word goes
                        // through DigitWordToChar, which turns any non-digit word into '0'.
                        var parts = text.Split(' ');
                        if (parts.Length == 5)
                        {
                            string val = string.Concat(parts.Select(w => DigitWordToChar(w)));
                            if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                    $"\nComm 1 set to {val}", Brushes.PaleGreen);
                        }
                        else
                        {
                            if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                    $"\nInvalid radio value '{text}'", Brushes.Fuchsia);
                        }
                    }
                    else
                    {
                        // For any other pending command the inline phrase is reported as an
                        // invalid radio value. The action HandleInline already took above still
                        // stands.
                        if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                            Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                $"\nInvalid radio value '{text}'", Brushes.Fuchsia);
                    }
                }
            }
            catch (Exception ex) 
            { 
                // Exceptions raised while this handler runs are logged rather than thrown back
                // into the recogniser's event.
                Logs.CurrentFsfoLog.SPEECH += $"{ex}{Environment.NewLine}";
            }
        }

        /// <summary>
        /// Dispatches a whole-phrase command by its lower-cased text, so grammar entries written
        /// with capitals, such as "tune ATIS" or "Rejected Takeoff", still hit their lower-case
        /// cases. Cases that end with break go on to the pending-value check at the bottom. Cases
        /// that end with return skip that check and leave any wait open; these are the flap, prompt
        /// and voice-test cases, and the checklist cases rejected for the wrong phase.
        /// </summary>
        private static async Task RecognizeBaseOrAwait(string text)
        {
            string txt = text.ToLowerInvariant();

            if (txt == "voice test")
            {
                await VoiceTestPassed();
                return;
            }
            
            switch (txt)
            {
                // Landing gear takes 0 for up and 1 for down. The same 0 off and 1 on pattern
                // holds for the parking brake, anti-ice, wipers, seatbelt and light cases below.
                case "gear up": CrewActions.Config.LandingGear(0); break;
                case "gear down": CrewActions.Config.LandingGear(1); break;

                case "parking brake on": CrewActions.Config.ParkingBrake(1); break;
                case "parking brake off": CrewActions.Config.ParkingBrake(0); break;

                case "takeoff power": CrewActions.Power.TakeoffPower(); break;
                case "climb power": CrewActions.Power.ClimbPower(); break;

                //2nd word required
                case "squawk":
                // A bare radio command carries no digits, so it starts the three-second value
                // wait. It returns rather than breaks, because the check at the bottom would
                // otherwise end the wait at once.
                case "set comm 1":
                    PromptForParam(text);
                    return;

                // Each station phrase passes a short facility code to SetRadio, always with the
                // same two flags.
                case "contact tower": CrewActions.Radios.SetRadio("TWR", true, false); break;
                case "contact center": CrewActions.Radios.SetRadio("CTR", true, false); break;
                case "contact departure": CrewActions.Radios.SetRadio("DEP", true, false); break;
                case "contact approach": CrewActions.Radios.SetRadio("APR", true, false); break;
                case "contact ground": CrewActions.Radios.SetRadio("GRND", true, false); break;
                case "contact clearance delivery": CrewActions.Radios.SetRadio("CLR", true, false); break;
                case "tune unicom": CrewActions.Radios.SetRadio("UNICOM", true, false); break;
                case "tune c-taf": CrewActions.Radios.SetRadio("CTAF", true, false); break;
                case "tune atis": CrewActions.Radios.SetRadio("ATIS", true, false); break;
                case "tune weather": CrewActions.Radios.SetRadio("WX", true, false); break;

                // Both altimeter phrases call Altimeters and differ only in its flag: true for
                // "standard pressure", false for "set altimeters".
                case "standard pressure": CrewActions.Baro.Altimeters(true); break;
                case "set altimeters": CrewActions.Baro.Altimeters(false); break;

                case "l-nav":
                case "lateral navigation": CrewActions.AutoPilot.Lnav(); break;
                case "v-nav":
                case "vertical navigation": CrewActions.AutoPilot.Vnav(); break;
                case "nav mode":
                case "navigation mode": CrewActions.AutoPilot.Nav(); break;

                // "autopilot on" engages the same channel as "autopilot one" and "autopilot a".
                case "autopilot one":
                case "autopilot a":
                case "autopilot on": CrewActions.AutoPilot.AutoPilotA(); break;
                case "autopilot two":
                case "autopilot b": CrewActions.AutoPilot.AutoPilotB(); break;
                case "autopilot off": CrewActions.AutoPilot.AutoPilotOff(); break;

                case "vertical speed mode": CrewActions.AutoPilot.VerticalSpeedMode(); break;
                case "level change mode": CrewActions.AutoPilot.LevelChangeMode(); break;
                case "approach mode": CrewActions.AutoPilot.ApproachMode(); break;
                case "heading select": CrewActions.AutoPilot.HeadingSelect(); break;
                case "managed mode": CrewActions.AutoPilot.ManagedMode(); break;

                // Climb and descent share one call for each mode, so the spoken direction does not
                // change what is sent.
                case "open climb":
                case "open descent":
                    CrewActions.AutoPilot.OpenClimbDescent();
                    break;
                case "managed climb":
                case "managed descent":
                    CrewActions.AutoPilot.ManagedClimbDescent();
                    break;

                //needs a second word:
                case "set speed":
                // Like the radio prompt, these return rather than break, so the wait just opened
                // is not closed by the check at the bottom.
                case "set flight level":
                case "set heading":
                case "set altitude":
                    PromptForParam(text);
                    return;

                case "all set for the brief":
                case "ready for the briefing":
                    // Briefing answers count only while isWaitingforBriefingAnswer is set. Said at
                    // any other time, they change nothing.
                    if (FlightData.Flags.isWaitingforBriefingAnswer)
                        FlightData.Flags.isReadyForTheBrief=true;
                    break;

                 case "no questions":
                    if (FlightData.Flags.isWaitingforBriefingAnswer)
                        FlightData.Flags.isBrfQustionsAnswered = true;
                    break;

                case "anti-ice on": CrewActions.Systems.AntiIce(1); break;
                case "anti-ice off": CrewActions.Systems.AntiIce(0); break;

                case "wipers on": CrewActions.Systems.Wipers(1); break;
                case "wipers off": CrewActions.Systems.Wipers(0); break;

                case "seatbelt sign on": CrewActions.Signs.SeatBelts(1); break;
                case "seatbelt sign off": CrewActions.Signs.SeatBelts(0); break;

                // SpeedBrake takes 0 to retract, 1 to extend, 2 to disarm and 3 to arm.
                case "retract speed brake": CrewActions.Config.SpeedBrake(0); break;
                case "extend speed brake": CrewActions.Config.SpeedBrake(1); break;

                case "disarm speed brake": CrewActions.Config.SpeedBrake(2); break;
                case "arm speed brake": CrewActions.Config.SpeedBrake(3); break;


                case "flaps up":
                    {
                        // Flaps up and flaps full go straight to the simulator as FSUIPC controls
                        // instead of through CrewActions.Config.Flaps, unless gear/flaps commands
                        // are disabled. They return, so any pending value wait is left open.
                        if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                            FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0);
                        return;
                    }

                case "flaps full":
                   {
                        if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds))
                            FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 1);
                        return;
                    }

                // Each named detent passes its full phrase text, not a number, to
                // CrewActions.Config.Flaps.
                case "flaps one": CrewActions.Config.Flaps("flaps one"); return;
                case "flaps two": CrewActions.Config.Flaps("flaps two"); return;
                case "flaps three": CrewActions.Config.Flaps("flaps three"); return;
                case "flaps four": CrewActions.Config.Flaps("flaps four"); return;
                case "flaps five": CrewActions.Config.Flaps("flaps five"); return;
                case "flaps eight": CrewActions.Config.Flaps("flaps eight"); return;
                case "flaps ten": CrewActions.Config.Flaps("flaps ten"); return;
                case "flaps fifteen": CrewActions.Config.Flaps("flaps fifteen"); return;
                case "flaps seventeen": CrewActions.Config.Flaps("flaps seventeen"); return;
                case "flaps eighteen": CrewActions.Config.Flaps("flaps eightteen"); return;
                case "flaps twenty": CrewActions.Config.Flaps("flaps twenty"); return;
                case "flaps twenty-four": CrewActions.Config.Flaps("flaps twenty-four"); return;
                case "flaps twenty-five": CrewActions.Config.Flaps("flaps twenty-five"); return;
                case "flaps thirty": CrewActions.Config.Flaps("flaps thirty"); return;
                case "flaps thirty-three": CrewActions.Config.Flaps("flaps thirty-three"); return;
                case "flaps forty": CrewActions.Config.Flaps("flaps forty"); return;
                case "flaps forty-five": CrewActions.Config.Flaps("flaps forty-five"); return;


                case "taxi lights on": CrewActions.Lights.Taxi(1); break;
                case "taxi lights off": CrewActions.Lights.Taxi(0); break;

                case "turn off lights on": CrewActions.Lights.TurnOff(1); break;
                case "turn off lights off": CrewActions.Lights.TurnOff(0); break;

                case "landing lights on": CrewActions.Lights.Landing(1); break;
                case "landing lights off": CrewActions.Lights.Landing(0); break;

                case "strobe lights on": CrewActions.Lights.Strobe(1); break;
                case "strobe lights off": CrewActions.Lights.Strobe(0); break;

                case "crossing lights on": CrewActions.Lights.Crossing(1); break;
                case "crossing lights off": CrewActions.Lights.Crossing(0); break;

                // Starts the pushback service only when it is not already running.
                // isVoiceUsedToStart is set before StartPushback is called, so it is already true
                // when the service starts.
                case "ground from cockpit":
                    {
                        if (!PushBack_Services.IsRunning)
                        {
                            PushBack_Services.isVoiceUsedToStart = true;
                            PushBack_Services.StartPushback();
                        }
                        break;
                    }

                case "ready for push back":
                    {
                        // Only the value 1 advances to 2, so this phrase is ignored while
                        // isVoiceReadyForPushback holds any other value.
                        if (PushBack_Services.isVoiceReadyForPushback == 1)
                            PushBack_Services.isVoiceReadyForPushback = 2;
                        break;
                    }

                case "nose straight":
                    {
                        // Steering requests write the PushbackState value as an int into
                        // requestedPushbackValue, and they apply only while the service is
                        // running.
                        if (PushBack_Services.IsRunning)
                            PushBack_Services.requestedPushbackValue = (int)PushbackState.Straight;
                        break;
                    }

                case "nose right":
                    {
                        if (PushBack_Services.IsRunning)
                            PushBack_Services.requestedPushbackValue =  (int)PushbackState.Right;
                        break;
                    }

                case "nose left":
                    {
                        if (PushBack_Services.IsRunning)
                            PushBack_Services.requestedPushbackValue = (int)PushbackState.Left;
                        break;
                    }

                case "stop push back":
                    {
                        // This is the one awaited pushback call. With CancellationToken.None it
                        // cannot be cut short from here, so the dispatch waits for the stop to
                        // finish.
                        if (PushBack_Services.IsRunning)
                            await PushBack_Services.StopAndDisconnectAsync(CancellationToken.None);
                        break;
                    }

                case "abort push back":
                    {
                        // Abort uses CancelPushback rather than the awaited stop above.
                        if (PushBack_Services.IsRunning)
                            PushBack_Services.CancelPushback();
                        break;
                    }

                case "lets get started":
                case "cockpit prep flow":
                case "preflight flow":
                case "preflight checklist":
                case "cockpit prep checklist":
                case "cockpit preparation checklist":
                case "cockpit preparation flow":
                    {
                        // Ground-phase groups are ignored when MainWindow.ground1_or_Air0 is 0,
                        // and in-flight groups further down when it is 1. The early return also
                        // skips the pending-value check.
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        // The first phrase of a group starts the flow with that group's phase
                        // code. A second phrase while the flow is started but not yet ready sets
                        // the phase again and marks it ready. The confirming phrase need not match
                        // the one that started the flow, and any group spoken at that point
                        // rewrites flowPhase.
                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            // Phase "100" replaces "1" for a turnaround flight, and only this
                            // group makes that choice.
                            if (FlightData.Flags.isTurnAroundFlight)
                                FlightData.CurrentInfo.flowPhase = "100";
                            else
                                FlightData.CurrentInfo.flowPhase = "1";

                            // Only the "checklist" wordings set isChkLstOnlyRequested. The "flow"
                            // wordings and "lets get started" leave it as it was, and nothing here
                            // clears it.
                            if (txt == "cockpit prep checklist" || txt == "cockpit preparation checklist" || txt == "preflight checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            // StartChkListFlowAsync is not awaited, so the switch finishes at once
                            // while the flow runs.
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            if (FlightData.Flags.isTurnAroundFlight)
                                FlightData.CurrentInfo.flowPhase = "100";
                            else
                                FlightData.CurrentInfo.flowPhase = "1";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "before start flow":
                case "before start checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "before start checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            // Phase codes are strings: "2" here, running through "12" for parking
                            // and shutdown, while the supplemental groups use "14" to "16".
                            FlightData.CurrentInfo.flowPhase = "2";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "2";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                // Starts phase "3" with no ground or air guard and no readiness branch, so saying
                // it while a flow is already started does nothing.
                case "start engines":
                    {
                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            FlightData.CurrentInfo.flowPhase = "3";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }

                        break;
                    }

                case "after start flow":
                case "after start checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "after start checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "4";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "4";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "taxi flow":
                case "before taxi flow":
                case "taxi checklist":
                case "before taxi checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "taxi checklist" || txt == "before taxi checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "5";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "5";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "lineup checklist":
                case "takeoff checklist":
                case "lineup flow":
                case "takeoff flow":
                case "before takeoff flow":
                case "before takeoff checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "before takeoff checklist" || txt == "takeoff checklist" || txt == "lineup checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "6";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "6";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }


                case "after takeoff flow":
                case "after takeoff checklist":
                    {
                        // From after takeoff onwards the guard flips, and these in-flight groups
                        // return when ground1_or_Air0 is 1.
                        if (MainWindow.ground1_or_Air0.Value == 1) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "after takeoff checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "7";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "7";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "descent checklist":
                case "descent flow":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 1) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "descent checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "8";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "8";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "approach flow":
                case "approach checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 1) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "approach checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "9";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "9";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "landing checklist":
                case "landing flow":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 1) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "landing checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "10";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "10";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "after landing flow":
                case "after landing checklist":
                    {
                        // After landing, and parking or shutdown below, use the ground guard again
                        // and return when the value is 0.
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "after landing checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "11";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "11";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "parking checklist":
                case "shutdown flow":
                case "parking flow":
                case "shutdown checklist":
                    {
                        if (MainWindow.ground1_or_Air0.Value == 0) return;

                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "shutdown checklist" || txt == "parking checklist")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "12";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "12";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                // Supplemental groups have no ground or air guard and can start in any phase.
                case "supplemental checklist one":
                case "supplemental flow one":
                    {
                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "supplemental checklist one")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "14";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "14";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "supplemental checklist two":
                case "supplemental flow two":
                    {
                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "supplemental checklist two")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "15";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "15";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "supplemental flow three":
                case "supplemental checklist three":
                    {
                        if (CheckListAndFlows._isFlowOrChkLstStarted == false)
                        {
                            if (txt == "supplemental checklist three")
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;

                            FlightData.CurrentInfo.flowPhase = "16";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        //Confirm that we are READY to see checklist (and options for sound)
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "16";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;
                    }

                case "run the checklist":
                case "ready for the checklist":
                    {
                        // Sets readiness unconditionally, even when no flow has started.
                        CheckListAndFlows._isReadyForChecklist = true;
                        break;
                    }

                case "checked":
                case "no blue":
                case "removed":
                case "advised":
                case "completed":
                case "confirmed":
                case "rejected takeoff":
                case "strobe and steady":
                case "free and zero":
                case "on and auto":
                case "as required":
                case "steady":
                case "cutoff":
                case "closed":
                case "tested":
                case "normal":
                case "locked":
                case "manual":
                case "continuous":
                case "not required":
                case "close":
                case "armed":
                case "clear":
                case "r-t-o":
                case "received":
                case "notified":
                case "normal and auto":
                case "takeoff no blue":
                case "landing no blue":
                case "on":
                case "up":
                case "onn":
                case "set":
                case "off":
                case "max":
                case "nav":
                case "down":
                case "auto":
                case "idle":
                    {
                        // Any listed response marks the current item done, but only while a flow
                        // is started and waiting for a voice reply. The spoken word is not
                        // compared with the item's expected response, so "off" also satisfies an
                        // item that expects "on".
                        if (CheckListAndFlows._isFlowOrChkLstStarted && FlightData.Flags.isWaitingForVoiceCmd)
                            CheckListAndFlows._isCheckListItemSet = true;

                        break;
                    }

                case "a-firm":
                case "yes":
                    {
                        // A pending flight-plan download prompt in state 1 takes priority: "yes"
                        // moves it to 2, and an open intercom question stays open.
                        if (FlightData.CurrentInfo.isFlightPLanDownloaded == 1)
                        {
                            FlightData.CurrentInfo.isFlightPLanDownloaded = 2;
                        }
                        else if (Intercom.isWaitingForAnswer)
                        {
                            Helpers.Intercom.answerToQuestion = 1;
                            Helpers.Intercom.isWaitingForAnswer = false;
                        }
                        break;
                    }

                //Intercom...
                case "thank you":
                case "roger":
                case "you can expect a delay":
                case "we have turbulence ahead":
                case "would you mind getting me a cup of coffee":
                case "we have cleared the turbulence":
                case "prepare cabin for takeoff":
                case "prepare cabin for landing":
                case "would you mind covering while i use the restroom":
                    {
                        // Acknowledgements and cabin phrases all answer an open intercom question
                        // with 1, the same as "yes".
                        if (Intercom.isWaitingForAnswer)
                        {
                            Helpers.Intercom.answerToQuestion = 1;
                            Helpers.Intercom.isWaitingForAnswer = false;
                        }
                        break;
                    }

                //Intercom...
                case "go ahead":
                    {
                        // "go ahead" answers an incoming intercom call rather than a question. It
                        // clears isButtonUsedToAnswer to mark that voice, not a button, answered.
                        if (Intercom.isWaitingForIntercomResponse)
                        {
                            Helpers.Intercom.isWaitingForIntercomResponse = false;
                            Helpers.Intercom.isCommAnswered_Pilots = true;
                            Helpers.Intercom.isButtonUsedToAnswer = false;
                        }
                        break;
                    }

                case "negative":
                    {
                        if (Intercom.isWaitingForAnswer)
                        {
                            // "negative" answers with 0, and it is the only phrase that does.
                            Helpers.Intercom.answerToQuestion = 0;
                            Helpers.Intercom.isWaitingForAnswer = false;
                        }
                        break;
                    }
            }

            // Any phrase that reached a break while a value wait is open ends the wait and echoes
            // that phrase as the value. For example, after "set speed", saying "gear up" raises
            // the gear and then shows "set speed set to gear up".
            if (_awaitingParam)
                FinalizeParam(text);
        }
        /// <summary>
        /// Rebinds the engine to whatever is now the default capture device by detaching it first
        /// and then binding again. A missing engine throws rather than returning false, so callers'
        /// outer catch reports it. A missing microphone is logged and returns false, and other
        /// exception types propagate.
        /// </summary>
        private static bool EnsureAudioInputAttached()
        {
            if (recognizer == null)
                throw new InvalidOperationException("Recognizer is null. Call Initialize() first.");

            try
            {
                // Reset the input bus if something external changed it.
                recognizer.SetInputToNull();
                recognizer.SetInputToDefaultAudioDevice();
                return true;
            }
            catch (InvalidOperationException ex)
            {
                // Typical message: "The default audio device is not available because no microphone is connected."
                Logs.CurrentFsfoLog.SPEECH += $"No default microphone is available. Enable one and set it as default. {ex}{Environment.NewLine}";
                return false;
            }
        }

        /// <summary>
        /// Opens a value wait for a bare command: it records the command, shows an orange prompt
        /// and starts a fresh three-second one-shot timer. Bare digit words are not in the grammar,
        /// so the value has to come as a full phrase such as "set heading one two three".
        /// </summary>
        private static void PromptForParam(string cmd)
        {
            _expectedCommand = cmd;
            _awaitingParam = true;

            // show a “please say the value now…” prompt in your UI
            if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                    $"\n{cmd}...ready for parameter", Brushes.Orange);

            // start a 3-second timer
            _paramTimer = new System.Timers.Timer(1000 * 3) { AutoReset = false };
            // Elapsed runs on a thread-pool thread. It only clears _awaitingParam and reports a
            // timeout, so a value phrase spoken after three seconds is still acted on by
            // HandleInline, just no longer tied to the prompt.
            _paramTimer.Elapsed += (s, e) =>
            {
                _awaitingParam = false;
                if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                    $"\n{_expectedCommand} timed out", Brushes.Fuchsia);
            };
            _paramTimer.Start();
        }

        /// <summary>
        /// Decodes a command followed by spoken digits. offset is the number of words in the
        /// command and digitCount the number of value words after it. For example, "set comm 1 one
        /// two two eight zero" with offset 3 gives baseCmd "set comm 1" and value "12280". Altitude
        /// is handled first by phrase lookup and ignores digitCount. Every other command shows its
        /// value in green before the matching CrewActions call, and an unknown baseCmd only shows
        /// the value.
        /// </summary>
        private static void HandleInline(string text, int offset, int digitCount)
        {
            var parts = text.Split(' ');
            string baseCmd = string.Join(" ", parts.Take(offset));
            string valueStr;

            if (baseCmd == "set altitude")
            {
                var altWord = string.Join(" ", parts.Skip(offset));
                // This table mirrors the thousands Choices in Initialize and compares without
                // case. A phrase missing from it is reported as an invalid altitude, and nothing
                // is sent.
                var thousands = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
                    {
                        {"one thousand",1000},
                        {"two thousand",2000},
                        {"three thousand",3000},
                        {"four thousand",4000},
                        {"five thousand",5000},
                        {"six thousand",6000},
                        {"seven thousand",7000},
                        {"eight thousand",8000},
                        {"nine thousand",9000}
                    };
                if (thousands.TryGetValue(altWord, out int alt))
                {
                    if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\n{baseCmd} set to {alt}", Brushes.PaleGreen);
                    // Altitude is sent as the plain number in text, so "nine thousand" becomes
                    // "9000".
                    CrewActions.AutoPilot.Altitude(alt.ToString());
                }
                else
                {
                    if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\nInvalid altitude '{altWord}'", Brushes.Fuchsia);
                }
                return;
            }

            // numeric based commands:
            valueStr = string.Concat(
                parts.Skip(offset).Take(digitCount)
                     .Select(w => Regex.IsMatch(w, @"^\d$") ? w : DigitWordToChar(w).ToString())
            );

            // UI feedback:
            if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    $"\n{baseCmd} set to {valueStr}",
                    Brushes.PaleGreen);

            // The value above keeps literal single digits unchanged and maps digit words through
            // DigitWordToChar. Take stops at digitCount, so extra words are dropped and fewer
            // words give a shorter value.
            switch (baseCmd)
            {
                case "set heading":
                    CrewActions.AutoPilot.Heading(valueStr);
                    break;
                case "set speed":
                    CrewActions.AutoPilot.Speed(valueStr);
                    break;
                case "set flight level":
                    // Flight level digits become feet: "one three five" gives "135", which times
                    // 100 is 13500, sent as "13500".
                    CrewActions.AutoPilot.Altitude((Utility.CheckStringForInt(valueStr) * 100).ToString());
                    break;
                case "set comm 1":
                    CrewActions.Radios.SetComm1(valueStr);
                    break;
                case "squawk":
                    CrewActions.Radios.SetSquawk(valueStr);
                    break;
            }
        }

        /// <summary>
        /// Closes a wait opened by PromptForParam and reports the whole phrase text as the value.
        /// The text is not parsed or sent, so the pending command itself is never carried out here.
        /// </summary>
        private static void FinalizeParam(string text)
        {
            _paramTimer.Stop();
            _awaitingParam = false;

            if (Page_CheckLstFlows.CurrentInstance?.rtbAlerts != null)
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                                       $"\n{_expectedCommand} set to {text}", Brushes.PaleGreen);
        }

        /// <summary>
        /// Looks up digit words without regard to case. Any other word, including a literal digit,
        /// maps to '0': "seven" gives '7' and "squawk" gives '0'.
        /// </summary>
        private static char DigitWordToChar(string w)
        {
            switch (w.ToLower())
            {
                case "zero": return '0';
                case "one": return '1';
                case "two": return '2';
                case "three": return '3';
                case "four": return '4';
                case "five": return '5';
                case "six": return '6';
                case "seven": return '7';
                case "eight": return '8';
                case "nine": return '9';
                default: return '0';
            }
        }
        /// <summary>
        /// Starts continuous recognition once. It returns early while isVoiceActive is set, builds
        /// the engine if needed, rebinds the microphone and sets isVoiceActive only after
        /// RecognizeAsync succeeds. With no English recogniser, Initialize leaves recognizer null,
        /// and EnsureAudioInputAttached throws; the outer catch logs that and shows it.
        /// </summary>
        public static void StartListening()
        {
            // one at a time
            lock (_speechSync)
            {
                try
                {
                    if (FlightData.Flags.isVoiceActive)
                        return;

                    // Make sure we have an engine
                    if (recognizer == null)
                        Initialize();

                    // Attach mic; bail gracefully if none
                    if (!EnsureAudioInputAttached())
                        return;

                    // Start (or restart) continuous recognition
                    try
                    {
                        // RecognizeMode.Multiple keeps the engine raising results until it is
                        // cancelled, instead of stopping after one phrase.
                        recognizer.RecognizeAsync(RecognizeMode.Multiple);
                    }
                    catch (ObjectDisposedException)
                    {
                        // Recognizer may have been disposed elsewhere – rebuild + retry once
                        Initialize();
                        // Each fallback retries only once. A second failure escapes to the outer
                        // catch, and isVoiceActive stays false.
                        if (!EnsureAudioInputAttached())
                            return;

                        recognizer.RecognizeAsync(RecognizeMode.Multiple);
                    }
                    catch (InvalidOperationException)
                    {
                        // Input likely got yanked while starting; defuse and retry once
                        try { recognizer.RecognizeAsyncCancel(); } catch { }
                        // The input was rebound only after the attempt to cancel any recognition
                        // already running, so the retry starts from a stopped engine.
                        if (!EnsureAudioInputAttached())
                            return;

                        recognizer.RecognizeAsync(RecognizeMode.Multiple);
                    }

                    // Set only after a successful start, so a failed start lets the next call try
                    // again.
                    FlightData.Flags.isVoiceActive = true;
                    Logs.CurrentFsfoLog.SPEECH += $"{DateTime.Now} - MICROSOFT SPEECH STARTED{Environment.NewLine}";
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.SPEECH += $"Error starting recognition: {ex.Message}{Environment.NewLine}";
                    MessageBox.Show("Error starting recognition: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Under the same lock, cancels recognition and detaches the input so that the next
        /// StartListening binds to the current default device. Errors from either step are ignored,
        /// and isVoiceActive is cleared. Calling it while already stopped does nothing.
        /// </summary>
        public static void StopListening()
        {
            lock (_speechSync)
            {
                try
                {
                    if (!FlightData.Flags.isVoiceActive)
                        return;

                    // Stop any ongoing recognition
                    if (recognizer != null)
                    {
                        try { recognizer.RecognizeAsyncCancel(); } catch { /* ignore */ }

                        // also fully detach input to avoid races when switching mics
                        try { recognizer.SetInputToNull(); } catch { /* ignore */ }
                    }

                    FlightData.Flags.isVoiceActive = false;
                    Logs.CurrentFsfoLog.SPEECH += $"{DateTime.Now} - MICROSOFT SPEECH STOPPED{Environment.NewLine}";
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.SPEECH += $"Error stopping recognition: {ex.Message}{Environment.NewLine}";
                    MessageBox.Show("Error stopping recognition: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Decides for each result whether speech is acted on. Mute blocks everything unless the
        /// button is held. Open-mic mode then inverts the button so that holding it silences input,
        /// while push-to-talk mode needs it held. For example, muted in push-to-talk with the
        /// button held gives true, but muted in open-mic mode gives false whether the button is
        /// held or not.
        /// </summary>
        public static bool IsMicReady()
        {
            var openMic = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings?.Input_OpenMic);
            var isBtnPressed = FlightData.Flags.isPttBtnPressed;

            // ALWAYS block when muted and the button isn't being held
            if (FlightData.Flags.isMuted && !isBtnPressed) return false;

            // Open Mic: default ON. If pressed, meaning button pressed is muting sound. 
            if (openMic) return !isBtnPressed;

            // Push-To-Talk: Default OFF. If pressed, This means button pressed is enable recognition sound
            return isBtnPressed;
        }

        /// <summary>
        /// Counts capture devices through NAudio's WaveIn. If the query throws, it warns with setup
        /// steps, logs the error and returns 0, the same value callers see when there is no device.
        /// </summary>
        public static int GetMicInputs()
        {
            try
            {
                return WaveIn.DeviceCount;
            }
            catch (Exception ex)
            {
                Utility.WarnMessage("No microphone detected.\n\n" +
                        "FSFO couldn’t find any recording devices.\n\n" +
                        "Try this:\n" +
                        " • Settings → System → Sound → Input: select your mic and make sure the level moves.\n" +
                        " • Settings → Privacy & security → Microphone: turn on access for desktop apps.\n" +
                        " • Control Panel → Sound → Recording: enable your mic and set it as Default.\n\n" +
                        "After adjusting, restart FSFO.", "FSFO Warning");

                Logs.CurrentFsfoLog.ENVIRONMENT += $"GetMicInputs: {ex}{Environment.NewLine}";
                return 0;
            }
        }

        /// <summary>Return English recognizer or null if none exists</summary>
        public static RecognizerInfo GetEnglishRecognizer()
        {
            // Among several English recognisers, the one whose culture name sorts first wins, for
            // example en-GB before en-US. The choice depends on what is installed, not on the
            // Windows display language.
            return SpeechRecognitionEngine.InstalledRecognizers()
                .Where(r => string.Equals(r.Culture.TwoLetterISOLanguageName, "en",
                                          StringComparison.OrdinalIgnoreCase))
                .OrderBy(r => r.Culture.Name)
                .FirstOrDefault();
        }

        /// <summary>
        /// Collect installed SAPI recognizers to the FSFO log, then
        /// logs the English recognizer that will be used.
        /// </summary>
        public static void ShowSpeechDiagnostics()
        {
            // 1) list installed recognizers
            var installed = SpeechRecognitionEngine.InstalledRecognizers()
                .Select(r => $"{r.Name} [{r.Culture.Name}]")
                .ToArray();

            // 2) find English recognizer
            var eng = GetEnglishRecognizer();
            // Shows "(none)" when GetEnglishRecognizer finds nothing, so the log still records
            // that no English recogniser was selected.
            var best = eng != null ? $"{eng.Name} [{eng.Culture.Name}]" : "(none)";

            var diag =
                $"Installed SAPI recognizers:\n - {string.Join("\n - ", installed)}\n\n" +
                $"Selected English recognizer: {best}";

            Logs.CurrentFsfoLog.SPEECH += $"{diag}{Environment.NewLine}";
        }

        /// <summary>
        /// The message box and log entry come only from the catch, when listing recognisers throws.
        /// An empty or non-English list returns false without any message.
        /// </summary>
        public static bool HasEnglishRecognizer()
        {
            try
            {
                return SpeechRecognitionEngine.InstalledRecognizers()
                    .Any(r => r.Culture.TwoLetterISOLanguageName
                                        .Equals("en",
                                                StringComparison.OrdinalIgnoreCase));
            }

            catch
            {
                var diag = "No English speech recognizer is installed." +
                            "\n\n" +
                            "Install an English speech pack in Windows: " +
                            "Settings > Time & Language > Speech.";

                Logs.CurrentFsfoLog.SPEECH += $"{diag}{Environment.NewLine}";
                MessageBox.Show(diag, "FSFO Speech", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
        }

        /// <summary>
        /// Wraps GetDefaultMicrophone and returns an empty string on COM or other failures, so
        /// callers always receive a string.
        /// </summary>
        public static string GetDefaultMicName()
        {
            try
            {
                return GetDefaultMicrophone();
            }
            catch (COMException ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"SafeGetDefaultMicName (COM): {ex}{Environment.NewLine}";
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"SafeGetDefaultMicName: {ex}{Environment.NewLine}";
                return string.Empty;
            }
        }

        /// <summary>
        /// Asks Core Audio, through NAudio, for the default capture endpoint in the multimedia role
        /// and returns its friendly name. It returns an empty string when there is no such device
        /// or the lookup fails.
        /// </summary>
        public static string GetDefaultMicrophone()
        {
            try
            {
                // The using declaration disposes the enumerator when the method exits, after the
                // name has been read.
                using var enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();
                var device = enumerator.GetDefaultAudioEndpoint(NAudio.CoreAudioApi.DataFlow.Capture,
                                NAudio.CoreAudioApi.Role.Multimedia);
                return device?.FriendlyName ?? string.Empty;   // e.g., "USB Microphone (Razer Seiren X)"
            }
            catch (COMException ex) when (ex.HResult == unchecked((int)0x80070490))
            {
                // No capture endpoint
                Logs.CurrentFsfoLog.ENVIRONMENT += $"No default capture device found.{Environment.NewLine}";
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"GetDefaultMicrophone: {ex}{Environment.NewLine}";
                return string.Empty;
            }
        }

        /// <summary>
        /// Confirms that the "voice test" phrase was heard. With the SAPI voice-test option on, it
        /// speaks through the pilots' SAPI voice; otherwise it shows an information box.
        /// </summary>
        public static async Task VoiceTestPassed()
        {

            var soundPlayer = new SoundPlayer();

            if (FSFO_V6.Classes.Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_SapiVoiceTest))
                await soundPlayer.SAPI_PlayPilotsAsync(UsersConfigs.CurrentUserSettings.Output_SapiPilots, "VOICE TEST PAST", "1");
            else
                Utility.InfoMessage("VOICE TEST PASSED", "FSFO Info");
        }
    }
}
