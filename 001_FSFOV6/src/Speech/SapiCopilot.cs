/*
 * Turns continuous microphone speech into structured autopilot commands using System.Speech
 * grammars. Initialize creates the engine on the default recording device and wires its events,
 * and it must run before Start or either Load method. Each Load method first unloads every
 * grammar, so the command set and the practice phrase list replace each other and never coexist.
 * Every grammar tags its parts with the semantic keys "intent", "ival" and "sval", which
 * OnRecognized reads back into a CopilotCommand before raising CommandRecognized, or NoMatch with
 * a reason string. Static helpers generate the spoken number forms that are built into the
 * grammars.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Speech.Recognition;

namespace FSFO_V6.Speech
{
    /// <summary>
    /// Parsed MCP voice command. Intent names:
    ///   SetHeading / SetAltitude / Flaps / Gear / LNavOn / LNavOff /
    ///   VNavOn / VNavOff / RunChecklist / Practice
    /// </summary>
    public sealed class CopilotCommand
    {
        /// <summary>
        /// Set from the "intent" semantic key, so it is one of the fixed strings the grammar
        /// builders attach; it is never null or empty when CommandRecognized is raised.
        /// </summary>
        public string Intent;
        public int?   IntValue;   // heading deg, altitude feet, flap detent, 0/1 for gear
        public string StrValue;   // checklist name or practice phrase
        public string RawText;
        /// <summary>
        /// Copied from the recognition result; a raised command always has a value at or above
        /// ConfidenceThreshold.
        /// </summary>
        public float  Confidence;
    }

    /// <summary>
    /// Continuous, grammar-based voice recognition for the MCP panel.
    /// Always-on. No push-to-talk. No wake word. Every utterance that
    /// matches a grammar rule produces a CommandRecognized event
    /// for the host to dispatch; anything else raises NoMatch.
    /// </summary>
    public sealed class SapiCopilot : IDisposable
    {
        /// <summary>
        /// Null until Initialize runs; Start, LoadPracticeGrammar and LoadPhaseGrammar throw while
        /// it is null, SetEndSilence does nothing, and Stop and Dispose skip it.
        /// </summary>
        private SpeechRecognitionEngine _eng;

        /// <summary>
        /// Results scoring below this are reported as NoMatch("LowConfidence") instead of becoming
        /// commands; it can be changed at any time because OnRecognized reads it for each result.
        /// </summary>
        public float ConfidenceThreshold { get; set; } = 0.60f;

        public event EventHandler<CopilotCommand> CommandRecognized;
        public event EventHandler<string> NoMatch;
        public event EventHandler<int> AudioLevelChanged;

        /// <summary>
        /// The culture chosen here also becomes the culture of every GrammarBuilder, because the
        /// builders copy it from RecognizerInfo so each grammar matches the engine's language.
        /// </summary>
        public void Initialize(string culture = "en-US")
        {
            _eng = new SpeechRecognitionEngine(new CultureInfo(culture));

            // Babble timeout: if recognition takes longer than this to commit to a
            // result, SAPI abandons the utterance (fires SpeechRecognitionRejected)
            // rather than producing a chaotic alternative.
            _eng.BabbleTimeout = TimeSpan.FromSeconds(2.0);

            // Initial silence: how long to wait for speech to begin.
            // End silence: how long SAPI waits after the speaker goes quiet
            // before deciding the utterance is complete.
            _eng.InitialSilenceTimeout = TimeSpan.FromSeconds(3.0);
            _eng.EndSilenceTimeout     = TimeSpan.FromSeconds(0.5);
			// Use the default Windows recording device. No manual device selection.
            _eng.SetInputToDefaultAudioDevice();

            // Forwards the engine's level readings unchanged, so the host receives them whenever
            // recognition is running, whether or not speech matches.
            _eng.AudioLevelUpdated += (s, e) => AudioLevelChanged?.Invoke(this, e.AudioLevel);
            _eng.SpeechRecognized  += OnRecognized;
            // Rejected utterances and failed matches all reach the host as NoMatch("Rejected"),
            // without any of the rejected text.
            _eng.SpeechRecognitionRejected += (s, e) => NoMatch?.Invoke(this, "Rejected");
        }

        public void Start()
        {
            if (_eng == null) throw new InvalidOperationException("Initialize first.");

            // Multiple mode keeps recognizing utterance after utterance until Stop or Dispose; a
            // single call is enough for always-on listening.
            _eng.RecognizeAsync(RecognizeMode.Multiple);
        }

        public void Stop()
        {
            // Exceptions are swallowed, so calling Stop before Initialize or when recognition is
            // not running has no effect.
            try { _eng?.RecognizeAsyncStop(); } catch { }
        }

/// <summary>
		/// Adjust how long recognition listens after the speaker stops.
		/// </summary>
		public void SetEndSilence(TimeSpan t)
		{
			// Before Initialize the value is dropped rather than stored, so it has to be set again
			// after initialization.
			if (_eng == null) return;
			_eng.EndSilenceTimeout = t;
		}

		/// <summary>
		/// PRACTICE mode grammar: a choice of free phrases.
		/// Every recognized utterance becomes a CommandRecognized event with
		/// intent "Practice" and StrValue = recognized phrase.
		/// </summary>
		public void LoadPracticeGrammar(IEnumerable<string> phrases)
		{
			if (_eng == null) throw new InvalidOperationException("Initialize first.");
			// Removes any phase command grammars, so while practice is loaded no heading, altitude
			// or other commands can match.
			UnloadAll();
			var free = new Choices();
			// A null list is treated as empty, and blank phrases are skipped.
			foreach (var p in phrases ?? Enumerable.Empty<string>())
				if (!string.IsNullOrWhiteSpace(p)) free.Add(p);
			var gb = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			// The intent key is matched first in the sequence and always yields "Practice"; the
			// phrase itself becomes the "sval" value through the key that follows.
			gb.Append(new SemanticResultKey("intent",
				new Choices(new GrammarBuilder(new SemanticResultValue("Practice", "Practice")))));
			gb.Append(new SemanticResultKey("sval", new GrammarBuilder(free)));
			_eng.LoadGrammar(new Grammar(gb) { Name = "Practice" });
		}

		/// <summary>
		/// Load command grammars tuned to the current flight phase.
		/// </summary>
		public void LoadPhaseGrammar(
			FlightPhase phase,
			IEnumerable<int> flapDetents,
			IEnumerable<string> checklistNames)
		{
			if (_eng == null) throw new InvalidOperationException("Initialize first.");

			// Every call rebuilds the full set, so switching phases or reloading after practice
			// replaces everything loaded before.
			UnloadAll();

			var grammars = new List<Grammar>();

			grammars.Add(BuildHeadingGrammar());
			grammars.AddRange(BuildAltitudeGrammars());
			grammars.AddRange(BuildLnavVnavGrammars());
			grammars.AddRange(BuildGearGrammars());
			// Flaps are only recognized when a detent list is given; an empty list still yields
			// the up, zero and full forms built below.
			if (flapDetents != null) grammars.Add(BuildFlapsGrammar(flapDetents));
			if (checklistNames != null && checklistNames.Any())
				grammars.AddRange(BuildChecklistGrammars(checklistNames));

			foreach (var g in grammars) _eng.LoadGrammar(g);
		}

		private void UnloadAll()
		{
			try
			{
				// The grammar collection is copied to a list first, because unloading changes the
				// collection while it is being enumerated.
				foreach (var g in _eng.Grammars.Cast<Grammar>().ToList())
					_eng.UnloadGrammar(g);
			}
			catch { }
		}

		private void OnRecognized(object sender, SpeechRecognizedEventArgs e)
		{
			// Each early return produces a distinct NoMatch reason, so the host can tell a missing
			// result from a low score or a match without an intent.
			if (e?.Result == null) { NoMatch?.Invoke(this, "NullResult"); return; }
			if (e.Result.Confidence < ConfidenceThreshold)
			{
				NoMatch?.Invoke(this, "LowConfidence");
				return;
			}

			var sem = e.Result.Semantics;
			// Phrases loaded by other grammars may carry no intent key; these leave intent null
			// and fall through to NoMatch("NoIntent").
			string intent = sem.ContainsKey("intent") ? (string)sem["intent"].Value : null;

			var cmd = new CopilotCommand
			{
				Intent     = intent,
				RawText    = e.Result.Text,
				Confidence = e.Result.Confidence
			};
			// Convert.ToInt32 accepts the boxed int from a SemanticResultValue such as 270 for a
			// heading or 35000 for a flight level.
			if (sem.ContainsKey("ival")) cmd.IntValue = Convert.ToInt32(sem["ival"].Value);
			if (sem.ContainsKey("sval")) cmd.StrValue = (string)sem["sval"].Value;

			if (!string.IsNullOrEmpty(intent)) CommandRecognized?.Invoke(this, cmd);
			else                                NoMatch?.Invoke(this, "NoIntent");
		}

		// ---- Grammar builders ------------------------------------------

		private Grammar BuildHeadingGrammar()
		{
			var verb = new Choices("set", "select");
			var kind = new Choices("heading", "hdg", "heading bug");
			// Each heading from 0 to 360 contributes several spoken forms, all mapped to the same
			// integer, so many phrasings produce one IntValue.
			var nums = new Choices();
			for (int n = 0; n <= 360; n++)
			{
				foreach (var form in HeadingSpokenForms(n))
					nums.Add(new GrammarBuilder(new SemanticResultValue(form, n)));
			}
			var intent = new Choices(
				new GrammarBuilder(new SemanticResultValue(new GrammarBuilder(verb) + kind, "SetHeading"))
			);

			// The rule is the verb and the heading word, spoken as the intent phrase, followed by
			// the number; the intent key carries "SetHeading" and the number key carries "ival".
			var gb = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gb.Append(new SemanticResultKey("intent", new GrammarBuilder(intent)));
			gb.Append(new SemanticResultKey("ival", new GrammarBuilder(nums)));

			return new Grammar(gb) { Name = "SetHeading" };
		}

		private IEnumerable<Grammar> BuildAltitudeGrammars()
		{
			var verb    = new Choices("set", "select");
			var kind    = new Choices("altitude");
			var kindFL  = new Choices("flight level", "flight-level");

			var nums = new Choices();
			// Feet values run from 1000 to 45000 in steps of 1000, and each is recorded as the
			// full number of feet, such as 7000.
			for (int i = 1; i <= 45; i++)
			{
				int value = i * 1000;
				foreach (var form in AltitudeSpokenForms(value))
					nums.Add(new GrammarBuilder(new SemanticResultValue(form, value)));
			}

			var intentAlt = new Choices(
				new GrammarBuilder(new SemanticResultValue("set altitude", "SetAltitude"))
			);
			var gfeet = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gfeet.Append(new SemanticResultKey("intent", new GrammarBuilder(intentAlt)));
			gfeet.Append(verb);
			gfeet.Append(kind);
			gfeet.Append(new SemanticResultKey("ival", new GrammarBuilder(nums)));

			// The flight level rule reuses the "SetAltitude" intent, so both rules give the host
			// an altitude in feet; "ival" comes from FlightLevelChoices and is already multiplied
			// by 100.
			var intentFL = new Choices(
				new GrammarBuilder(new SemanticResultValue("set flight level", "SetAltitude"))
			);
			var gfl = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gfl.Append(new SemanticResultKey("intent", new GrammarBuilder(intentFL)));
			gfl.Append(verb);
			gfl.Append(kindFL);
			gfl.Append(new SemanticResultKey("ival", new GrammarBuilder(FlightLevelChoices())));

			return new[]
			{
				new Grammar(gfeet) { Name = "SetAltitudeFeet" },
				new Grammar(gfl)   { Name = "SetAltitudeFL"   }
			};
		}

		private Grammar BuildFlapsGrammar(IEnumerable<int> flapDetents)
		{
			var detentChoices = new Choices();
			int max = 0;
			// Duplicates are removed and the detents are sorted, and max tracks the largest one.
			// For detents {0, 5, 15, 30} this gives max 30, so "flaps full" yields 30.
			foreach (int d in flapDetents.Distinct().OrderBy(x => x))
			{
				if (d > max) max = d;
				detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flaps " + d, d)));
				detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flap "  + d, d)));
				detentChoices.Add(new GrammarBuilder(new SemanticResultValue("set flaps " + d, d)));
			}
			// "Up" and "zero" always map to detent 0, even if 0 is missing from the supplied list.
			detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flaps up",   0)));
			detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flap up",    0)));
			detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flaps zero", 0)));
			// With only a zero detent, or none at all, there is no "full" form, because it would
			// mean the same as up.
			if (max > 0)
			{
				detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flaps full", max)));
				detentChoices.Add(new GrammarBuilder(new SemanticResultValue("flap full",  max)));
			}

			var gb = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gb.Append(new SemanticResultKey("intent", new GrammarBuilder(
				new Choices(new GrammarBuilder(new SemanticResultValue("flaps", "Flaps")))
			)));
			gb.Append(new SemanticResultKey("ival", new GrammarBuilder(detentChoices)));

			return new Grammar(gb) { Name = "Flaps" };
		}

		/// <summary>
		/// Gear grammars. Each grammar gets its own intent and ival
		/// SemanticResultKey instances: "up" yields 1, "down" yields 0.
		/// </summary>
		private IEnumerable<Grammar> BuildGearGrammars()
		{
			var gup = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gup.Append(new SemanticResultKey("intent",
				new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue("gear up",   "Gear"))))));
			gup.Append(new SemanticResultKey("ival",
				new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue("up", 1))))));

			var gdn = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
			gdn.Append(new SemanticResultKey("intent",
				new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue("gear down", "Gear"))))));
			gdn.Append(new SemanticResultKey("ival",
				new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue("down", 0))))));

			return new[]
			{
				new Grammar(gup) { Name = "GearUp"   },
				new Grammar(gdn) { Name = "GearDown" }
			};
		}

		private IEnumerable<Grammar> BuildLnavVnavGrammars()
		{
			// Each letter-by-letter spelling is a separate choice, so the recognizer can match the
			// acronym spoken either as a word or as letters.
			var word    = new Choices("lnav", "l nav", "l n a v");
			var vword   = new Choices("vnav", "v nav", "v n a v");
			var onWords = new Choices("on", "arm", "engage", "select", "enable");
			var offw    = new Choices("off", "disengage", "deselect", "disable");

			GrammarBuilder Cmd(string intent, Choices key, bool on)
			{
				var g = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
				g.Append(new SemanticResultKey("intent",
					new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue(new GrammarBuilder(key), intent))))));
				// The on or off word may occur zero times or once, so the mode word alone also
				// completes a rule.
				g.Append(on ? onWords : offw, 0, 1);
				return g;
			}

			return new[]
			{
				new Grammar(Cmd("LNavOn",  word,  true))  { Name = "LNavOn"  },
				new Grammar(Cmd("LNavOff", word,  false)) { Name = "LNavOff" },
				new Grammar(Cmd("VNavOn",  vword, true))  { Name = "VNavOn"  },
				new Grammar(Cmd("VNavOff", vword, false)) { Name = "VNavOff" },
			};
		}

		private IEnumerable<Grammar> BuildChecklistGrammars(IEnumerable<string> names)
		{
			var nameChoices = new Choices();
			foreach (var n in names ?? Enumerable.Empty<string>())
			{
				var clean = (n ?? "").Trim();
				if (clean.Length == 0) continue;
				// The recognizer listens for the lowercase form, but StrValue returns the trimmed
				// name with its original casing, so the host can look it up directly.
				nameChoices.Add(new GrammarBuilder(new SemanticResultValue(clean.ToLowerInvariant(), clean)));
			}

			// Two rules share one name list: one begins with a verb such as "run", the other has
			// no verb, and both end with the word "checklist".
			GrammarBuilder Build(bool withVerb)
			{
				var gb = new GrammarBuilder { Culture = _eng.RecognizerInfo.Culture };
				gb.Append(new SemanticResultKey("intent",
					new GrammarBuilder(new Choices(new GrammarBuilder(new SemanticResultValue("run checklist", "RunChecklist"))))));
				if (withVerb)
					gb.Append(new Choices("run", "start", "execute", "perform"));
				gb.Append(new SemanticResultKey("sval", new GrammarBuilder(nameChoices)));
				gb.Append(new Choices("checklist"));
				return gb;
			}

			return new[]
			{
				new Grammar(Build(false)) { Name = "ChecklistBare"     },
				new Grammar(Build(true))  { Name = "ChecklistWithVerb" }
			};
		}

		// ---- Spoken-form emitters --------------------------------------

		private static IEnumerable<string> HeadingSpokenForms(int n)
		{
			// Bare "zero" is an extra form for heading 0 only; the digit forms below are produced
			// for every heading.
			if (n == 0) yield return "zero";
			if (n == 360) yield return "three six zero";

			// Zero-padding gives each heading three digits, so 45 becomes "zero four five" and, in
			// the ICAO style, "zero four fife".
			string s = n.ToString("D3");    // always 3 digits: "045", "270", "360"

			// Digit-by-digit ("zero four five")
			yield return string.Join(" ", s.Select(c => DigitWord(c - '0')));
			// ICAO aviation pronunciation ("tree four fife")
			yield return string.Join(" ", s.Select(c => DigitWordIcao(c - '0')));

			// Spoken number form ("two hundred seventy five")
			if (n >= 100)
			{
				// A hundreds value with a remainder gets a word form, so 275 yields "two hundred
				// seventy five", while 300 gets only the digit forms.
				if (n % 100 != 0)
					yield return NumberToWords(n);
			}
			else if (n % 10 == 0)
			{
				// Below 100, only multiples of ten get a word form, so 40 yields "forty" but 45
				// does not get one.
				yield return NumberToWords(n);
			}
		}

		private static IEnumerable<string> AltitudeSpokenForms(int feet)
		{
			// "seven thousand"
			int thousands = feet / 1000;
			// Only the thousands count is spoken here, so 45000 becomes "forty five thousand".
			yield return NumberToWords(thousands) + " thousand";
			// Digit-by-digit thousands: 12000 becomes "one two thousand".
			yield return string.Join(" ", thousands.ToString().Select(c => DigitWord(c - '0'))) + " thousand";

			// Flight level form for FL 180 and above
			if (thousands >= 18)
			{
				// Converts thousands to a flight level: 20 thousand gives 20000 / 100 = 200,
				// spoken as "flight level two zero zero" and still worth 20000 feet.
				int fl = (thousands * 1000) / 100;
				string f = fl.ToString("D3");
				yield return "flight level " + string.Join(" ", f.Select(c => DigitWordIcao(c - '0')));
			}
		}

		private static Choices FlightLevelChoices()
		{
			var c = new Choices();
			// Levels from 180 to 450 in steps of 10; each is spoken in three ICAO digits and
			// stored in feet, so "tree fife zero" yields 35000.
			for (int fl = 180; fl <= 450; fl += 10)
			{
				string dig = string.Join(" ", fl.ToString("D3").Select(ch => DigitWordIcao(ch - '0')));
				c.Add(new GrammarBuilder(new SemanticResultValue(dig, fl * 100)));
			}
			return c;
		}

		private static string DigitWord(int d)
		{
			switch (d)
			{
				case 0: return "zero";
				case 1: return "one";
				case 2: return "two";
				case 3: return "three";
				case 4: return "four";
				case 5: return "five";
				case 6: return "six";
				case 7: return "seven";
				case 8: return "eight";
				case 9: return "nine";
				// Callers only pass digits 0 to 9, taken from formatted numbers, so this branch is
				// never reached from the code shown.
				default: return "";
			}
		}

		private static string DigitWordIcao(int d)
		{
			switch (d)
			{
				// Differs from DigitWord only for 3, 5 and 9; numbers without these digits produce
				// the same text in both styles.
				case 0: return "zero";
				case 1: return "one";
				case 2: return "two";
				case 3: return "tree";
				case 4: return "four";
				case 5: return "fife";
				case 6: return "six";
				case 7: return "seven";
				case 8: return "eight";
				case 9: return "niner";
				default: return "";
			}
		}

		/// <summary>
		/// Covers 0 to 1999, because hundreds indexes the units table. The callers stay within this
		/// range, with headings up to 360 and thousands up to 45.
		/// </summary>
		private static string NumberToWords(int n)
		{
			var units = new[] { "zero", "one", "two", "three", "four", "five",
								"six", "seven", "eight", "nine", "ten",
								"eleven", "twelve", "thirteen", "fourteen",
								"fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
			var tens = new[] { "", "", "twenty", "thirty", "forty", "fifty",
							   "sixty", "seventy", "eighty", "ninety" };

			if (n < 20) return units[n];
			if (n < 100) return tens[n / 10] + (n % 10 == 0 ? "" : " " + units[n % 10]);
			int hundreds = n / 100;
			int remainder = n % 100;
			// Recurses once for the remainder, for example 275 gives "two hundred" + " " +
			// "seventy five".
			return units[hundreds] + " hundred" + (remainder == 0 ? "" : " " + NumberToWords(remainder));
		}

        public void Dispose()
        {
            try
            {
                if (_eng != null)
                {
                    // Recognition is cancelled before disposing, and any exception is swallowed,
                    // so Dispose can be called more than once or before Initialize.
                    _eng.RecognizeAsyncCancel();
                    _eng.Dispose();
                }
            }
            catch { }
        }
    }
}
