/*
 * Turns microphone audio into cockpit actions by running it through an offline Vosk recognizer
 * that is limited to a fixed phrase list, then dispatching each finished phrase by its exact text.
 * StartListening calls Initialize, which loads the model, builds the recognizer from the phrase
 * list and hooks a 16 kHz mono NAudio capture to WaveIn_DataAvailable. Each captured buffer is fed
 * to the recognizer. When the recognizer reports a finished utterance, HandleResult normalizes the
 * text and does one of three things: calls a CrewActions method, flips a shared flag in
 * FlightData, CheckListAndFlows or PushBack_Services, or passes a numeric phrase to HandleInline.
 * HandleInline turns spoken digit words into digit strings through DigitWordToChar before sending
 * them on. All state is static, so the whole process has one recognizer and one capture device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using FSFO_V6.Controls;
using static FSFO_V6.Helpers.Pushback;
using FSUIPC;
using Logs = FSFO_V6.Classes.Logs;
using System.Media;
using FSFO_V6;
using FSFO_V6.Classes;
using Vosk;
using NAudio.Wave;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// The class keeps no instance state; every field is static and shared by the audio event
    /// handler and the start and stop calls, so each Initialize replaces them for every caller at
    /// once.
    /// </summary>
    internal static class Vosk_Speech_English
    {
        // Field to hold the model instance once and reuse, which is good practice.
        private static Model? _model;
        /// <summary>
        /// Built in Initialize from the model, the capture sample rate and the phrase grammar.
        /// HandleResult resets it after each non-blank utterance, and WaveIn_DataAvailable ignores
        /// audio while it is null.
        /// </summary>
        private static VoskRecognizer _recognizer;
        /// <summary>
        /// The capture source whose DataAvailable event drives recognition. StartListening and
        /// StopListening check it for null, because it stays null when Initialize fails before
        /// creating it.
        /// </summary>
        private static WaveInEvent? _waveIn;

        /// <summary>
        /// Together with _expectedCommand, decides whether HandleResult treats a whole utterance as
        /// the value for a pending setting; it is cleared the moment that branch runs.
        /// </summary>
        private static bool _awaitingParam = false;
        /// <summary>
        /// Holds the key of the pending setting, such as "Heading" or "Comm1", which chooses the
        /// verb prefix added before the utterance is handed to HandleInline.
        /// </summary>
        private static string _expectedCommand = null;
        /// <summary>
        /// Capture device index given to WaveInEvent; it is 0 until Initialize parses the user's
        /// microphone setting.
        /// </summary>
        private static int inputDevice = 0;


        /// <summary>
        /// The complete phrase list, passed to Vosk as a JSON grammar so that recognition is
        /// limited to these phrases; a phrase added to HandleResult must also be added here to be
        /// heard. HandleResult compares against text that has had punctuation stripped and been
        /// lowercased, so a case label must match that normalized form, not the entry as written
        /// here.
        /// </summary>
        private static readonly string[] _commands = new string[] {
    "voice test",
    // checklist flows variations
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

    // checklist flow variations (full flow trigger)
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

    // supplemental checklists
    "supplemental checklist one",
    "supplemental checklist two",
    "supplemental checklist three",

    // supplemental flows
    "supplemental flow one",
    "supplemental flow two",
    "supplemental flow three",

    // config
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

    // autopilot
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

    // briefing
    "all set for the brief",
    "ready for the briefing",
    "departure briefing",
    "approach briefing",
    "no questions",
    "yes",

    // ground
    "standard pressure",
    "set altimeters",
    "set comm 1",
    "squawk",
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

    // lights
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

    // flows (ready user)
    "ready for the checklist",
    "run the checklist",

    // checklist responses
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
    "rejected Takeoff",
    "r-t-o",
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
    "not required",
    "received",

};

        /// <summary>
        /// Builds the model, recognizer and capture object from scratch on every call. Any failure
        /// stops at that step and is logged and shown, so fields assigned before it keep their new
        /// values and later ones stay null once the earlier objects have been released.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                // The model folder sits under the application's resource folder; the folder name
                // must match the unpacked model exactly or the existence check below fails.
                string modelPath = Path.Combine(Utility.resFolder, "Vosk", "vosk-model-small-en-us-0.15");

                if (!Directory.Exists(modelPath))
                {
                    // Thrown before the Model constructor runs, so the catch below reports a
                    // readable path and none of _model, _recognizer or _waveIn is replaced.
                    throw new DirectoryNotFoundException("Vosk model not found: " + modelPath);
                }


                // Release the objects from any earlier call before building new ones.
                if (_waveIn != null)
                {
                    _waveIn.DataAvailable -= WaveIn_DataAvailable;
                    _waveIn.Dispose();
                    _waveIn = null;
                }
                var oldRecognizer = _recognizer;
                _recognizer = null;
                oldRecognizer?.Dispose();
                _model?.Dispose();
                _model = null;

                //  enable quiet (but still full) Vosk logs
                Vosk.Vosk.SetLogLevel(0);

                // Initialize the model once
                _model = new Model(modelPath);

                // -------- BUILD GRAMMAR -------------------
                string grammarJson = JsonSerializer.Serialize(_commands);
                // One value serves both the recognizer and the capture format; Vosk decodes audio
                // at the rate it is given, so the two must stay equal.
                float sampleRate = 16000f;

                // Passing the serialized array as the third argument makes Vosk decode only
                // against those phrases; the grammar is a JSON array such as ["voice
                // test","preflight checklist",...].
                _recognizer = new VoskRecognizer(_model, sampleRate, grammarJson);
                // The setting is parsed on every Initialize, so a changed microphone takes effect
                // at the next StartListening.
                inputDevice = Utility.ParseMicrophoneIndex(UsersConfigs.CurrentUserSettings.Input_Mic);
                //  Initialize NAudio capture
                _waveIn = new WaveInEvent
                {
                    DeviceNumber = inputDevice,
                    WaveFormat = new WaveFormat((int)sampleRate, 1)
                };
                // Subscribing here means audio reaches the recognizer only after StartListening
                // calls StartRecording. WaveFormat(rate, 1) is 16-bit mono PCM, the format the
                // recognizer reads.
                _waveIn.DataAvailable += WaveIn_DataAvailable;

            }
            catch (Exception ex)
            {
                // The message goes to the speech log and then to a blocking message box.
                // StartListening still continues afterwards and starts recording only if _waveIn
                // exists.
                Logs.CurrentFsfoLog.SPEECH += "Error initializing Vosk(Engish): " + ex.Message + "\r\n";
                MessageBox.Show("Error initializing Vosk (Engish): " + ex.Message);
            }
        }
        // ------------------------------------------------


        public static void HandleResult(string resultJson)
        {
            // Called with each final recognizer result. Everything runs inside one try, so a
            // failing action is logged and the next utterance is handled as normal.
            try
            {

                // Vosk's final result is a JSON object whose "text" property holds the phrase.
                // Parsing happens before the microphone check, so malformed JSON is logged by the
                // catch below even while the microphone is not ready.
                using var doc = JsonDocument.Parse(resultJson);


                // Results are discarded while the microphone is not reported ready. This return,
                // like the other early returns above the Reset call, leaves the recognizer without
                // a reset.
                if (!Microsoft_Speech.IsMicReady()) return;

                if (!doc.RootElement.TryGetProperty("text", out var textElement))
                    return; // No recognized text

                // A null text value is treated as empty, which the blank check below then drops.
                string rawText = textElement.GetString() ?? string.Empty;

                // Normalize text
                string text = Regex.Replace(
                                    rawText,
                                    "[^A-Za-z0-9 ]",
                                    string.Empty)
                                  .Trim()
                                  .ToLowerInvariant();

                // After normalization, for example "Voice Test." becomes "voice test". Hyphens and
                // all other punctuation are removed too, so every comparison below sees only
                // lowercase letters, digits and spaces. A blank result ends here.
                if (string.IsNullOrWhiteSpace(text))
                    return;

                // Read once per utterance from the user's settings: gear and flaps, and the comm
                // and squawk inline commands further down.
                var isGearFlapsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds);
                var isRadioCmdsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableRadioCmds);



                // Clears the recognizer's internal state before the next utterance; it runs for
                // every non-blank result, even when no command matches.
                _recognizer.Reset();

                // Voice test is checked first and returns, so it never reaches the gear/flaps
                // setting or the switch.
                if (text == "voice test")
                {
                    // Reports the passed test through Microsoft_Speech, the same class that gates
                    // results by microphone readiness.
                    Microsoft_Speech.VoiceTestPassed();
                    return;
                }


                // -------- CONFIG ----------





                if (text.StartsWith("flaps"))
                {
                    // When gear/flaps commands are enabled, any utterance beginning with "flaps"
                    // is passed whole to Config.Flaps. Either way the method returns, so the
                    // switch's flaps cases are not reached.
                    if (!isGearFlapsDisabled)
                        CrewActions.Config.Flaps(text);
                    return;
                }


                // Exact-match dispatch. Most cases act and break, and execution then continues to
                // the inline prefix checks after the switch. Those checks cannot match these
                // phrases, because each inline prefix ends in a space followed by more words.
                switch (text)
                {
                    case "gear up":
                        // Gear phrases are still consumed when disabled; they simply do nothing.
                        // The argument is 0 for up and 1 for down.
                        if (!isGearFlapsDisabled)
                            CrewActions.Config.LandingGear(0);
                        break;
                    case "gear down":
                        if (!isGearFlapsDisabled)

                            CrewActions.Config.LandingGear(1);
                        break;
                   
                    //  PARKING BRAKE
                    case "parking brake on":
                        // ParkingBrake takes 1 to set and 0 to release. The lights, signs and
                        // systems cases below use the same on/off convention.
                        CrewActions.Config.ParkingBrake(1);
                        break;
                    case "parking brake off":
                        CrewActions.Config.ParkingBrake(0);
                        break;

                    // -------- POWER ---------
                    case "takeoff power":
                        CrewActions.Power.TakeoffPower();
                        break;
                    case "climb power":
                        CrewActions.Power.ClimbPower();
                        break;

                    // -------- VALUE PROMPTS ---------
                    // A bare value command opens the pending setting, so the next utterance is
                    // read as its value. These return, so this phrase does not take it up itself.
                    case "set heading": _expectedCommand = "Heading"; _awaitingParam = true; return;
                    case "set speed": _expectedCommand = "Airspeed"; _awaitingParam = true; return;
                    case "set altitude": _expectedCommand = "Altitude"; _awaitingParam = true; return;
                    case "set flight level": _expectedCommand = "FlightLevel"; _awaitingParam = true; return;
                    case "set comm 1": if (!isRadioCmdsDisabled) { _expectedCommand = "Comm1"; _awaitingParam = true; } return;
                    case "squawk": if (!isRadioCmdsDisabled) { _expectedCommand = "squawk"; _awaitingParam = true; } return;


                    // -------- BARO ---------
                    case "standard pressure":
                        // true selects standard pressure. false is passed for "set altimeters",
                        // and Baro decides which value that uses.
                        CrewActions.Baro.Altimeters(true);
                        break;
                    case "set altimeters":
                        CrewActions.Baro.Altimeters(false);
                        break;




                    // -------- FCU ---------
                    case "l-nav":
                    // Each autopilot mode has spoken aliases; all labels of a group fall through
                    // to one call.
                    case "lateral navigation":
                        CrewActions.AutoPilot.Lnav();
                        break;
                    case "v-nav":
                    case "vertical navigation":
                        CrewActions.AutoPilot.Vnav();
                        break;
                    case "nav mode":
                    case "navigation mode":
                        CrewActions.AutoPilot.Nav();
                        break;
                    case "autopilot one":
                    case "autopilot a":
                    case "autopilot on":
                        // "autopilot on" is an alias for the first autopilot only.
                        CrewActions.AutoPilot.AutoPilotA();
                        break;
                    case "autopilot two":
                    case "autopilot b":

                        CrewActions.AutoPilot.AutoPilotB();
                        break;
                    case "autopilot off":

                        // Turning off calls the same two methods that engage A and B, in that
                        // order; the result depends on how those methods treat an engaged
                        // autopilot.
                        CrewActions.AutoPilot.AutoPilotA();
                        CrewActions.AutoPilot.AutoPilotB();
                        break;

                    case "vertical speed mode":
                        CrewActions.AutoPilot.VerticalSpeedMode();
                        break;
                    case "level change mode":
                        CrewActions.AutoPilot.LevelChangeMode();
                        break;
                    case "approach mode":
                        CrewActions.AutoPilot.ApproachMode();
                        break;
                    case "heading select":
                        CrewActions.AutoPilot.HeadingSelect();
                        break;
                    case "managed mode":
                        CrewActions.AutoPilot.ManagedMode();
                        break;
                    case "open descent":
                    case "open climb":
                        // Climb and descent share one call with no direction passed, and so do the
                        // managed pair below.
                        CrewActions.AutoPilot.OpenClimbDescent();
                        break;
                    case "managed climb":
                    case "managed descent":
                        CrewActions.AutoPilot.ManagedClimbDescent();
                        break;


                    // -------- BRIEFING ---------

                    case "all set for the brief":
                    case "ready for the briefing":
                        // Briefing answers count only while the briefing is waiting for one;
                        // otherwise the phrase is ignored and nothing is held for later.
                        if (FlightData.Flags.isWaitingforBriefingAnswer)
                        {
                            FlightData.Flags.isReadyForTheBrief = true;
                        }
                        break;

                    case "no questions":
                        if (FlightData.Flags.isWaitingforBriefingAnswer)
                        {
                            // Sets the questions-answered flag under the same waiting condition as
                            // the readiness phrases above.
                            FlightData.Flags.isBrfQustionsAnswered = true;
                        }
                        break;

                    case "yes":

                        // "yes" only advances the flight-plan state from 1 to 2; at any other
                        // value it has no effect.
                        if (FlightData.CurrentInfo.isFlightPLanDownloaded == 1)
                            FlightData.CurrentInfo.isFlightPLanDownloaded = 2;
                        break;

                    // -------- SYSTEMS ---------
                    case "antiice on":
                        // Systems and signs use 1 for on and 0 for off.
                        CrewActions.Systems.AntiIce(1);
                        break;
                    case "antiice off":
                        CrewActions.Systems.AntiIce(0);
                        break;
                    case "wipers on":
                        CrewActions.Systems.Wipers(1);
                        break;
                    case "wipers off":
                        CrewActions.Systems.Wipers(0);
                        break;

                      
                    // -------- SIGNS ---------
                    case "seatbelt sign on":
                        CrewActions.Signs.SeatBelts(1);
                        break;
                    case "seatbelt sign off":
                        CrewActions.Signs.SeatBelts(0);
                        break;

                    // -------- SPEED BRAKE ---------
                case "retract speed brake":
                        // Speed brake takes four codes: 0 retract, 1 extend, 2 disarm, 3 arm.
                        CrewActions.Config.SpeedBrake(0);
                        break;
                    case "extend speed brake":
                        CrewActions.Config.SpeedBrake(1);
                        break;
                    case "disarm speed brake":
                        CrewActions.Config.SpeedBrake(2);
                        break; 
                    case "arm speed brake":
                        CrewActions.Config.SpeedBrake(3);
                        break;
                    // FLAPS
                    case "flaps up":
                        // The flaps cases are not reached, since the prefix branch above returns
                        // for every flaps phrase; these two would send raw FSUIPC control numbers.
                        FSUIPCConnection.SendControlToFS(65595, 0);
                        break;
                    case "flaps full":
                        FSUIPCConnection.SendControlToFS(65603, 1);
                        break;
 
                    // Each label would pass its own phrase on to Config.Flaps, as the prefix
                    // branch above does.
                    case "flaps one": CrewActions.Config.Flaps("flaps one"); break;
                    case "flaps two": CrewActions.Config.Flaps("flaps two"); break;
                    case "flaps three": CrewActions.Config.Flaps("flaps three"); break;
                    case "flaps four": CrewActions.Config.Flaps("flaps four"); break;
                    case "flaps five": CrewActions.Config.Flaps("flaps five"); break;
                    case "flaps eight": CrewActions.Config.Flaps("flaps eight"); break;
                    case "flaps ten": CrewActions.Config.Flaps("flaps ten"); break;
                    case "flaps fifteen": CrewActions.Config.Flaps("flaps fifteen"); break;
                    case "flaps seventeen": CrewActions.Config.Flaps("flaps seventeen"); break;
                    case "flaps eighteen": CrewActions.Config.Flaps("flaps eightteen"); break;
                    case "flaps twenty": CrewActions.Config.Flaps("flaps twenty"); break;
                    case "flaps twenty-five": CrewActions.Config.Flaps("flaps twenty-five"); break;
                    case "flaps thirty": CrewActions.Config.Flaps("flaps thirty"); break;
                    case "flaps forty": CrewActions.Config.Flaps("flaps forty"); break;
                    case "flaps forty-five": CrewActions.Config.Flaps("flaps forty-five"); break;

                    // -------- LIGHTS ---------
                    case "taxi lights on":
                        // Lights take 1 for on and 0 for off, one method per light group.
                        CrewActions.Lights.Taxi(1);
                        break;
                    case "taxi lights off":
                        CrewActions.Lights.Taxi(0);
                        break;
                    case "turn off lights on":
                        CrewActions.Lights.TurnOff(1);
                        break;
                    case "turn off lights off":
                        CrewActions.Lights.TurnOff(0);
                        break;
                    case "landing lights on":
                        CrewActions.Lights.Landing(1);
                        break;
                    case "landing lights off":
                        CrewActions.Lights.Landing(0);
                        break;
                    case "strobe lights on":
                        CrewActions.Lights.Strobe(1);
                        break;
                    case "strobe lights off":
                        CrewActions.Lights.Strobe(0);
                        break;
                    case "crossing lights on":
                        CrewActions.Lights.Crossing(1);
                        break;
                    case "crossing lights off":
                        CrewActions.Lights.Crossing(0);
                        break;

                    // -------- GROUND ---------


                    case "ground from cockpit":
                        // A second "ground from cockpit" is ignored while pushback runs.
                        // isVoiceUsedToStart is set before StartPushback is called, so it is
                        // already true when that call runs.
                        if (!FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceUsedToStart = true;
                            FSFO_V6.Helpers.Pushback.PushBack_Services.StartPushback();
                        }
                        break;
                    case "ready for push back":
                        // Only a value of 1 is advanced to 2; at any other value the phrase does
                        // nothing.
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback == 1)
                        {
                            FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback = 2;
                        }
                        break;


                    case "nose straight":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            // Steering requests are plain values written to the pushback service:
                            // 0 straight, 1 right, 2 left. They are written only while pushback is
                            // running.
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Straight;
                        }
                        break;

                    case "nose right":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Right;
                        }
                        break;

                    case "nose left":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Left;
                        }
                        break;

                    case "stop push back":

                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {

                            // The returned task is not awaited, and CancellationToken.None means
                            // it cannot be cancelled from here. HandleResult therefore moves on at
                            // once, and any failure inside the task is not caught by this method's
                            // catch.
                            FSFO_V6.Helpers.Pushback.PushBack_Services.StopAndDisconnectAsync(CancellationToken.None);
                        }
                        break;

                    case "abort push back":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            // Abort uses CancelPushback instead of the stop-and-disconnect path;
                            // both are guarded by IsRunning.
                            FSFO_V6.Helpers.Pushback.PushBack_Services.CancelPushback();
                        }
                        break;


                    // -------- FLOWS ---------

                    case "lets get started":
                    // The grammar entry has no apostrophe, and normalization would strip one
                    // anyway, so this label matches.
                    case "cockpit prep flow":
                    case "preflight flow":
                    case "preflight checklist":
                    case "cockpit prep checklist":
                    case "cockpit preparation checklist":
                    case "cockpit preparation flow":

                        // Every phase block follows the same pattern. If nothing is running, the
                        // phase number is set, the checklist-only flag is raised for the
                        // "checklist" phrasings, and the flow is started. If a flow is running but
                        // not yet ready for its checklist, the phase is overwritten and the ready
                        // flag is raised instead. When both flags are already set, the phrase does
                        // nothing.
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (FlightData.Flags.isTurnAroundFlight)
                            {
                                // Turnaround flights start from phase "100" instead of "1"; the
                                // running branch below repeats the same choice.
                                FlightData.CurrentInfo.flowPhase = "100";                               
                            }
                            else
                            {
                                FlightData.CurrentInfo.flowPhase = "1";
                            }


                            // Only the checklist phrasings set isChkLstOnlyRequested; the flow
                            // phrasings and "lets get started" leave it unchanged.
                            if (text == "cockpit prep checklist" || text == "cockpit preparation checklist" || text =="preflight checklist"  )
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            // Called without await, so HandleResult does not wait for the flow to
                            // finish.
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            if (FlightData.Flags.isTurnAroundFlight)
                            {
                                FlightData.CurrentInfo.flowPhase = "100";
                            }
                            else
                            {
                                FlightData.CurrentInfo.flowPhase = "1";
                            }

                            // This is the same flag "ready for the checklist" raises. The phase is
                            // set first, so it reflects the phrase just spoken.
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "before start checklist":
                    case "before start flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "before start checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }

                            // Phase numbers run before start "2", start engines "3", after start
                            // "4", and so on up to parking "12"; the supplemental blocks use "14"
                            // to "16".
                            FlightData.CurrentInfo.flowPhase = "2";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "2";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;

                    case "start engines":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            // Start engines has no checklist-only variant and no running-flow
                            // branch, so while a flow runs the phrase is ignored.
                            FlightData.CurrentInfo.flowPhase = "3";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        break;


                    case "after start flow":
                    case "after start checklist":

                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "after start checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "4";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "4";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "taxi flow":
                    case "before taxi flow":
                    case "taxi checklist":
                    case "before taxi checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            // Several phrasings map to one phase. For example, "taxi checklist"
                            // and "before taxi checklist" both give phase "5" with checklist-only
                            // set, while the two flow phrasings give phase "5" without it.
                            if (text == "taxi checklist" || text == "before taxi checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "5";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "5";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "lineup checklist":
                    case "takeoff checklist":
                    case "lineup flow":
                    case "before takeoff flow":
                    case "takeoff flow":
                    case "before takeoff checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            // Lineup, takeoff and before takeoff all select phase "6".
                            if (text == "before takeoff checklist" || text == "takeoff checklist" || text == "lineup checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "6";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "6";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "after takeoff flow":
                    case "after takeoff checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "after takeoff checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "7";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "7";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "descent checklist":
                    case "descent flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "descent checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "8";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "8";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "approach flow":
                    case "approach checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "approach checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "9";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "9";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "landing checklist":
                    case "landing flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "landing checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "10";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "10";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "after landing flow":
                    case "after landing checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "after landing checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "11";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "11";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "parking checklist":
                    case "shutdown flow":
                    case "shutdown checklist":
                    case "parking flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "shutdown checklist" || text == "parking checklist")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            // Shutdown and parking share phase "12".
                            FlightData.CurrentInfo.flowPhase = "12";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "12";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "supplemental flow one":
                    case "supplemental checklist one":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "supplemental checklist one")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            // The supplemental phases follow on from "14"; no phrase here selects
                            // "13".
                            FlightData.CurrentInfo.flowPhase = "14";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "14";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }

                        break;

                    case "supplemental flow two":
                    case "supplemental checklist two":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "supplemental checklist two")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "15";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "15";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;

                    case "supplemental flow three":
                    case "supplemental checklist three":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (text == "supplemental checklist three")
                            {
                                FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            }
                            FlightData.CurrentInfo.flowPhase = "16";
                            CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else if (CheckListAndFlows._isFlowOrChkLstStarted && !CheckListAndFlows._isReadyForChecklist)
                        {
                            FlightData.CurrentInfo.flowPhase = "16";
                            CheckListAndFlows._isReadyForChecklist = true;
                        }
                        break;


                    // -------- Ready for the Checklist  ---------
                    case "run the checklist":
                    case "ready for the checklist":

                        // Raised unconditionally, even when no flow has started.
                        CheckListAndFlows._isReadyForChecklist = true;

                        break;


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
                    case "close":
                    case "clear":
                    case "armed":
                    case "r-t-o":
                    case "received":
                    case "notified":
                    case "normal and auto":
                    case "takeoff no blue":
                    case "landing no blue":
                    case "not required":
                    case "continuous":
                    case "set":
                    case "off":
                    case "max":
                    case "nav":
                    case "steady":
                    case "cutoff":
                    case "closed":
                    case "tested":
                    case "normal":
                    case "locked":
                    case "manual":
                    case "on":
                    case "up":
                    case "down":
                    case "auto":
                    case "idle":
                        // These checklist responses are interchangeable. Any one of them marks the
                        // current item as answered, and only while a flow or checklist is running;
                        // the word itself is not passed on. The grammar entry "rejected Takeoff"
                        // matches "rejected takeoff" here because the text was lowercased.
                        if (CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            CheckListAndFlows._isCheckListItemSet = true;
                        }
                        break;

                }
                // Numeric commands are matched by prefix after the switch, and the trailing space
                // requires at least one word after the verb. The arguments are the verb's word
                // count and how many following words become digits. For example, "set heading two
                // seven zero" gives verb "set heading" and digits "270".
                if (text.StartsWith("set heading "))
                {
                    HandleInline(text, 2, 3); return;
                }
                if (text.StartsWith("set speed "))
                {
                    HandleInline(text, 2, 3); return;
                }
                if (text.StartsWith("set comm 1 ") && !isRadioCmdsDisabled)
                {
                    // Five words follow "set comm 1"; for example, "set comm 1 one one eight five
                    // zero" produces "11850". Comm and squawk are skipped while radio
                    // commands are disabled.
                    HandleInline(text, 3, 5); return;
                }
                if ((text.StartsWith("squawk ") || text.StartsWith("squawk ")) && !isRadioCmdsDisabled)
                {
                    // Four digits follow one verb word; for example, "squawk seven seven zero
                    // zero" gives "7700".
                    HandleInline(text, 1, 4); return;
                }
                if (text.StartsWith("set flight level "))
                {
                    // Three digits are read as a flight level, so "set flight level three five
                    // zero" reaches HandleInline as "350" and becomes 35000 there.
                    HandleInline(text, 3, 3); return;
                }
                if (text.StartsWith("set altitude "))
                {
                    // The digit count is not used for altitude, because HandleInline returns from
                    // its own phrase table before reading digits.
                    HandleInline(text, 2, 1); return;
                }

                // When a setting is pending, the whole utterance is treated as its value. The
                // matching verb is prepended and the same offset and digit counts as the inline
                // forms are used; then both fields are cleared and the method returns.
                if (_awaitingParam && _expectedCommand != null)
                {
                    _awaitingParam = false; // reset
                    switch (_expectedCommand)
                    {
                        case "Heading":
                            HandleInline("set heading " + text, 2, 3); break;
                        case "Altitude":
                            HandleInline("set altitude " + text, 2, 1); break;
                        case "FlightLevel":
                            HandleInline("set flight level " + text, 3, 3); break;
                        case "Course":
                            HandleInline("set course " + text, 2, 3); break;
                        case "Airspeed":
                            HandleInline("set speed " + text, 2, 3); break;
                        case "Comm1":
                            HandleInline("set comm 1 " + text, 3, 5); break;
                        case "squawk":
                            HandleInline("squawk " + text, 1, 4); break;
                    }
                    _expectedCommand = null;
                    return;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from parsing or from any dispatched action end up here and are only
                // appended to the speech log. If the failure came before Reset, the recognizer was
                // not reset.
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleResult: " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// offset is how many leading words form the verb, and digitCount is how many words after
        /// it are converted. The text must already be normalized, because it is split on single
        /// spaces.
        /// </summary>
        private static void HandleInline(string text, int offset, int digitCount)
        {
            try
            {
                // 1) Split into the fixed verb+offset words
                var words = text.Split(' ');
                // For example, "set flight level three five zero" with offset 3 gives verb "set
                // flight level". The verb string drives both the alerts line and the dispatch
                // switch below.
                string verb = string.Join(" ", words.Take(offset));

                // Altitude is not built digit by digit: the rest of the phrase must equal one of
                // nine whole-thousand phrases.
                if (verb == "set altitude")
                {
                    // Everything after “set altitude” is one term, e.g. “three thousand”
                    string altPhrase = string.Join(" ", words.Skip(offset));

                    // Map written-out thousands to their numeric values:
                    var parsedAlt = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
                    {
                        ["one thousand"]   = 1000,
                        ["two thousand"]   = 2000,
                        ["three thousand"] = 3000,
                        ["four thousand"]  = 4000,
                        ["five thousand"]  = 5000,
                        ["six thousand"]   = 6000,
                        ["seven thousand"] = 7000,
                        ["eight thousand"] = 8000,
                        ["nine thousand"]  = 9000
                    };

                    // "three thousand" gives 3000. Anything outside one to nine thousand, such as
                    // "three thousand five hundred", is reported as invalid in the alerts box and
                    // nothing is sent.
                    if (parsedAlt.TryGetValue(altPhrase, out var altValue))
                    {
                        // Log and send to simulator
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            "\n" + verb + " set to " + altValue.ToString(),
                            System.Windows.Media.Brushes.PaleGreen
                        );
                        CrewActions.AutoPilot.Altitude(altValue.ToString());
                    }
                    else
                    {
                        // Unrecognized phrase
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            "\nInvalid altitude '" + altPhrase + "'",
                            System.Windows.Media.Brushes.Fuchsia
                        );
                    }
                    // Returning here keeps altitude out of the digit path below.
                    return;
                }

                // Pick the next digitCount tokens and map them to their digit characters
                var numericTokens = words
                    .Skip(offset)
                    .Take(digitCount);

                // Words beyond digitCount are ignored, and fewer words give a shorter string. For
                // example, "set heading nine" yields "9", not a padded value.
                var digitBuilder = new StringBuilder();
                foreach (var tok in numericTokens)
                {
                    // Only a single digit character is copied as is. A multi-digit token such as
                    // "12" fails this test and goes to DigitWordToChar, which returns '0' for it.
                    if (Regex.IsMatch(tok, @"^\d$"))
                    {
                        // Already a digit
                        digitBuilder.Append(tok);
                    }
                    else
                    {
                        // Try to map a spoken word → digit
                        digitBuilder.Append(DigitWordToChar(tok));
                    }
                }
                // Unknown words add '0', so "set speed two fifty" becomes "20".
                string numbers = digitBuilder.ToString();

                // Log what we heard
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                    Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    "\n" + verb + " set to " + numbers,
                    System.Windows.Media.Brushes.PaleGreen
                );

                // Dispatch based on the verb
                switch (verb)
                {
                    // The alerts line above is written first, so it appears even when a call here
                    // throws. A verb with no case here is logged but nothing is sent.
                    case "set heading":
                        CrewActions.AutoPilot.Heading(numbers);
                        break;
                    case "set speed":
                        CrewActions.AutoPilot.Speed(numbers);
                        break;
                    case "set flight level":
                        // Flight-level digits are scaled by 100 and then go to the same Altitude
                        // call as "set altitude"; for example, "350" becomes "35000".
                        CrewActions.AutoPilot.Altitude((Utility.CheckStringForInt(numbers) * 100).ToString());
                        break;
                    case "set comm 1":
                        CrewActions.Radios.SetComm1(numbers);
                        break;
                    case "squawk":
                        CrewActions.Radios.SetSquawk(numbers);
                        break;
                        // "set altitude" handled above explicitly
                }
            }
            catch (Exception ex)
            {
                // This also covers failures while writing to the alerts box; nothing is rethrown
                // to HandleResult.
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleInline: " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Maps a lowercase English word ("zero"–"nine", plus common homophones)
        /// to its digit character. If unrecognized, returns '0'.
        /// </summary>
        private static char DigitWordToChar(string word)
        {
            // Lowercasing here makes the mapping case-insensitive on its own, even though
            // HandleResult already lowercases. Homophones are accepted, so a token such as "for"
            // counts as 4 and "niner" as 9.
            switch (word.ToLowerInvariant())
            {
                case "zero":
                    return '0';
                case "one":
                    return '1';
                case "two":
                case "to":
                case "too":
                    return '2';
                case "three":
                    return '3';
                case "four":
                case "for":
                    return '4';
                case "five":
                    return '5';
                case "six":
                    return '6';
                case "seven":
                    return '7';
                case "eight":
                case "ate":
                    return '8';
                case "nine":
                case "niner":
                    return '9';
                default:
                    return '0';
            }
        }


        // Event handler to process audio captured from the microphone
        private static void WaveIn_DataAvailable(object? sender, WaveInEventArgs e)
        {
            try
            {
                // AcceptWaveform returns true only when Vosk judges an utterance complete. Partial
                // results in between are never read, so each command is handled once, from the
                // final Result text. BytesRecorded, not the buffer length, bounds the audio passed
                // in.
                if (_recognizer != null && _recognizer.AcceptWaveform(e.Buffer, e.BytesRecorded))
                {
                    HandleResult(_recognizer.Result());
                }
            }
            catch (AccessViolationException ex)
            {
                // The access violation gets its own log prefix, separate from other failures.
                // Neither handler stops the capture.
                Logs.CurrentFsfoLog.SPEECH += "Vosk AccessViolation in AcceptWaveform: " + ex.Message + "\r\n";
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error in WaveIn_DataAvailable: " + ex.Message + "\r\n";
            }
        }


        /// <summary>
        /// Starts the microphone capture and Vosk recognition.
        /// </summary>
        public static void StartListening()
        {
            try
            {

                // Starting is skipped while voice is already active, so a second call neither
                // rebuilds nor double-starts the capture.
                if (!FlightData.Flags.isVoiceActive)
                {

                    // Every start rebuilds the model, recognizer and capture. If _waveIn is still
                    // null afterwards, nothing starts and the flag stays false.
                    Initialize();
                    if (_waveIn != null)
                    {
                        _waveIn.StartRecording();
                        // The flag is set only after StartRecording returns, so a throw leaves
                        // voice marked inactive.
                        FlightData.Flags.isVoiceActive = true;
                        Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH STARTED" + "\r\n";
                    }

                 

                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NAudio.MmException)
            {
                // InvalidOperationException and NAudio's MmException are caught here; other
                // exceptions from Initialize's callers or StartRecording reach the caller.
                Logs.CurrentFsfoLog.SPEECH += "Error starting recognition: " + ex.Message + "\r\n";
                MessageBox.Show("Error starting recognition: " + ex.Message);
            }
        }


        /// <summary>
        /// The mirror of StartListening: it stops capture only when voice is marked active and a
        /// capture object exists. It leaves the model and recognizer in place for the next
        /// Initialize to replace.
        /// </summary>
        public static void StopListening()
        {
            try
            {
                if (FlightData.Flags.isVoiceActive)
                {
                    
                    if (_waveIn != null)
                    {
                        _waveIn.StopRecording();
                        // Cleared only after StopRecording returns, so a failing stop leaves voice
                        // marked active.
                        FlightData.Flags.isVoiceActive = false;
                        Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH STOPPED" + System.Environment.NewLine;
                    }

                }
            }
            catch (InvalidOperationException ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error stopped recognition: " + ex.Message + System.Environment.NewLine;
                MessageBox.Show("Error stopping recognition: " + ex.Message);
            }
        }





    }
}
