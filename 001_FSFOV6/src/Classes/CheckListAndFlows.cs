/*
 * Runs one flight phase's cockpit flow and then its checklist on a background task, reading that
 * phase's lines from the profile's .dat file and driving callouts, aircraft actions and the
 * checklist page. StartChkListFlowAsync toggles a run: it starts ChkListFlowActionsAsync through
 * Task.Run, or, if that task is still going, asks for confirmation and signals it to stop. Each
 * line is split on semicolons into phase, kind, item and expected value, and
 * ChkLstFlowStatusCheckAsync hands the item and value to the common handler and the profile
 * handler. Checklist items then wait for voice, a bypass press or the item state to be met, and
 * display rows are updated through the page's Dispatcher. A finished run ends in PostActions,
 * which marks the phase complete and points currentActions at the next phase; all coordination
 * goes through static flags shared with the page and FlightData.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds no instance state: every property and field is static, and a single stored task means
    /// only one run is tracked at a time, with the page, the aircraft handlers and this class all
    /// reading and writing the same flags.
    /// </summary>
    internal class CheckListAndFlows
    {
        #region Public Static Properties
        /// <summary>
        /// Newline-joined, upper-cased file lines for the current phase whose second field is 1.
        /// ChkListFlowIntoString rebuilds it at the start of every run, and it is empty if the
        /// file is missing or has no such lines.
        /// </summary>
        public static string currentFlows { get; set; } = string.Empty;
        /// <summary>
        /// Same as currentFlows but for lines whose second field is 2, rebuilt with it.
        /// </summary>
        public static string currentChklist { get; set; } = string.Empty;
        /// <summary>
        /// Last line handed to the page for a row update; written inside the dispatcher callback,
        /// so it changes on the UI thread, and cleared when a run starts.
        /// </summary>
        public static string currentStringToUpdate { get; set; } = string.Empty;
        /// <summary>
        /// Values spoken back one character at a time for READBACK items when repeat readback is
        /// on; zero means nothing to say. ResetChecklistItems zeroes all three before every status
        /// check, so only values set during the current item's check are read back.
        /// </summary>
        public static int readback1 { get; set; } = 0;
        public static int readback2 { get; set; } = 0;
        public static int readback3 { get; set; } = 0;

        /// <summary>
        /// Item-done flag, cleared before each status check and tested afterwards: whatever sets it
        /// true during or after the check ends the wait on the current checklist item.
        /// </summary>
        public static bool _isCheckListItemSet { get; set; } = false;
        /// <summary>
        /// When true, ChkListFlowActionsAsync skips the flow part and goes straight to the
        /// checklist; every stop and PostActions set it back to false.
        /// </summary>
        public static bool _isCheckListOnly { get; set; } = false;
        public static bool _isReadyForChecklist { get; set; } = false;
        /// <summary>
        /// True from the moment StartChkListFlowAsync starts a run until the run finishes in
        /// PostActions or is stopped.
        /// </summary>
        public static bool _isFlowOrChkLstStarted { get; set; } = false;
        /// <summary>
        /// Only ever set to false in this class: when the checklist part begins and on every stop.
        /// </summary>
        public static bool _isWaitingForChecklistAction { get; set; } = false;

        /// <summary>
        /// Cleared here only in PostActions.
        /// </summary>
        public static bool _isAutoFlowInProgress { get; set; } = false;
        /// <summary>
        /// Set on stop and cleared on start; the run loops themselves test _shouldStop, not this
        /// flag.
        /// </summary>
        public static bool _isAutoFlowPaused { get; set; } = false;
        #endregion

        #region Private Static Fields
        /// <summary>
        /// Cancellation signal for the background run. It is written from the caller's thread and
        /// read by the worker between steps, hence volatile. A run that sees it returns at its next
        /// check without calling PostActions, so a stopped phase is not marked complete.
        /// </summary>
        private static volatile bool _shouldStop = false;
        /// <summary>
        /// The current run. Because it starts as a completed task, the first StartChkListFlowAsync
        /// call starts a run; while it is not completed, the next call stops it instead. It is
        /// never awaited, so stopping does not wait for the worker to exit.
        /// </summary>
        private static Task chkListFlowTask = Task.CompletedTask;
        #endregion

        #region Flow Processing Methods
        /// <summary>
        /// Performs or verifies one flow or checklist item. flowCheck is 1 from the flow loop and 2
        /// from the checklist loop. The common handler always runs first, then exactly one aircraft
        /// handler chosen by the loaded profile code.
        /// </summary>
        private static async Task ChkLstFlowStatusCheckAsync(string system, string status, int flowCheck)
        {
            // Clears the readbacks, the item-done flag, the bypass press and the voice-wait flag,
            // so the handlers start every item, and every repeat check of the same item, from a
            // not-done state with nothing carried over.
            ResetChecklistItems();

            // Awaited before the profile handler starts, so the two handlers never run at the same
            // time for an item.
            await Aircraft.Common_Events.FlowAndChecklistActions(system, status, flowCheck);

            // An exact, case-sensitive match on the profile code; an unknown, empty or null code
            // falls through to MSFS_Default.
            switch (FlightData.CurrentInfo.acftProfileLoaded)
            {
                case "FBWA380": await Aircraft.FBW_A380.FlowAndChecklistActions(system, status, flowCheck); break;
                case "FENA320": await Aircraft.FEN_A320.FlowAndChecklistActions(system, status, flowCheck); break;
                case "FBWA320": await Aircraft.FBW_A320.FlowAndChecklistActions(system, status, flowCheck); break;
                case "INIA350": await Aircraft.INI_A350.FlowAndChecklistActions(system, status, flowCheck); break;
                case "INIA330": await Aircraft.INI_A330.FlowAndChecklistActions(system, status, flowCheck); break;
                case "INIA310": await Aircraft.INI_A310.FlowAndChecklistActions(system, status, flowCheck); break;
                case "INIA300": await Aircraft.INI_A300.FlowAndChecklistActions(system, status, flowCheck); break;
                case "PMDG737": await Aircraft.PMDG_B737.FlowAndChecklistActions(system, status, flowCheck); break;
                case "PMDG777": await Aircraft.PMDG_B777.FlowAndChecklistActions(system, status, flowCheck); break;
                case "MSFS787": await Aircraft.MSFS_B787.FlowAndChecklistActions(system, status, flowCheck); break;
                case "IFLY737": await Aircraft.IFLY_B737.FlowAndChecklistActions(system, status, flowCheck); break;
                case "AEROCRJ": await Aircraft.AERO_CRJ.FlowAndChecklistActions(system, status, flowCheck); break;
                case "FSSERJ": await Aircraft.FSS_ERJ.FlowAndChecklistActions(system, status, flowCheck); break;
                case "MSFSATR": await Aircraft.MSFS_ATR.FlowAndChecklistActions(system, status, flowCheck); break;
                case "JF146": await Aircraft.JF_146.FlowAndChecklistActions(system, status, flowCheck); break;
                default: await Aircraft.MSFS_Default.FlowAndChecklistActions(system, status, flowCheck); break;
            }
        }

        /// <summary>
        /// Body of one run on the background task: the flow lines, then the checklist lines, then
        /// the completion callout and PostActions. Any exception ends the run and is appended to
        /// the CHKFLOWS log. In that case, and when _shouldStop ends the run early, PostActions is
        /// not called and the phase is not advanced.
        /// </summary>
        public static async Task ChkListFlowActionsAsync()
        {
            try
            {
                // Earliest time the flow loop may post its next row update; starting it at now
                // lets the first flow line update at once.
                DateTime nextUiUpdate = DateTime.UtcNow;

                // Rebuilds both currentFlows and currentChklist from the profile file for the
                // current phase, so the flow and the checklist of this run come from the same read.
                ChkListFlowIntoString();

                /********************************************
                * Proceed to Flow First
                ********************************************/
                if (!_isCheckListOnly && !FlightData.CurrentInfo.isChkLstOnlyRequested)
                {
                    // The flow part runs unless either checklist-only flag is set. The page may
                    // not exist, so each use of CurrentInstance here is null-checked.
                    var pageFlow = CurrentInstance;
                    if (pageFlow != null)
                        SetFormattedLineInRichTextBox(pageFlow.rtbAlerts, "\nPERFORMING FLOW", Brushes.SkyBlue);

                    currentFlows = currentFlows ?? string.Empty;
                    // Replaces the page's two action boxes synchronously on the UI thread before
                    // any item is executed.
                    LoadDataIntoRtb(currentFlows);

                    // Plays the phase's flow announcement, if enabled, before the first item.
                    // ConfigureAwait(false) keeps the rest of the run off the UI thread.
                    await PreActions(true).ConfigureAwait(false);

                    // pause flags & flow settings
                    bool isVerbose = UsersConfigs.CurrentUserSettings != null &&
                                     Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Verbose);

                    // Pause between flow lines in milliseconds, from a seconds setting: a setting
                    // of 2 gives 2000 ms. A setting of 0, or no user settings, leaves 0 and the
                    // loop uses a 100 ms gap instead.
                    int flowsPauseMs = 0;
                    if (UsersConfigs.CurrentUserSettings != null)
                    {
                        int pauseSeconds = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_FlowsPause);
                        flowsPauseMs = pauseSeconds * 1000;
                    }

                    // run flow lines
                    var lines = currentFlows.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // Lines here are already upper-cased and the split removed empty ones; each is
                    // read as phase;kind;item;value.
                    for (int idx = 0; idx < lines.Length; idx++)
                    {
                        /********************************************
                        * Flows Paused?
                        ********************************************/
                        if (_shouldStop) return;
                        // While the app-wide pause flag is set, the loop polls every 250 ms, still
                        // honours a stop request, and then resumes at the same line.
                        while (FlightData.Flags.isFsfoPaused) { await Task.Delay(250).ConfigureAwait(false); if (_shouldStop) return; }

                        /********************************************
                        * Valid Line?
                        ********************************************/
                        var line = lines[idx];
                        var parts = line.Split(';');
                        // Lines with fewer than four fields are skipped entirely: no callout, no
                        // action, no row update and no LineToUpdate advance. The row index
                        // therefore only counts usable lines.
                        if (parts.Length >= 4)
                        {
                            // Flow items are spoken only in verbose mode. An item such as
                            // BATTERY_MASTER selects FO\BATTERY_MASTER.wav and passes BATTERY
                            // MASTER as the text argument.
                            if (isVerbose)
                                await SoundPlayer.PlaySoundHelper($@"FO\{parts[2]}.wav", 0, parts[2].Replace("_", " ")).ConfigureAwait(false);

                            /********************************************
                            * Analyse Line/Perform Actions/Event Detection
                            ********************************************/
                            await ChkLstFlowStatusCheckAsync(parts[2], parts[3], 1).ConfigureAwait(false);

                            /********************************************
                            * Update UI
                            ********************************************/
#pragma warning disable CS1998
                            var pageNow = CurrentInstance;
                            // Row updates are throttled to one posted update per 50 ms. A line is
                            // left unshown only when less than 50 ms have passed since the last
                            // posted update.
                            if (pageNow != null)
                            {
                                var nowUtc = DateTime.UtcNow;
                                if (nowUtc >= nextUiUpdate)
                                {
                                    nextUiUpdate = nowUtc.AddMilliseconds(50);
                                    // Posted without awaiting, so the worker moves on while the UI
                                    // applies it. line and the row index (the counter value after
                                    // this line's advance) are both captured when it is posted.
                                    int rowToUpdate = LineToUpdate + 1;
                                    pageNow.Dispatcher.InvokeAsync(() =>
                                    {
                                        currentStringToUpdate = line;
                                        pageNow.UpdateChecklistLineAt(rowToUpdate, line);
                                    });
                                }
                            }
#pragma warning restore CS1998                            

                            /********************************************
                            * Check for Pause in next Loop
                            ********************************************/
                            LineToUpdate++;

                            // No delay after the last line, so the checklist, or PostActions,
                            // follows at once.
                            if (idx < lines.Length - 1)
                                await Task.Delay(flowsPauseMs > 0 ? flowsPauseMs : 100).ConfigureAwait(false);
                        }
                    }

                    /********************************************
                    * If No Procedure Found, End Here
                    ********************************************/
                    if (string.IsNullOrWhiteSpace(currentChklist))
                    {
                        // A phase with only flow lines ends here. It is marked complete without
                        // the checklist announcement or the completion callout.
                        PostActions();
                        return;
                    }
                }

                /********************************************
                * Reset Controls - Start Checklist
                ********************************************/
                _isWaitingForChecklistAction = false;
                // Clearing the request here means it is used for one run only; the next start
                // includes the flow again unless a checklist-only flag is set anew.
                FlightData.CurrentInfo.isChkLstOnlyRequested = false;

                var pageChk = CurrentInstance;
                if (pageChk != null)
                    SetFormattedLineInRichTextBox(pageChk.rtbAlerts, "\nPERFORMING CHECKLIST", Brushes.SkyBlue);

                currentChklist = currentChklist ?? string.Empty;
                LoadDataIntoRtb(currentChklist);

                // Checklist rows are counted from 0 in the freshly loaded display, whatever value
                // the flow part left in the counter.
                LineToUpdate = 0;
                await PreActions(false).ConfigureAwait(false);

                // pause flags & flow settings
                int chkPauseMs2 = 0, chkRepeatThreshold = 0;
                bool confirmChecklist2 = false, repeatReadback2 = false;

                if (UsersConfigs.CurrentUserSettings != null)
                {
                    // Same seconds-to-milliseconds conversion as the flow pause, with 250 ms used
                    // when it is 0. The repeat threshold counts one-second re-checks before the
                    // item callout is repeated; 0 turns repeating off.
                    chkPauseMs2 = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_ChkltPause) * 1000;
                    chkRepeatThreshold = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Flows_ChkltRepeat);
                    confirmChecklist2 = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_ConfirmChkLst);
                    repeatReadback2 = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_RepeatReadback);
                }

                // Hoist File.Exists out of the loop - path is constant per invocation
                string chkCheckedPath2 = Path.Combine(Utility.soundFolder, UsersConfigs.CurrentUserSettings?.Output_Region ?? "", @"Capt\Checked.wav");
                bool hasCaptChecked2 = File.Exists(chkCheckedPath2);

                // Run checklist
                var lines2 = currentChklist.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // Each checklist line goes through the FO callout, a status check, a wait for
                // confirmation on the voice path or the timed path, the captain reply, the row
                // update and then the pause.
                for (int idx = 0; idx < lines2.Length; idx++)
                {
                    /********************************************
                    * Flows Paused?
                    ********************************************/
                    if (_shouldStop) return;
                    while (FlightData.Flags.isFsfoPaused) { await Task.Delay(250).ConfigureAwait(false); if (_shouldStop) return; }

                    /********************************************
                    * Valid Line?
                    ********************************************/
                    var line2 = lines2[idx];
                    var parts2 = line2.Split(';');
                    // The same four-field rule as the flow loop applies: shorter lines are skipped
                    // without advancing the row index.
                    if (parts2.Length >= 4)
                    {
                        /********************************************
                        * Play Callouts
                        ********************************************/
                        await SoundPlayer.PlaySoundHelper($@"FO\{parts2[2]}.wav", 0, parts2[2].Replace("_", " ")).ConfigureAwait(false);

                        /********************************************
                        * Analyse Line/Perform Actions/Event Detection
                        ********************************************/
                        await ChkLstFlowStatusCheckAsync(parts2[2], parts2[3], 2).ConfigureAwait(false);

                        /********************************************
                        * Voice Processing or Require Button Pressed?
                        ********************************************/
                        if (FlightData.Flags.isVoiceActive)
                        {
                            var page = CurrentInstance;
                            if (page != null)
                                SetFormattedLineInRichTextBox(page.rtbAlerts,
                                    "\nVoice is Active - Respond via Voice Command (e.g. Set, On, Off)", Brushes.Orange);
                        }

                        // On the voice path the item flag is cleared again after the status check.
                        // The loop therefore always waits for a fresh set or a bypass press after
                        // the item is read out, polling every 250 ms, and a stop returns mid-wait.
                        if (FlightData.Flags.isVoiceActive)
                        {
                            _isCheckListItemSet = false;
                            FlightData.Flags.isByPassBtnPressed = false;
                            while (!_isCheckListItemSet && !FlightData.Flags.isByPassBtnPressed)
                            {
                                // The flag is re-raised on every poll, so if it is cleared
                                // elsewhere during the wait it is back on within 250 ms; it stays
                                // raised until the item ends.
                                if (!FlightData.Flags.isWaitingForVoiceCmd)
                                    FlightData.Flags.isWaitingForVoiceCmd = true;

                                await Task.Delay(250).ConfigureAwait(false);
                                if (_shouldStop) return;
                            }                            

                            // ask for confirmation if required
                            if (confirmChecklist2 && parts2[3] != "READBACK" && parts2[2] != "FLIGHT_CONTROL_TEST" && parts2[2] != "TAKEOFF_RUNWAY")
                            {
                                // With confirmation on, the item is checked once more after the
                                // voice answer; READBACK items and the FLIGHT_CONTROL_TEST and
                                // TAKEOFF_RUNWAY items skip this. Because the check first clears
                                // the item flag, the warning plays only when nothing sets the flag
                                // again during this call.
                                await ChkLstFlowStatusCheckAsync(parts2[2], parts2[3], 2).ConfigureAwait(false);
                                if (!_isCheckListItemSet)
                                {
                                    int q = Utility.RandomNbrGenerated(1, 4);
                                    await SoundPlayer.PlaySoundHelper($@"FO\You_Sure{q}.wav", 0, "This doesn't look correct").ConfigureAwait(false);
                                    Aircraft.Common_Events.WaitForAction(20, "Check system again; press Ctrl+Alt", 10);
                                }
                            }

                            // Reset Checkbox
                            FlightData.Flags.isWaitingForVoiceCmd = false;
                            // The item counts as done whatever the confirmation result, so after a
                            // voice answer or a bypass the checklist always moves on.
                            _isCheckListItemSet = true;
                        }
                        else
                        {
                            // if READBACK, auto-accept & optionally replay readback characters
                            if (parts2[3] == "READBACK")
                            {
                                // On the non-voice path READBACK items need no confirmation. They
                                // are marked done before the re-check loop, so that loop is
                                // skipped for them.
                                _isCheckListItemSet = true;
                                if (repeatReadback2)
                                {
                                    // Each non-zero readback value is spoken after a 500 ms gap.
                                    // For example, readback1 = 5, readback2 = 0 and readback3 = 3
                                    // plays 5, then 3, and skips the zero; the values come from
                                    // the status check just made.
                                    if (readback1 > 0) { await Task.Delay(500).ConfigureAwait(false); await SoundPlayer.PlayBackChar(readback1.ToString(), false).ConfigureAwait(false); }
                                    if (readback2 > 0) { await Task.Delay(500).ConfigureAwait(false); await SoundPlayer.PlayBackChar(readback2.ToString(), false).ConfigureAwait(false); }
                                    if (readback3 > 0) { await Task.Delay(500).ConfigureAwait(false); await SoundPlayer.PlayBackChar(readback3.ToString(), false).ConfigureAwait(false); }
                                }
                                await Task.Delay(500).ConfigureAwait(false);
                                await SoundPlayer.PlaySoundHelper(@"Capt\Checked.wav", 1, "Checked").ConfigureAwait(false);
                            }

                            // while not set: re-verify item per settings
                            int i = 0, j = 0;
                            // Timed re-check: each second the item is checked again until it is
                            // set, a stop, a bypass or three repeats. i counts seconds and j
                            // counts callout repeats. With a threshold of 5 the callout repeats at
                            // about 5, 10 and 15 s, and the loop gives up after the third, leaving
                            // the item unconfirmed. A threshold of 0 never repeats and so waits
                            // without limit.
                            while (!_isCheckListItemSet && !_shouldStop && j < 3)
                            {
                                if (parts2[3] != "READBACK")
                                    await ChkLstFlowStatusCheckAsync(parts2[2], parts2[3], 2).ConfigureAwait(false);

                                i++;
                                if (i >= chkRepeatThreshold && chkRepeatThreshold > 0)
                                {
                                    i = 0; j++;
                                    await SoundPlayer.PlaySoundHelper($@"FO\{parts2[2]}.wav", 0, parts2[2].Replace("_", " ")).ConfigureAwait(false);
                                }

                                await Task.Delay(1000).ConfigureAwait(false);
                                // Each status check clears isByPassBtnPressed first, so only a
                                // press made after that reset, for example during the one-second
                                // delay, ends the wait.
                                if (FlightData.Flags.isByPassBtnPressed)
                                    break;
                            }

                            // Play optional item callout if not READBACK/TEST
                            if (parts2[3] != "READBACK" && parts2[3] != "TEST")
                            {
                                // The captain answers with a sound named after the expected value:
                                // AS_REQUIRED gives Capt\AS_REQUIRED.wav with text AS REQUIRED. If
                                // that file is absent from the region folder, Checked is played
                                // instead. TEST items get no reply, and READBACK items were
                                // already answered above.
                                var callout = @"Capt\" + parts2[3] + ".wav";
                                var microCallout = parts2[3].Replace("_", " ");
                                string region = UsersConfigs.CurrentUserSettings?.Output_Region ?? "";
                                if (File.Exists(Path.Combine(Utility.soundFolder, region, callout)))
                                    await SoundPlayer.PlaySoundHelper(callout, 1, microCallout).ConfigureAwait(false);
                                else if (hasCaptChecked2)
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Checked.wav", 1, "Checked").ConfigureAwait(false);
                                else
                                    await SoundPlayer.PlaySoundHelper(@"Capt\Checked.wav", 1, "Checked").ConfigureAwait(false);
                            }
                        }

                        // A stop during the reply leaves the row unmarked and skips PostActions.
                        if (_shouldStop) return;

                        /********************************************
                        * Update UI
                        ********************************************/
                        var pageNow = CurrentInstance;
                        if (pageNow != null)
                        {
#pragma warning disable CS1998
                            // Unlike the flow loop, every checklist row update is awaited, so the
                            // row is marked before the pause and the next callout.
                            await pageNow.Dispatcher.InvokeAsync(() =>
                            {
                                currentStringToUpdate = line2;
                                pageNow.UpdateChecklistLineAt(LineToUpdate, line2);
                            });
#pragma warning restore CS1998                        
                        }

                        /********************************************
                        * Check for Pause in next Loop
                        ********************************************/
                        LineToUpdate++;

                        // No pause after the last item, so the completion callout follows at once.
                        if (idx < lines2.Length - 1)
                            await Task.Delay(chkPauseMs2 > 0 ? chkPauseMs2 : 250).ConfigureAwait(false);
                    }
                }

                /********************************************
                * Finish Checklist Sequence with Call
                ********************************************/
                await ChecklistComplete().ConfigureAwait(false);

                /********************************************
                * Mark Flow as Complete, Advance Flow Index
                ********************************************/
                PostActions();
            }
            catch (Exception ex)
            {
                // Any failure ends the run here and is only logged, for example no page in
                // LoadDataIntoRtb or no user settings in PreActions. Flags such as
                // _isFlowOrChkLstStarted keep their values.
                Logs.FSFO_Log log = Logs.CurrentFsfoLog;
                log.CHKFLOWS += $"Error Executing Flow: {ex}{Environment.NewLine}";
            }
        }
        #endregion

        #region Start/Stop/Reset
        /// <summary>
        /// Start/stop toggle for the current phase, chosen by whether the last run's task has
        /// completed. Stopping only signals the worker and resets the UI and flags, and it returns
        /// without waiting for the worker to exit.
        /// </summary>
        public static async Task StartChkListFlowAsync()
        {
            try
            {
                // A null task is treated like a finished one and starts a new run. Stopping needs
                // a Yes answer unless a checklist-only request is pending; answering No leaves the
                // run untouched.
                if (chkListFlowTask != null && !chkListFlowTask.IsCompleted)
                {
                    /********************************************
                    * Confirm Stopping
                    ********************************************/


                    if (!FlightData.CurrentInfo.isChkLstOnlyRequested && !Utility.YesorNoMessage("Are you sure you want to stop the phase?", "FSFO Confirm"))
                        return;

                    /********************************************
                    * Pause Flows
                    ********************************************/
                    
                    _shouldStop = true;
                    // These flags are set before the UI work, so the worker sees the stop at its
                    // next check even while the dispatcher call is still pending.
                    _isAutoFlowPaused = true;
                    FlightData.CurrentInfo.isWaitTimeKilled = true;
                    _isWaitingForChecklistAction = false;
                    _isCheckListOnly = false;

                    var page = CurrentInstance;
                    if (page != null)
                    {
#pragma warning disable CS1998
                        // Runs on the page's dispatcher because the action boxes are WPF objects
                        // owned by the UI thread; new empty documents replace the old ones.
                        await page.Dispatcher.InvokeAsync(() =>
                        {
                            page.CancelFlowChkActions();
                            page.rtbCopilotActions.Document = new FlowDocument();
                            page.rtbPilotActions.Document = new FlowDocument();
                            _isFlowOrChkLstStarted = false;
                            SetFormattedLineInRichTextBox(page.rtbAlerts, "\nPHASE STOPPED", Brushes.Orange);
                        });
#pragma warning restore CS1998
                    }
                }
                else
                {
                    /********************************************
                    * Start Flows
                    ********************************************/
                    _shouldStop = false;
                    // LineToUpdate starts at -1 for the flow part; the checklist part later resets
                    // it to 0.
                    LineToUpdate = -1;
                    currentStringToUpdate = string.Empty;
                    _isFlowOrChkLstStarted = true;
                    _isAutoFlowPaused = false;
                    FlightData.CurrentInfo.isWaitTimeKilled = false;

                    // Task.Run puts the whole run on a thread-pool thread so the UI stays
                    // responsive. The task is not awaited here; the stored task is what the next
                    // call tests.
                    chkListFlowTask = Task.Run(async () => { await ChkListFlowActionsAsync(); });

                    var page = CurrentInstance;
                    if (page != null)
#pragma warning disable CS1998
                        await page.Dispatcher.InvokeAsync(() => { page.UpdatePhasesInProgress(); });
#pragma warning restore CS1998
                }
            }
            catch (Exception ex)
            {
                Logs.FSFO_Log log = Logs.CurrentFsfoLog;
                log.CHKFLOWS += $"Error Starting Flow: {ex}{Environment.NewLine}";
            }
        }

        /// <summary>
        /// Stops the run without asking. It clears the action boxes directly rather than through
        /// the dispatcher, so when a page exists it must be called on the page's UI thread.
        /// </summary>
        public static async Task EndFlow()
        {
            _shouldStop = true;
            _isAutoFlowPaused = true;
            FlightData.CurrentInfo.isWaitTimeKilled = true;
            // Unlike the stop in StartChkListFlowAsync, this also raises isChkLstOnlyRequested.
            // While it stays set, the next run skips the flow part and the next stop skips its
            // confirmation.
            FlightData.CurrentInfo.isChkLstOnlyRequested = true;
            _isWaitingForChecklistAction = false;
            _isCheckListOnly = false;

            var page = CurrentInstance;
            // Blocks.Clear empties the existing documents, whereas the stop in
            // StartChkListFlowAsync replaces them with new ones.
            page?.rtbCopilotActions.Document.Blocks.Clear();
            page?.rtbPilotActions.Document.Blocks.Clear();

            if (page != null)
            {
                _isFlowOrChkLstStarted = false;
                SetFormattedLineInRichTextBox(page.rtbAlerts, "\nPHASE STOPPED", Brushes.Orange);
#pragma warning disable CS1998
                await page.Dispatcher.InvokeAsync(() => { page.CancelFlowChkActions(); });
#pragma warning restore CS1998
            }
        }
        #endregion

        #region Pre/Post Actions
        /// <summary>
        /// Plays the opening call for the phase: the flow name when flow is true and
        /// GenOpts_CallFlow is on, otherwise the checklist name when GenOpts_CallCheckList is on.
        /// Airbus types get different names for phases 1/100, 6 and 12, and phase 3 or any unlisted
        /// phase plays nothing. CurrentUserSettings is used without a null check, so it must be
        /// set.
        /// </summary>
        private static async Task PreActions(bool flow)
        {
            var playCalls = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_CallFlow);

            if (flow)
            {
                // Phases are compared as exact strings, so only "1" or "100" selects the
                // preparation call.
                if ((FlightData.CurrentInfo.flowPhase == "1" || FlightData.CurrentInfo.flowPhase == "100") && playCalls)
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Cockpit_Preparation_Flow.wav", 0, "PreFlight Flow");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\PreFlight_Flow.wav", 0, "PreFlight Flow");
                }

                if (FlightData.CurrentInfo.flowPhase == "2" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\Before_Start_Flow.wav", 0, "Before Start Flow");

                if (FlightData.CurrentInfo.flowPhase == "4" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Start_Flow.wav", 0, "After Start Flow");

                if (FlightData.CurrentInfo.flowPhase == "5" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\Taxi_Flow.wav", 0, "Taxi Flow");

                // In phase 6 the cold-weather flap setting runs whenever that condition is
                // detected, even with flow calls off, and it runs before the Lineup or Takeoff
                // call.
                if (FlightData.CurrentInfo.flowPhase == "6")
                {
                    /**********************************
                     * Cold Wx Check for Flaps
                     **********************************/
                    if (FlightData.Flags.isColdWxOpsDetected)
                        await CrewActions.ColdWeatherOps.SetFlapsForTakeoff();

                    if (playCalls)
                    {
                        if (FlightData.CurrentInfo.acftType == "AIRBUS")
                            await SoundPlayer.PlaySoundHelper(@"FO\Lineup_Flow.wav", 0, "Lineup Flow");
                        else
                            await SoundPlayer.PlaySoundHelper(@"FO\Takeoff_Flow.wav", 0, "Takeoff Flow");
                    }
                }

                if (FlightData.CurrentInfo.flowPhase == "7" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Takeoff_Flow.wav", 0, "After Takeoff Flow");

                if (FlightData.CurrentInfo.flowPhase == "8" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\Descent_Flow.wav", 0, "Descent Flow");

                if (FlightData.CurrentInfo.flowPhase == "9" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\Approach_Flow.wav", 0, "Approach Flow");

                if (FlightData.CurrentInfo.flowPhase == "10" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\Landing_Flow.wav", 0, "Landing Flow");

                if (FlightData.CurrentInfo.flowPhase == "11" && playCalls)
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Landing_Flow.wav", 0, "After Landing Flow");

                if (FlightData.CurrentInfo.flowPhase == "12" && playCalls)
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Parking_Flow.wav", 0, "Parking Flow");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\Shutdown_Flow.wav", 0, "Shutdown Flow");
                }

                if (FlightData.CurrentInfo.flowPhase == "13" || FlightData.CurrentInfo.flowPhase == "14" ||
                    FlightData.CurrentInfo.flowPhase == "15" || FlightData.CurrentInfo.flowPhase == "16")
                {
                    if (!playCalls)
                        return;
                    await SoundPlayer.PlaySoundHelper(@"FO\Supplemental_Flow.wav", 0, "Supplemental Flow");
                }
            }
            else if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_CallCheckList))
            {
                if (FlightData.CurrentInfo.flowPhase == "1" || FlightData.CurrentInfo.flowPhase == "100")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Cockpit_Preparation_Checklist.wav", 0, "Cockpit Preparation Checklist");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\PreFlight_Checklist.wav", 0, "PreFlight Checklist");
                }

                if (FlightData.CurrentInfo.flowPhase == "2")
                    await SoundPlayer.PlaySoundHelper(@"FO\Before_Start_Checklist.wav", 0, "Before Start Checklist");

                if (FlightData.CurrentInfo.flowPhase == "4")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Start_Checklist.wav", 0, "After Start Checklist");

                if (FlightData.CurrentInfo.flowPhase == "5")
                    await SoundPlayer.PlaySoundHelper(@"FO\Taxi_Checklist.wav", 0, "Taxi Checklist");

                if (FlightData.CurrentInfo.flowPhase == "6")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Lineup_Checklist.wav", 0, "Lineup_ Checklist");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\Takeoff_Checklist.wav", 0, "Takeoff Checklist");
                }

                if (FlightData.CurrentInfo.flowPhase == "7")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Takeoff_Checklist.wav", 0, "After Takeoff Checklist");

                if (FlightData.CurrentInfo.flowPhase == "8")
                    await SoundPlayer.PlaySoundHelper(@"FO\Descent_Checklist.wav", 0, "Descent Checklist");

                if (FlightData.CurrentInfo.flowPhase == "9")
                    await SoundPlayer.PlaySoundHelper(@"FO\Approach_Checklist.wav", 0, "Approach Checklist");

                if (FlightData.CurrentInfo.flowPhase == "10")
                    await SoundPlayer.PlaySoundHelper(@"FO\Landing_Checklist.wav", 0, "Landing Checklist");

                if (FlightData.CurrentInfo.flowPhase == "11")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Landing_Checklist.wav", 0, "After Landing Checklist");

                if (FlightData.CurrentInfo.flowPhase == "12")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Parking_Checklist.wav", 0, "Parking Checklist");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\Shutdown_Checklist.wav", 0, "Shutdown Checklist");
                }

                if (FlightData.CurrentInfo.flowPhase == "13" || FlightData.CurrentInfo.flowPhase == "14" ||
                    FlightData.CurrentInfo.flowPhase == "15" || FlightData.CurrentInfo.flowPhase == "16")
                    await SoundPlayer.PlaySoundHelper(@"FO\Supplemental_Checklist.wav", 0, "Supplemental Checklist");
            }
        }

        /// <summary>
        /// Plays the completion call for the phase when checklist calls are on. It uses the same
        /// phase and Airbus mapping as the opening call in PreActions, and phases 13 to 16 share
        /// one generic completion sound.
        /// </summary>
        private static async Task ChecklistComplete()
        {
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_CallCheckList))
            {
                if (FlightData.CurrentInfo.flowPhase == "1" || FlightData.CurrentInfo.flowPhase == "100")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Cockpit_Preparation_Checklist_Completed.wav", 0, "Cockpit Preparation Checklist Completed");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\PreFlight_Checklist_Completed.wav", 0, "PreFlight Checklist Completed");
                }

                if (FlightData.CurrentInfo.flowPhase == "2")
                    await SoundPlayer.PlaySoundHelper(@"FO\Before_Start_Checklist_Completed.wav", 0, "Before Start Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "4")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Start_Checklist_Completed.wav", 0, "After Start Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "5")
                    await SoundPlayer.PlaySoundHelper(@"FO\Taxi_Checklist_Completed.wav", 0, "Taxi Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "6")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Lineup_Checklist_Completed.wav", 0, "Lineup_ Checklist Completed");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\Takeoff_Checklist_Completed.wav", 0, "Takeoff Checklist Completed");
                }

                if (FlightData.CurrentInfo.flowPhase == "7")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Takeoff_Checklist_Completed.wav", 0, "After Takeoff Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "8")
                    await SoundPlayer.PlaySoundHelper(@"FO\Descent_Checklist_Completed.wav", 0, "Descent Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "9")
                    await SoundPlayer.PlaySoundHelper(@"FO\Approach_Checklist_Completed.wav", 0, "Approach Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "10")
                    await SoundPlayer.PlaySoundHelper(@"FO\Landing_Checklist_Completed.wav", 0, "Landing Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "11")
                    await SoundPlayer.PlaySoundHelper(@"FO\After_Landing_Checklist_Completed.wav", 0, "After Landing Checklist Completed");

                if (FlightData.CurrentInfo.flowPhase == "12")
                {
                    if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        await SoundPlayer.PlaySoundHelper(@"FO\Parking_Checklist_Completed.wav", 0, "Parking Checklist Completed");
                    else
                        await SoundPlayer.PlaySoundHelper(@"FO\Shutdown_Checklist_Completed.wav", 0, "Shutdown Checklist Completed");
                }

                if (FlightData.CurrentInfo.flowPhase == "13" || FlightData.CurrentInfo.flowPhase == "14" ||
                    FlightData.CurrentInfo.flowPhase == "15" || FlightData.CurrentInfo.flowPhase == "16")
                    await SoundPlayer.PlaySoundHelper(@"FO\Checklist_Completed.wav", 0, "Runway Change Checklist Completed");
            }
        }
        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Per-item reset run before every status check, so no item inherits another's readbacks,
        /// bypass press or done state.
        /// </summary>
        private static void ResetChecklistItems()
        {
            readback1 = 0;
            readback2 = 0;
            readback3 = 0;
            _isCheckListItemSet = false;
            FlightData.Flags.isByPassBtnPressed = false;
            FlightData.Flags.isWaitingForVoiceCmd = false;
        }

        /// <summary>
        /// Marks the phase done and moves currentActions to the next phase: "1" or "100" gives 2,
        /// "2" gives 3, and so on up to "12" giving 13. "13" gives 14 and "14" gives 15, with no
        /// completion flag set for either. Phases 15, 16 and any other value leave currentActions
        /// unchanged. It then clears the action boxes and reports completion on the UI thread.
        /// </summary>
        private static void PostActions()
        {
            // advance current action
            if (FlightData.CurrentInfo.flowPhase == "1" || FlightData.CurrentInfo.flowPhase == "100")
            {
                FlightData.Flags.isPhaseCompleted1 = true;
                FlightData.CurrentInfo.currentActions = 2;
            }
            else if (FlightData.CurrentInfo.flowPhase == "2")
            {
                FlightData.Flags.isPhaseCompleted2 = true;
                FlightData.CurrentInfo.currentActions = 3;
            }
            else if (FlightData.CurrentInfo.flowPhase == "3")
            {
                FlightData.Flags.isPhaseCompleted3 = true;
                FlightData.CurrentInfo.currentActions = 4;
            }
            else if (FlightData.CurrentInfo.flowPhase == "4")
            {
                FlightData.Flags.isPhaseCompleted4 = true;
                FlightData.CurrentInfo.currentActions = 5;
            }
            else if (FlightData.CurrentInfo.flowPhase == "5")
            {
                FlightData.Flags.isPhaseCompleted5 = true;
                FlightData.CurrentInfo.currentActions = 6;
            }
            else if (FlightData.CurrentInfo.flowPhase == "6")
            {
                FlightData.Flags.isPhaseCompleted6 = true;
                FlightData.CurrentInfo.currentActions = 7;
            }
            else if (FlightData.CurrentInfo.flowPhase == "7")
            {
                FlightData.Flags.isPhaseCompleted7 = true;
                FlightData.CurrentInfo.currentActions = 8;
            }
            else if (FlightData.CurrentInfo.flowPhase == "8")
            {
                FlightData.Flags.isPhaseCompleted8 = true;
                FlightData.CurrentInfo.currentActions = 9;
            }
            else if (FlightData.CurrentInfo.flowPhase == "9")
            {
                FlightData.Flags.isPhaseCompleted9 = true;
                FlightData.CurrentInfo.currentActions = 10;
            }
            else if (FlightData.CurrentInfo.flowPhase == "10")
            {
                FlightData.Flags.isPhaseCompleted10 = true;
                FlightData.CurrentInfo.currentActions = 11;
            }
            else if (FlightData.CurrentInfo.flowPhase == "11")
            {
                FlightData.Flags.isPhaseCompleted11 = true;
                FlightData.CurrentInfo.currentActions = 12;
            }
            else if (FlightData.CurrentInfo.flowPhase == "12")
            {
                FlightData.Flags.isPhaseCompleted12 = true;
                FlightData.CurrentInfo.currentActions = 13;
            }
            else if (FlightData.CurrentInfo.flowPhase == "13")
            {
                FlightData.CurrentInfo.currentActions = 14;
            }
            else if (FlightData.CurrentInfo.flowPhase == "14")
            {
                FlightData.CurrentInfo.currentActions = 15;
            }

            var page = CurrentInstance;
            if (page != null)
            {
                // Dispatcher.Invoke blocks the worker until the UI has cleared the boxes and run
                // PostFlowChkActions, so the flags below are reset only after that.
                page.Dispatcher.Invoke(() =>
                {
                    var pageNow = CurrentInstance;
                    pageNow.rtbCopilotActions.Document.Blocks.Clear();
                    pageNow.rtbPilotActions.Document.Blocks.Clear();
                    SetFormattedLineInRichTextBox(pageNow.rtbAlerts, "\nPHASE COMPLETED", Brushes.PaleGreen);
                    pageNow.PostFlowChkActions();
                });
            }

            // These are cleared even when there is no page to update, so the rest of the app sees
            // the run as finished.
            _isCheckListOnly = false;
            _isFlowOrChkLstStarted = false;
            _isAutoFlowInProgress = false;
        }
        #endregion

        #region Builders (Inlined/Upgraded)
        /// <summary>
        /// Rebuilds currentFlows and currentChklist from
        /// &lt;flowsChkFolder&gt;\&lt;profile&gt;\&lt;checklist&gt;.dat, keeping only lines whose
        /// first field equals the current phase. Both strings are emptied first, so a missing file
        /// or no matching lines leaves them empty, and a flow run then marks the phase complete at
        /// once.
        /// </summary>
        private static void ChkListFlowIntoString()
        {
            string flowChkPath = Path.Combine(
                Path.Combine(Utility.flowsChkFolder, FlightData.CurrentInfo.acftProfileLoaded),
                FlightData.CurrentInfo.chkLstLoaded + ".dat");

            currentFlows = string.Empty;
            currentChklist = string.Empty;

            if (File.Exists(flowChkPath))
            {
                // Reads the whole file at once; a read error throws out to the caller's catch.
                string[] lines = File.ReadAllLines(flowChkPath);
                // Counts kept phase lines only, so the Line number in error messages is the number
                // of lines kept so far, not the line's position in the file.
                int lineOfFlow = 0;

                // Starts at 1, so reading stops at the second line that does not have exactly four
                // fields: the first such line makes it 2 and the second makes it 3.
                int iReps = 1;
                foreach (var line in lines)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        var parts = line.Split(';');
                        int linePartsCount = parts.Length;
                        // Lines of the current phase are kept whatever their field count, and they
                        // are upper-cased before being stored. Lines whose second field is neither
                        // 1 nor 2 are counted but dropped.
                        if (parts.Length >= 2 && parts[0] == FlightData.CurrentInfo.flowPhase)
                        {
                            if (parts[1] == "1") currentFlows += line.ToUpper() + Environment.NewLine;
                            else if (parts[1] == "2") currentChklist += line.ToUpper() + Environment.NewLine;
                            lineOfFlow++;
                        }

                        // The four-field check covers every non-blank line from any phase, and it
                        // runs after the line may already have been kept.
                        if (linePartsCount != 4)
                        {
                            iReps++;
                            Logs.FSFO_Log log = Logs.CurrentFsfoLog;
                            log.CHKFLOWS += $"Error detected at: {parts[0]} at Line {lineOfFlow}{Environment.NewLine}";
                            // Breaking here stops reading the file, so lines after the second
                            // malformed one are never kept, even for the current phase.
                            if (iReps >= 3) break;
                        }
                    }
                }
            }
            else
            {
                Logs.FSFO_Log log = Logs.CurrentFsfoLog;
                log.CHKFLOWS += $"File not found: {flowChkPath}{Environment.NewLine}";
            }
        }

        /// <summary>
        /// Fills the page's pilot and copilot action boxes, and their matching static text, from
        /// semicolon lines. It uses CurrentInstance without a null check, so a page must exist.
        /// Dispatcher.Invoke runs it synchronously on the UI thread, so the worker can call it.
        /// </summary>
        private static void LoadDataIntoRtb(string actions)
        {
            var page = FSFO_V6.Controls.Page_CheckLstFlows.CurrentInstance;

            page.Dispatcher.Invoke(() =>
            {
                page.rtbCopilotActions.Document.Blocks.Clear();
                page.rtbPilotActions.Document.Blocks.Clear();
                FSFO_V6.Controls.Page_CheckLstFlows.CopilotActions = string.Empty;
                FSFO_V6.Controls.Page_CheckLstFlows.PilotActions = string.Empty;

                foreach (string line in actions.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = line.Split(';'); // split by semicolon
                    if (parts.Length >= 4)
                    {
                        string actionText;
                        string actionResult;
                        // For LVAR, ROTOR_BRAKE and SIMVAR items the fourth field is split into at
                        // most three '='-separated parts, shown as the third part with the second
                        // part as the result. L:X=1=BEACON shows BEACON with result 1, and A=B=C=D
                        // keeps C=D as the label. With fewer than two '=' signs the item name and
                        // raw value are shown.
                        if (string.Equals(parts[2].Trim(), "LVAR", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(parts[2].Trim(), "ROTOR_BRAKE", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(parts[2].Trim(), "SIMVAR", StringComparison.OrdinalIgnoreCase))
                        {
                            // split into at most three parts
                            string[] partsLvar = parts[3].Split(new[] { '=' }, 3);
                            if (partsLvar.Length == 3)
                            {
                                actionText = partsLvar[2].Trim();
                                actionResult = partsLvar[1].Trim();
                            }
                            else
                            {
                                actionText = parts[2].Trim();
                                actionResult = parts[3];
                            }
                        }
                        else
                        {
                            // use existing formatting logic
                            actionText = parts[2].Replace("_", " ");
                            if (actionText.EndsWith("s"))
                                actionText = actionText.Substring(0, actionText.Length - 1);

                            actionResult = parts[3];
                        }


                        // pad actionText to 23 chars
                        int padCount = 23 - actionText.Length;
                        // The label is padded with dots to 23 characters before the result:
                        // BATTERY (7 characters) gets 16 dots and then ON. Labels of 23 characters
                        // or more get no dots and run straight into the result.
                        padCount = padCount > 0 ? padCount : 0; // avoid negative
                        var padding = new string('.', padCount);
                        string combinedLine = actionText + padding + actionResult;

                        string cpt = actionResult;
                        // MISC_TEXT, CAPT_ACTIONS and CAPT items go to the pilot box as the result
                        // text alone; every other item goes to the copilot box as the padded label
                        // line.
                        if (parts[2].Trim() == "MISC_TEXT" || parts[2].Trim() == "CAPT_ACTIONS" || parts[2].Trim() == "CAPT")
                        {
                            FSFO_V6.Controls.Page_CheckLstFlows.PilotActions += cpt + Environment.NewLine;
                            page.rtbPilotActions.Document.Blocks.Add(new Paragraph(new Run(cpt))
                            {
                                Foreground = Brushes.White,
                                Margin = new Thickness(0)
                            });
                        }
                        else
                        {
                            FSFO_V6.Controls.Page_CheckLstFlows.CopilotActions += combinedLine + Environment.NewLine;
                            page.rtbCopilotActions.Document.Blocks.Add(new Paragraph(new Run(combinedLine))
                            {
                                Foreground = Brushes.White,
                                Margin = new Thickness(0)
                            });
                        }
                    }
                }
            });
        }
        #endregion

    }
}
