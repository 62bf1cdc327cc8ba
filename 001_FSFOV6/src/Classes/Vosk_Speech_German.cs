/*
 * Turns microphone audio into aircraft and checklist actions by recognising a fixed list of German
 * phrases offline. StartListening calls Initialize, which loads the speech model, builds a
 * recogniser limited to the phrases in _commands and opens a 16 kHz mono capture device that feeds
 * WaveIn_DataAvailable. Each finished utterance reaches HandleResult as JSON. Its text is
 * normalised to plain lowercase ASCII and rewritten by Canonicalize into an English command. That
 * command is then dispatched through a large switch or, for phrases that carry a number, through
 * HandleInline, which turns German digit words into a value string. All state is static and
 * shared, including the recogniser, the capture device and a pending-parameter flag that
 * HandleResult reads.
 */
#nullable disable
using System.Linq;
using System.Collections.Generic;
using System.Speech.Synthesis;
using System.Windows.Controls;
using System.Text;
using System.IO;
using System;
using Vosk;
using NAudio.Wave;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Globalization;
using FSFO_V6.Controls;
using static FSFO_V6.Helpers.Pushback;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds no instance state. Every member is static, so one recogniser and one capture device
    /// serve the whole application at a time.
    /// </summary>
    internal static class Vosk_Speech_German
    {
        /// <summary>
        /// The loaded speech model. Initialize replaces it on every call, and the recogniser is
        /// built from it.
        /// </summary>
        static Model _model;
        /// <summary>
        /// Receives raw audio from WaveIn_DataAvailable and is reset by HandleResult after each
        /// non-empty phrase. It stays null until Initialize gets that far, and the audio handler
        /// checks for that before using it.
        /// </summary>
        static VoskRecognizer _recognizer;
        /// <summary>
        /// The capture device. Its format uses the same 16000 sample rate as the recogniser, so the
        /// bytes passed to AcceptWaveform are read at the rate they were recorded. StartListening
        /// and StopListening start and stop it.
        /// </summary>
        static WaveInEvent _waveIn;
        /// <summary>
        /// German-to-English phrase table. Canonicalize builds it on first use and reuses it
        /// afterwards.
        /// </summary>
        static Dictionary<string, string> _mapDeToEn;
        /// <summary>
        /// Serialised to a JSON array and handed to the recogniser as its phrase list, which limits
        /// recognition to these words. A phrase missing here cannot be heard even if BuildDeToEnMap
        /// has an entry for it. The digit words at the end let spoken values follow prefixes such
        /// as "stelle kurs". Spellings use ae, oe, ue and ss, which is the form Normalize produces
        /// before any lookup.
        /// </summary>
        private static readonly string[] _commands = {
            // Rauschfilter zuerst (short strings help Vosk ignore noise)
            "sprach test", "stimm test",
            // Checklisten Befehle
            "vorflug checkliste", "cockpit vorbereitung checkliste", "vor start checkliste",
            "rollen checkliste", "vor startlauf checkliste", "start checkliste", "lineup checkliste",
            "nach start checkliste", "sinkflug checkliste", "anflug checkliste", "landung checkliste",
            "nach landung checkliste", "abschalten checkliste", "parken checkliste", 
            // Ablauf Befehle
            "vorflug ablauf", "lass uns anfangen", "cockpit vorbereitung ablauf", "vor start ablauf", "nach start ablauf",
            "vor rollen ablauf", "rollen ablauf", "vor startlauf ablauf", "start ablauf", "lineup ablauf",
            "sinkflug ablauf", "anflug ablauf", "landung ablauf", "nach landung ablauf", "abschalten ablauf", 
            "parken ablauf", "zusatz checkliste eins", "zusatz checkliste zwei", "zusatz checkliste drei", 
            "zusatz ablauf eins", "zusatz ablauf zwei", "zusatz ablauf drei",
            // Ground Service & Consumables Befehle
            "fahrwerk hoch", "fahrwerk runter", "fahrwerk oben", "fahrwerk unten",
            "startleistung", "steigleistung", "parkbremse an", "parkbremse aus",
            "klappen hoch", "klappen eins", "klappen zwei", "klappen drei", "klappen vier", "klappen fuenf",
            "klappen acht", "klappen zehn", "klappen fuenfzehn", "klappen siebzehn", "klappen achtzehn",
            "klappen zwanzig", "klappen fuenfundzwanzig", "klappen dreissig", "klappen vierzig",
            "klappen fuenfundvierzig", "klappen voll",
            // Autopilot
            "autopilot an", "autopilot a", "autopilot zwei", "autopilot b", "autopilot aus", 
            "l nav", "lnav", "seitennavigation", "v nav", "vnav", "vertikale navigation", "nav modus", "navigations modus",
            "vertikalgeschwindigkeit modus", "hoehenwechsel modus", "anflug modus", "kurswahl", 
            "heading select", "managed modus", "offener steigflug", "offener sinkflug", 
            "gesteuerter steigflug", "gesteuerter sinkflug", "standarddruck", "altimeter einstellen",
            "stelle kurs", "stelle geschwindigkeit", "stelle flughoehe", "stelle fluglevel",
            "stelle comm 1", "squawk", "setze kurs", "setze geschwindigkeit", "setze flughoehe",
            "setze fluglevel", "setze comm 1",
            // Pre Flight Befehle
            "bereit fuer briefing", "keine fragen", "ja",
            // Cabin Crew Befehle
            "enteisung an", "enteisung aus", "wischer an", "wischer aus", 
            "sicherheitsgurte an", "sicherheitsgurte aus", "speedbrake ausfahren", "speedbrake einfahren",
            "speedbrake armen", "speedbrake disarmen",
            // Beleuchtung Befehle
            "taxi lichter an", "taxi lichter aus", "abbiege lichter an", "abbiege lichter aus",
            "strobe lichter an", "strobe lichter aus", "landelichter an", "landelichter aus", 
            "crossing lights on", "crossing lights off",
            // Push Back Befehle
            /* Connection */
            "boden vom cockpit", "bereit zum pushback",
            /* Directions */
            "nase links", "nase rechts", "nase gerade",
            /* Control */
            "stop pushback", "pushback abbrechen",
            // Standard Ausdrücke für Checklisten
            "bereit fuer checkliste", "checkliste starten", "geschlossen", "stabil", "strobe und stabil", "ein", "gesetzt",
            "aus", "ein und auto", "oben", "unten", "cutoff", "geprueft", "beendet", "pruefung abgeschlossen", "bewaffnet", "auto", "klar", "kontinuierlich", "startabbruch",
            "nicht erforderlich", "frei und null", "normal", "normal und auto", "start ohne blau", "landung ohne blau", "kein blau", "empfangen", "benachrichtigt", "max", "leerlauf",
            "verriegelt", "bestaetigt", "nach bedarf", "nav", "entfernt", "manuell", "informiert",
            // Zahlen
            "null", "eins", "ein", "eine", "zwei", "zwo", "drei", "vier", "fuenf", "funf",
            "sechs", "sieben", "acht", "neun"
        };
        /// <summary>
        /// When this is true and _expectedCommand names a kind such as "Heading", the next
        /// recognised phrase is taken as that command's value rather than as a command of its own.
        /// HandleResult clears both after one use.
        /// </summary>
        static bool _awaitingParam = false;
        static string _expectedCommand = null;
        /// <summary>
        /// Index of the capture device, parsed from the user's microphone setting on each
        /// Initialize.
        /// </summary>
        static int inputDevice = 0;

        /// <summary>
        /// Loads the model and builds the recogniser and capture device. StartListening calls it on
        /// every start, so each start gets fresh objects. Any failure, including a missing model
        /// folder, is logged and shown in a message box instead of being thrown. A missing model
        /// keeps the previous fields; otherwise the previous objects are released first, so a
        /// failing step leaves the fields it did not reach null.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                // The model folder is looked up under the application's resource folder.
                string modelPath = System.IO.Path.Combine(Utility.resFolder, "Vosk", "vosk-model-small-de-0.15");
                // Checked first, so a missing folder is reported together with its full path
                // through the catch below.
                if (!System.IO.Directory.Exists(modelPath))
                    throw new DirectoryNotFoundException("Vosk model not found: " + modelPath);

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

                // Set before the model loads, so the level already applies to messages produced
                // during loading.
                Vosk.Vosk.SetLogLevel(0);
                _model = new Model(modelPath);

                // Turn the array into a JSON array string:
                string cmdJson = JsonSerializer.Serialize(_commands);
                // Used both for the recogniser and for the capture format. The two must agree, or
                // the recogniser would interpret the audio at the wrong rate.
                float sampleRate = 16000f;
                // The third argument is the JSON phrase list, which restricts what the recogniser
                // can return.
                _recognizer = new VoskRecognizer(_model, sampleRate, cmdJson);
                // The device number comes from the saved microphone setting. How a setting turns
                // into an index is left to the parsing helper.
                inputDevice = Utility.ParseMicrophoneIndex(UsersConfigs.CurrentUserSettings.Input_Mic);
                // WaveFormat with a rate and a channel count describes 16-bit PCM, here one
                // channel at 16000 Hz.
                _waveIn = new NAudio.Wave.WaveInEvent { DeviceNumber = inputDevice, WaveFormat = new NAudio.Wave.WaveFormat((int)sampleRate, 1) };
                // The handler is attached to each newly created device. The device is not started
                // here; StartListening does that.
                _waveIn.DataAvailable += WaveIn_DataAvailable;
            }
            catch (Exception e)
            {
                // Errors go to the speech log and a message box. The method still returns
                // normally, so StartListening checks _waveIn itself.
                Logs.CurrentFsfoLog.SPEECH += "Error initializing Vosk(Deutsch): " + e.Message + "\r\n";
                System.Windows.MessageBox.Show("Error initializing Vosk (Deutsch): " + e.Message);
            }
        }


        /// <summary>
        /// Dispatches one final recogniser result. The JSON "text" field is normalised and
        /// canonicalised. "voice test" and flaps phrases return early; everything else passes
        /// through the switch, then through the prefix checks for parameter commands, and finally,
        /// if a value was awaited, the phrase is used as that value. Any exception is logged and
        /// swallowed, so the audio callback keeps running.
        /// </summary>
        public static void HandleResult(string resultJson)
        {
            try
            {
                // Parsed before the readiness check, so malformed JSON lands in the catch and is
                // logged even while the microphone is not ready.
                using var doc = JsonDocument.Parse(resultJson);
                // Results that arrive while the microphone is not ready are dropped without
                // resetting the recogniser.
                if (!Microsoft_Speech.IsMicReady()) return;
                var root = doc.RootElement;
                // A result with no "text" property, or with blank text, is dropped.
                if (!root.TryGetProperty("text", out var txt)) return;
                string raw = txt.GetString() ?? string.Empty;
                if (string.IsNullOrWhiteSpace(raw)) return;
                // When this user option is on, the flaps fast path and the gear cases do nothing,
                // and flaps phrases end at the fast path. The radio option refuses
                // the inline comm 1 and squawk setters.
                bool isGearFlapsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds);
                bool isRadioCmdsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableRadioCmds);

                // normalize German → neutralize raw
                string norm = Normalize(raw);
                // Text made only of punctuation normalises to empty and is dropped here.
                if (string.IsNullOrWhiteSpace(norm)) return;

                // fast‐path for static commands
                _recognizer.Reset();
                // Maps the normalised German text to English. For example, "fahrwerk runter"
                // becomes "gear down" and "setze kurs zwei sieben null" becomes "set heading zwei
                // sieben null". Unknown text comes back unchanged and then matches no case.
                string cmd = Canonicalize(norm);

                // Confirms the microphone test and does nothing else.
                if (cmd == "voice test")
                {
                    Microsoft_Speech.VoiceTestPassed();
                    return;
                }

                // fast‐path flaps
                if (cmd.StartsWith("flaps "))
                {
                    // Passes the whole English phrase, such as "flaps fifteen", to Flaps unless
                    // the option is on. Because this returns, the flaps cases in the switch are
                    // not reached.
                    if (!isGearFlapsDisabled)
                        CrewActions.Config.Flaps(cmd);
                    return;
                }

                // existing static switch
                switch (cmd)
                {
                    // Gear phrases are ignored while the option is on. Up sends 0 and down sends
                    // 1.
                    case "gear up": if (!isGearFlapsDisabled) CrewActions.Config.LandingGear(0); break;
                    case "gear down": if (!isGearFlapsDisabled) CrewActions.Config.LandingGear(1); break;
                    // Parking brake: 1 sets it, 0 releases it.
                    case "parking brake on": CrewActions.Config.ParkingBrake(1); break;
                    case "parking brake off": CrewActions.Config.ParkingBrake(0); break;
                    case "takeoff power": CrewActions.Power.TakeoffPower(); break;
                    case "climb power": CrewActions.Power.ClimbPower(); break;
                    // Both phrases call Altimeters, with true for standard pressure and false for
                    // setting the altimeters.
                    case "standard pressure": CrewActions.Baro.Altimeters(true); break;
                    case "set altimeters": CrewActions.Baro.Altimeters(false); break;
                    // Spoken "l nav" and "lnav" both map to "l-nav". The hyphen survives because
                    // Canonicalize runs after Normalize has already removed hyphens from the
                    // spoken text.
                    case "l-nav": case "lateral navigation": CrewActions.AutoPilot.Lnav(); break;
                    case "v-nav": case "vertical navigation": CrewActions.AutoPilot.Vnav(); break;
                    case "nav mode": case "navigation mode": CrewActions.AutoPilot.Nav(); break;
                    // Three phrases call the A-side method. "autopilot off" calls both the A and B
                    // methods, one after the other.
                    case "autopilot one": case "autopilot a": case "autopilot on": CrewActions.AutoPilot.AutoPilotA(); break;
                    case "autopilot two": case "autopilot b": CrewActions.AutoPilot.AutoPilotB(); break;
                    case "autopilot off": CrewActions.AutoPilot.AutoPilotA(); CrewActions.AutoPilot.AutoPilotB(); break;
                    case "vertical speed mode": CrewActions.AutoPilot.VerticalSpeedMode(); break;
                    case "level change mode": CrewActions.AutoPilot.LevelChangeMode(); break;
                    case "approach mode": CrewActions.AutoPilot.ApproachMode(); break;
                    case "heading select": CrewActions.AutoPilot.HeadingSelect(); break;
                    case "managed mode": CrewActions.AutoPilot.ManagedMode(); break;
                    // Open climb and open descent share one action, and so do managed climb and
                    // managed descent.
                    case "open descent": case "open climb": CrewActions.AutoPilot.OpenClimbDescent(); break;
                    case "managed climb": case "managed descent": CrewActions.AutoPilot.ManagedClimbDescent(); break;
                    // Briefing replies set their flags only while the briefing is waiting for an
                    // answer; otherwise they are dropped.
                    case "all set for the brief": case "ready for the briefing":
                        if (FlightData.Flags.isWaitingforBriefingAnswer) FlightData.Flags.isReadyForTheBrief = true;
                        break;
                    case "no questions":
                        if (FlightData.Flags.isWaitingforBriefingAnswer) FlightData.Flags.isBrfQustionsAnswered = true;
                        break;
                    // "ja" only advances the flight-plan state from 1 to 2. In any other state it
                    // has no effect.
                    case "yes":
                        if (FlightData.CurrentInfo.isFlightPLanDownloaded == 1) FlightData.CurrentInfo.isFlightPLanDownloaded = 2;
                        break;
                    // Anti-ice, wipers and seatbelt signs use 1 for on and 0 for off.
                    case "anti-ice on": CrewActions.Systems.AntiIce(1); break;
                    case "anti-ice off": CrewActions.Systems.AntiIce(0); break;
                    case "wipers on": CrewActions.Systems.Wipers(1); break;
                    case "wipers off": CrewActions.Systems.Wipers(0); break;
                    case "seatbelt sign on": CrewActions.Signs.SeatBelts(1); break;
                    case "seatbelt sign off": CrewActions.Signs.SeatBelts(0); break;
                    // Speed brake codes are 0 for retract, 1 for extend, 2 for disarm and 3 for
                    // arm.
                    case "retract speed brake": CrewActions.Config.SpeedBrake(0); break;
                    case "extend speed brake": CrewActions.Config.SpeedBrake(1); break;
                    case "disarm speed brake": CrewActions.Config.SpeedBrake(2); break;
                    case "arm speed brake": CrewActions.Config.SpeedBrake(3); break;
                    // Not reached, since the fast path returns for every flaps phrase. These would
                    // send simulator controls directly through the FSUIPC connection instead of
                    // through CrewActions: FLAPS_UP with parameter 0, and FLAPS_DOWN with
                    // parameter 1 for "flaps full".
                    case "flaps up": FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_UP, 0); break;
                    case "flaps full":
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_DOWN, 1);
                        break;
                    // Named flap settings pass the same English phrase on to Flaps. "flaps
                    // eightteen" uses the spelling the table produces.
                    case "flaps one": CrewActions.Config.Flaps("flaps one"); break;
                    case "flaps two": CrewActions.Config.Flaps("flaps two"); break;
                    case "flaps three": CrewActions.Config.Flaps("flaps three"); break;
                    case "flaps four": CrewActions.Config.Flaps("flaps four"); break;
                    case "flaps five": CrewActions.Config.Flaps("flaps five"); break;
                    case "flaps eight": CrewActions.Config.Flaps("flaps eight"); break;
                    case "flaps ten": CrewActions.Config.Flaps("flaps ten"); break;
                    case "flaps fifteen": CrewActions.Config.Flaps("flaps fifteen"); break;
                    case "flaps seventeen": CrewActions.Config.Flaps("flaps seventeen"); break;
                    case "flaps eightteen": CrewActions.Config.Flaps("flaps eightteen"); break;
                    case "flaps twenty": CrewActions.Config.Flaps("flaps twenty"); break;
                    case "flaps twenty-five": CrewActions.Config.Flaps("flaps twenty-five"); break;
                    case "flaps thirty": CrewActions.Config.Flaps("flaps thirty"); break;
                    case "flaps forty": CrewActions.Config.Flaps("flaps forty"); break;
                    case "flaps forty-five": CrewActions.Config.Flaps("flaps forty-five"); break;
                    // Lights use 1 for on and 0 for off. "turn off lights" is the command produced
                    // from "abbiege lichter".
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
                    // Starts pushback only when none is running. The voice flag is set first, so
                    // it is already true when StartPushback runs.
                    case "ground from cockpit":
                        if (!FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                        {
                            FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceUsedToStart = true;
                            FSFO_V6.Helpers.Pushback.PushBack_Services.StartPushback();
                        };
                        break;
                    // Moves the pushback handshake from 1 to 2 and leaves any other state alone.
                    case "ready for push back":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback == 1) FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback = 2;
                        break;
                    // Steering requests count only during a running pushback: 0 is straight, 1 is
                    // right and 2 is left.
                    case "nose straight":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Straight;
                        break;
                    case "nose right":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Right;
                        break;
                    case "nose left":
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            FSFO_V6.Helpers.Pushback.PushBack_Services.requestedPushbackValue = (int)PushbackState.Left;
                        break;
                    case "stop push back":
                        // The stop task is started without awaiting it, so this handler returns at
                        // once.
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning) { FSFO_V6.Helpers.Pushback.PushBack_Services.StopAndDisconnectAsync(System.Threading.CancellationToken.None); };
                        break;
                    case "abort push back":
                        // Cancelling applies only while a pushback is running.
                        if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning) FSFO_V6.Helpers.Pushback.PushBack_Services.CancelPushback();
                        break;
                    // Every flow or checklist phrase follows one pattern. If nothing is active,
                    // the phase is set, the checklist variants also set isChkLstOnlyRequested, and
                    // the flow is started without awaiting. If a flow is already active but not
                    // yet ready for its checklist, the phase is set and readiness is marked. For
                    // example, "vor start checkliste" becomes "before start checklist", which sets
                    // phase "2", asks for the checklist only and starts the flow.
                    case "lets get started":
                    case "cockpit prep flow":
                    case "preflight flow":
                    case "preflight checklist":
                    case "cockpit prep checklist":
                    case "cockpit preparation checklist":
                    case "cockpit preparation flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            // Turnaround flights start this phase as "100"; all other flights
                            // start it as "1".
                            FlightData.CurrentInfo.flowPhase = FlightData.Flags.isTurnAroundFlight ? "100" : "1";
                            // Only the checklist phrases set the checklist-only flag. The flow
                            // phrases and "lets get started" leave it as it was.
                            if (cmd == "cockpit prep checklist" || cmd == "cockpit preparation checklist" || cmd == "preflight checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            // While a flow is active, a repeated phrase only moves the phase and
                            // marks readiness if that has not happened yet. It never starts a
                            // second flow.
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                // Applies the same turnaround choice when the flow is already
                                // running.
                                FlightData.CurrentInfo.flowPhase = FlightData.Flags.isTurnAroundFlight ? "100" : "1";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "before start flow":
                    case "before start checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "before start checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "2";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "2";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // Starts a phase "3" flow only when none is active. This case has no
                    // checklist-only variant and no readiness branch.
                    case "start engines":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            FlightData.CurrentInfo.flowPhase = "3";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        break;
                    case "after start flow":
                    case "after start checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "after start checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "4";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "4";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // Both taxi flow phrases share phase "5", and only the two checklist phrases
                    // request the checklist alone.
                    case "taxi flow":
                    case "before taxi flow":
                    case "taxi checklist":
                    case "before taxi checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "taxi checklist" || cmd == "before taxi checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "5";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "5";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // Lineup, takeoff and before-takeoff phrases all lead to phase "6".
                    case "lineup checklist":
                    case "takeoff checklist":
                    case "lineup flow":
                    case "before takeoff flow":
                    case "takeoff flow":
                    case "before takeoff checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "before takeoff checklist" || cmd == "takeoff checklist" || cmd == "lineup checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "6";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "6";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "after takeoff flow":
                    case "after takeoff checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "after takeoff checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "7";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "7";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "descent checklist":
                    case "descent flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "descent checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "8";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "8";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "approach flow":
                    case "approach checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "approach checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "9";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "9";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "landing checklist":
                    case "landing flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "landing checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "10";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "10";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "after landing flow":
                    case "after landing checklist":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "after landing checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "11";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "11";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // Shutdown and parking share phase "12".
                    case "parking checklist":
                    case "shutdown flow":
                    case "shutdown checklist":
                    case "parking flow":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "shutdown checklist" || cmd == "parking checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "12";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "12";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // The three supplemental sets use phases "14", "15" and "16".
                    case "supplemental flow one":
                    case "supplemental checklist one":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "supplemental checklist one") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "14";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "14";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "supplemental flow two":
                    case "supplemental checklist two":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "supplemental checklist two") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "15";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "15";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    case "supplemental flow three":
                    case "supplemental checklist three":
                        if (!CheckListAndFlows._isFlowOrChkLstStarted)
                        {
                            if (cmd == "supplemental checklist three") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                            FlightData.CurrentInfo.flowPhase = "16";
                            _ = CheckListAndFlows.StartChkListFlowAsync();
                        }
                        else
                        {
                            if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = "16";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                        }
                        break;
                    // Marks the active flow ready for its checklist without changing the phase.
                    case "run the checklist":
                    case "ready for the checklist":
                        CheckListAndFlows._isReadyForChecklist = true;
                        break;
                    // Checklist item replies. Any of them confirms the current item while a flow
                    // or checklist is active and is ignored otherwise. The reply's wording is
                    // never compared with the item. For example, "geprueft" becomes "checked" and
                    // "ein" becomes "on".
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
                        if (CheckListAndFlows._isFlowOrChkLstStarted) CheckListAndFlows._isCheckListItemSet = true;
                        break;
                }

                // fall back to inline patterns
                if (cmd.StartsWith("set heading ")) { HandleInline(cmd, 2, 3); return; }
                if (cmd.StartsWith("set speed ")) { HandleInline(cmd, 2, 3); return; }
                // Comm 1 and squawk setters are refused while the radio commands option is on.
                // "set comm 1" is three key words followed by up to five digits.
                if (cmd.StartsWith("set comm 1 ") && !isRadioCmdsDisabled) { HandleInline(cmd, 3, 5); return; }
                // Squawk has one key word and up to four digits.
                if (cmd.StartsWith("squawk ") && !isRadioCmdsDisabled) { HandleInline(cmd, 1, 4); return; }
                // Flight level has three key words and up to three digits; HandleInline multiplies
                // the result by 100.
                if (cmd.StartsWith("set flight level ")) { HandleInline(cmd, 3, 3); return; }
                // Altitude goes through HandleInline's thousands table, so the digit count is not
                // used there.
                if (cmd.StartsWith("set altitude ")) { HandleInline(cmd, 2, 1); return; }

                // awaiting param?
                if (_awaitingParam && _expectedCommand != null)
                {
                    _awaitingParam = false;
                    switch (_expectedCommand)
                    {
                        case "Heading": HandleInline("set heading " + cmd, 2, 3); break;
                        case "Altitude": HandleInline("set altitude " + cmd, 2, 1); break;
                        case "FlightLevel": HandleInline("set flight level " + cmd, 3, 3); break;
                        case "Course": HandleInline("set course " + cmd, 2, 3); break;
                        case "Airspeed": HandleInline("set speed " + cmd, 2, 3); break;
                        case "Comm1": HandleInline("set comm 1 " + cmd, 3, 5); break;
                        case "squawk": HandleInline("squawk " + cmd, 1, 4); break;
                    }
                    // Cleared after the switch, including when the expected name matches no case.
                    _expectedCommand = null;
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged. Nothing is shown to the user, and capture continues.
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleResult (DE): " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Splits an English command into its key (the first offset words) and its spoken value,
        /// turns the value into a string, echoes "key set to value" in the alerts box and calls the
        /// setter for that key. Altitude is read from whole phrases meaning thousands; every other
        /// value is built one character per word from at most digitCount words. Errors are logged
        /// and swallowed.
        /// </summary>
        private static void HandleInline(string text, int offset, int digitCount)
        {
            try
            {
                var parts = text.Split(' ');
                // For example, "set comm 1 eins eins acht drei fuenf" with offset 3 gives the key
                // "set comm 1".
                var key = string.Join(" ", parts.Take(offset));

                string paramString, formatted;

                if (key == "set altitude")
                {
                    // Rebuilt on every call and compared case-insensitively. It covers whole
                    // thousands from 1000 to 9000, in both split and joined spellings.
                    var wordMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
                    {
                        { "tausend", 1000 }, { "ein tausend", 1000 }, { "eins tausend", 1000 }, { "eintausend", 1000 },
                        { "zwei tausend", 2000 }, { "zweitausend", 2000 },
                        { "drei tausend", 3000 }, { "dreitausend", 3000 },
                        { "vier tausend", 4000 }, { "viertausend", 4000 },
                        { "fuenf tausend", 5000 }, { "funf tausend", 5000 }, { "fuenftausend", 5000 }, { "funftausend", 5000 },
                        { "sechs tausend", 6000 }, { "sechstausend", 6000 },
                        { "sieben tausend", 7000 }, { "siebentausend", 7000 },
                        { "acht tausend", 8000 }, { "achttausend", 8000 },
                        { "neun tausend", 9000 }, { "neuntausend", 9000 }
                    };
                    // All words after the key are joined. "set altitude drei tausend" gives "drei
                    // tausend", which maps to 3000. Any other value, including more digits or
                    // extra words, is reported as invalid and nothing is sent.
                    var rawAlt = string.Join(" ", parts.Skip(offset));
                    if (wordMap.TryGetValue(rawAlt, out int altVal))
                    {
                        // The alert shows the computed number rather than the spoken words.
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\n{key} set to {altVal}", System.Windows.Media.Brushes.PaleGreen);
                        // The altitude is sent as a plain decimal string, such as "3000".
                        CrewActions.AutoPilot.Altitude(altVal.ToString());
                    }
                    else
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\nInvalid altitude '{rawAlt}'", System.Windows.Media.Brushes.Fuchsia);
                    }
                    // Returning here keeps altitude away from the shared echo and switch below.
                    return;
                }
                else
                {
                    // Words beyond digitCount are ignored, and fewer words simply give a shorter
                    // string: "squawk sieben zwei" yields "72".
                    var digitParts = parts.Skip(offset).Take(digitCount);
                    var sb = new StringBuilder();
                    foreach (var part in digitParts)
                    {
                        // A word that is already a single digit is kept as it is; any other word
                        // is translated. For example, "set heading zwei sieben null" yields "270".
                        sb.Append(Regex.IsMatch(part, @"^\d$")
                                  ? part
                                  : DigitWordToCharDE(part));
                    }
                    paramString = sb.ToString();
                    formatted = paramString;
                }

                // Echoed before the setter runs, so the line appears even if the setter then
                // fails.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    $"\n{key} set to {formatted}", System.Windows.Media.Brushes.PaleGreen);

                switch (key)
                {
                    case "set heading": CrewActions.AutoPilot.Heading(paramString); break;
                    case "set speed": CrewActions.AutoPilot.Speed(paramString); break;
                    // The flight level is read as an integer and multiplied by 100, so "drei fuenf
                    // null" gives "350" and an altitude of 35000.
                    case "set flight level": CrewActions.AutoPilot.Altitude((Utility.CheckStringForInt(paramString) * 100).ToString()); break;
                    // Comm 1 receives the raw digits, such as "11835". No decimal point is
                    // inserted here.
                    case "set comm 1": CrewActions.Radios.SetComm1(paramString); break;
                    case "squawk": CrewActions.Radios.SetSquawk(paramString); break;
                }
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleInline (DE): " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Maps one German digit word to its character. "ein", "eine" and "eins" all give '1', and
        /// "zwo" gives '2'. Unknown words return '0' instead of failing, so a misheard word becomes
        /// a zero digit. The word is lowercased again even though Normalize already did that.
        /// </summary>
        private static char DigitWordToCharDE(string word)
        {
            switch (word.ToLowerInvariant())
            {
                case "null": return '0';
                case "eins":
                case "eine":
                case "ein": return '1';
                case "zwei":
                case "zwo": return '2';
                case "drei": return '3';
                case "vier": return '4';
                case "funf": case "fuenf": return '5';
                case "sechs": return '6';
                case "sieben": return '7';
                case "acht": return '8';
                case "neun": return '9';
                default: return '0';
            }
        }

        

        // 1) Normalize: κleinschreibung, ß→ss, accent-strip
        private static string Normalize(string s)
        {
            // Umlauts are turned into digraphs before accent stripping. In the other order, "ö"
            // would lose its mark and become "o", and "flughöhe" would no longer match "flughoehe"
            // in the phrase tables. Hyphens become spaces, so "L-NAV" gives "l nav". A null input
            // gives an empty string.
            s = (s ?? string.Empty)
              .ToLowerInvariant()
              .Replace('ß', 's')
              .Replace("ß", "ss")
              .Replace("ä", "ae")
              .Replace("ö", "oe")
              .Replace("ü", "ue")
              .Replace('-', ' ');

            // Entfernen Akzente, Satzzeichen…
            var formD = s.Normalize(NormalizationForm.FormD);
            // Decomposed form separates accents from their letters. Dropping the NonSpacingMark
            // characters then leaves the base letter, so "é" becomes "e".
            var b = new StringBuilder(formD.Length);
            foreach (var ch in formD)
            {
                if (char.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                    b.Append(ch);
            }

            // Recomposes the text, then replaces anything other than lowercase ASCII letters,
            // digits and spaces with a space.
            string cleaned = Regex.Replace(b.ToString().Normalize(NormalizationForm.FormC), "[^a-z0-9 ]", " ");
            // Collapses runs of whitespace and trims, so "  klappen   voll " becomes "klappen
            // voll", the form used as a dictionary key.
            return Regex.Replace(cleaned, "\\s+", " ").Trim();
        }

        // 2) Canonicalize: erst „stelle/setze …“, dann statisches Mapping
        private static string Canonicalize(string de)
        {
            // Parameter phrases are rewritten by prefix first, because their spoken value varies
            // and cannot be a table key: "stelle kurs zwei sieben null" becomes "set heading zwei
            // sieben null". Both the "stelle" and "setze" forms are accepted. Each prefix ends in
            // a space, so a bare "stelle kurs" matches none of them and falls through to the
            // table, which has no entry for it.
            if (de.StartsWith("stelle kurs ")) return "set heading " + de.Substring("stelle kurs ".Length);
            if (de.StartsWith("setze kurs ")) return "set heading " + de.Substring("setze kurs ".Length);

            if (de.StartsWith("stelle geschwindigkeit ")) return "set speed " + de.Substring("stelle geschwindigkeit ".Length);
            if (de.StartsWith("setze geschwindigkeit ")) return "set speed " + de.Substring("setze geschwindigkeit ".Length);

            if (de.StartsWith("stelle comm 1 ")) return "set comm 1 " + de.Substring("stelle comm 1 ".Length);
            if (de.StartsWith("setze comm 1 ")) return "set comm 1 " + de.Substring("setze comm 1 ".Length);

            // Squawk keeps both its word and its value; this line only ends the search early.
            if (de.StartsWith("squawk ")) return "squawk " + de.Substring("squawk ".Length);

            // "fluglevel" maps to flight level and "flughoehe" maps to altitude, and HandleInline
            // parses the two differently.
            if (de.StartsWith("stelle fluglevel ")) return "set flight level " + de.Substring("stelle fluglevel ".Length);
            if (de.StartsWith("setze fluglevel ")) return "set flight level " + de.Substring("setze fluglevel ".Length);

            if (de.StartsWith("stelle flughoehe ")) return "set altitude " + de.Substring("stelle flughoehe ".Length);
            if (de.StartsWith("setze flughoehe ")) return "set altitude " + de.Substring("setze flughoehe ".Length);

            // The table is built on the first lookup and cached in the static field.
            if (_mapDeToEn == null) _mapDeToEn = BuildDeToEnMap();
            // Whole-phrase lookup: "nase links" gives "nose left".
            if (_mapDeToEn.TryGetValue(de, out var to)) return to;

            // Unknown phrases come back unchanged, including a lone digit word such as "eins".
            // HandleResult matches them to no command but can still use them as an awaited value.
            return de;
        }

        // 3) Statisches DE→EN-Mapping
        private static Dictionary<string, string> BuildDeToEnMap()
        {
            // Keys are case-insensitive and written in the form Normalize produces. Several German
            // phrases share one English value: "fahrwerk hoch" and "fahrwerk oben" both give "gear
            // up". "ein" gives "on" as a checklist reply, although HandleInline reads it as 1
            // inside a number. Values must match the case labels in HandleResult exactly, because
            // that switch compares ordinally. A duplicate key would make this initializer throw on
            // first use.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                // Rauscharme Checklisten
                { "sprach test",                       "voice test" },
                { "stimm test",                        "voice test" },

                // Checklisten
                { "vorflug checkliste",                "preflight checklist" },
                { "cockpit vorbereitung checkliste",   "cockpit prep checklist" },
                { "vor start checkliste",              "before start checklist" },
                { "rollen checkliste",                 "taxi checklist" },
                { "vor startlauf checkliste",          "before takeoff checklist" },
                { "start checkliste",                  "takeoff checklist" },
                { "lineup checkliste",                 "lineup checklist" },
                { "nach start checkliste",             "after takeoff checklist" },
                { "sinkflug checkliste",               "descent checklist" },
                { "anflug checkliste",                 "approach checklist" },
                { "landung checkliste",                "landing checklist" },
                { "nach landung checkliste",           "after landing checklist" },
                { "abschalten checkliste",             "shutdown checklist" },
                { "parken checkliste",                 "parking checklist" },
                // Ablaeufe
                { "vorflug ablauf",                    "preflight flow" },
                { "lass uns anfangen",                 "lets get started" },
                { "cockpit vorbereitung ablauf",       "cockpit prep flow" },
                { "vor start ablauf",                  "before start flow" },
                { "nach start ablauf",                 "after start flow" },
                { "vor rollen ablauf",                 "before taxi flow" },
                { "rollen ablauf",                     "taxi flow" },
                { "vor startlauf ablauf",              "before takeoff flow" },
                { "start ablauf",                      "takeoff flow" },
                { "lineup ablauf",                     "lineup flow" },
                { "sinkflug ablauf",                   "descent flow" },
                { "anflug ablauf",                     "approach flow" },
                { "landung ablauf",                    "landing flow" },
                { "nach landung ablauf",               "after landing flow" },
                { "abschalten ablauf",                 "shutdown flow" },
                { "parken ablauf",                     "parking flow" },
                // Zusaetzliche Checklisten
                { "zusatz checkliste eins",            "supplemental checklist one" },
                { "zusatz checkliste zwei",            "supplemental checklist two" },
                { "zusatz checkliste drei",            "supplemental checklist three" },
                // Zusaetzliche Ablaeufe
                { "zusatz ablauf eins",                "supplemental flow one" },
                { "zusatz ablauf zwei",                "supplemental flow two" },
                { "zusatz ablauf drei",                "supplemental flow three" },
                // Ground Service & Consumables
                { "fahrwerk hoch",                     "gear up" },
                { "fahrwerk oben",                     "gear up" },
                { "fahrwerk runter",                   "gear down" },
                { "fahrwerk unten",                    "gear down" },
                { "startleistung",                     "takeoff power" },
                { "steigleistung",                     "climb power" },
                { "parkbremse an",                     "parking brake on" },
                { "parkbremse aus",                    "parking brake off" },
                { "klappen hoch",                      "flaps up" },
                { "klappen voll",                      "flaps full" },
                { "klappen eins",                      "flaps one" },
                { "klappen zwei",                      "flaps two" },
                { "klappen drei",                      "flaps three" },
                { "klappen vier",                      "flaps four" },
                { "klappen fuenf",                     "flaps five" },
                { "klappen acht",                      "flaps eight" },
                { "klappen zehn",                      "flaps ten" },
                { "klappen fuenfzehn",                 "flaps fifteen" },
                { "klappen siebzehn",                  "flaps seventeen" },
                { "klappen achtzehn",                  "flaps eightteen" },
                { "klappen zwanzig",                   "flaps twenty" },
                { "klappen fuenfundzwanzig",           "flaps twenty-five" },
                { "klappen dreissig",                  "flaps thirty" },
                { "klappen vierzig",                   "flaps forty" },
                { "klappen fuenfundvierzig",           "flaps forty-five" },
                // Autopilot
                { "autopilot an",                      "autopilot on" },
                { "autopilot a",                       "autopilot a" },
                { "autopilot zwei",                    "autopilot two" },
                { "autopilot b",                       "autopilot b" },
                { "autopilot aus",                     "autopilot off" },
                { "l nav",                             "l-nav" },
                { "lnav",                              "l-nav" },
                { "seitennavigation",                  "lateral navigation" },
                { "v nav",                             "v-nav" },
                { "vnav",                              "v-nav" },
                { "vertikale navigation",              "vertical navigation" },
                { "nav modus",                         "nav mode" },
                { "navigations modus",                 "navigation mode" },
                { "vertikalgeschwindigkeit modus",     "vertical speed mode" },
                { "hoehenwechsel modus",               "level change mode" },
                { "anflug modus",                      "approach mode" },
                { "kurswahl",                          "heading select" },
                { "heading select",                    "heading select" },
                { "managed modus",                     "managed mode" },
                { "offener steigflug",                 "open climb" },
                { "offener sinkflug",                  "open descent" },
                { "gesteuerter steigflug",             "managed climb" },
                { "gesteuerter sinkflug",              "managed descent" },
                { "standarddruck",                     "standard pressure" },
                { "altimeter einstellen",              "set altimeters" },
                // Pre-Flight
                { "bereit fuer briefing",              "ready for the briefing" },
                { "keine fragen",                      "no questions" },
                { "ja",                                "yes" },
                // Cabin Crew
                { "enteisung an",                      "anti-ice on" },
                { "enteisung aus",                     "anti-ice off" },
                { "wischer an",                        "wipers on" },
                { "wischer aus",                       "wipers off" },
                { "sicherheitsgurte an",               "seatbelt sign on" },
                { "sicherheitsgurte aus",              "seatbelt sign off" },
                { "speedbrake einfahren",              "retract speed brake" },
                { "speedbrake ausfahren",              "extend speed brake" },
                { "speedbrake disarmen",               "disarm speed brake" },
                { "speedbrake armen",                  "arm speed brake" },
                // Beleuchtung
                { "taxi lichter an",                   "taxi lights on" },
                { "taxi lichter aus",                  "taxi lights off" },
                { "abbiege lichter an",                "turn off lights on" },
                { "abbiege lichter aus",               "turn off lights off" },
                { "abbiege lichter on",                "turn off lights on" },
                { "landelichter an",                   "landing lights on" },
                { "landelichter aus",                  "landing lights off" },
                { "strobe lichter an",                 "strobe lights on" },
                { "strobe lichter aus",                "strobe lights off" },
                { "crossing lights on",                "crossing lights on" },
                { "crossing lights off",               "crossing lights off" },
                // Pushback
                { "boden vom cockpit",                 "ground from cockpit" },
                { "bereit zum pushback",               "ready for push back" },
                { "nase links",                        "nose left" },
                { "nase rechts",                       "nose right" },
                { "nase gerade",                       "nose straight" },
                { "stop pushback",                     "stop push back" },
                { "pushback abbrechen",                "abort push back" },
                // Checklisten-Standards
                { "bereit fuer checkliste",            "ready for the checklist" },
                { "checkliste starten",                "run the checklist" },
                { "geschlossen",                       "closed" },
                { "stabil",                            "steady" },
                { "strobe und stabil",                 "strobe and steady" },
                { "ein",                               "on" },
                { "gesetzt",                           "set" },
                { "aus",                               "off" },
                { "ein und auto",                      "on and auto" },
                { "oben",                              "up" },
                { "unten",                             "down" },
                { "cutoff",                            "cutoff" },
                { "geprueft",                          "checked" },
                { "beendet",                           "completed" },
                { "pruefung abgeschlossen",            "completed" },
                { "bewaffnet",                         "armed" },
                { "auto",                              "auto" },
                { "klar",                              "clear" },
                { "kontinuierlich",                    "continuous" },
                { "startabbruch",                      "rejected takeoff" },
                { "nicht erforderlich",                "not required" },
                { "frei und null",                     "free and zero" },
                { "normal",                            "normal" },
                { "normal und auto",                   "normal and auto" },
                { "start ohne blau",                   "takeoff no blue" },
                { "landung ohne blau",                 "landing no blue" },
                { "kein blau",                         "no blue" },
                { "empfangen",                         "received" },
                { "benachrichtigt",                    "notified" },
                { "max",                               "max" },
                { "leerlauf",                          "idle" },
                { "verriegelt",                        "locked" },
                { "bestaetigt",                        "confirmed" },
                { "nach bedarf",                       "as required" },
                { "nav",                               "nav" },
                { "entfernt",                          "removed" },
                { "manuell",                           "manual" },
                { "informiert",                        "advised" }
            };
        }


        

        /// <summary>
        /// Runs for every captured buffer. AcceptWaveform returns true once the recogniser judges
        /// an utterance complete; only then is the final JSON fetched and dispatched, so partial
        /// speech is never acted on. HandleResult therefore runs on the thread that raises
        /// DataAvailable.
        /// </summary>
        private static void WaveIn_DataAvailable(object? sender, WaveInEventArgs e)
        {
            try
            {
                // The null check covers buffers that arrive before a recogniser exists. Only the
                // first BytesRecorded bytes of the buffer hold new audio.
                if (_recognizer != null && _recognizer.AcceptWaveform(e.Buffer, e.BytesRecorded))
                {
                    string res = _recognizer.Result();
                    HandleResult(res);
                }
            }
            catch (AccessViolationException avEx)
            {
                // Logged and swallowed, so recording continues with the next buffer.
                Logs.CurrentFsfoLog.SPEECH += "Vosk AccessViolation in AcceptWaveform (DE): " + avEx.Message + "\r\n";
                // Not stopping automatically, but logging
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error in WaveIn_DataAvailable (DE): " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Starts capture once; while isVoiceActive is already true it does nothing. Each start
        /// runs Initialize again, which builds a new model, recogniser and device before recording
        /// begins.
        /// </summary>
        public static void StartListening()
        {
            try
            {
                if (FlightData.Flags.isVoiceActive == false)
                {
                    Initialize();
                    // Recording starts only if a capture device exists, because Initialize reports
                    // its own failures instead of throwing.
                    if (_waveIn != null)
                    {
                        _waveIn.StartRecording();
                        // The flag is set only after StartRecording has returned. A start that
                        // throws leaves it false, so a later call can try again.
                        FlightData.Flags.isVoiceActive = true;
                        Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH (DE) STARTED" + "\r\n";
                    }
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NAudio.MmException)
            {
                // InvalidOperationException and NAudio's MmException are caught here; each is
                // logged and shown in a message box.
                Logs.CurrentFsfoLog.SPEECH += "Error starting recognition (DE): " + ex.Message + "\r\n";
                System.Windows.MessageBox.Show("Error starting recognition (DE): " + ex.Message);
            }
        }

        /// <summary>
        /// Stops capture if it is active. The model, recogniser and device stay assigned, and the
        /// next StartListening replaces them.
        /// </summary>
        public static void StopListening()
        {
            try
            {
                if (FlightData.Flags.isVoiceActive && _waveIn != null)
                {
                    _waveIn.StopRecording();
                    // Cleared only after StopRecording has returned, so a stop that throws leaves
                    // the flag true.
                    FlightData.Flags.isVoiceActive = false;
                    Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH (DE) STOPPED" + "\r\n";
                }
            }
            catch (InvalidOperationException ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error stopping recognition (DE): " + ex.Message + Environment.NewLine;
                System.Windows.MessageBox.Show("Error stopping recognition (DE): " + ex.Message);
            }
        }
    }
}
