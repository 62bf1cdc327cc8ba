/*
 * Runs a simulated aircraft pushback as one cancellable async sequence: contact ground, wait for
 * doors closed and parking brake set, connect the tug, release the brake and roll with steering
 * callouts, then stop and wait for the brake to be set again. StartPushback launches
 * RunPushbackSequenceAsync, which awaits the five phase helpers in order. The phases pass state
 * through shared static fields (brakeWarn, _lastReleaseBrakePromptUtc, requestedPushbackValue), so
 * their order matters. Every step reports to the checklist page's alert box through PushbackMsg
 * and plays a spoken call through PlayPushBackMessage. The simulator receives tug commands through
 * FSUIPC controls and MainWindow.pushBackDirection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using FSFO_V6.Classes;
using FSFO_V6.Controls;

namespace FSFO_V6.Helpers
{
    /// <summary>
    /// Only a container; all state and behaviour live in the nested static class, so the whole
    /// class allows one pushback at a time.
    /// </summary>
    class Pushback
    {
        public static class PushBack_Services
        {
            /// <summary>
            /// Holds the latest status line in upper case with a trailing newline; PushbackMsg and
            /// Reset overwrite it.
            /// </summary>
            public static string pushbackMsg = "Pushback operations in progress";
            /// <summary>
            /// When true, ContactGroundAsync skips the first-officer audio and instead waits for
            /// isVoiceReadyForPushback to become 2.
            /// </summary>
            public static bool isVoiceUsedToStart = false;
            /// <summary>
            /// 0 when idle; ContactGroundAsync sets it to 1 while waiting and stops waiting as soon
            /// as it reads 2.
            /// </summary>
            public static int isVoiceReadyForPushback = 0;
            /// <summary>
            /// Converted to int and sent as the parameter of control 66499 when rolling starts;
            /// each run begins at 2, while Reset leaves it at 3.
            /// </summary>
            public static double tugSpeed = 2;
            /// <summary>
            /// Polled every half second while rolling: 0, 1 and 2 give the straight, right and left
            /// nose callouts and are copied into MainWindow.pushBackDirection.
            /// </summary>
            public static int requestedPushbackValue = 0;
            public static int doorWarn = 0;
            /// <summary>
            /// A nonzero value after ConnectTugAndWaitAsync makes StartRollingAsync wait for the
            /// parking brake to be released; ResetWarnings sets it to 0.
            /// </summary>
            public static int brakeWarn = 2;
            public static int doorDelay = 0;
            public static int brakeDelay = 0;
            public static int tugDelay = 0;
            public static int tugHdg = 0;
            public static int tugSpd = 0;
            public static double startingLat = 0;
            public static double startingLon = 0;

            /// <summary>
            /// Shared by ConnectTugAndWaitAsync and StartRollingAsync; DateTime.MinValue means the
            /// next release-brake prompt plays at once.
            /// </summary>
            private static DateTime _lastReleaseBrakePromptUtc = DateTime.MinValue;

            /// <summary>
            /// Non-null exactly while a sequence runs; the sequence's finally block clears it, and
            /// IsRunning reads it.
            /// </summary>
            private static CancellationTokenSource _cts;

            public static bool IsRunning => _cts != null;

            // ===== Audio =====
            public static async Task PlayPushBackMessage(string wav, int who, string msg)
            {
                await SoundPlayer.PlaySoundHelper(wav, who, msg);
                // The fixed 500 ms gap keeps back-to-back calls from running into each other;
                // neither the playback nor this delay takes the cancellation token.
                await Task.Delay(500);
            }

            // ===== UI logging helper =====
            public static void PushbackMsg(string msg, int color)
            {
                // Color 1 gives green; every other value gives orange.
                var brush = color == 1 ? Brushes.PaleGreen : Brushes.Orange;

                var cfp = Page_CheckLstFlows.CurrentInstance;
                // When the checklist page or its alert box is missing, the method returns before
                // pushbackMsg is updated, so the status line keeps its previous text.
                if (cfp == null || cfp.rtbAlerts == null)
                    return;

                // Phases resume on whichever thread their awaits finish on, so off the UI thread
                // the write is marshalled through a synchronous Dispatcher.Invoke.
                if (cfp.Dispatcher.CheckAccess())
                {
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(cfp.rtbAlerts, "\n" + msg, brush);
                }
                else
                {
                    cfp.Dispatcher.Invoke(() =>
                    {
                        Page_CheckLstFlows.SetFormattedLineInRichTextBox(cfp.rtbAlerts, "\n" + msg, brush);
                    });
                }

                pushbackMsg = msg.ToUpper() + Environment.NewLine;
            }

            // ===== Public API (called by UI) =====
            public static void Reset()
            {
                // Called only after all five phases finish normally; the abort path does not call
                // it.
                PushbackMsg("Pushback Completed", 1);

                // 3 is the value both the start of a run and both ending paths write to the
                // direction control.
                MainWindow.pushBackDirection.Value = 3;

                FlightData.CurrentInfo.pushBackAbort = 0;

                tugSpeed = 3;
                requestedPushbackValue = 0;
                isVoiceReadyForPushback = 0;
                isVoiceUsedToStart = false;

                doorWarn = 0;
                brakeWarn = 0;
                doorDelay = 0;
                brakeDelay = 0;

                pushbackMsg = "Pushback operations";

                tugHdg = 0;
                tugSpd = 0;
                startingLat = 0;
                startingLon = 0;

                _lastReleaseBrakePromptUtc = DateTime.MinValue;
            }

            /// <summary>
            /// Clears only the delay fields and brakeWarn, so doorWarn keeps its value between
            /// runs.
            /// </summary>
            public static void ResetWarnings()
            {
                doorDelay = 0;
                brakeWarn = 0;
                brakeDelay = 0;
                tugDelay = 0;
            }

            public static void StartPushback()
            {
                // Duplicate start requests are ignored while a sequence is running or while pilot
                // audio is playing.
                if (IsRunning) return;
                if (SoundPlayer.isPilotsPlaying) return;

                _cts = new CancellationTokenSource();
                // Fire-and-forget: every exception is caught inside RunPushbackSequenceAsync, so
                // the discarded task never faults.
                _ = RunPushbackSequenceAsync(_cts.Token);
            }

            public static void CancelPushback()
            {
                // Exceptions are swallowed, so the call does nothing harmful when no sequence runs
                // or the token source is already disposed.
                try { _cts?.Cancel(); } catch { }
            }

            // ===== Main sequence =====
            private static async Task RunPushbackSequenceAsync(CancellationToken token)
            {
                try
                {
                    // Start state
                    ResetWarnings();
                    FlightData.CurrentInfo.pushBackAbort = 0;
                    MainWindow.pushBackDirection.Value = 3;
                    tugSpeed = 2;
                    requestedPushbackValue = 0;

                    PushbackMsg("Starting Pushback", 1);

                    // Cancellation during this or any later delay or token check lands in the
                    // OperationCanceledException handler below.
                    await Task.Delay(1000, token);

                    // ---- Phase A ----
                    await ContactGroundAsync(token);

                    // ---- Phase B ----
                    await EnsureDoorsAndBrakesAsync(token);

                    // ---- Phase C ----
                    await ConnectTugAndWaitAsync(token);

                    // ---- Phase D ----
                    await StartRollingAsync(token);

                    // ---- Phase E ----
                    await StopAndDisconnectAsync(token);

                    // StopAndDisconnectAsync cancels its own token at the end, but no token check
                    // follows, so a normal finish still reaches Reset rather than the abort
                    // handler.
                    Reset();
                }
                catch (OperationCanceledException)
                {
                    // Operator abort – fire the same stopping messages
                    try
                    {
                        // Sends the same PUSHBACK_SET 1 that Phase E sends, so an abort also stops
                        // the tug; a failure here must not block the spoken message.
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.PUSHBACK_SET, 1);
                    }
                    catch { }

                    PushbackMsg("Pushback Aborted", 0);

                    try
                    {
                        await PlayPushBackMessage("GRND\\Stopping_Pusback.wav", 3, "Stopping Pushback");
                    }
                    catch { }

                    ResetWarnings();
                    MainWindow.pushBackDirection.Value = 3;
                }
                catch (Exception ex)
                {
                    // Unexpected errors are logged and the tug is stopped with its direction
                    // restored; the finally block still clears _cts so another pushback can start.
                    Logs.CurrentFsfoLog.PUSHBACK += ex.ToString() + Environment.NewLine;

                    try
                    {
                        FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.PUSHBACK_SET, 1);
                    }
                    catch { }

                    MainWindow.pushBackDirection.Value = 3;
                }
                finally
                {
                    // Clearing _cts is what makes IsRunning false again and lets StartPushback
                    // accept a new request.
                    try { _cts?.Dispose(); } catch { }
                    _cts = null;
                }
            }

            // ===== Phase A helper =====
            private static async Task ContactGroundAsync(CancellationToken token)
            {
                // On the voice path the pilot has already called ground by speech, so only
                // ground's reply is played.
                if (!isVoiceUsedToStart)
                {
                    await PlayPushBackMessage("FO\\Ground_From_Cockpit.wav", 0, "Ground From Cockpit");
                    token.ThrowIfCancellationRequested();
                }

                await PlayPushBackMessage("GRND\\Go_Ahead.wav", 3, "Go Ahead");
                token.ThrowIfCancellationRequested();

                if (!isVoiceUsedToStart)
                {
                    await PlayPushBackMessage("FO\\Ready_For_Pushback.wav", 0, "Ready For Pushback");
                    token.ThrowIfCancellationRequested();
                }
                else
                {
                    isVoiceReadyForPushback = 1;
                    PushbackMsg("Say Ready For Pushback", 0);

                    // Polls 200 times at 50 ms, at most about 10 seconds, and ignores the token;
                    // if no 2 arrives, the sequence carries on as if the call was made.
                    for (int i = 0; i < 200; i++)
                    {
                        if (isVoiceReadyForPushback == 2) break;
                        await Task.Delay(50);
                    }
                }
            }

            // ===== Phase B helper =====
            private static async Task EnsureDoorsAndBrakesAsync(CancellationToken token)
            {
                ResetWarnings();

                // Both timestamps are local and start at MinValue, so the first door or brake
                // prompt of each run always plays, even if doorWarn is still 1 from an earlier
                // run.
                var lastDoorWarn = DateTime.MinValue;
                var lastBrakeWarn = DateTime.MinValue;

                while (true)
                {
                    token.ThrowIfCancellationRequested();

                    var doorsOpen = AcftSystemStatus.Configuration.Doors();
                    var brakesOff = !AcftSystemStatus.Configuration.Brakes();

                    // Doors are checked first, so the parking-brake prompt only starts once every
                    // door is closed.
                    if (doorsOpen)
                    {
                        // Open doors are re-announced every 60 seconds; the one-second loop keeps
                        // checking in between.
                        if (doorWarn == 0 || (DateTime.UtcNow - lastDoorWarn).TotalSeconds >= 60)
                        {
                            doorWarn = 1;
                            lastDoorWarn = DateTime.UtcNow;

                            PushbackMsg("Close all doors", 0);
                            await PlayPushBackMessage("GRND\\Please_Close_All_Doors.wav", 3, "Please Close All Doors");
                        }
                        await Task.Delay(1000, token);
                        continue;
                    }

                    if (brakesOff)
                    {
                        // A missing parking brake is re-announced every 10 seconds, more often
                        // than the door prompt.
                        if (lastBrakeWarn == DateTime.MinValue || (DateTime.UtcNow - lastBrakeWarn).TotalSeconds >= 10)
                        {
                            brakeWarn = 1;
                            lastBrakeWarn = DateTime.UtcNow;

                            PushbackMsg("Set Parking brake", 0);
                            await PlayPushBackMessage("GRND\\Set_Parking_Brake.wav", 3, "Set Parking Brake");
                        }
                        await Task.Delay(1000, token);
                        continue;
                    }

                    // The loop ends only when doors are closed and Brakes() is true in the same
                    // pass; the aircraft position is captured right after.
                    break;
                }

                // Tug requires brakes to engage, capture position after brakes
                startingLat = MainWindow.acftLat.Value;
                startingLon = MainWindow.acftLon.Value;
            }

            private static async Task ConnectTugAndWaitAsync(CancellationToken token)
            {
                PushbackMsg("Connecting Tug", 0);
                await PlayPushBackMessage("GRND\\Connecting_Tug.wav", 3, "Connecting Tug");

                // PUSHBACK_SET 0 is sent before the countdown, while the parking brake from Phase
                // B is still set.
                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.PUSHBACK_SET, 0);

                ResetWarnings();

                // Wait 40 seconds for the tug to arrive at the nose wheel
                int remaining = 40;
                // Counts 40 down to 1 with a status line each second, so connecting takes about 40
                // seconds unless cancelled.
                while (remaining > 0)
                {
                    token.ThrowIfCancellationRequested();

                    PushbackMsg($"Wait {remaining} secs for tug to connect", 0);
                    await Task.Delay(1000, token);
                    remaining--;
                }

                PushbackMsg("Tug Connected", 1);

                // ResetWarnings left brakeWarn at 0, so on this branch StartRollingAsync skips its
                // release-brake wait.
                if (!AcftSystemStatus.Configuration.Brakes())
                {
                    // Brake wasn't set
                    await PlayPushBackMessage("GRND\\Pin_Inserted.wav", 3, "Pin Inserted");
                }
                else
                {
                    // Brake was set
                    await PlayPushBackMessage("GRND\\Pin_Inserted_Release_Brake.wav", 3, "Pin Inserted Release Brake");

                    // Require brake released before moving
                    brakeWarn = 1;
                    brakeDelay = 0;
                    PushbackMsg("Release Parking brake", 0);
                    // Seeding with the current time delays the first repeat prompt in
                    // StartRollingAsync by 10 seconds after this spoken request.
                    _lastReleaseBrakePromptUtc = DateTime.UtcNow; // seed cadence
                }
            }

            // ===== Phase D helper =====
            private static async Task StartRollingAsync(CancellationToken token)
            {
                // Release parking brake (nag loop, cancellable)
                if (brakeWarn > 0)
                {
                    // Loops until Brakes() turns false, checking every second and re-prompting at
                    // most every 10 seconds; only cancellation or release ends it.
                    while (AcftSystemStatus.Configuration.Brakes())
                    {
                        token.ThrowIfCancellationRequested();

                        if (_lastReleaseBrakePromptUtc == DateTime.MinValue || (DateTime.UtcNow - _lastReleaseBrakePromptUtc).TotalSeconds >= 10)
                        {
                            _lastReleaseBrakePromptUtc = DateTime.UtcNow;
                            PushbackMsg("Release Parking brake", 0);
                            await PlayPushBackMessage("GRND\\Release_Parking_Brake.wav", 3, "Release Parking Brake");
                        }

                        await Task.Delay(1000, token);
                    }
                }

                // Reset next time we need the prompt again
                _lastReleaseBrakePromptUtc = DateTime.MinValue;

                // Last abort point before the tug is commanded to move.
                token.ThrowIfCancellationRequested();

                PushbackMsg("Pushing Back", 1);
                await PlayPushBackMessage("GRND\\Pushing_Back.wav", 3, "Pushing Back");

                // Start rolling straight (original behavior)
                MainWindow.pushBackDirection.Value = 0;
                // The double is converted with Convert.ToInt32, which rounds to the nearest
                // integer, halves to even, so the default 2 is sent as 2.
                FSUIPC.FSUIPCConnection.SendControlToFS(66499, Convert.ToInt32(tugSpeed));

                // The direction is set to 2 for 250 ms, then returned to straight before the
                // callout loop begins.
                MainWindow.pushBackDirection.Value = 2;
                await Task.Delay(250, token);
                MainWindow.pushBackDirection.Value = 0;

                var rollStart = DateTime.UtcNow;
                bool clearedCallPlayed = false;

                // lastDir starts at 0 to match the straight setting above, so a request of 0 gives
                // no callout until another value has been requested.
                int lastDir = 0;

                // Direction callouts loop until abort/timeout
                while (true)
                {
                    token.ThrowIfCancellationRequested();

                    // Any change is written to pushBackDirection, but only 0, 1 and 2 produce a
                    // callout; other values are applied silently.
                    if (requestedPushbackValue != lastDir)
                    {
                        lastDir = requestedPushbackValue;
                        MainWindow.pushBackDirection.Value = lastDir;

                        if (lastDir == (int)PushbackState.Straight)
                        {
                            PushbackMsg("Nose Straight", 1);
                            await PlayPushBackMessage("GRND\\Nose_Straight.wav", 3, "Nose Straight");
                        }
                        else if (lastDir == (int)PushbackState.Right)
                        {
                            PushbackMsg("Nose Right", 1);
                            await PlayPushBackMessage("GRND\\Nose_Right.wav", 3, "Nose Right");
                        }
                        else if (lastDir == (int)PushbackState.Left)
                        {
                            PushbackMsg("Nose Left", 1);
                            await PlayPushBackMessage("GRND\\Nose_Left.wav", 3, "Nose Left");
                        }
                    }

                    // Sequence extra: T+6s "Cleared to start engines"
                    if (!clearedCallPlayed)
                    {
                        // Checked each pass, so the call plays once, on the first pass at least 6
                        // seconds after rolling starts.
                        if ((DateTime.UtcNow - rollStart).TotalSeconds >= 6)
                        {
                            clearedCallPlayed = true;
                            await PlayPushBackMessage("GRND\\Cleared_To_Start_Engine.wav", 3, "Cleared to Start Engines");
                        }
                    }

                    // 4-minute safety exit
                    if ((DateTime.UtcNow - rollStart).TotalSeconds >= 240)
                    {
                        // Apart from cancellation, reaching 240 seconds after rollStart is the
                        // only exit, so a normal push always lasts about four minutes; spoken
                        // callouts lengthen a pass but not this limit.
                        break;
                    }

                    // The 500 ms poll sets how quickly a new requestedPushbackValue is picked up.
                    await Task.Delay(500, token);
                }
            }

            // ===== Phase E helper =====
            public static async Task StopAndDisconnectAsync(CancellationToken token)
            {
                // PUSHBACK_SET 1 is sent before waiting for the brake, the same command the abort
                // path sends.
                FSUIPC.FSUIPCConnection.SendControlToFS(FSUIPC.FsControl.PUSHBACK_SET, 1);

                PushbackMsg("Stopping Pushback", 0);
                await PlayPushBackMessage("GRND\\Stopping_Pusback.wav", 3, "Stopping Pushback");

                ResetWarnings();

                var lastWarn = DateTime.MinValue;
                // Waits until Brakes() is true, repeating the set-brake prompt every 10 seconds,
                // with the first prompt immediate.
                while (!AcftSystemStatus.Configuration.Brakes())
                {
                    token.ThrowIfCancellationRequested();

                    if (lastWarn == DateTime.MinValue || (DateTime.UtcNow - lastWarn).TotalSeconds >= 10)
                    {
                        lastWarn = DateTime.UtcNow;
                        PushbackMsg("Set Parking brake", 0);
                        await PlayPushBackMessage("GRND\\Set_Parking_Brake.wav", 3, "Set Parking Brake");
                    }

                    await Task.Delay(1000, token);
                }

                // The closing calls have no token checks, so cancelling now does not stop them.
                await PlayPushBackMessage("GRND\\Steering_Pin_Removed.wav", 3, "Steering Pin Removed");
                await PlayPushBackMessage(
                    "FO\\Thank_You_Ground.wav",
                    0,
                    "Thank you, we'll look for you on the left side with the pin"
                );

                MainWindow.pushBackStatus.Value = 3;
                // Cancels this run's own token; see the note on Reset in RunPushbackSequenceAsync
                // for why the run still ends normally.
                CancelPushback();
            }
        }
    }
}
