/*
 * Drives cockpit controls of several add-on aircraft through FSUIPC by writing L-vars and H-vars,
 * running calculator code, or sending simulator controls, then sleeping so the simulator can react
 * before the next step. Each nested class holds static helpers for one aircraft family, while
 * SpinDial and PushButton work with any pair of L-var names. Dial and switch setters read the
 * current value and pick a direction once. They then send one step per pass until the reading
 * matches or a fixed attempt cap runs out. Keypad routines turn each character of a string into
 * one button press, and every call blocks its thread for the whole run, from under a second to
 * several minutes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds only static members and keeps no state between calls, so every helper reads live
    /// simulator values on entry and results depend on the order in which callers invoke them.
    /// </summary>
    class Controls_Actions
    {

        /// <summary>
        /// Moves a dial one tick at a time until the L-var named by currentLvarName reaches target,
        /// giving up after maxSpins ticks plus at most three confirm ticks. It learns how far one
        /// tick moves the value, stops once the error is within about one learned tick, and sleeps
        /// longer near the target so slow readbacks can catch up.
        /// </summary>
        public static void SpinDial(double target, string currentLvarName, string dialLvarName, int maxSpins)
        {
            // Sleep lengths per tick: 50 ms while far from the target and 250 ms once close, so a
            // run of maxSpins ticks takes between maxSpins×50 and maxSpins×250 ms plus the confirm
            // phase.
            const int POLL_MS        = 50;
            const int SETTLE_MS      = 250;
            // Smallest error treated as "on target" and the smallest reading change counted as
            // real movement when learning the tick size.
            const double TOLERANCE   = 0.001;
            // Ratio of remaining error to the target's size below which the loop switches to the
            // slower settle wait.
            const double SLOW_THRESH = 0.15;

            // The watched value and the nudged dial are separate L-vars: the dial L-var is changed
            // relative to its own current reading, and the effect is observed on the other one.
            double ReadCurrent() => FSUIPC.FSUIPCConnection.ReadLVar(currentLvarName);
            // Each nudge writes the dial L-var's present value plus or minus one, so the dial
            // moves by exactly one unit per call whatever its absolute value.
            void Nudge(int delta) => FsuipcMgt.SetLvar(dialLvarName, FSUIPC.FSUIPCConnection.ReadLVar(dialLvarName) + delta, 0);

            // Returns without touching the dial when the variable service has no entry for the
            // watched L-var, so an unknown name produces no writes.
            if (FSUIPC.MSFSVariableServices.LVars[currentLvarName] == null) return;

            // Gives the ratio and jump filter below a nonzero scale: a target of 0 or 0.5 uses 1,
            // so remainingSec never divides by zero.
            double normTarget = Math.Max(Math.Abs(target), 1);
            double current    = ReadCurrent();
            int    spins      = 0;
            // Counts consecutive passes whose error was within step; it resets to zero on any pass
            // that falls outside.
            int    doneStreak = 0;
            double dialAmount = 0;      // learned change-per-step; 0 = unknown
            // Holds an earlier reading used to measure how far the value moved after a nudge.
            double prev       = current;

            // maxSpins bounds the number of nudges in this phase; zero or a negative value skips
            // straight to the confirm phase.
            while (spins < maxSpins)
            {
                double error    = target - current;
                double absError = Math.Abs(error);

                // Acceptance window is half a learned tick, but never below TOLERANCE: with
                // dialAmount 100 the window is 50, and before anything is learned it is 0.001.
                double step = Math.Max(TOLERANCE, dialAmount > 0 ? dialAmount * 0.5 : 0);

                // Before a tick size is learned, only errors of 0.001 or less count here, so the
                // streak mainly matters for dials whose movement never registers.
                if (absError <= step)
                {
                    if (++doneStreak >= 2) break; // hold 2 polls before accepting the value
                }
                else doneStreak = 0;

                // Example: learned tick 100, target 5000, current 4910 gives error 90, which is at
                // most 105, so the loop ends rather than risk overshooting by a full tick.
                if (dialAmount > 0 && absError <= dialAmount * 1.05) break; // within one learned step of the target

                // Direction comes from the sign of the error alone; each pass moves exactly one
                // unit regardless of how far off the value is.
                Nudge(error > 0 ? +1 : -1);
                spins++;

                // Poll fast while far from the target and wait longer once
                // the remaining error is small so the value can settle.
                double remainingSec = absError / normTarget;
                // Example: target 10000 and current 9000 give 1000/10000 = 0.1, at most 0.15, so
                // it waits 250 ms; at current 5000 the ratio is 0.5 and it waits 50 ms.
                Thread.Sleep(remainingSec <= SLOW_THRESH ? SETTLE_MS : POLL_MS);

                double now   = ReadCurrent();
                // The movement is measured against prev, the value just before this nudge; a
                // change is learned only if it exceeds 0.001 and is below half of
                // normTarget. Example: learned 100 and moved 200 blend to 0.6×100 + 0.4×200 = 140.
                double moved = Math.Abs(now - prev);

                // Learn the real change-per-tick. Ignore zero-moves and
                // suspiciously large jumps.
                if (moved > TOLERANCE && moved < Math.Abs(normTarget) * 0.5)
                    dialAmount = dialAmount == 0 ? moved : dialAmount * 0.6 + moved * 0.4;

                // prev and current both take the new reading, so each pass measures one tick.
                prev    = now;
                current = now;
            }

            // Confirm phase — up to three single ticks to correct any remaining miss.
            for (int i = 0; i < 3; i++)
            {
                // Confirm phase sends at most three single ticks, each followed by a 250 ms
                // settle, and stops as soon as the error is within 0.001.
                double before = current;
                double err    = target - before;
                if (Math.Abs(err) <= TOLERANCE) break;
                Nudge(err > 0 ? +1 : -1);
                Thread.Sleep(SETTLE_MS);
                current = ReadCurrent();
                // If a tick did not shrink the error, allowing 1e-9 for floating-point noise,
                // further ticks are pointless, for example when the dial sits at its end stop, so
                // the phase ends early.
                if (Math.Abs(target - current) >= Math.Abs(target - before) - 1e-9) break; // pinned at limit
            }
        }

        /// <summary>
        /// Simulates a momentary press by writing 1, holding 250 ms, writing 0 and waiting 750 ms,
        /// so each call costs about one second and leaves the L-var at 0.
        /// </summary>
        public static void PushButton(string lvar)
        {
            FsuipcMgt.SetLvar(lvar, 1, 0);
            Thread.Sleep(250);

            FsuipcMgt.SetLvar(lvar, 0, 0);
            Thread.Sleep(750);
        }

        /// <summary>
        /// Helpers for one aircraft family that step dials with separate up and down command L-vars
        /// and type on the keypad through per-key L-vars.
        /// </summary>
        public class IniBuilds
        {
            /// <summary>
            /// Drives the altitude dial to desiredValue by sending up or down commands every 350 ms
            /// until the integer reading matches, sending at most 43 commands (about 15 s). If
            /// altitude state reads 0, it sends a mode command first.
            /// </summary>
            public static void SetA350Altitude(int desiredValue)
            {
                string currentValueLvar = "INI_ALTITUDE_DIAL";
                // The reading is truncated to int, so 9999.9 counts as 9999 and the loops compare
                // whole numbers only.
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar);
                int attempts = 0;


                // The mode command is sent before any stepping so the dial responds to the
                // following commands; when the state is nonzero nothing is sent.
                if (FSUIPC.FSUIPCConnection.ReadLVar("INI_ALTITUDE_STATE") == 0)
                {
                    FsuipcMgt.SetLvarNoValueTest("INI_FCU_ALTITUDE_MODE_COMMAND", 1, 1);
                }

                // Direction is chosen once from the first reading and never reversed. Because the
                // match must be exact, a value that steps past desiredValue keeps moving until the
                // attempt cap ends the loop.
                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_ALTITUDE_DIAL_UP_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        // attempts > 42 allows 43 commands in total, each followed by 350 ms.
                        if (attempts > 42)
                            break; // Exit the loop after 42 attempts
                    }

                }
                // Only one of the two branches can run because currentValue is read once; when it
                // already equals desiredValue, neither runs and no command is sent.
                if (currentValue > desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_ALTITUDE_DIAL_DN_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        if (attempts > 42)
                            break; // Exit the loop after 42 attempts
                    }

                }

            }
            /// <summary>
            /// Same stepping scheme as the altitude helper above, using its own dial and command
            /// L-vars, no mode command, and a cap of 421 commands at 350 ms each (about 2.5
            /// minutes).
            /// </summary>
            public static void SetA310Altitude(int desiredValue)
            {
                string currentValueLvar = "A310_Altitude_Dial";
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("A310_ALTITUDE_DIAL_UP_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        // The higher cap permits much longer runs: a target 400 steps away still
                        // completes within the limit.
                        if (attempts > 420)
                            break; // Exit the loop after 420 attempts
                    }

                }
                if (currentValue > desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("A310_ALTITUDE_DIAL_DN_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        if (attempts > 420)
                            break; // Exit the loop after 420 attempts
                    }
                }
            }
            /// <summary>
            /// Same stepping scheme as SetA310Altitude, but it reads its own dial L-var and sends
            /// the same up and down command L-vars that SetA350Altitude uses.
            /// </summary>
            public static void SetA300Altitude(int desiredValue)
            {
                string currentValueLvar = "INI_Altitude_Dial";
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_ALTITUDE_DIAL_UP_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        if (attempts > 420)
                            break; // Exit the loop after 420 attempts
                    }

                }
                if (currentValue > desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_ALTITUDE_DIAL_DN_COMMAND", 1, 0);
                        Thread.Sleep(350);
                        attempts++;
                        if (attempts > 420)
                            break; // Exit the loop after 420 attempts
                    }

                }

            }
            /// <summary>
            /// Steps the heading dial by plain numeric comparison with 400 ms between commands and
            /// a cap of 361. The direction does not consider wrap-around: from 350 to 10 it sends
            /// down commands, because 350 &gt; 10.
            /// </summary>
            public static void SetHeading(int desiredValue)
            {
                string currentValueLvar = "INI_HEADING_DIAL";
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_HEADING_DIAL_UP_COMMAND", 1, 0);
                        Thread.Sleep(400);
                        attempts++;
                        if (attempts > 360)
                            break; // Exit the loop after 360 attempts
                    }

                }
                if (currentValue > desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_HEADING_DIAL_DN_COMMAND", 1, 0);
                        Thread.Sleep(400);
                        attempts++;
                        if (attempts > 360)
                            break; // Exit the loop after 360 attempts
                    }

                }

            }
            /// <summary>
            /// Same scheme as SetHeading applied to the airspeed dial: one up or down command every
            /// 400 ms until the integer reading equals desiredValue or 361 commands have been sent.
            /// </summary>
            public static void SetSpeed(int desiredValue)
            {
                string currentValueLvar = "INI_AIRSPEED_DIAL";
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_AIRSPEED_DIAL_UP_COMMAND", 1, 0);
                        Thread.Sleep(400);
                        attempts++;
                        if (attempts > 360)
                            break; // Exit the loop after 360 attempts
                    }

                }
                if (currentValue > desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(currentValueLvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvarNoValueTest("INI_AIRSPEED_DIAL_DN_COMMAND", 1, 0);
                        Thread.Sleep(400);
                        attempts++;
                        if (attempts > 360)
                            break; // Exit the loop after 360 attempts
                    }
                }
            }

            /// <summary>
            /// Types s on the keypad one character at a time, pressing one L-var button per
            /// character through PushButton, so each character takes about one second. Null or
            /// empty input does nothing.
            /// </summary>
            public static void Enter310McduKey(string s)
            {
                try
                {
                    // Any exception ends the typing silently through the empty catch, so
                    // characters after a failing press are not entered.
                    if ((s != null) && (s != ""))
                    {
                        string ss = s;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            char c = ss[i];

                            // Only '-', '.' and '/' need named keys, because their characters
                            // cannot be appended to an L-var name.
                            if ((c.ToString() == "-") || (c.ToString() == ".") || (c.ToString() == "/"))
                            {
                                switch (c.ToString())
                                {
                                    case "-":
                                        PushButton("A310_MCDU2_MINUS");
                                        break;
                                    case ".":
                                        PushButton("A310_MCDU2_DOT");
                                        break;
                                    case "/":
                                        PushButton("A310_MCDU2_SLASH");
                                        break;
                                }
                            }
                            else
                            {
                                // Every other character, including lowercase letters and spaces,
                                // is appended as-is, so 'A' presses the L-var ending in "_A".
                                PushButton("A310_MCDU2_" + c.ToString());
                            }
                        }
                    }

                }
                catch (Exception) { }

            }
            /// <summary>
            /// Same character-to-button scheme as Enter310McduKey, using the other keypad's L-var
            /// prefix; each key takes about one second through PushButton.
            /// </summary>
            public static void Enter300and330McduKey(string s)
            {
                try
                {
                    if ((s != null) && (s != ""))
                    {
                        string ss = s;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            char c = ss[i];
                            if ((c.ToString() == "-") || (c.ToString() == ".") || (c.ToString() == "/"))
                            {
                                switch (c.ToString())
                                {
                                    case "-":
                                        PushButton("INI_MCDU2_MINUS");
                                        break;
                                    case ".":
                                        PushButton("INI_MCDU2_DOT");
                                        break;
                                    case "/":
                                        PushButton("INI_MCDU2_SLASH");
                                        break;
                                }
                            }
                            else
                            {
                                PushButton("INI_MCDU2_" + c.ToString());
                            }
                        }
                    }

                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Helpers that set autopilot selections by sending stepping controls and checking the
        /// selected-value L-var after each step, plus keypad entry through H-vars.
        /// </summary>
        public class FlyByWire
        {
            /// <summary>
            /// Turns the selected heading toward hdgSel one control per 350 ms along the shorter
            /// way around the circle, re-reading after each step. It returns as soon as the
            /// difference is zero and gives up after 360 steps.
            /// </summary>
            public static void SetHeading(int hdgSel)
            {
                void Normalize(ref int value)
                {
                    // Maps any integer into 0..359, including negatives: -10 gives ((-10 % 360) +
                    // 360) % 360 = 350, and 725 gives 5.
                    value = ((value % 360) + 360) % 360;
                }

                Normalize(ref hdgSel);
                int maxIterations = 360;

                for (int i = 0; i < maxIterations; i++)
                {
                    // Re-read every pass so the loop reacts to the real selection rather than
                    // counting its own steps.
                    int hdgAct = (int)FSUIPC.FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_HEADING_SELECTED");
                    Normalize(ref hdgAct);

                    int diff = hdgSel - hdgAct;
                    // Folds the difference into -180..180 to choose the shorter direction.
                    // Example: selecting 10 from 350 gives -340, which becomes +20, so the first
                    // control is sent.
                    if (diff > 180) diff -= 360;
                    else if (diff < -180) diff += 360;

                    // The zero check uses whole degrees because both values were truncated to int.
                    if (diff == 0) return;

                    // A positive difference sends the first control number and a negative one
                    // sends the second, each with parameter 1.
                    int command = diff > 0 ? 65879 : 65880;
                    FSUIPC.FSUIPCConnection.SendControlToFS(command, 1);
                    Thread.Sleep(350);
                }
            }

            /// <summary>
            /// Steps the selected speed toward spdSel with the same loop as SetHeading, including
            /// the same mod-360 normalization but no ±180 folding, sending one control per 350 ms for
            /// at most 400 passes.
            /// </summary>
            public static void SetAirSpeed(int spdSel)
            {
                void Normalize(ref int value)
                {
                    value = ((value % 360) + 360) % 360;
                }

                // Example within the usual range: target 250 against a selected 140 gives a
                // difference of 110, which is positive, so the first control is sent each pass.
                Normalize(ref spdSel);
                int maxIterations = 400;

                for (int i = 0; i < maxIterations; i++)
                {
                    int spdAct = (int)FSUIPC.FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_SPEED_SELECTED");
                    Normalize(ref spdAct);

                    // Both values pass through the same mod-360 normalization before the
                    // difference is taken, and speed does not wrap, so the direction follows the
                    // plain difference of the normalized values.
                    int diff = spdSel - spdAct;

                    if (diff == 0) return;

                    int command = diff > 0 ? 65896 : 65897;
                    FSUIPC.FSUIPCConnection.SendControlToFS(command, 1);
                    Thread.Sleep(350);
                }
            }

            /// <summary>
            /// Runs one calculator-code expression that pushes value and fires the circuit switch
            /// event with it; value 5 yields "5 (&gt;K:21:CIRCUIT SWITCH ON)". Nothing is read
            /// back.
            /// </summary>
            public static void SetEvent_OneLiner(int value)
            {
                // Build and execute a one-line expression
                var actionScript = $"{value} (>K:21:CIRCUIT SWITCH ON)";
                FSUIPC.MSFSVariableServices.ExecuteCalculatorCode(actionScript);
            }

            /// <summary>
            /// Types s by setting one H-var per character, with no delay between characters. Only
            /// '-' and '.' get named keys, so '/' and all other characters are appended to the
            /// H-var name unchanged.
            /// </summary>
            public static void EnterMcduKey(string s)
            {
                try
                {
                    if ((s != null) && (s != ""))
                    {
                        string ss = s;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            char c = ss[i];
                            // The two special characters are tested separately; exactly one
                            // matches, because the outer condition admitted only these two.
                            if ((c.ToString() == "-") || (c.ToString() == "."))
                            {
                                if (c.ToString() == "-")
                                {
                                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_PLUSMINUS", 1);
                                }
                                if (c.ToString() == ".")
                                {
                                    FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_DOT", 1);
                                }
                            }
                            else
                            {
                                // Letters and digits form the H-var name directly, so "N1" sets
                                // the keys ending in _N and then _1. Any exception stops the loop
                                // silently.
                                FsuipcMgt.SetHvar("H:A320_Neo_CDU_2_BTN_" + c.ToString(), 1);
                            }
                        }
                    }

                }
                catch (Exception) { }

            }
        }
        /// <summary>
        /// Helpers that drive CDU and head-up keypad entry by writing 1 to per-key L-vars, with
        /// fixed pauses after each write.
        /// </summary>
        public class Aerosoft
        {
            /// <summary>
            /// Writes 13 to the trigger L-var five times, 500 ms apart, then waits another 500 ms,
            /// taking about three seconds.
            /// </summary>
            public static void ClearCdu()
            {
                for (int i = 0; i < 5; i++)
                {
                    FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VA", 13, 0);
                    Thread.Sleep(500);
                }
                Thread.Sleep(500);
            }
            /// <summary>
            /// Writes 1 to the given L-var and waits 750 ms; it does not write a release value
            /// back.
            /// </summary>
            public static void CduBtnPress(string l)
            {
                FsuipcMgt.SetLvarNoValueTest(l, 1, 0);
                Thread.Sleep(750);
            }
            /// <summary>
            /// Writes 1 to a per-character L-var for every character of s, with 750 ms after each.
            /// No character is remapped, so punctuation becomes part of the L-var name, and
            /// exceptions end the loop silently.
            /// </summary>
            public static void EnterCduKey(string s)
            {
                try
                {
                    if ((s != null) && (s != ""))
                    {
                        string ss = s;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            char c = ss[i];
                            FsuipcMgt.SetLvarNoValueTest("ASCRJ_MCDU2_" + c.ToString(), 1, 0);
                            Thread.Sleep(750);
                        }
                    }

                }
                catch (Exception) { }

            }
            /// <summary>
            /// Same per-character scheme for the head-up keypad with 500 ms between keys and no
            /// exception handling, so a failing write propagates to the caller.
            /// </summary>
            public static void EnterHgsKey(string s)
            {
                if (s != null && s != "")
                {
                    string ss = s;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        char c = ss[i];
                        FsuipcMgt.SetLvarNoValueTest("ASCRJ_HUD_KEY_" + c.ToString(), 1, 0);
                        Thread.Sleep(500);
                    }
                }
            }
        }
        /// <summary>
        /// Keypad helpers that press and release per-key L-vars with longer holds than PushButton.
        /// </summary>
        public class Fenix
        {

            /// <summary>
            /// Writes 1, holds 750 ms, writes 0 and waits 500 ms, so each key takes 1.25 s and the
            /// L-var is left at 0.
            /// </summary>
            public static void McduBtnPress(string l)
            {
                FsuipcMgt.SetLvar(l, 1, 0);
                Thread.Sleep(750);

                FsuipcMgt.SetLvar(l, 0, 0);
                Thread.Sleep(500);
            }

            /// <summary>
            /// Types s through McduBtnPress, naming '-', '.' and '/' explicitly and appending every
            /// other character to the key L-var prefix; about 1.25 s per character, and exceptions
            /// end the loop silently.
            /// </summary>
            public static void EnterMcduKey(string s)
            {
                try
                {
                    if ((s != null) && (s != ""))
                    {
                        string ss = s;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            char c = ss[i];
                            if ((c.ToString() == "-") || (c.ToString() == ".") || (c.ToString() == "/"))
                            {
                                switch (c.ToString())
                                {
                                    case "-":
                                        McduBtnPress("S_CDU2_KEY_MINUS");
                                        break;
                                    case ".":
                                        McduBtnPress("S_CDU2_KEY_DOT");
                                        break;
                                    case "/":
                                        McduBtnPress("S_CDU2_KEY_SLASH");
                                        break;
                                }
                            }
                            else
                            {
                                McduBtnPress("S_CDU2_KEY_" + c.ToString());
                            }
                        }
                    }

                }
                catch (Exception) { }

            }
        }
        /// <summary>
        /// Helpers that press cockpit switches by sending the ROTOR_BRAKE control with a numeric
        /// parameter that selects the switch and action; readback, where used, comes from L-vars.
        /// </summary>
        public class PMDG
        {
            /// <summary>
            /// Sends one ROTOR_BRAKE control carrying offset as its parameter, then blocks for
            /// pause milliseconds. Every keypad routine in this class goes through it.
            /// </summary>
            public static void SinglePushSwitch(int offset, int pause = 0)
            {
                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, offset);
                Thread.Sleep(pause);
            }

            /// <summary>
            /// Sends the control once, only when the L-var differs from value. It does not check
            /// the result, so a switch with more than two positions may need repeated calls.
            /// </summary>
            public static void ToggleSwitch(string lvar, double value, int ctrl, int pause = 0)
            {
                if (FSUIPC.FSUIPCConnection.ReadLVar(lvar) != value)
                {
                    FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, ctrl);
                    Thread.Sleep(pause);
                }
            }

            /// <summary>
            /// Any ctrl other than the exact string "777", including null, keeps the default
            /// parameter.
            /// </summary>
            public static void ClearCdu(string ctrl)
            {
                // Select preffered adress from common controls

                int command = 67401; // 737 (PMDG_VC_Panel_241L_R_Key4)

                if (ctrl == "777")
                {
                    command = 46801; // 777 (PMDG_VC_Panel_232L_R_Key4)
                }

                // Four presses at 750 ms each, then an extra 1.5 s wait, so a call takes 4.5 s.
                for (int i = 0; i < 4; i++)
                {
                    FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, command);
                    Thread.Sleep(750);
                }

                Thread.Sleep(1500);
            }

            /// <summary>
            /// Presses head-up keypad digits only; any non-digit matches no case and is skipped
            /// without a delay, so "12A3" sends three presses, each taking 750 ms.
            /// </summary>
            public static void EnterHgsKey(string s)
            {
                if (s != null && s != "")
                {
                    string ss = s;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        char c = ss[i];

                        // ToUpper leaves digits unchanged, so only digits ever match here.
                        switch (c.ToString().ToUpper())
                        {
                            case "0":
                                SinglePushSwitch(78701, 750);
                                break;
                            case "1":
                                SinglePushSwitch(77801, 750);
                                break;
                            case "2":
                                SinglePushSwitch(77901, 750);
                                break;
                            case "3":
                                SinglePushSwitch(78001, 750);
                                break;
                            case "4":
                                SinglePushSwitch(78101, 750);
                                break;
                            case "5":
                                SinglePushSwitch(78201, 750);
                                break;
                            case "6":
                                SinglePushSwitch(78301, 750);
                                break;
                            case "7":
                                SinglePushSwitch(78401, 750);
                                break;
                            case "8":
                                SinglePushSwitch(78501, 750);
                                break;
                            case "9":
                                SinglePushSwitch(78601, 750);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Types s on one CDU using a fixed parameter per key, 750 ms per press. Letters are
            /// matched after ToUpper, so "kjfk" and "KJFK" send the same presses, and characters
            /// with no case, such as space or '-', are skipped.
            /// </summary>
            public static void Enter737CduKey(string s)
            {
                if (s != null && s != "")
                {
                    string ss = s;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        char c = ss[i];
                        // Each case passes a distinct parameter for that key; unmapped characters
                        // send nothing and cost no time.
                        switch (c.ToString().ToUpper())
                        {
                            case ".": SinglePushSwitch(64201, 750); break;
                            case "0": SinglePushSwitch(64301, 750); break;
                            case "1": SinglePushSwitch(63301, 750); break;
                            case "2": SinglePushSwitch(63401, 750); break;
                            case "3": SinglePushSwitch(63501, 750); break;
                            case "4": SinglePushSwitch(63601, 750); break;
                            case "5": SinglePushSwitch(63701, 750); break;
                            case "6": SinglePushSwitch(63801, 750); break;
                            case "7": SinglePushSwitch(63901, 750); break;
                            case "8": SinglePushSwitch(64001, 750); break;
                            case "9": SinglePushSwitch(64101, 750); break;
                            case "A": SinglePushSwitch(64501, 750); break;
                            case "B": SinglePushSwitch(64601, 750); break;
                            case "C": SinglePushSwitch(64701, 750); break;
                            case "D": SinglePushSwitch(64801, 750); break;
                            case "E": SinglePushSwitch(64901, 750); break;
                            case "F": SinglePushSwitch(65001, 750); break;
                            case "G": SinglePushSwitch(65101, 750); break;
                            case "H": SinglePushSwitch(65201, 750); break;
                            case "I": SinglePushSwitch(65301, 750); break;
                            case "J": SinglePushSwitch(65401, 750); break;
                            case "K": SinglePushSwitch(65501, 750); break;
                            case "L": SinglePushSwitch(65601, 750); break;
                            case "M": SinglePushSwitch(65701, 750); break;
                            case "N": SinglePushSwitch(65801, 750); break;
                            case "O": SinglePushSwitch(65901, 750); break;
                            case "P": SinglePushSwitch(66001, 750); break;
                            case "Q": SinglePushSwitch(66101, 750); break;
                            case "R": SinglePushSwitch(66201, 750); break;
                            case "S": SinglePushSwitch(66301, 750); break;
                            case "T": SinglePushSwitch(66401, 750); break;
                            case "U": SinglePushSwitch(66501, 750); break;
                            case "V": SinglePushSwitch(66601, 750); break;
                            case "W": SinglePushSwitch(66701, 750); break;
                            case "X": SinglePushSwitch(66801, 750); break;
                            case "Y": SinglePushSwitch(66901, 750); break;
                            case "Z": SinglePushSwitch(67001, 750); break;
                            case "/": SinglePushSwitch(67301, 750); break;
                        }
                    }
                }
            }
            /// <summary>
            /// Same lookup scheme as Enter737CduKey with its own parameter table, but each
            /// character also waits 250 ms more, so a mapped key takes 1 s and a skipped one takes
            /// 250 ms.
            /// </summary>
            public static void Enter777CduKey(string s)
            {
                if (s != null && s != "")
                {
                    string ss = s;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        char c = ss[i];

                        switch (c.ToString().ToUpper())
                        {
                            case ".": SinglePushSwitch(43601, 750); break;
                            case "0": SinglePushSwitch(43701, 750); break;
                            case "1": SinglePushSwitch(42701, 750); break;
                            case "2": SinglePushSwitch(42801, 750); break;
                            case "3": SinglePushSwitch(42901, 750); break;
                            case "4": SinglePushSwitch(43001, 750); break;
                            case "5": SinglePushSwitch(43101, 750); break;
                            case "6": SinglePushSwitch(43201, 750); break;
                            case "7": SinglePushSwitch(43301, 750); break;
                            case "8": SinglePushSwitch(43401, 750); break;
                            case "9": SinglePushSwitch(43501, 750); break;
                            case "A": SinglePushSwitch(43901, 750); break;
                            case "B": SinglePushSwitch(44001, 750); break;
                            case "C": SinglePushSwitch(44101, 750); break;
                            case "D": SinglePushSwitch(44201, 750); break;
                            case "E": SinglePushSwitch(44301, 750); break;
                            case "F": SinglePushSwitch(44401, 750); break;
                            case "G": SinglePushSwitch(44501, 750); break;
                            case "H": SinglePushSwitch(44601, 750); break;
                            case "I": SinglePushSwitch(44701, 750); break;
                            case "J": SinglePushSwitch(44801, 750); break;
                            case "K": SinglePushSwitch(44901, 750); break;
                            case "L": SinglePushSwitch(45001, 750); break;
                            case "M": SinglePushSwitch(45101, 750); break;
                            case "N": SinglePushSwitch(45201, 750); break;
                            case "O": SinglePushSwitch(45301, 750); break;
                            case "P": SinglePushSwitch(45401, 750); break;
                            case "Q": SinglePushSwitch(45501, 750); break;
                            case "R": SinglePushSwitch(45601, 750); break;
                            case "S": SinglePushSwitch(45701, 750); break;
                            case "T": SinglePushSwitch(45801, 750); break;
                            case "U": SinglePushSwitch(45901, 750); break;
                            case "V": SinglePushSwitch(46001, 750); break;
                            case "W": SinglePushSwitch(46101, 750); break;
                            case "X": SinglePushSwitch(46201, 750); break;
                            case "Y": SinglePushSwitch(46301, 750); break;
                            case "Z": SinglePushSwitch(46401, 750); break;
                            case "/": SinglePushSwitch(46701, 750); break;
                        }
                        // This extra wait runs for every character, including ones that matched no
                        // case.
                        Thread.Sleep(250);
                    }
                }
            }

            /// <summary>
            /// Moves a multi-position switch toward desiredValue by sending ctrl with a direction
            /// digit appended, re-reading the L-var every 250 ms. It sends at most six times, then
            /// waits pause, but only when a move was needed.
            /// </summary>
            public static void MoveUpDownSwitch(string lvar, int desiredValue, int ctrl, int pause = 0)
            {
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(lvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    // The parameter is built by string concatenation: ctrl 3560 becomes "35601"
                    // and then 35601, so ctrl must be small enough that the appended digit still
                    // fits in an int.
                    string command = ctrl.ToString() + "1";
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {

                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, Convert.ToInt32(command));
                        Thread.Sleep(250);
                        attempts++;
                        // attempts > 5 allows six sends; a switch more than six positions away is
                        // left short of desiredValue.
                        if (attempts > 5)
                            break; // Exit the loop
                    }
                    // The trailing pause runs once after the loop, whether it ended on a match or
                    // at the cap.
                    Thread.Sleep(pause);
                }
                if (currentValue > desiredValue)
                {
                    string command = ctrl.ToString() + "2";
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, Convert.ToInt32(command));
                        Thread.Sleep(250);
                        attempts++;
                        if (attempts > 5)
                            break; // Exit the loop
                    }

                    Thread.Sleep(pause);
                }
            }

            /// <summary>
            /// Same as MoveUpDownSwitch with the direction digits swapped (2 to increase, 1 to
            /// decrease) and 500 ms between sends, at most six sends.
            /// </summary>
            public static void RotateLeftRightSwitch(string lvar, int desiredValue, int ctrl, int pause = 0)
            {
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(lvar);
                int attempts = 0;

                if (currentValue < desiredValue)
                {
                    // Increasing uses suffix 2 here, the reverse of MoveUpDownSwitch, so a switch
                    // must be paired with the helper whose digit order matches it.
                    string command = ctrl.ToString() + "2";
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {

                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, Convert.ToInt32(command));
                        Thread.Sleep(500);
                        attempts++;
                        if (attempts > 5)
                            break; // Exit the loop 
                    }

                    Thread.Sleep(pause);
                }
                if (currentValue > desiredValue)
                {
                    string command = ctrl.ToString() + "1";

                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, Convert.ToInt32(command));
                        Thread.Sleep(500);
                        attempts++;
                        if (attempts > 5)
                            break; // Exit the loop 
                    }

                    Thread.Sleep(pause);

                }
            }

            /// <summary>
            /// Sets the baro minimums from the flight plan's arrival minimums: it sets the selector
            /// switch to 0, sends 100 direction-1 pulses with no wait, pauses 1.5 s, then sends one
            /// direction-2 pulse per 5 units of minimums at 500 ms each.
            /// </summary>
            public static void Set737BaroMinimums()
            {
                int pressTargetDown = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins);
                // Sets the selector to position 0 with the 3560 control family, using a 1 ms
                // trailing pause, before any pulses are sent.
                RotateLeftRightSwitch("switch_356_73X", 0, 3560, 1);
                // The 100 back-to-back pulses in direction 1 run first; the later count assumes
                // they have driven the value to its bottom.
                for(int x = 0; x < 100; x++)
                {
                    Enqueue_737BaroMinimumPulse(false,0);
                }

                Thread.Sleep(1500);

                // Integer division: 250 gives 50 pulses (25 s), and 203 gives 40, dropping the
                // remainder. A value below 5 sends none.
                pressTargetDown = pressTargetDown / 5;
                for (int x = 0; x < pressTargetDown; x++)
                {
                    Enqueue_737BaroMinimumPulse(true, 500);
                }

                void Enqueue_737BaroMinimumPulse(bool right, int sleep)
                {
                    int ctrl_id = 3550; // BARO Minimum
                    int direction = right ? 2 : 1;
                    // Appends the direction digit to 3550, giving 35501 for direction 1 and 35502
                    // for direction 2.
                    int control = Convert.ToInt32(ctrl_id.ToString() + direction);
                    FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.ROTOR_BRAKE, control);
                    Thread.Sleep(sleep);   
                }
            }
        }
        /// <summary>
        /// Helpers that drive controls mostly by writing trigger codes to shared trigger L-vars,
        /// and that read altitude and heading from MainWindow values after refreshing the FSUIPC
        /// group.
        /// </summary>
        public class IFLY
        {
            /// <summary>
            /// Writes 313 to the navigation trigger four times in a row with no pause between
            /// writes.
            /// </summary>
            public static void ClearCdu()
            {
                for (int i = 0; i < 4; i++)
                {
                    FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 313, 1);
                }
            }

            /// <summary>
            /// Writes 226 and then 182 to the same trigger L-var, with no wait in between.
            /// </summary>
            public static void MenuCdu()
            {
                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 226, 1);
                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 182, 1);
            }

            /// <summary>
            /// Writes triggerValue to the trigger L-var once, only when lvar differs from value,
            /// then sleeps p; the result is not read back.
            /// </summary>
            public static void ToggleSwitch(string lvar, double value, string trigger, double triggerValue, int p = 0)
            {
                if (FSUIPC.FSUIPCConnection.ReadLVar(lvar) != value)
                {

                    FsuipcMgt.SetLvar(trigger, triggerValue, 1);
                    Thread.Sleep(p);
                }
            }

            /// <summary>
            /// Steps the flap lever one detent per FLAPS_INCR or FLAPS_DECR control, 1.5 s apart,
            /// until the lever L-var equals flaps exactly. It stops after ten controls.
            /// </summary>
            public static void SetFlaps(double flaps)
            {
                // The comparisons are exact on doubles, so flaps must be a value the lever L-var
                // actually reports.
                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") == flaps) return;

                int attempts = 0; // Counter to track attempts

                // Direction is fixed from this reading; each loop re-reads the lever before
                // deciding whether to send again.
                if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") > flaps)
                {
                    while (FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") != flaps)
                    {
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_DECR, 1);
                        Thread.Sleep(1500);

                        attempts++;
                        // attempts > 9 allows ten controls, up to 15 s.
                        if (attempts > 9) break;
                    }
                }
                else if (FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") < flaps)
                {
                    while (FSUIPC.FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") != flaps)
                    {
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.FLAPS_INCR, 1);
                        Thread.Sleep(1500);

                        attempts++;
                        if (attempts > 9) break;
                    }
                }
            }

            /// <summary>
            /// Steps the selected altitude by 100 ft triggers from the current altitude (the
            /// refreshed MainWindow value) to x rounded to 100 ft. Each trigger is followed by 200
            /// ms, and the call always ends with a p ms sleep.
            /// </summary>
            public static void SetAltitude(double x, int p = 0)
            {
                // 1) Refresh the G_FAST offset group
                FSUIPC.FSUIPCConnection.Process(new[] { "G_FAST" });

                // 2) Read current altitude (feet)
                int currentAlt = (int)(Math.Round(MainWindow.altitudeValue.Value / 65536.0 * 3.28084 / 100) * 100);

                // 3) Desired altitude (feet)
                int desiredAlt = (int)(Math.Round(x / 100) * 100);
                // Math.Round uses banker's rounding: x 12340 gives 12300, 12350 gives 12400, and
                // 12250 gives 12200. Current altitude is the raw value divided by 65536,
                // multiplied by 3.28084 and rounded the same way.
                int diffAlt = desiredAlt - currentAlt;

                // Nothing to do
                if (diffAlt == 0)
                {
                    // Even when no step is needed the caller still gets the p delay, so timing
                    // stays the same on both paths.
                    Thread.Sleep(p);
                    return;
                }

                // 4) Direction: 32 = up (+100 / click), 31 = down (-100 / click)
                int ctrlVar = diffAlt > 0 ? 32 : 31;
                // 5) Number of 100-ft steps
                int steps = Math.Abs(diffAlt) / 100;

                // Caps the run at 490 triggers (98 s). Example: from 5000 to 12300 the difference
                // is 7300, giving 73 up-triggers over 14.6 s.
                steps = Math.Min(steps, 490); // Upper limit

                // 6) Fire one trigger per 100 ft step
                foreach (var _ in Enumerable.Range(0, steps))
                {
                    // Direction code 32 raises and 31 lowers, as chosen above; each write fires
                    // one step.
                    FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", ctrlVar, 0);
                    // ~5 per second gives smooth visual feedback without overload
                    Thread.Sleep(200);
                }

                // 7) Final update to readback
                FSUIPC.FSUIPCConnection.Process(new[] { "G_FAST" });

                // The final refresh above updates the group before this caller-supplied pause.
                Thread.Sleep(p);
            }

            /// <summary>
            /// Turns the heading selection from the current heading (the refreshed MainWindow
            /// value, scaled by a fixed factor) to x along the shorter arc, sending one trigger per
            /// unit of difference at 200 ms each, then waits 500 ms.
            /// </summary>
            public static void SetHeading(double x)
            {
                // 1) Refresh the G_FAST offset group
                FSUIPC.FSUIPCConnection.Process(new[] { "G_FAST" });

                // 2) Read current heading  ---  as unsigned value
                int currentHdg = (int)((uint)MainWindow.headingValue.Value * 8.38190317153931e-08) % 360;
                // The uint cast keeps the raw value non-negative before scaling; this guard still
                // maps any negative remainder into 0..359.
                if (currentHdg < 0)
                    currentHdg += 360;

                // 3) Desired heading  
                int desiredHdg = (int)Math.Round(x) % 360;
                // C# % keeps the sign of the dividend, so x = -90 gives -90, which this correction
                // turns into 270.
                if (desiredHdg < 0)
                    desiredHdg += 360;

                // Both arcs are computed in 0..359. Example: current 350 and desired 10 give a
                // clockwise arc of 20 and a counter-clockwise arc of 340.
                int diffCw = ((desiredHdg - currentHdg + 360) % 360);
                int diffCCw = ((currentHdg - desiredHdg + 360) % 360);

                // A tie at 180 takes the clockwise path; equal headings give zero steps and send
                // nothing.
                bool takeCw = diffCw <= diffCCw;

                int steps = takeCw ? diffCw : diffCCw;
                // Code 28 steps clockwise and 27 counter-clockwise; steps is the smaller arc, so
                // the run never exceeds 180 triggers (36 s).
                int ctrlVar = takeCw ? 28 : 27;

                for (int i = 0; i < steps; i++)
                {
                    FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", ctrlVar, 0);
                    Thread.Sleep(200);
                }

                // 7) Final update to readback
                FSUIPC.FSUIPCConnection.Process(new[] { "G_FAST" });

                // Fixed 500 ms wait after the readback refresh, even when no trigger was sent.
                Thread.Sleep(500);
            }

            /// <summary>
            /// Moves a switch by writing to its trigger L-var: triggerValue to increase,
            /// triggerValue + updatedTriggerValue to decrease (for example 100 + 1 = 101). It sends
            /// at most six writes 500 ms apart and always waits 750 ms at the end.
            /// </summary>
            public static void RotateLeftRightSwitch(string lvar, string trigger, int triggerValue, int desiredValue = 0, int updatedTriggerValue = 1)
            {
                int attempts = 0;
                int currentValue = (int)FSUIPC.FSUIPCConnection.ReadLVar(lvar);

                if (currentValue < desiredValue)
                {
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvar(trigger, triggerValue, 0);
                        Thread.Sleep(500);

                        attempts++;
                        if (attempts > 5)
                            break; // Exit the loop
                    }
                }
                
                if (currentValue > desiredValue)
                {
                    // The decrease code is derived by adding the offset to the parameter itself;
                    // the increase branch uses the parameter unchanged.
                    triggerValue = triggerValue + updatedTriggerValue;
                    while ((int)FSUIPC.FSUIPCConnection.ReadLVar(lvar) != desiredValue)
                    {
                        FsuipcMgt.SetLvar(trigger, triggerValue, 0);
                        Thread.Sleep(500);

                        attempts++;
                        if (attempts > 5)
                            break; // Exit the loop
                    }
                }
                // This wait runs even when the switch was already at desiredValue.
                Thread.Sleep(750);
            }

            /// <summary>
            /// Types s by writing one trigger code per character to the navigation trigger L-var,
            /// matching letters after ToUpper. Every character waits 500 ms, including ones that
            /// match no case and send nothing.
            /// </summary>
            public static void EnterCduKey(string s)
            {
                if (s != null && s != "")
                {
                    string ss = s;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        char c = ss[i];
                        // Digits and letters map to ascending odd codes; '.' and '/' have their
                        // own codes, and any other character falls through.
                        switch (c.ToString().ToUpper())
                        {
                            case ".":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 315, 0);
                                break;
                            case "0":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 235, 0);
                                break;
                            case "1":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 237, 0);
                                break;
                            case "2":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 239, 0);
                                break;
                            case "3":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 241, 0);
                                break;
                            case "4":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 243, 0);
                                break;
                            case "5":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 245, 0);
                                break;
                            case "6":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 247, 0);
                                break;
                            case "7":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 249, 0);
                                break;
                            case "8":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 251, 0);
                                break;
                            case "9":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 253, 0);
                                break;
                            case "A":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 255, 0);
                                break;
                            case "B":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 257, 0);
                                break;
                            case "C":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 259, 0);
                                break;
                            case "D":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 261, 0);
                                break;
                            case "E":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 263, 0);
                                break;
                            case "F":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 265, 0);
                                break;
                            case "G":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 267, 0);
                                break;
                            case "H":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 269, 0);
                                break;
                            case "I":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 271, 0);
                                break;
                            case "J":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 273, 0);
                                break;
                            case "K":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 275, 0);
                                break;
                            case "L":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 277, 0);
                                break;
                            case "M":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 279, 0);
                                break;
                            case "N":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 281, 0);
                                break;
                            case "O":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 283, 0);
                                break;
                            case "P":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 285, 0);
                                break;
                            case "Q":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 287, 0);
                                break;
                            case "R":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 289, 0);
                                break;
                            case "S":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 291, 0);
                                break;
                            case "T":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 293, 0);
                                break;
                            case "U":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 295, 0);
                                break;
                            case "V":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 297, 0);
                                break;
                            case "W":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 299, 0);
                                break;
                            case "X":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 301, 0);
                                break;
                            case "Y":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 303, 0);
                                break;
                            case "Z":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 305, 0);
                                break;
                            case "/":
                                FsuipcMgt.SetLvarNoValueTest("VC_Navigation_trigger_VAL", 311, 0);
                                break;
                        }
                        // Runs after every character, mapped or not, so a 10-character string
                        // always takes at least five seconds.
                        Thread.Sleep(500);
                    }
                }
            }

            /// <summary>
            /// Sets the baro minimums from the flight plan's arrival minimums. It first writes 0 to
            /// the mins switch L-var, then sends 250 left pulses 10 ms apart to drive the value
            /// down, waits 500 ms, and sends (minimums - 49) right pulses 250 ms apart.
            /// </summary>
            public static void SetBaroMinimums()
            {
                int pressTargetDown = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins);

                // The switch is set before any pulses so the following knob triggers act on the
                // baro minimums.
                FsuipcMgt.SetLvar("VC_CAPT_EFIS_MINS_SW_VAL", 0, 1);
                // 250 pulses at 10 ms take about 2.5 s; the later count assumes they reach the
                // bottom of the range.
                for(int x = 0; x < 250; x++)
                {
                    Enqueue_IFLYBaroMinimumPulse(false, 10);
                }

                Thread.Sleep(500);

                // Example: minimums 200 give 151 right pulses, about 37.75 s. Any value of 49 or
                // less gives zero or a negative count, and the loop sends nothing.
                pressTargetDown -= 49;
                for (int i = 0; i < pressTargetDown; i++)
                {
                    Enqueue_IFLYBaroMinimumPulse(true, 250);
                }
                
                // Trigger code 12 steps right and 11 steps left; every pulse is followed by its
                // own sleep.
                void Enqueue_IFLYBaroMinimumPulse(bool right, int sleep)
                {
                    if (right)
                    {
                        FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 12, 0);
                    }
                    else
                    {
                        FsuipcMgt.SetLvarNoValueTest("VC_Instruments_trigger_VAL", 11, 0);
                    }

                    Thread.Sleep(sleep);
                }
            }
        }
    }
}
