/*
 * Turns microphone audio into copilot commands for French speakers. Initialize loads an offline
 * Vosk model that only accepts the fixed phrase list in _commands, and connects a 16 kHz mono
 * NAudio capture to WaveIn_DataAvailable. StartListening and StopListening switch that capture on
 * and off through FlightData.Flags.isVoiceActive. Each finished utterance goes to HandleResult,
 * which normalises the text, has Canonicalize rewrite it into an English command phrase, and
 * dispatches it through a switch to CrewActions, the checklist state in CheckListAndFlows or the
 * pushback service. Phrases that carry numbers go through HandleInline, which turns digit words
 * into a digit string before calling the autopilot or radio setter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using FSFO_V6;
using FSFO_V6.Controls;
using FSUIPC;
using NAudio.Wave;
using static FSFO_V6.Helpers.Pushback;
using Vosk;       // Vosk speech-to-text (Francais)
 
namespace FSFO_V6.Classes

{

    internal static class Vosk_Speech_French
    {
        #region Vosk Initialization
        /// <summary>
        /// Loaded by Initialize from the small French model folder under Utility.resFolder, and
        /// replaced by a new instance on every Initialize call.
        /// </summary>
        private static Model _model;
        /// <summary>
        /// Built with the _commands grammar, so it only reports those phrases. WaveIn_DataAvailable
        /// feeds it audio, and HandleResult resets it after each accepted result.
        /// </summary>
        private static VoskRecognizer _recognizer;
        /// <summary>
        /// Microphone capture whose DataAvailable event drives all recognition. It stays null until
        /// Initialize has succeeded at least once, which is why StartListening and StopListening
        /// check it before use.
        /// </summary>
        private static WaveInEvent _waveIn;
        private static bool _awaitingParam = false;
        private static string _expectedCommand = null;
        /// <summary>
        /// Microphone index taken from the user's Input_Mic setting. It is read again on every
        /// Initialize, so a changed setting takes effect at the next start.
        /// </summary>
        private static int inputDevice = 0;

        // Dictionary for converting French phrases to the English command phrases already supported
        private static Dictionary<string, string> _mapFrToEn;

        /// <summary>
        /// The recognizer grammar, listing every phrase Vosk may return. Entries must already be in
        /// Normalize's output form (lowercase, no accents, single spaces) so they line up with the
        /// keys of BuildFrToEnMap. Entries with no map key, such as "on", "off", "auto", "max",
        /// "idle" and "nav", reach HandleResult unchanged and match its English case labels
        /// directly.
        /// </summary>
        private static readonly string[] _commands = new[]
        {
    // Common
    "test voix",

    // Checklist flows (French speakers often say "liste", so we include both)
    "liste avant vol",
    "liste preparation cockpit",
    "liste avant demarrage",
    "liste roulage",
    "liste avant decollage",
    "liste decollage",
    "liste alignement",
    "liste apres decollage",
    "liste descente",
    "liste approche",
    "liste atterrissage",
    "liste apres atterrissage",
    "liste arret",
    "liste parking",

    // SOP flows
    "procedure avant vol",
    "on y va",
    "procedure preparation cockpit",
    "procedure avant demarrage",
    "procedure apres demarrage",
    "procedure avant roulage",
    "procedure roulage",
    "procedure avant decollage",
    "procedure decollage",
    "procedure alignement",
    "procedure apres decollage",
    "procedure descente",
    "procedure approche",
    "procedure atterrissage",
    "procedure apres atterrissage",
    "procedure arret",
    "procedure parking",

    // Supplemental checklists / flows
    "liste supplementaire un",
    "liste supplementaire deux",
    "liste supplementaire trois",
    "procedure supplementaire un",
    "procedure supplementaire deux",
    "procedure supplementaire trois",

    // Simple controls
    "train rentre",
    "train sorti",
    "puissance decollage",
    "puissance montee",
    "frein de parc on",
    "frein de parc off",
    "volets rentres",
    "volets un",
    "volets deux",
    "volets trois",
    "volets quatre",
    "volets cinq",
    "volets huit",
    "volets dix",
    "volets quinze",
    "volets dix sept",
    "volets dix huit",
    "volets vingt",
    "volets vingt cinq",
    "volets trente",
    "volets quarante",
    "volets quarante cinq",
    "volets plein",

    // Autopilot
    "pilote automatique on",
    "pilote automatique a",
    "pilote automatique deux",
    "pilote automatique b",
    "pilote automatique off",
    "l nav",
    "lnav",
    "navigation laterale",
    "v nav",
    "vnav",
    "navigation verticale",
    "mode nav",
    "mode navigation",
    "mode vitesse verticale",
    "mode changement de niveau",
    "mode approche",
    "selection cap",
    "mode gere",
    "montee ouverte",
    "descente ouverte",
    "montee geree",
    "descente geree",

    // Altimeters
    "pression standard",
    "regler altimetres",

    // Inline commands (base words)
    "regle cap",
    "regle vitesse",
    "regle altitude",
    "regle niveau de vol",
    "regle comm 1",
    "squawk",
    "mille",
    "neuf",
    "six",

    // Briefing
    "pret pour le briefing",
    "aucune question",
    "oui",

    // Systems
    "anti givre on",
    "anti givre off",
    "essuie glaces on",
    "essuie glaces off",
    "ceintures on",
    "ceintures off",
    "etendre aerofrein",
    "retracter aerofrein",
    "armer aerofrein",
    "desarmer aerofrein",

    // Taxi / Turn / Landing / Strobe / Crossing lights
    "feux taxi on",
    "feux taxi off",
    "feux virage on",
    "feux virage off",
    "feux strobes on",
    "feux strobes off",
    "feux atterrissage on",
    "feux atterrissage off",
    "feux croisement on",
    "feux croisement off",

    // Pushback / Tow
    "sol depuis cockpit",
    "pret pour repoussage",
    "nez a gauche",
    "nez a droite",
    "nez droit",
    "stop repoussage",
    "annuler repoussage",

    // Checklist control words
    "pret pour la checklist",
    "lancer la checklist",
    "ferme",
    "stable",
    "strobe et stable",
    "on",      // existing alias, used in checklists
    "regle",
    "off",
    "on et auto",
    "haut",
    "bas",
    "coupe",
    "teste",
    "termine",
    "verifie",
    "arme",
    "auto",
    "clair",
    "continu",
    "decollage rejete",
    "rto",
    "libre et zero",
    "normal",
    "normal et auto",
    "decol sans bleu",
    "atterrissage sans bleu",
    "sans bleu",
    "recu",
    "notifie",
    "max",
    "idle",
    "verrouille",
    "confirme",
    "selon besoin",
    "nav",
    "retire",
    "manuel",
    "averti"
};
        /// <summary>
        /// Initializes Vosk model and recognizer.
        /// </summary>
        public static void Initialize()
        {
            // Every failure below is caught, logged and shown, including the exception thrown on
            // purpose for a missing model. A missing model keeps the previous fields. Otherwise the
            // previous objects are disposed first, so a failing step leaves the fields it did not
            // reach null, which is why StartListening checks _waveIn.
            try
            {
                // Load the French model folder from your resources path
                var modelPath = Path.Combine(Utility.resFolder, "Vosk", "vosk-model-small-fr-0.22");
                // The folder is checked up front so that a missing model is reported with its full
                // path instead of failing inside the Model constructor.
                if (!Directory.Exists(modelPath))
                    throw new DirectoryNotFoundException("Vosk model not found: " + modelPath);

                // Turn off the flood in vosk-log-*.txt
                Vosk.Vosk.SetLogLevel(0);   // 0 = errors only, 1 = warnings, 2 = info (very verbose)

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

                // The model is loaded from disk on every call, because StartListening calls
                // Initialize each time voice is switched on. JsonSerializer then turns _commands
                // into a JSON array string such as ["test voix","liste avant vol",...]. That is
                // the grammar form VoskRecognizer takes, and it limits recognition to exactly
                // those phrases.
                _model = new Model(modelPath);

                // Build the fixed grammar: a JSON array of the FR phrases
                var grammarList = JsonSerializer.Serialize(_commands);

                // Create recognizer with 16 kHz sample rate
                float sampleRate = 16000.0f;

                // Limit grammar to EXACTLY the FR command list
                _recognizer = new VoskRecognizer(_model, sampleRate, grammarList);

                // Configure audio input from mic device
                inputDevice = Utility.ParseMicrophoneIndex(UsersConfigs.CurrentUserSettings.Input_Mic);
                // WaveFormat(16000, 1) is 16-bit mono PCM at the same rate the recognizer was
                // built with. The two must agree, or Vosk would decode audio at the wrong rate.
                // DeviceNumber comes from Input_Mic through Utility.ParseMicrophoneIndex.
                _waveIn = new WaveInEvent { DeviceNumber = inputDevice, WaveFormat = new WaveFormat((int)sampleRate, 1) };

                // Each captured buffer reaches the recognizer through this handler. Recording
                // itself only begins when StartListening calls StartRecording.
                _waveIn.DataAvailable += WaveIn_DataAvailable;
            }
            catch (Exception ex)
            {
                // Initialisation errors go to the speech log and are also shown to the user in a
                // message box, because voice control is unusable without the model.
                Logs.CurrentFsfoLog.SPEECH += "Error initializing Vosk(Francais): " + ex.Message + "\r\n";
                MessageBox.Show("Error initializing Vosk (Francais): " + ex.Message);
            }
        }

        #endregion


        /// <summary>
        /// Expects a Vosk final-result JSON whose "text" property holds the recognised phrase. The
        /// order of steps matters: mic-ready gate, normalisation, recognizer reset, Canonicalize,
        /// voice test, the unconditional flaps prefix, the exact-phrase switch, and last the inline
        /// number prefixes. Most switch cases return. Those that break carry on to the prefix
        /// checks after the switch, which none of their phrases match. Exceptions are logged here
        /// and never reach WaveIn_DataAvailable.
        /// </summary>
        public static void HandleResult(string resultJson)
        {
            try
            {
                // The using block disposes the JsonDocument when dispatch ends, and also on each
                // early return inside it.
                using (JsonDocument doc = JsonDocument.Parse(resultJson))
                {
                    // While the mic is not ready the result is dropped. The recognizer is not
                    // reset on this path, because the Reset call comes further down.
                    if (!Microsoft_Speech.IsMicReady()) return;

                    var root = doc.RootElement;
                    // A result without a "text" property is ignored. An empty or punctuation-only
                    // text is caught a few lines later, after normalisation.
                    if (!root.TryGetProperty("text", out var textElement))
                        return; // no "text" => nothing to do

                    // GetString returns null when the JSON value is null, so the result is
                    // coalesced to an empty string before Normalize runs.
                    string raw = textElement.GetString() ?? string.Empty;
                    // Normalize lowercases, strips accents and punctuation and collapses spaces.
                    // For example, "Liste Après-Décollage" becomes "liste apres decollage", the
                    // same form the grammar and the map keys use.
                    string text = Normalize(raw);
                    if (string.IsNullOrWhiteSpace(text)) return;

                    // The option is read on every result, so a change takes effect on the next
                    // phrase. When true the first blocks the gear phrases and the flaps prefix
                    // branch, the second the COM1 and squawk inline commands.
                    var isGearFlapsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableGearFlapsCmds);
                    var isRadioCmdsDisabled = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableRadioCmds);

                    // Reset runs before any dispatch, so the recognizer starts the next utterance
                    // fresh even if a handler below throws. From here on, every comparison uses
                    // cmd, the English phrase from Canonicalize. A French phrase with no map
                    // entry arrives unchanged and is compared as it is.
                    _recognizer.Reset();
                    // map French → English command phrase
                    string cmd = Canonicalize(text);

                    // Test Phrase
                    if (cmd == "voice test")
                    {
                        // This point is reached only after the mic gate, recognition,
                        // normalisation and mapping have all worked, so a passing voice test
                        // covers the whole chain.
                        Microsoft_Speech.VoiceTestPassed();
                        return;
                    }

                    // Flaps alternating: catch "flaps ..." unconditionally (needed inside flows)
                    if (cmd.StartsWith("flaps "))
                    {
                        // Every "flaps ..." phrase returns before the switch, passed whole to
                        // CrewActions.Config.Flaps unless isGearFlapsDisabled is true. For example,
                        // "volets dix sept" becomes "flaps seventeen". As a result, the switch's
                        // own flaps cases are not reached.
                        if (!isGearFlapsDisabled)
                            CrewActions.Config.Flaps(cmd);
                        return;
                    }

                    // Exact-match dispatch on the English phrase. A phrase that matches no case
                    // and none of the prefixes below ends without any action or log line.
                    switch (cmd)
                    {
                        // Flaps & Gear (individual, outside flows)
                        case "gear up": if (!isGearFlapsDisabled) { CrewActions.Config.LandingGear(0); } return;
                        // Gear takes 0 for up and 1 for down. The case still returns when the
                        // option blocks gear, so the phrase is consumed without doing anything.
                        case "gear down": if (!isGearFlapsDisabled) { CrewActions.Config.LandingGear(1); } return;
                        // Parking brake takes 1 for on and 0 for off, and unlike gear it is not
                        // gated by the gear/flaps option.
                        case "parking brake on": CrewActions.Config.ParkingBrake(1); return;
                        case "parking brake off": CrewActions.Config.ParkingBrake(0); return;

                        // Power
                        case "takeoff power": CrewActions.Power.TakeoffPower(); return;
                        case "climb power": CrewActions.Power.ClimbPower(); return;

                        // Altimeters
                        case "standard pressure": CrewActions.Baro.Altimeters(true); return;
                        // Both altimeter phrases call the same method: true for "standard
                        // pressure" and false for "set altimeters".
                        case "set altimeters": CrewActions.Baro.Altimeters(false); return;

                        // Autopilot
                        case "l-nav":
                        // The hyphenated labels can only come from the map, because Normalize
                        // turns any spoken hyphen into a space. "l nav" and "lnav" both map to
                        // "l-nav", and "navigation laterale" ends at this same call.
                        case "lateral navigation": CrewActions.AutoPilot.Lnav(); return;
                        case "v-nav":
                        case "vertical navigation": CrewActions.AutoPilot.Vnav(); return;
                        case "nav mode":
                        case "navigation mode": CrewActions.AutoPilot.Nav(); return;
                        case "autopilot one":
                        case "autopilot a":
                        // Both "pilote automatique on" and "pilote automatique a" map to labels in
                        // this group, so either one selects autopilot A.
                        case "autopilot on": CrewActions.AutoPilot.AutoPilotA(); return;
                        case "autopilot two":
                        case "autopilot b": CrewActions.AutoPilot.AutoPilotB(); return;
                        // Switching the autopilot off calls the A handler and then the B handler,
                        // so a single phrase reaches both channels.
                        case "autopilot off":
                            CrewActions.AutoPilot.AutoPilotA();
                            CrewActions.AutoPilot.AutoPilotB();
                            return;
                        case "vertical speed mode": CrewActions.AutoPilot.VerticalSpeedMode(); return;
                        case "level change mode": CrewActions.AutoPilot.LevelChangeMode(); return;
                        case "approach mode": CrewActions.AutoPilot.ApproachMode(); return;
                        case "heading select": CrewActions.AutoPilot.HeadingSelect(); return;
                        case "managed mode": CrewActions.AutoPilot.ManagedMode(); return;
                        case "open descent":
                        // Open climb and open descent share one handler, as do the two managed
                        // phrases below, so the spoken direction does not change what is called.
                        case "open climb": CrewActions.AutoPilot.OpenClimbDescent(); return;
                        case "managed climb":
                        case "managed descent": CrewActions.AutoPilot.ManagedClimbDescent(); return;

                        // Briefing answers
                        case "all set for the brief":
                        case "ready for the briefing":
                            // Briefing answers only set their flag while
                            // isWaitingforBriefingAnswer is true; at any other time they have no
                            // effect. They use break rather than return, so the prefix checks
                            // after the switch run and match nothing.
                            if (FlightData.Flags.isWaitingforBriefingAnswer) { FlightData.Flags.isReadyForTheBrief = true; }
                            break;
                        case "no questions":
                            if (FlightData.Flags.isWaitingforBriefingAnswer) { FlightData.Flags.isBrfQustionsAnswered = true; }
                            break;
                        case "yes":
                            // Spoken "oui" moves isFlightPLanDownloaded from 1 to 2, and only from
                            // 1. At any other value the answer is ignored.
                            if (FlightData.CurrentInfo.isFlightPLanDownloaded == 1) { FlightData.CurrentInfo.isFlightPLanDownloaded = 2; }
                            break;

                        // Systems
                        case "anti-ice on": CrewActions.Systems.AntiIce(1); return;
                        // Systems and signs follow the same convention: 1 switches on and 0
                        // switches off.
                        case "anti-ice off": CrewActions.Systems.AntiIce(0); return;
                        case "wipers on": CrewActions.Systems.Wipers(1); return;
                        case "wipers off": CrewActions.Systems.Wipers(0); return;
                        case "seatbelt sign on": CrewActions.Signs.SeatBelts(1); return;
                        case "seatbelt sign off": CrewActions.Signs.SeatBelts(0); return;

                        // Speed brake
                        case "retract speed brake": CrewActions.Config.SpeedBrake(0); return;
                        // Speed brake codes as passed here: 0 retract (the line above), 1 extend,
                        // 2 disarm, 3 arm.
                        case "extend speed brake": CrewActions.Config.SpeedBrake(1); return;
                        case "disarm speed brake": CrewActions.Config.SpeedBrake(2); return;
                        case "arm speed brake": CrewActions.Config.SpeedBrake(3); return;

                        // Immediate direct flap sets
                        case "flaps up": FSUIPCConnection.SendControlToFS(65595, 0); return;
                        // This case and "flaps up" just above send FSUIPC controls directly
                        // instead of going through CrewActions.Config.Flaps. Like every flaps case
                        // in this switch, they are not reached, since the flaps branch returns.
                        case "flaps full": FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 1); return;
                        // Each of these cases passes its own label on. A label must equal the map
                        // value exactly, including "flaps eightteen" and the hyphenated forms, or
                        // the French phrase finds no case.
                        case "flaps one": CrewActions.Config.Flaps("flaps one"); return;
                        case "flaps two": CrewActions.Config.Flaps("flaps two"); return;
                        case "flaps three": CrewActions.Config.Flaps("flaps three"); return;
                        case "flaps four": CrewActions.Config.Flaps("flaps four"); return;
                        case "flaps five": CrewActions.Config.Flaps("flaps five"); return;
                        case "flaps eight": CrewActions.Config.Flaps("flaps eight"); return;
                        case "flaps ten": CrewActions.Config.Flaps("flaps ten"); return;
                        case "flaps fifteen": CrewActions.Config.Flaps("flaps fifteen"); return;
                        case "flaps seventeen": CrewActions.Config.Flaps("flaps seventeen"); return;
                        case "flaps eightteen": CrewActions.Config.Flaps("flaps eightteen"); return;
                        case "flaps twenty": CrewActions.Config.Flaps("flaps twenty"); return;
                        case "flaps twenty-five": CrewActions.Config.Flaps("flaps twenty-five"); return;
                        case "flaps thirty": CrewActions.Config.Flaps("flaps thirty"); return;
                        case "flaps forty": CrewActions.Config.Flaps("flaps forty"); return;
                        case "flaps forty-five": CrewActions.Config.Flaps("flaps forty-five"); return;

                        // Lights: Taxi / Turn Off / Landing / Strobe / Crossing
                        case "taxi lights on": CrewActions.Lights.Taxi(1); return;
                        case "taxi lights off": CrewActions.Lights.Taxi(0); return;

                        // The French "feux virage" maps to "turn off lights", and on and off pass
                        // 1 and 0 like the other lights.
                        case "turn off lights on": CrewActions.Lights.TurnOff(1); return;
                        case "turn off lights off": CrewActions.Lights.TurnOff(0); return;

                        case "landing lights on": CrewActions.Lights.Landing(1); return;
                        case "landing lights off": CrewActions.Lights.Landing(0); return;

                        // The strobe cases end with break instead of return, so control passes the
                        // inline prefix checks after the switch without matching any.
                        case "strobe lights on": CrewActions.Lights.Strobe(1); break;
                        case "strobe lights off": CrewActions.Lights.Strobe(0); break;

                        case "crossing lights on": CrewActions.Lights.Crossing(1); return;
                        case "crossing lights off": CrewActions.Lights.Crossing(0); return;

                        // Pushback / Tow
                        case "ground from cockpit":
                            // A pushback only starts when none is running. isVoiceUsedToStart is
                            // set first, so the flag is already in place when StartPushback runs.
                            if (!FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            {
                                FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceUsedToStart = true;
                                FSFO_V6.Helpers.Pushback.PushBack_Services.StartPushback();
                            }
                            break;
                        case "ready for push back":
                            // isVoiceReadyForPushback works as a handshake: this phrase only
                            // advances a value of 1 to 2, and leaves any other value alone.
                            if (FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback == 1)
                            {
                                FSFO_V6.Helpers.Pushback.PushBack_Services.isVoiceReadyForPushback = 2;
                            }
                            break;
                        case "nose straight":
                            if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            {
                                // Steering requests are written only while a pushback is running:
                                // 0 for straight, 1 for right ("nez a droite") and 2 for left
                                // ("nez a gauche").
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
                                // Stop and abort are both ignored when no pushback is running.
                                // Stop calls StopAndDisconnectAsync without waiting for it to
                                // finish, while abort calls CancelPushback.
                                FSFO_V6.Helpers.Pushback.PushBack_Services.StopAndDisconnectAsync(System.Threading.CancellationToken.None);
                            }
                            break;
                        case "abort push back":
                            if (FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)
                            {
                                FSFO_V6.Helpers.Pushback.PushBack_Services.CancelPushback();
                            }
                            break;

                        // ---------------- Checklist & Flow toggles ----------------
                        case "lets get started":
                        case "cockpit prep flow":
                        case "preflight flow":
                        case "preflight checklist":
                        case "cockpit prep checklist":
                        case "cockpit preparation checklist":
                        case "cockpit preparation flow":
                            // Every flow or checklist case follows the same pattern. If nothing is
                            // running, set flowPhase and start the sequence. If one is running but
                            // not yet ready for its checklist, change flowPhase and mark it ready.
                            // Otherwise do nothing. Only phrases worded as a checklist set
                            // isChkLstOnlyRequested, and only on the start path.
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                // The first phase is "100" on a turnaround flight and "1"
                                // otherwise, on both the start path and the ready path.
                                FlightData.CurrentInfo.flowPhase = FlightData.Flags.isTurnAroundFlight ? "100" : "1";
                                // For example, "liste avant vol" becomes "preflight checklist" and
                                // sets isChkLstOnlyRequested. "procedure avant vol" (mapped to
                                // "preflight flow") and "on y va" (mapped to "lets get started")
                                // start the same phase without setting it.
                                if (cmd == "cockpit prep checklist" || cmd == "cockpit preparation checklist" || cmd == "preflight checklist")
                                    FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            {
                                FlightData.CurrentInfo.flowPhase = FlightData.Flags.isTurnAroundFlight ? "100" : "1";
                                CheckListAndFlows._isReadyForChecklist = true;
                            }
                            break;

                        case "before start flow":
                        case "before start checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "before start checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "2"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "2"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "start engines":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted) { FlightData.CurrentInfo.flowPhase = "3"; CheckListAndFlows.StartChkListFlowAsync(); }
                            break;

                        case "after start flow":
                        case "after start checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "after start checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "4"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "4"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "taxi flow":
                        case "before taxi flow":
                        case "taxi checklist":
                        case "before taxi checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "taxi checklist" || cmd == "before taxi checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "5"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "5"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "lineup checklist":
                        case "takeoff checklist":
                        case "lineup flow":
                        case "before takeoff flow":
                        case "takeoff flow":
                        case "before takeoff checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                // Lineup, takeoff and before-takeoff phrases all select phase "6",
                                // and only the three checklist wordings set isChkLstOnlyRequested.
                                if (cmd == "before takeoff checklist" || cmd == "takeoff checklist" || cmd == "lineup checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "6"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "6"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "after takeoff flow":
                        case "after takeoff checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "after takeoff checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "7"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "7"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "descent checklist":
                        case "descent flow":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "descent checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "8"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "8"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "approach flow":
                        case "approach checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "approach checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "9"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "9"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "landing checklist":
                        case "landing flow":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "landing checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "10"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "10"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "after landing flow":
                        case "after landing checklist":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "after landing checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "11"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "11"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "parking checklist":
                        case "shutdown flow":
                        case "shutdown checklist":
                        case "parking flow":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                // Parking and shutdown phrases share phase "12", so "liste arret"
                                // and "liste parking" both reach it.
                                if (cmd == "shutdown checklist" || cmd == "parking checklist") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "12"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "12"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "supplemental flow one":
                        case "supplemental checklist one":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "supplemental checklist one") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                // The supplemental sequences use phases "14", "15" and "16", one
                                // for each spoken number.
                                FlightData.CurrentInfo.flowPhase = "14"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "14"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "supplemental flow two":
                        case "supplemental checklist two":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "supplemental checklist two") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "15"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "15"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        case "supplemental flow three":
                        case "supplemental checklist three":
                            if (!CheckListAndFlows._isFlowOrChkLstStarted)
                            {
                                if (cmd == "supplemental checklist three") FlightData.CurrentInfo.isChkLstOnlyRequested = true;
                                FlightData.CurrentInfo.flowPhase = "16"; CheckListAndFlows.StartChkListFlowAsync();
                            }
                            else if (!CheckListAndFlows._isReadyForChecklist)
                            { FlightData.CurrentInfo.flowPhase = "16"; CheckListAndFlows._isReadyForChecklist = true; }
                            break;

                        // Checklist control words (FR → EN map)
                        case "run the checklist":
                        case "ready for the checklist":
                            // Sets the ready flag unconditionally, whether or not a flow has been
                            // started.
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
                            // A control word only confirms the current checklist item while a flow
                            // or checklist is running; otherwise it is swallowed. It returns in
                            // both cases, so it never reaches the inline checks.
                            if (CheckListAndFlows._isFlowOrChkLstStarted) { CheckListAndFlows._isCheckListItemSet = true; }
                            return;
                    }

                    // ["set heading 090", ...] or ["set heading", "090", ...]
                    if (cmd.StartsWith("set heading "))
                    {
                        // For example, "regle cap zero neuf zero" becomes "set heading zero neuf
                        // zero". Offset 2 skips "set heading", and the next three tokens give
                        // "090".
                        HandleInline(cmd, offset: 2, digitCount: 3);
                        return;
                    }
                    // ["set speed", "250"] vs ["set speed", "310", "on"]
                    if (cmd.StartsWith("set speed "))
                    {
                        // Speed reads up to three tokens after "set speed": "deux cinq zero" gives
                        // "250", and any tokens after the third are ignored.
                        HandleInline(cmd, offset: 2, digitCount: 3);
                        return;
                    }
                    // ["set comm", "1", "..."] variants
                    if (cmd.StartsWith("set comm 1 ") && !isRadioCmdsDisabled)
                    {
                        // COM1 skips three tokens ("set", "comm", "1") and reads five, so "un un
                        // huit zero cinq" gives "11805". It is blocked when the radio commands
                        // option is on.
                        HandleInline(cmd, offset: 3, digitCount: 5);
                        return;
                    }
                    // ["squawk", "5" ...] variants
                    if (cmd.StartsWith("squawk ") && !isRadioCmdsDisabled)
                    {
                        // Canonicalize passes the "squawk " prefix through unchanged. The four
                        // tokens after it form the code, so "deux quatre zero un" gives "2401".
                        HandleInline(cmd, offset: 1, digitCount: 4);
                        return;
                    }
                    if (cmd.StartsWith("set flight level "))
                    {
                        // Flight level reads three tokens after "set flight level". Both "regle
                        // niveau de vol ..." and the shorter "niveau de vol ..." are rewritten to
                        // this prefix.
                        HandleInline(cmd, offset: 3, digitCount: 3);
                        return;
                    }
                    // Altitude (thousands phrase)
                    if (cmd.StartsWith("set altitude "))
                    {
                        // Altitude uses the thousands table inside HandleInline, which returns
                        // before the digit loop, so the digitCount of 1 passed here is never read.
                        HandleInline(cmd, offset: 2, digitCount: 1);
                        return;
                    }

                    // ------------------------------------------------------------------
                    // Two-shot sequence:  "Right Heading" → "three six zero"
                    // ------------------------------------------------------------------
                    if (_awaitingParam && _expectedCommand != null)
                    {
                        _awaitingParam = false;          // consume the flag

                        switch (_expectedCommand)
                        {
                            case "Heading":
                                HandleInline("set heading " + cmd, 2, 3);
                                break;
                            case "Altitude":
                                HandleInline("set altitude " + cmd, 2, 1);
                                break;
                            case "FlightLevel":
                                HandleInline("set flight level " + cmd, 3, 3);
                                break;
                            case "Course":
                                HandleInline("set course " + cmd, 2, 3);
                                break;
                            case "Airspeed":
                                HandleInline("set speed " + cmd, 2, 3);
                                break;
                            case "Comm1":
                                HandleInline("set comm 1 " + cmd, 3, 5);
                                break;
                            case "squawk":
                                HandleInline("squawk " + cmd, 1, 4);
                                break;
                        }

                        _expectedCommand = null;
                        return;
                    }


                }
            }
            catch (Exception ex)
            {
                // Errors from any handler above only go to the speech log; no message box is shown
                // for a failed command.
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleResult (FR): " + ex.Message + "\r\n";
            }
        }


        #region Handle inline advanced commands (FR)
        /// <summary>
        /// Handle speech sequences where the whole instruction arrives in a single utterance.
        /// Examples in French after mapping to English:
        ///     "set heading 090"                  (or tokens: "set","heading","0","9","0")
        ///     "set speed 250"                    (or tokens: "set","speed","280")
        ///     "set comm 1 1 2 0 3 5"             (or tokens: "set","comm","1","1","1","8",...)
        ///     "squawk 5 2 4 0"                   (or tokens: "squawk","5","2","4","0")
        ///     "set flight level 100"             (or tokens: "set","flight","level","1","0","0")
        ///     "set altitude deux mille"          (tokens: "set","altitude","deux","mille")
        /// </summary>
        /// <param name="text">The full phrase you just got out of HandleResult (already canonicalized to EN)</param>
        /// <param name="offset">How many tokens from the front “eat up” (i.e. “set”, “heading” = 2)</param>
        /// <param name="digitCount">How many remaining tokens are digits (or digit words)</param>
        private static void HandleInline(string text, int offset, int digitCount)
        {
            // Splits the canonical phrase on single spaces, joins the first offset tokens into the
            // command key, builds a digit string from the next digitCount tokens and routes it by
            // key. Splitting on one space works because Normalize has already collapsed
            // whitespace. "set altitude" is the only key that reads words instead of digits, and
            // it returns early. A key with no switch case still gets its UI line but no setter
            // call.
            try
            {
                // 1) Split into words
                var parts = text.Split(' ');

                // 2) Build the “command key” out of the first N tokens
                var commandKeyEN = string.Join(" ", parts.Take(offset));  // e.g. "set course"

                // ———————————————————————————————
                // SPECIAL CASE: “set altitude <thousands>”
                // ———————————————————————————————
                if (commandKeyEN == "set altitude")
                {
                    // Everything after the first two tokens:
                    var altPart = string.Join(" ", parts.Skip(2)); // e.g. "deux mille"

                    // Map of allowed thousand-phrases (FR)
                    var thousandMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
                    {
                        { "mille",       1000 },
                        { "un mille",    1000 },
                        { "deux mille",  2000 },
                        { "trois mille", 3000 },
                        { "quatre mille",4000 },
                        { "cinq mille",  5000 },
                        { "six mille",   6000 },
                        { "sept mille",  7000 },
                        { "huit mille",  8000 },
                        { "neuf mille",  9000 }
                    };

                    // The whole remainder must match one table entry exactly. For example, "set
                    // altitude deux mille" leaves "deux mille", which gives 2000. "deux mille cinq
                    // cents" or a bare digit is not in the table and takes the error branch, so
                    // only 1000 to 9000 in steps of 1000 can be set.
                    if (thousandMap.TryGetValue(altPart, out int altValue))
                    {
                        // Log to UI
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            FSFO_V6.Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\n{commandKeyEN} set to {altValue.ToString()}",
                            Brushes.PaleGreen);

                        // Send to FS
                        CrewActions.AutoPilot.Altitude(altValue.ToString());
                    }
                    else
                    {
                        // An unmatched altitude phrase is reported in fuchsia in the alerts box,
                        // and nothing is sent to the simulator.
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                            FSFO_V6.Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                            $"\nInvalid altitude '{altPart}'",
                            Brushes.Fuchsia);
                    }

                    return;  // Exit immediately after handling “set altitude”
                }

                // 3) Collect the next `digitCount` tokens as “numbers” (FR words or numeric strings)
                var rawNumberTokens = parts.Skip(offset).Take(digitCount);

                // We’ll convert “un/une/deux/…/neuf” into '1'/'2'/…/'9' and leave '0'–'9' alone
                var numberBuilder = new StringBuilder();

                // Fewer tokens than digitCount just give a shorter string without padding. For
                // example, "set heading neuf zero" yields "90".
                foreach (var tok in rawNumberTokens)
                {
                    // A token counts as a digit only when it is exactly one character from 0 to 9.
                    // Any longer numeric token goes to DigitWordToCharFR like a word, and so
                    // becomes '0'.
                    if (Regex.IsMatch(tok, @"^\d$"))
                    {
                        // It’s already a digit "0"–"9"
                        numberBuilder.Append(tok);
                    }
                    else
                    {
                        // It’s a French word—convert it
                        numberBuilder.Append(DigitWordToCharFR(tok));
                    }
                }

                // The digit string is passed on as text, so leading zeros are kept and "090"
                // reaches Heading unchanged.
                string digits = numberBuilder.ToString();

                // 5) Log to UI:  e.g. “set heading set to 090”
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(
                    FSFO_V6.Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts,
                    $"\n{commandKeyEN} set to {digits}",
                    Brushes.PaleGreen);

                // 6) Finally, pass the _digits_ (e.g. "090") off to your existing methods
                switch (commandKeyEN)
                {
                    case "set heading":
                        CrewActions.AutoPilot.Heading(digits);
                        break;

                    case "set speed":
                        CrewActions.AutoPilot.Speed(digits);
                        break;

                    case "set flight level":
                        // The spoken flight level is multiplied by 100 before the altitude call:
                        // "un zero zero" gives "100", and Utility.CheckStringForInt("100") * 100
                        // gives 10000.
                        CrewActions.AutoPilot.Altitude((Utility.CheckStringForInt(digits) * 100).ToString());
                        break;

                    case "set comm 1":  // e.g. “set comm 1 1 2 0 3 5”
                        CrewActions.Radios.SetComm1(digits);
                        break;

                    case "squawk":
                        CrewActions.Radios.SetSquawk(digits);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failing setter or UI write ends up here and is logged with the (FR) tag, so
                // nothing escapes to HandleResult.
                Logs.CurrentFsfoLog.SPEECH += "Error in HandleInline (FR): " + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Helper specific to French number‐words.
        /// Converts a single FR token ("un","deux","trois",…) into one char '0'–'9'.
        /// Falls back to '0' if not recognized.
        /// </summary>
        private static char DigitWordToCharFR(string word)
        {
            // Lowercases the word first, so the match ignores case, and "un" and "une" both give
            // '1'. Only single-digit words are known, so "dix" or "cent" fall to the default.
            switch (word.ToLowerInvariant())
            {
                case "zero": return '0';
                case "un":
                case "une": return '1';
                case "deux": return '2';
                case "trois": return '3';
                case "quatre": return '4';
                case "cinq": return '5';
                case "six": return '6';
                case "sept": return '7';
                case "huit": return '8';
                case "neuf": return '9';

                // An unknown word yields '0' instead of an error, so the command still goes
                // through with a zero in that position.
                default:
                    // Any unknown word
                    return '0';
            }
        }
        #endregion



        #region Helper Methods  (FR)
        /// <summary>
        /// Normalizes FR text: lowercase, strip accents, remove punctuation, collapse spaces.
        /// </summary>
        private static string Normalize(string s)
        {
            // A null input becomes an empty string, which HandleResult then discards. Hyphens
            // become spaces first, so "essuie-glaces" matches the grammar's "essuie glaces".
            s = (s ?? string.Empty).ToLowerInvariant().Replace('-', ' '); // treat hyphens as spaces
            // Remove diacritics (accents)
            var normalized = s.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(normalized.Length);
            // FormD splits an accented letter into its base letter and a combining mark, for
            // example "é" into "e" and U+0301. Dropping every NonSpacingMark leaves only the base
            // letter.
            foreach (var ch in normalized)
            {
                var uc = CharUnicodeInfo.GetUnicodeCategory(ch);
                if (uc != UnicodeCategory.NonSpacingMark) sb.Append(ch);
            }
            // Recomposing to FormC leaves plain letters unchanged and puts any remaining
            // characters back into composed form before the ASCII filter.
            var noAccents = sb.ToString().Normalize(NormalizationForm.FormC);
            // Keep letters/digits/spaces, collapse whitespace
            noAccents = Regex.Replace(noAccents, @"[^a-z0-9 ]", " ");
            // Anything outside a–z, 0–9 and space becomes a space, including an apostrophe or a
            // letter such as "œ" that has no decomposition. The resulting runs of spaces are
            // collapsed and trimmed, so "l'avion" becomes "l avion".
            noAccents = Regex.Replace(noAccents, @"\s+", " ").Trim();
            return noAccents;
        }

        /// <summary>
        /// Build the reverse map from normalized FR → English grammar command phrases.
        /// Also handles inline patterns: “regle cap 090” → “set heading 090”, etc.
        /// </summary>
        private static string Canonicalize(string fr)
        {
            // Inline Cap/Heading
            if (fr.StartsWith("regle cap ")) return "set heading " + fr.Substring("regle cap ".Length);
            // Inline Vitesse/Speed
            if (fr.StartsWith("regle vitesse ")) return "set speed " + fr.Substring("regle vitesse ".Length);
            // Inline COM1 / Squawk
            if (fr.StartsWith("regle comm 1 ")) return "set comm 1 " + fr.Substring("regle comm 1 ".Length);
            // The inline prefixes are tested before the phrase map, and each ends in a space. Only
            // a phrase with something after the base words is rewritten, and that tail is kept as
            // it is: "regle vitesse deux cinq zero" becomes "set speed deux cinq zero". Squawk
            // maps to itself here so it skips the map lookup.
            if (fr.StartsWith("squawk ")) return "squawk " + fr.Substring("squawk ".Length);

            // Inline FL
            if (fr.StartsWith("regle niveau de vol ")) return "set flight level " + fr.Substring("regle niveau de vol ".Length);
            // The short form without "regle" is accepted as well, and it gets the same English
            // prefix.
            if (fr.StartsWith("niveau de vol ")) return "set flight level " + fr.Substring("niveau de vol ".Length);

            // Inline Altitude
            if (fr.StartsWith("regle altitude ")) return "set altitude " + fr.Substring("regle altitude ".Length);


            // 1‑to‑1 phrase map (normalized FR → English)
            if (_mapFrToEn == null) _mapFrToEn = BuildFrToEnMap();

            // Exact phrase mapping (already normalized)
            if (_mapFrToEn.TryGetValue(fr, out var en))
                return en;

            // If nothing matched, return as‑is (helps testing Vosk phrases directly)
            return fr;
        }

        /// <summary>
        /// FR → EN mapping for checklist & flow labels we want to support.
        /// Keep It Normalized: accents removed, no punctuation, single spaces.
        /// </summary>
        private static Dictionary<string, string> BuildFrToEnMap()
        {
            // Built on the first Canonicalize call and reused after that. Keys must be in
            // Normalize's output form, because lookups use the normalised text. Each value must
            // equal a case label in HandleResult, or the phrase is recognised but does nothing. A
            // duplicate key would throw when the map is first built, and HandleResult's catch
            // would then log that error on every phrase.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                // Common
                { "test voix",                          "voice test" },

                // Checklists
                { "liste avant vol",                    "preflight checklist" },
                { "liste preparation cockpit",          "cockpit prep checklist" },
                { "liste avant demarrage",              "before start checklist" },
                { "liste roulage",                      "taxi checklist" },
                { "liste avant decollage",              "before takeoff checklist" },
                { "liste decollage",                    "takeoff checklist" },
                { "liste alignement",                   "lineup checklist" },
                { "liste apres decollage",              "after takeoff checklist" },
                { "liste descente",                     "descent checklist" },
                { "liste approche",                     "approach checklist" },
                { "liste atterrissage",                 "landing checklist" },
                { "liste apres atterrissage",           "after landing checklist" },
                { "liste arret",                        "shutdown checklist" },
                { "liste parking",                      "parking checklist" },

                // Flows (SOP)
                { "procedure avant vol",                "preflight flow" },
                { "on y va",                      "lets get started" },
                { "procedure preparation cockpit",      "cockpit prep flow" },
                { "procedure avant demarrage",          "before start flow" },
                { "procedure apres demarrage",          "after start flow" },
                { "procedure avant roulage",            "before taxi flow" },
                { "procedure roulage",                  "taxi flow" },
                { "procedure avant decollage",          "before takeoff flow" },
                { "procedure decollage",                "takeoff flow" },
                { "procedure alignement",               "lineup flow" },
                { "procedure apres decollage",          "after takeoff flow" },
                { "procedure descente",                 "descent flow" },
                { "procedure approche",                 "approach flow" },
                { "procedure atterrissage",             "landing flow" },
                { "procedure apres atterrissage",       "after landing flow" },
                { "procedure arret",                    "shutdown flow" },
                { "procedure parking",                  "parking flow" },

                // Supplemental
                { "liste supplementaire un",            "supplemental checklist one" },
                { "liste supplementaire deux",          "supplemental checklist two" },
                { "liste supplementaire trois",         "supplemental checklist three" },
                { "procedure supplementaire un",        "supplemental flow one" },
                { "procedure supplementaire deux",      "supplemental flow two" },
                { "procedure supplementaire trois",     "supplemental flow three" },

                // Gear & flap & power & brakes
                { "train rentre",                       "gear up" },
                { "train sorti",                        "gear down" },
                { "puissance decollage",                "takeoff power" },
                { "puissance montee",                   "climb power" },
                { "frein de parc on",                   "parking brake on" },
                { "frein de parc off",                  "parking brake off" },
                { "volets rentres",                     "flaps up" },
                { "volets plein",                       "flaps full" },
                { "volets un",                          "flaps one" },
                { "volets deux",                        "flaps two" },
                { "volets trois",                       "flaps three" },
                { "volets quatre",                      "flaps four" },
                { "volets cinq",                        "flaps five" },
                { "volets huit",                        "flaps eight" },
                { "volets dix",                         "flaps ten" },
                { "volets quinze",                      "flaps fifteen" },
                { "volets dix sept",                    "flaps seventeen" },
                { "volets dix huit",                    "flaps eightteen" },
                { "volets vingt",                       "flaps twenty" },
                { "volets vingt cinq",                  "flaps twenty-five" },
                { "volets trente",                      "flaps thirty" },
                { "volets quarante",                    "flaps forty" },
                { "volets quarante cinq",               "flaps forty-five" },

                // Autopilot
                { "pilote automatique on",              "autopilot on" },
                { "pilote automatique a",               "autopilot a" },
                { "pilote automatique deux",            "autopilot two" },
                { "pilote automatique b",               "autopilot b" },
                { "pilote automatique off",             "autopilot off" },
                { "l nav",                              "l-nav" },        // normalized “L-NAV” → “l nav”
                { "lnav",                               "l-nav" },        // normalized “L-NAV” → “lnav”
                { "navigation laterale",                "lateral navigation" },
                { "v nav",                              "v-nav" },        // normalized “V-NAV” → “v nav”
                { "vnav",                               "v-nav" },        // normalized “V-NAV” → “vnav”
                { "navigation verticale",               "vertical navigation" },
                { "mode nav",                           "nav mode" },
                { "mode navigation",                    "navigation mode" },
                { "mode vitesse verticale",             "vertical speed mode" },
                { "mode changement de niveau",          "level change mode" },
                { "mode approche",                      "approach mode" },
                { "selection cap",                      "heading select" },
                { "mode gere",                          "managed mode" },
                { "montee ouverte",                     "open climb" },
                { "descente ouverte",                   "open descent" },
                { "montee geree",                       "managed climb" },
                { "descente geree",                     "managed descent" },

                // Altimeters
                { "pression standard",                  "standard pressure" },
                { "regler altimetres",                  "set altimeters" },

                // Briefing
                { "pret pour le briefing",              "ready for the briefing" },
                { "aucune question",                    "no questions" },
                { "oui",                                "yes" },

                // Systems
                { "anti givre on",                      "anti-ice on" },
                { "anti givre off",                     "anti-ice off" },
                { "essuie glaces on",                   "wipers on" },
                { "essuie glaces off",                  "wipers off" },
                { "ceintures on",                       "seatbelt sign on" },
                { "ceintures off",                      "seatbelt sign off" },
                { "retracter aerofrein",                "retract speed brake" },
                { "etendre aerofrein",                  "extend speed brake" },
                { "desarmer aerofrein",                 "disarm speed brake" },
                { "armer aerofrein",                    "arm speed brake" },

                // Lights
                { "feux taxi on",                       "taxi lights on" },
                { "feux taxi off",                      "taxi lights off" },
                { "feux virage on",                     "turn off lights on" },
                { "feux virage off",                    "turn off lights off" },
                { "feux atterrissage on",               "landing lights on" },
                { "feux atterrissage off",              "landing lights off" },
                { "feux strobes on",                    "strobe lights on" },
                { "feux strobes off",                   "strobe lights off" },
                { "feux croisement on",                 "crossing lights on" },
                { "feux croisement off",                "crossing lights off" },

                // Pushback
                { "sol depuis cockpit",                 "ground from cockpit" },
                { "pret pour repoussage",               "ready for push back" },
                { "nez a gauche",                       "nose left" },
                { "nez a droite",                       "nose right" },
                { "nez droit",                          "nose straight" },
                { "stop repoussage",                    "stop push back" },
                { "annuler repoussage",                 "abort push back" },

                // Checklist control words
                { "pret pour la checklist",             "ready for the checklist" },
                { "lancer la checklist",                "run the checklist" },
                { "ferme",                              "closed" },
                { "stable",                             "steady" },
                { "strobe et stable",                   "strobe and steady" },
                { "regle",                              "set" },
                { "haut",                               "up" },
                { "bas",                                "down" },
                { "coupe",                              "cutoff" },
                { "teste",                              "tested" },
                { "termine",                            "completed" },
                { "verifie",                            "checked" },
                { "arme",                               "armed" },
                { "clair",                              "clear" },
                { "continu",                            "continuous" },
                { "decollage rejete",                   "rejected takeoff" },
                { "rto",                                "r-t-o" },
                { "libre et zero",                      "free and zero" },
                { "normal",                             "normal" },
                { "normal et auto",                     "normal and auto" },
                { "decol sans bleu",                    "takeoff no blue" },
                { "atterrissage sans bleu",             "landing no blue" },
                { "sans bleu",                          "no blue" },
                { "recu",                               "received" },
                { "notifie",                            "notified" },
                { "verrouille",                         "locked" },
                { "confirme",                           "confirmed" },
                { "selon besoin",                       "as required" },
                { "retire",                             "removed" },
                { "averti",                             "advised" }
            };
        }
        #endregion



        #region Audio Handler
        /// <summary>
        /// NAudio raises DataAvailable for each captured buffer, and only the first e.BytesRecorded
        /// bytes of e.Buffer are valid, so that count is passed instead of the buffer length.
        /// AcceptWaveform returns true once Vosk has finished an utterance. Only then is the final
        /// result fetched and dispatched, and partial results are never read.
        /// </summary>
        private static void WaveIn_DataAvailable(object sender, WaveInEventArgs e)
        {
            try
            {
                if (_recognizer != null && _recognizer.AcceptWaveform(e.Buffer, e.BytesRecorded))
                {
                    // Result returns the JSON object with a "text" property that HandleResult
                    // parses.
                    string resultJson = _recognizer.Result();
                    HandleResult(resultJson);
                }
            }
            catch (AccessViolationException ave)
            {
                Logs.CurrentFsfoLog.SPEECH += "Vosk AccessViolation in AcceptWaveform (FR): " + ave.Message + "\r\n";
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error in WaveIn_DataAvailable (FR): " + ex.Message + "\r\n";
            }
        }

        #endregion

        #region Start/Stop
        /// <summary>
        /// Starting is ignored while voice is already active. Otherwise Initialize rebuilds the
        /// model, recognizer and capture device, so a microphone change in the settings takes
        /// effect on the next start. The active flag is set only when a capture device exists and
        /// StartRecording returned without throwing.
        /// </summary>
        public static void StartListening()
        {
            try
            {
                if (!FlightData.Flags.isVoiceActive)
                {
                    Initialize(); // Restart Vosk

                    if (_waveIn != null)
                    {
                        _waveIn.StartRecording();
                        FlightData.Flags.isVoiceActive = true;
                        Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH (FR) STARTED\r\n";
                    }
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NAudio.MmException)
            {
                // InvalidOperationException and NAudio's MmException are handled here; each is
                // logged and also shown to the user.
                Logs.CurrentFsfoLog.SPEECH += "Error starting recognition (FR): " + ex.Message + "\r\n";
                MessageBox.Show("Error starting recognition (FR): " + ex.Message);
            }
        }

        /// <summary>
        /// Stopping only acts while voice is active and a capture device exists. The model,
        /// recognizer and device are kept, and the next StartListening replaces them.
        /// </summary>
        public static void StopListening()
        {
            try
            {
                if (FlightData.Flags.isVoiceActive && _waveIn != null)
                {
                    // The flag is cleared only after StopRecording returns without throwing, so a
                    // failed stop leaves voice marked as active.
                    _waveIn.StopRecording();
                    FlightData.Flags.isVoiceActive = false;
                    Logs.CurrentFsfoLog.SPEECH += DateTime.Now.ToString() + " - VOSK SPEECH (FR) STOPPED\r\n";
                }
            }
            catch (InvalidOperationException ex)
            {
                Logs.CurrentFsfoLog.SPEECH += "Error stopping recognition (FR): " + ex.Message + Environment.NewLine;
                MessageBox.Show("Error stopping recognition (FR): " + ex.Message);
            }
        }
        #endregion
    }
}
