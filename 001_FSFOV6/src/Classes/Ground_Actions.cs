/*
 * Advances the ground part of a flight one step for each call to Actions. Each call first runs a
 * fixed sequence of monitors, then acts on the current flight segment. The monitors read simulator
 * values held by MainWindow and FsuipcMgt. They use one-shot flags in FlightData.Flags and the
 * static tick counters here so that a callout plays once, or only after its condition has held for
 * a set number of calls. The segment string moves PREFLIGHT to TAXI-OUT to TO ROLL, and ROLLOUT to
 * TAXI-IN to SHUTDOWN. Block-out time and fuel are recorded on the first transition and block time
 * and fuel on the last. The nested GroundComms and Dispatch_Messages classes drive announcements,
 * the loadsheet and the summary panel at the same per-call pace.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using FSFO_V6.Helpers;
using System.Windows.Documents;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// All state is static, so the counters and latches below are shared by every caller in the
    /// process, and each counter advances at most once per call to Actions that reaches its code.
    /// </summary>
    class Ground_Actions
    {

        // properties
        private static int _Eng1Delay;
        /// <summary>
        /// Like _Eng1Delay above, each per-engine counter counts calls while that engine's
        /// combustion flag is 1 and it has not yet been announced. The callout fires when the count
        /// reaches 160, because 160 / 10 = 16 is the first integer quotient above 15.
        /// </summary>
        private static int _Eng2Delay;
        private static int _Eng3Delay;
        private static int _Eng4Delay;
        /// <summary>
        /// Counts calls while AcftSystemStatus.Engines.Running() is true before the engines are
        /// declared stable, and goes back to zero when isEngStarted is set.
        /// </summary>
        private static int _EngStableDelay;
        /// <summary>
        /// Counts calls on which all conditions for the first officer's taxi-out greeting to
        /// passengers hold; the greeting needs 50 of them, since 50 / 10 = 5.
        /// </summary>
        private static int _grndDelayPilots;
        /// <summary>
        /// One counter serves the PREFLIGHT, TAXI-IN and SHUTDOWN cabin crew messages in turn; each
        /// message resets it to zero when it plays.
        /// </summary>
        private static int _cabinCrewDelay;
        /// <summary>
        /// Counts calls while the loadsheet is pending; the loadsheet is built and shown when it
        /// reaches 45.
        /// </summary>
        private static int _groundCrewDelay;
        /// <summary>
        /// Read by the nested Dispatch_Messages class, which rebuilds the summary panel only when
        /// this reaches 300 and then starts it again from zero.
        /// </summary>
        private static int _messageDelay;

        /// <summary>
        /// Set by InitialEngStartCheck or CheckForEngStart; while it is true in PREFLIGHT, Actions
        /// moves the segment to TAXI-OUT.
        /// </summary>
        public static bool isEngStarted = false;
        /// <summary>
        /// Latched when the ground speed callout plays and cleared only after speed falls 5 below
        /// the threshold, so the callout does not repeat while speed hovers at the limit.
        /// </summary>
        private static bool isGrndSpdWarn = false;
        /// <summary>
        /// Latched once the open-door warning has played, so later calls do not repeat it while the
        /// flag stays set.
        /// </summary>
        private static bool isDoorOpenedWarn = false;
        /// <summary>
        /// Makes InitialEngStartCheck do its work on the first call to Actions only.
        /// </summary>
        public static bool isInitialEngStartChkDone = false;

        /// <summary>
        /// Re-entrancy guard for Actions, switched with Interlocked so that two overlapping calls
        /// cannot both run a step.
        /// </summary>
        private static int _actionsBusy = 0; // 0/1

        // Ground_Actions
        public static void Actions()
        {
            // Exchange writes 1 and returns the previous value. A previous value of 1 means
            // another call is partway through a step, so this call is dropped, not queued.
            if (System.Threading.Interlocked.Exchange(ref _actionsBusy, 1) == 1) return;
            // The finally block releases the guard even when a monitor throws. Many helpers below
            // are async void and hand control back here at their first unfinished await, so the
            // guard covers only the synchronous part of a step; work that resumes after such an
            // await runs outside this try block.
            try
            {
                // The order matters. InitialEngStartCheck runs before the segment switch, so an
                // aircraft loaded with its engines already burning sets isEngStarted and leaves
                // PREFLIGHT on the very first call.
                AutoFlow();
            // InitialEngStartCheck
            InitialEngStartCheck();
            // Monitor Safety
            MonitorSafety();
            // Monitor Missed Checklists
            MonitorMissedChkLst();
            // RAAS (Runway Awareness and Advisory System)
            RunwayAwarenessAlert();
            // Aircraft Lights
            GroundLights();
            // RealLife Ground Comms
            GroundComms.Ambiance();
            // The GroundComms calls and Dispatch_Messages run on every step whatever the segment;
            // each one filters on the segment and its own flags.
            GroundComms.Crew();
            GroundComms.Pilots();
            GroundComms.GroundCrew();
            // Notify user
            Dispatch_Messages.Ground();

            // Only the branches below change flightSegment. The switch is evaluated once per step,
            // so a new segment's branch first runs on the next call.
            switch (FlightData.CurrentInfo.flightSegment)
            {
                case "PREFLIGHT":
                    // In this path isEngStarted is set only after the stabilized callout's await
                    // completes, so the transition check just below sees it on a later call, not
                    // while the sound is still pending.
                    CheckForEngStart();
                    BoardingStatus();
                    CrewActions.CDU.SyncVspeeds();
                    // Transition to TAXI-OUT; the block runs once because the segment changes
                    // inside it. On this call SyncVspeeds runs a second time when the sync option
                    // is on.
                    if (isEngStarted)
                    {
                        FlightData.CurrentInfo.flightSegment = "TAXI-OUT";
                        if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SyncVSpeeds)) CrewActions.CDU.SyncVspeeds();
                        // The block-out time and fuel captured here are subtracted in the TAXI-IN
                        // branch to give block time and block fuel.
                        LogBook.Data.blockOutTime = FSUIPC.FSUIPCConnection.UTCDateTime;
                        LogBook.Data.blockFuelOut = MainWindow.Weight_acftFuel.Value;
                        // Stop Boarding Ambiance
                        SoundPlayer.StopRampAmbiance();
                        SoundPlayer.StopBoardingAmbiance();
                        // Perform Post Flow Actions
                        if (!(FlightData.Flags.isPhaseCompleted3 || CheckListAndFlows._isFlowOrChkLstStarted))
                        {
                            // isPhaseCompleted3 is set before PostFlowChkActions is called, which
                            // keeps the post-flow actions to a single run. They are skipped
                            // entirely if a flow or checklist has already been started.
                            FlightData.Flags.isPhaseCompleted3 = true;
                            FSFO_V6.Controls.Page_CheckLstFlows.CurrentInstance.PostFlowChkActions();
                        }

                    }
                    break;
                case "TAXI-OUT":
                    // Apply brakes if slowing down after takeoff
                    ApplyBrakes();
                    // Transition on takeoff roll if above 40KTS Or Takeoff check is done
                    if (FsuipcMgt.CalculatedData.acftGrndSpd > 39.0 || FlightData.Flags.isPhaseCompleted6)
                    {
                        // Taken when ground speed is above 39 (39.5 qualifies, 39.0 does not) or
                        // as soon as isPhaseCompleted6 is set, whichever comes first.
                        FlightData.CurrentInfo.flightSegment = "TO ROLL";
                        // Runs once, on the call that makes the TO ROLL transition.
                        AcftSystemStatus.ConfigChanges.SetSystemsForMonitor();
                    }
                    break;
                case "TO ROLL":
                    // The General routine always runs first. Any acftType other than exactly
                    // "AIRBUS" takes the Boeing routine.
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallTakeoffLndgRoll))
                    {
                        // CANCEL takeoff
                        CrewActions.TakeoffRoll.General();
                        if (FlightData.CurrentInfo.acftType == "AIRBUS") CrewActions.TakeoffRoll.Airbus();
                        else CrewActions.TakeoffRoll.Boeing();
                    }

                    //FS10/PSX Boeing specific (use throttle lever instead of reverse to cancel takeoff if option is set)
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_PressPmdgTakeoffPwrScrew))
                        CrewActions.TakeoffRoll.PressPmdgTakeoffScrew();
                    // This branch has no exit condition, so the segment stays TO ROLL until
                    // something else changes it.
                    break;
                case "ROLLOUT":
                    // The same aircraft split as on the takeoff roll, but without a General step.
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallTakeoffLndgRoll))
                    {
                        // CANCEL Landing
                        if (FlightData.CurrentInfo.acftType == "AIRBUS") CrewActions.LandingRoll.Airbus();
                        else CrewActions.LandingRoll.Boeing();
                    }
                    // Transition into Taxi In
                    if (FsuipcMgt.CalculatedData.acftGrndSpd < 25)
                    {
                        // Below 25 knots of ground speed (24.9, for example) the landing roll
                        // ends. Taxi-in then re-enables ApplyBrakes, RAAS and ground lights, which
                        // skip the roll segments.
                        FlightData.CurrentInfo.flightSegment = "TAXI-IN";
                    }
                    break;
                case "TAXI-IN":
                    // Stop algorithm when engines have been shutdown
                    // Apply brakes if slowing down during landing roll
                    ApplyBrakes();

                    // Shutdown is detected from engine state alone, whatever the speed.
                    if (!AcftSystemStatus.Engines.Running())
                    {
                        // The segment change makes the block calculation below run only once.
                        FlightData.CurrentInfo.flightSegment = "SHUTDOWN";
                        // Compute FlightTime
                        LogBook.Data.blockTime = (FSUIPC.FSUIPCConnection.UTCDateTime - LogBook.Data.blockOutTime).ToString(@"hh\:mm");
                        // Block time takes the hours and minutes of the elapsed span: out at 10:15
                        // and now 12:03 gives "01:48". Block fuel is fuel out minus fuel now,
                        // formatted with F0: 12000 - 8450.6 gives "3549".
                        LogBook.Data.blockFuel = (LogBook.Data.blockFuelOut - MainWindow.Weight_acftFuel.Value).ToString("F0");
                    }
                    break;
                case "SHUTDOWN":
                    // After shutdown, only deboarding and cargo unloading progress is polled on
                    // each step.
                    DeBoardingStatus();
                    break;
            }
            }
            catch (Exception ex)
            {
                // The error is appended to the ENVIRONMENT log text and not rethrown, so a failed
                // step leaves the caller running and the next call tries again.
                Logs.CurrentFsfoLog.ENVIRONMENT += $"[Ground Actions] {ex}" + Environment.NewLine;
            }
            finally { System.Threading.Interlocked.Exchange(ref _actionsBusy, 0); }
        }

        // Pre-Set Auto Flows
        private static void AutoFlow()
        {
            // Controlled by Pause button. Resumes with RESUME button
            if (CheckListAndFlows._isAutoFlowPaused) return;

            // Preset Policy is set to NONE
            if (UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy == "NONE") return;

            // AutoFlow is not in progress and Override button was not pressed manually
            if ((!CheckListAndFlows._isAutoFlowInProgress) && (!CheckListAndFlows._isFlowOrChkLstStarted))
                switch (UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy)
                {
                    // Dispatch is by exact policy text; any value other than these three does
                    // nothing.
                    case "USER": Helpers.AutoFlows.Ground.MonitorUser(); break;
                    case "SMART": Helpers.AutoFlows.Ground.MonitorPreSet_Smart(); break;
                    case "LIGHTS": Helpers.AutoFlows.Ground.MonitorPreSet_Lights(); break;   
                }

        }

        // Boarding Status
        private static void BoardingStatus()
        {
            // Cargo states are checked first and the chain stops at the first match. While cargo
            // loading is in state 1 or 4, passenger boarding status is not polled on that call.
            if (FlightData.CurrentInfo.fsfoCargoState == BoardingState.Boarding)
                AcftServices.MSFS_Ground_Services.CargoLoadingStatus();

            else if (FlightData.CurrentInfo.fsfoCargoState == BoardingState.GsxBoarding)
                AcftServices.GSX_Ground_Services.CargoLoadingStatus();

            // MSFS
            else if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Boarding)
                AcftServices.MSFS_Ground_Services.BoardingStatus();

            // GSX
            else if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.GsxBoarding)
                AcftServices.GSX_Ground_Services.BoardingStatus();
        }
        // DeBoarding Status
        private static void DeBoardingStatus()
        {
            // Mirrors BoardingStatus for unloading, again with cargo states taking priority over
            // passenger states.
            if (FlightData.CurrentInfo.fsfoCargoState == BoardingState.Deboarding)
                AcftServices.MSFS_Ground_Services.CargoUnLoadingStatus();

            else if (FlightData.CurrentInfo.fsfoCargoState == BoardingState.GsxDeboarding)
                AcftServices.GSX_Ground_Services.CargoUnloadingStatus();

            // MSFS
            else if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Deboarding)
                AcftServices.MSFS_Ground_Services.DeBoardingStatus();
            // GSX
            else if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.GsxDeboarding)
                AcftServices.GSX_Ground_Services.DeBoardingStatus();
        }

        // Calls Engine Start
        public static async void CallEngStart(string eng)
        {
            // The engine id becomes part of both the sound file name and its caption, so "2" plays
            // Starting_Engine_2.wav. The value "0" selects the all-engines file instead.
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallEngStart))
            {
                // The callouts are only played; no flag or counter changes here, so a caller that
                // repeats a call hears the sound again.
                if (eng == "0") await SoundPlayer.PlaySoundHelper(@"FO\Starting_Engines.wav", (int)SoundPriority.CoPilot, "Starting Engines");
                else await SoundPlayer.PlaySoundHelper(@"FO\Starting_Engine_" + eng + ".wav", (int)SoundPriority.CoPilot, "Starting Engine " + eng);
            }
        }

        // RAAS (Runway Awareness And Advisory System)
        private static async void RunwayAwarenessAlert()
        {
            // FSUIPC Offset minus text
            // 0C70 Distance from runway centreline in metres (signed) - left +ve
            // 0C82 Centreline[°], signed - right +ve
            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Raas)) return;

            // Ignore on ROLL and TO ROLL
            if ((FlightData.CurrentInfo.flightSegment == "ROLLOUT") || (FlightData.CurrentInfo.flightSegment == "TO ROLL")) return;
            // Suspended during both high-speed rolls; in every other segment the RAAS ground tick
            // runs on each step.
            await RAAS.GroundTickAsync();
        }

        // Ground Lights
        private static async void GroundLights()
        {
            // Do not play in planes that do not support
            if (string.IsNullOrWhiteSpace(UsersConfigs.CurrentUserSettings?.Sops_ManageGrndLights) || UsersConfigs.CurrentUserSettings.Sops_ManageGrndLights.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                return;

            // Ignore transition on Takeoff/Landing ROLL
            if ((FlightData.CurrentInfo.flightSegment == "ROLLOUT") || (FlightData.CurrentInfo.flightSegment == "TO ROLL")
                || (FlightData.CurrentInfo.flightSegment == "PREFLIGHT") || (FlightData.CurrentInfo.flightSegment == "SHUTDOWN")
                ) return;
            // Only TAXI-OUT, TAXI-IN and any other segment not listed reach this call, since
            // PREFLIGHT, SHUTDOWN and both rolls return early.
            await CrewActions.AcftLights.Ground();

        }

        // Check Engine Start Status
        private static async void CheckForEngStart()
        {
            // Does nothing once isEngStarted is true, so none of the counters below move after
            // that point.
            if (!isEngStarted)
            {
                // 4 engines case
                // engine starting indicator (#1 -> #4)
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallEngStart))
                {
                    // The per-engine callouts depend on the CallEngStart option, but the
                    // stabilization check after this block runs whether or not the option is on.
                    if ((MainWindow.eng1CombustionFlag.Value == 1) && (!FlightData.Flags.isEng1Started))
                    {
                        // The counter grows only on calls where the combustion flag is exactly 1
                        // and this engine is not yet flagged as started.
                        _Eng1Delay++;
                        // After 159 counted calls, 159 / 10 is 15, which is not above 15. Call 160
                        // gives 16 and triggers the callout.
                        if (_Eng1Delay / 10 > 15)
                        {
                            // The started flag is set before the await, so calls that arrive
                            // during playback skip this engine instead of replaying the sound.
                            FlightData.Flags.isEng1Started = true;
                            await SoundPlayer.PlaySoundHelper(@"FO\Engine_1_Started.wav", (int)SoundPriority.CoPilot, "Engine 1 Started");
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nEngine 1 Started", Brushes.Orange);
                            _Eng1Delay = 0;
                        }
                    }
                    if ((MainWindow.eng2CombustionFlag.Value == 1) && (!FlightData.Flags.isEng2Started))
                    {
                        _Eng2Delay++;
                        if (_Eng2Delay / 10 > 15)
                        {
                            FlightData.Flags.isEng2Started = true;
                            await SoundPlayer.PlaySoundHelper(@"FO\Engine_2_Started.wav", (int)SoundPriority.CoPilot, "Engine 2 Started");
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nEngine 2 Started", Brushes.Orange);
                            _Eng2Delay = 0;
                        }
                    }
                    if ((MainWindow.eng3CombustionFlag.Value == 1) && (!FlightData.Flags.isEng3Started))
                    {
                        _Eng3Delay++;
                        if (_Eng3Delay / 10 > 15)
                        {
                            FlightData.Flags.isEng3Started = true;
                            await SoundPlayer.PlaySoundHelper(@"FO\Engine_3_Started.wav", (int)SoundPriority.CoPilot, "Engine 3 Started");
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nEngine 3 Started", Brushes.Orange);
                            _Eng3Delay = 0;
                        }
                    }
                    if ((MainWindow.eng4CombustionFlag.Value == 1) && (!FlightData.Flags.isEng4Started))
                    {
                        _Eng4Delay++;
                        if (_Eng4Delay / 10 > 15)
                        {
                            FlightData.Flags.isEng4Started = true;
                            await SoundPlayer.PlaySoundHelper(@"FO\Engine_4_Started.wav", (int)SoundPriority.CoPilot, "Engine 4 Started");
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nEngine 4 Started", Brushes.Orange);
                            _Eng4Delay = 0;
                        }
                    }
                }

                // Stabilization requires Running() to stay true while the counter climbs. This
                // block is the only place in the method that sets isEngStarted.
                if (AcftSystemStatus.Engines.Running())
                {
                    // The counter is not cleared when Running() turns false, so counted calls
                    // carry over if the engines stop and restart before stabilization.
                    _EngStableDelay++;
                    // For aircraft with more than two engines, the first branch waits for 760
                    // counted calls (76 > 75). The else branch below, for two engines or fewer,
                    // fires at 460 (46 > 45).
                    if ((MainWindow.totalAcftEngines.Value > 2) && (_EngStableDelay / 10 > 75))
                    {
                        if (!isEngStarted)
                        {
                            isEngStarted = true;
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nAll Engines Stabilized", Brushes.PaleGreen);
                            await SoundPlayer.PlaySoundHelper(@"FO\All_Engines_Stabilized.wav", (int)SoundPriority.CoPilot, "All Engines Stabilized");
                            _EngStableDelay = 0;
                        }
                    }
                    else if ((MainWindow.totalAcftEngines.Value <= 2) && (_EngStableDelay / 10 > 45) && (!isEngStarted))
                    {
                        isEngStarted = true;
                        Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nAll Engines Stabilized", Brushes.PaleGreen);
                        await SoundPlayer.PlaySoundHelper(@"FO\All_Engines_Stabilized.wav", (int)SoundPriority.CoPilot, "All Engines Stabilized");
                        _EngStableDelay = 0;
                    }
                }
            }
        }

        // Monitor Safety Checks
        private static async void MonitorSafety()
        {
            // Every check in this method depends on the SafetyChecks option.
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SafetyChecks))
            {
                bool engChk = AcftSystemStatus.Engines.Running();
                bool doorChk = AcftSystemStatus.Configuration.Doors();
                // A threshold of 0 or less turns off the speed check. When the threshold is
                // positive, the segment return below leaves the whole method, so during TO ROLL
                // and ROLLOUT the door and takeoff configuration checks are skipped as well.
                int grndSpdWarn = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_GrndSpdWarnMph);

                // Ground speed monitoring
                if (grndSpdWarn > 0)
                {
                    // Do not play message on seg TO Roll or RollOut
                    if ((FlightData.CurrentInfo.flightSegment == "TO ROLL") || (FlightData.CurrentInfo.flightSegment == "ROLLOUT")) return;
                    // Normal procedures
                    if ((!isGrndSpdWarn) && (FsuipcMgt.CalculatedData.acftGrndSpd >= grndSpdWarn))
                    {
                        // With a threshold of 30, the callout plays at 30. It stays latched until
                        // speed falls below 25, and it can play again the next time speed reaches
                        // 30.
                        isGrndSpdWarn = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\Check_The_Speed.wav", (int)SoundPriority.CoPilot, "Check The Speed");
                    }
                    else if ((isGrndSpdWarn) && (FsuipcMgt.CalculatedData.acftGrndSpd < (grndSpdWarn - 5))) isGrndSpdWarn = false;
                }

                // Cockpit Door alert if still opened after engines started
                if (engChk)
                {
                    // Reached on the first call where the engines are running with the door open.
                    // The latch is set before the sound is awaited, so calls during playback do
                    // not queue a second warning.
                    if (doorChk && (!isDoorOpenedWarn))
                    {
                        isDoorOpenedWarn = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\Check_The_Door.wav", (int)SoundPriority.CoPilot, "Check the Door");
                    }
                    else if ((!doorChk) && (isDoorOpenedWarn)) isDoorOpenedWarn = false;
                }

                // Monitor for takeoff configuration checking
                if (FlightData.Flags.isPhaseCompleted6 && (!FlightData.Flags.isTakeOffConfigChkd))
                {
                    // Play once
                    FlightData.Flags.isTakeOffConfigChkd = true;
                    // Runs once, on the first call after isPhaseCompleted6 is set, because
                    // isTakeOffConfigChkd is latched before any await.
                    bool flapChk = AcftSystemStatus.Configuration.Flaps();
                    bool spoilerChk = AcftSystemStatus.Configuration.Spoiler();
                    // Strobes -> On
                    AcftSystemStatus.Lights.Strobe();
                    // A false Flaps() result prompts a flaps check and a true Spoiler() result
                    // prompts a speed brake check. When both apply, they play one after the other.
                    if (!flapChk) await SoundPlayer.PlaySoundHelper(@"FO\Check_The_Flaps.wav", (int)SoundPriority.CoPilot, "Check the Flaps");
                    if (spoilerChk) await SoundPlayer.PlaySoundHelper(@"FO\Check_The_Speed_Brake.wav", (int)SoundPriority.CoPilot, "Check The Speed Brake");
                }

            }
        }

        // Monitor Missed Checklist
        private static async void MonitorMissedChkLst()
        {
            // Each question below is asked at most once, because its flag is latched whether or
            // not the warning plays.
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_MissedChecks))
            {
                // Check missed before start checklist
                if ((MainWindow.eng1CombustionFlag.Value > 0) || (MainWindow.eng2CombustionFlag.Value > 0))
                {
                    // Latched on the first combustion on engine 1 or 2. If the checklist is
                    // completed after that, no question follows, and if it was already completed,
                    // none plays.
                    if (!FlightData.Flags.isBeforeStartChkd)
                    {
                        FlightData.Flags.isBeforeStartChkd = true;
                        if (!FlightData.Flags.isPhaseCompleted2) await SoundPlayer.PlaySoundHelper(@"FO\Before_CheckList_Warn.wav", (int)SoundPriority.CoPilot, "Did we complete the before start checklist?");
                    }
                }

                // Check missed after start checklist
                if ((FsuipcMgt.CalculatedData.acftIndicatedAirSpd > 35.0) && (!FlightData.Flags.isAfterStartAndBeforeToChkd))
                {
                    // An indicated airspeed above 35 latches this check. The question plays if
                    // either phase 4 or phase 5 is incomplete.
                    FlightData.Flags.isAfterStartAndBeforeToChkd = true;
                    if ((!FlightData.Flags.isPhaseCompleted4) || (!FlightData.Flags.isPhaseCompleted5)) await SoundPlayer.PlaySoundHelper(@"FO\Before_CheckList_Warn.wav", (int)SoundPriority.CoPilot, "Did we complete all the after start procedures?");
                }
            }
        }

        // Apply Brakes if slowing down
        private static async void ApplyBrakes()
        {
            // Called from both the TAXI-OUT and TAXI-IN branches of Actions.
            if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_ApplyBrakes))
            {
                // The values between 20 and 28 are a dead band. Brakes are applied above 28 and
                // released at 20 or below, and between those values nothing changes, so small
                // speed changes do not toggle the brakes.
                int maxSpeed = 28; //knots
                int minSpeed = 20; //knots
                if ((FsuipcMgt.CalculatedData.acftGrndSpd > maxSpeed) && (!FlightData.Flags.isBrakesApplied))
                {
                    // Only engine 1's throttle decides this step. When it is above 1200, all four
                    // throttles are reduced by 1000: 5000 becomes 4000, and an engine 3 value of 0
                    // becomes -1000.
                    if (MainWindow.Eng1_Throttle.Value > 1200)
                    {
                        double throttle_eng1 = MainWindow.Eng1_Throttle.Value - 1000;
                        double throttle_eng2 = MainWindow.Eng2_Throttle.Value - 1000;
                        double throttle_eng3 = MainWindow.Eng3_Throttle.Value - 1000;
                        double throttle_eng4 = MainWindow.Eng4_Throttle.Value - 1000;

                        // Convert.ToInt16 rounds the double and throws an OverflowException for
                        // results outside -32768 to 32767.
                        MainWindow.Eng1_Throttle.Value = Convert.ToInt16(throttle_eng1);
                        MainWindow.Eng2_Throttle.Value = Convert.ToInt16(throttle_eng2);
                        MainWindow.Eng3_Throttle.Value = Convert.ToInt16(throttle_eng3);
                        MainWindow.Eng4_Throttle.Value = Convert.ToInt16(throttle_eng4);
                    }
                    // Both brakes are set to 10000 only when the left one is below that value; a
                    // higher value already present is left as it is.
                    if (MainWindow.acftLeftBrake.Value < 10000)
                    {
                        MainWindow.acftLeftBrake.Value = 10000;
                        MainWindow.acftRightBrake.Value = 10000;
                    }
                    // The latch keeps this branch from repeating until the release branch clears
                    // it.
                    FlightData.Flags.isBrakesApplied = true;
                    await SoundPlayer.PlaySoundHelper(@"FO\Applying_Brakes.wav", (int)SoundPriority.CoPilot, "Applying Brakes.");
                }
                else if ((FsuipcMgt.CalculatedData.acftGrndSpd <= minSpeed) && (FlightData.Flags.isBrakesApplied))
                {
                    // Release clears the latch and zeroes both brakes, whatever values they held
                    // before.
                    FlightData.Flags.isBrakesApplied = false;
                    MainWindow.acftLeftBrake.Value = 0;
                    MainWindow.acftRightBrake.Value = 0;
                }
            }
        }

        // Perform the initial Engines Status Check
        private static async void InitialEngStartCheck()
        {
            // The done flag is set on entry, so this check does not run again even when it finds
            // the engines off.
            if (isInitialEngStartChkDone) return; isInitialEngStartChkDone = true;
            // chk becomes true only when every engine counted for this aircraft shows a combustion
            // value above zero.
            bool chk = false;
            // The default case covers twin-engine aircraft and any other count, including 0, by
            // testing engines 1 and 2 only.
            switch (MainWindow.totalAcftEngines.Value)
            {
                default: if ((MainWindow.eng1CombustionFlag.Value > 0) && (MainWindow.eng2CombustionFlag.Value > 0)) chk = true; break;
                case 1: if (MainWindow.eng1CombustionFlag.Value > 0) chk = true; break;
                case 3:
                    if ((MainWindow.eng1CombustionFlag.Value > 0) && (MainWindow.eng2CombustionFlag.Value > 0) && (MainWindow.eng3CombustionFlag.Value > 0)) chk = true; break;
                case 4:
                    if ((MainWindow.eng1CombustionFlag.Value > 0) && (MainWindow.eng2CombustionFlag.Value > 0) && (MainWindow.eng3CombustionFlag.Value > 0) && (MainWindow.eng4CombustionFlag.Value > 0)) chk = true; break;
            }
            if (chk)
            {
                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nAll Engines Stabilized", Brushes.PaleGreen);
                // Set before the await, so on this first call the PREFLIGHT branch of Actions
                // already sees the engines as started and moves to TAXI-OUT.
                isEngStarted = true;
                _EngStableDelay = 0;
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallEngStart))
                {
                    await SoundPlayer.PlaySoundHelper(@"FO\All_Engines_Stabilized.wav", (int)SoundPriority.CoPilot, "All Engines Stabilized");
                }
            }

        }


        // --------------- GroundComms

        #region GroundComms
        public class GroundComms
        {
            // GroundComms Ambiance
            public static async void Ambiance()
            {
                // Runs only when the ambience option is on; segments other than PREFLIGHT and
                // SHUTDOWN do nothing.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_BoardLoadAmbience))
                    switch (FlightData.CurrentInfo.flightSegment)
                    {
                        case "PREFLIGHT":
                            // The door opens while phase 1 is incomplete. isCockpitDoorOpened is
                            // set first, so calls that arrive during the awaits below do not open
                            // it again.
                            if ((!FlightData.Flags.isCockpitDoorOpened) && (!FlightData.Flags.isPhaseCompleted1))
                            {
                                FlightData.Flags.isCockpitDoorOpened = true;
                                await SoundPlayer.PlayAmbianceSound(@"door_Open.wav");
                                // Delay door closing possibility
                                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(0.5));
                                // Start ambiance
                                SoundPlayer.StartRampAmbiance();
                                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(2));
                            }
                            // Once phase 1 is complete, this closes the door and stops the ramp
                            // ambience, boarding ambience and music. It runs once, because the
                            // flag is cleared here.
                            if ((FlightData.Flags.isCockpitDoorOpened) && (FlightData.Flags.isPhaseCompleted1))
                            {
                                FlightData.Flags.isCockpitDoorOpened = false;
                                await SoundPlayer.PlayAmbianceSound(@"door_Closed.wav");
                                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(0.5));
                                SoundPlayer.StopRampAmbiance();
                                SoundPlayer.StopBoardingAmbiance();
                                SoundPlayer.StopBoardingMusic();
                            }
                            break;
                        case "SHUTDOWN":
                            // At shutdown the door opens once; the flag stays set, so the sound is
                            // not replayed on later calls.
                            if (!FlightData.Flags.isCockpitDoorOpened)
                            {
                                FlightData.Flags.isCockpitDoorOpened = true;
                                await SoundPlayer.PlayAmbianceSound(@"door_Open.wav");
                                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(0.5));
                            }
                            break;
                        default:
                            break;
                    }

            }
            // GroundComms Crew
            public static async void Crew()
            {
                // Drawn on every call, even when no message plays. The same value picks matching
                // variants of the deboarding message and the captain's reply below.
                int rnd = Utility.RandomNbrGenerated(1, 4);

                // Cabin messages need the attendant option and a FltPln_Cargo value that starts
                // with N, ignoring case. Any crew sound in progress skips the whole call.
                if ((Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_FltAttendantMsgs)) && (FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase)))
                {
                    if (SoundPlayer.isCrewPlaying) return;
                    switch (FlightData.CurrentInfo.flightSegment)
                    {
                        // Play Crew Message only if Boarding status is DONE or BOARDING(2) is bypassed
                        case "PREFLIGHT":
                            // The message needs the GSX boarding LVar to equal 6, or
                            // fsfoBoardingState to be 2.
                            if ((FSUIPC.FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_STATE") == 6) || (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Loaded))
                            {
                                if ((!FlightData.Flags.isBoardingDoneMessagePlayed) && (!SoundPlayer.isPilotsPlaying))
                                {
                                    // The counter grows only on calls where no pilot sound is
                                    // playing and the message has not yet played; the message
                                    // plays on the 80th such call.
                                    _cabinCrewDelay++;
                                    if (_cabinCrewDelay >= 80)
                                    {
                                        FlightData.Flags.isBoardingDoneMessagePlayed = true;
                                        _cabinCrewDelay = 0;
                                        // Intercom pressing
                                        await Helpers.Intercom.FlightAttendants.FltAtt_to_FlightDeck(1);
                                    }
                                }
                            }
                            break;
                        case "TAXI-OUT":
                            // Triggered above 10 knots of ground speed. The flag is set first, and
                            // the long message starts through Task.Run without being awaited, so
                            // this method returns at once.
                            if ((FsuipcMgt.CalculatedData.acftGrndSpd > 10) && (!FlightData.Flags.isElecAirplaneModePlayed) && (!SoundPlayer.isPilotsPlaying))
                            {
                                FlightData.Flags.isElecAirplaneModePlayed = true;
                                _ = Task.Run(() => SoundPlayer.PlaySoundHelper(@"Crew\ElecDevice_Message.wav", (int)SoundPriority.CabinCrew,
                                    "At this time, please switch your electronic devices to airplane mode. Larger devices, such as laptops, should be turned off and stowed for takeoff. You may use smaller personal devices in airplane mode once we reach cruising altitude."));
                            }
                            break;
                        case "TAXI-IN":
                            if (!FlightData.Flags.isWelcomeMessagePlayed)
                            {
                                _cabinCrewDelay++;
                                if (_cabinCrewDelay >= 80)
                                {
                                    FlightData.Flags.isWelcomeMessagePlayed = true;
                                    _cabinCrewDelay = 0;
                                    // The file name ends with the timeOfDay value, so 2 gives
                                    // Welcome_Message2.wav. No playing-pilots check is made here,
                                    // unlike the other segments.
                                    _ = Task.Run(() => SoundPlayer.PlaySoundHelper(@"Crew\Welcome_Message" + MainWindow.timeOfDay.Value.ToString() + ".wav", (int)SoundPriority.CabinCrew,
                "Ladies and gentlemen, welcome to our destination. On behalf of our captain and the entire crew, we’d like to thank you for flying with us today. We hope you enjoyed your flight and have a wonderful stay."));
                                }
                            }
                            break;
                        case "SHUTDOWN":
                            // Play Crew Message only if DeBoarding status is DONE Or FSFO Boarding is not in use
                            if ((FSUIPC.FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_STATE") == 6) || (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Complete))
                            {
                                // This also waits for no flow or checklist to be in progress, and
                                // it needs only 40 counted calls.
                                if ((!FlightData.Flags.isDeBoardingDoneMessagePlayed) && (!SoundPlayer.isPilotsPlaying) && (!CheckListAndFlows._isFlowOrChkLstStarted))
                                {
                                    _cabinCrewDelay++;
                                    if (_cabinCrewDelay >= 40)
                                    {
                                        FlightData.Flags.isDeBoardingDoneMessagePlayed = true;
                                        _cabinCrewDelay = 0;
                                        // The two sounds are awaited in order, so the captain's
                                        // acknowledgement follows the attendant's message.
                                        await SoundPlayer.PlaySoundHelper(@"Crew\DeBoarding_Done" + rnd.ToString() + ".wav", (int)SoundPriority.SoundBoard, "Captain all passengers have departed the aircraft.");
                                        await SoundPlayer.PlaySoundHelper(@"Capt\Acknowledged" + rnd.ToString() + ".wav", (int)SoundPriority.Captain, "thank you.");
                                    }
                                }
                            }
                            break;
                    }
                }

            }
            // GroundComms Ground CrewComms
            public static async void GroundCrew()
            {
                // The loadsheet needs the confirm option and phase 2 complete, and then no pilot
                // sound, no flow or checklist in progress, and no loadsheet delivered yet.
                if ((Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ConfirmLoadsheet)) && (FlightData.Flags.isPhaseCompleted2))
                    if ((!SoundPlayer.isPilotsPlaying) && (!CheckListAndFlows._isFlowOrChkLstStarted) && (!FlightData.Flags.isPayloadChkByGround))
                    {
                        // The page is captured before the awaits and used for output after them.
                        var page = Controls.Page_CheckLstFlows.CurrentInstance;
                        // The counter holds its value while any of the conditions above fails, and
                        // it resumes when they all hold again.
                        _groundCrewDelay++;
                        Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nStandby for the loadsheet", Brushes.Orange);
                        // On the 45th counted call, the flag is latched and the counter reset
                        // before any await, so the loadsheet is built only once.
                        if (_groundCrewDelay >= 45)
                        {
                            FlightData.Flags.isPayloadChkByGround = true;
                            _groundCrewDelay = 0;
                            await SoundPlayer.PlaySystemSound(@"beep.wav");
                            
                            // RefreshData is called before any weight is read, so the figures
                            // reflect the current payload.
                            FSUIPC.PayloadServices pld = FSUIPC.FSUIPCConnection.PayloadServices;
                            pld.RefreshData();

                            string ldTxt = "LOADSHEET";
                            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms))
                            {
                                // Zero fuel weight is payload plus empty weight, and underload is
                                // max gross minus gross, which goes negative when over the
                                // maximum. For example, a max of 174200 and a gross of 170000 give
                                // 4200.
                                double zfw = pld.PayloadWeightLbs + pld.EmptyWeightLbs;
                                double underload = pld.MaxGrossWeightLbs - pld.GrossWeightLbs;
                                ldTxt = "ALL WEIGHTS IN POUNDS" + Environment.NewLine + Environment.NewLine + "TOTAL PAYLOAD     " + ((int)pld.PayloadWeightLbs).ToString() + "\tPAX " + FlightPlan.Data.FltPln_Pax + Environment.NewLine + "DRY OPERATING WT  " + ((int)pld.EmptyWeightLbs).ToString() + Environment.NewLine + "GROSS WEIGHT      " + ((int)pld.GrossWeightLbs).ToString() + "\tMAX " + ((int)pld.MaxGrossWeightLbs).ToString() + Environment.NewLine + "ZERO FUEL WEIGHT  " + zfw.ToString("F0") + Environment.NewLine + "FUEL WEIGHT       " + ((int)pld.FuelWeightLbs).ToString() + "\tMAX " + ((int)pld.FuelCapacityLbs).ToString() + Environment.NewLine + Environment.NewLine + "UNDERLOAD         " + underload.ToString("F0");
                            }
                            else
                            {
                                // The same figures in kilograms; this layout also puts a tab
                                // before the underload value.
                                double zfw = pld.PayloadWeightKgs + pld.EmptyWeightKgs;
                                double underload = pld.MaxGrossWeightKgs - pld.GrossWeightKgs;
                                ldTxt = "ALL WEIGHTS IN KILOGRAMS" + Environment.NewLine + Environment.NewLine + "TOTAL PAYLOAD     " + ((int)pld.PayloadWeightKgs).ToString() + "\tPAX " + FlightPlan.Data.FltPln_Pax + Environment.NewLine + "DRY OPERATING WT  " + ((int)pld.EmptyWeightKgs).ToString() + Environment.NewLine + "GROSS WEIGHT      " + ((int)pld.GrossWeightKgs).ToString() + "\tMAX " + ((int)pld.MaxGrossWeightKgs).ToString() + Environment.NewLine + "ZERO FUEL WEIGHT  " + zfw.ToString("F0") + Environment.NewLine + "FUEL WEIGHT       " + ((int)pld.FuelWeightKgs).ToString() + "\tMAX " + ((int)pld.FuelCapacityKgs).ToString() + Environment.NewLine + Environment.NewLine + "UNDERLOAD         \t" + underload.ToString("F0");
                            }

                            // Check for overweight
                            if (pld.GrossWeightLbs > pld.MaxGrossWeightLbs)
                            {
                                // The overweight test uses the pound values in both unit modes.
                                // The loadsheet is appended to the copilot panel, and an
                                // overweight one is shown in Magenta in both the panel and the
                                // alert line.
                                page.rtbCopilotActions.Document.Blocks.Add(new Paragraph(new Run(ldTxt)) { Foreground = Brushes.Magenta, Margin = new Thickness(0) });
                                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nLoadsheet Received", Brushes.Magenta);
                            }
                            else
                            {
                                // The normal case uses the same layout in PaleGreen.
                                // Dispatch_Messages later clears this panel when it rebuilds its
                                // summary.
                                page.rtbCopilotActions.Document.Blocks.Add(new Paragraph(new Run(ldTxt)) { Foreground = Brushes.PaleGreen, Margin = new Thickness(0) });
                                Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nLoadsheet Received", Brushes.PaleGreen);
                            }
                        }
                    }
            }
            // GroundComms Pilots
            public static async void Pilots()
            {
                // Sets Greetings
                if (!FlightData.Flags.isGreetingPlayed && (FlightData.CurrentInfo.flightSegment == "PREFLIGHT"))
                {
                    // The flag is set before the delay, so calls during the wait do not start a
                    // second greeting.
                    FlightData.Flags.isGreetingPlayed = true;
                    // The afternoon text is the fallback for timeOfDay 1 and any value not matched
                    // below. The sound file still uses the raw value, so 1 plays Greetings_1.wav.
                    string msg = "Good afternoon Captain.";
                    // Turnaround flights get different wording and a file name ending in _T.
                    if (!FlightData.Flags.isTurnAroundFlight)
                    {
                        if (MainWindow.timeOfDay.Value == 0) msg = "Good morning Captain.";
                        else if ((MainWindow.timeOfDay.Value == 2) || (MainWindow.timeOfDay.Value == 3)) msg = "Good evening Captain.";
                        await Task.Delay(TimeSpan.FromSeconds(1.5));
                        await SoundPlayer.PlaySoundHelper(@"FO\Greetings_" + MainWindow.timeOfDay.Value.ToString() + ".wav", (int)SoundPriority.CoPilot, msg);
                    }
                    else
                    {
                        if (MainWindow.timeOfDay.Value == 0) msg = "Ready for the next leg Captain.";
                        else if (MainWindow.timeOfDay.Value == 1) msg = "Ready for the afternoon leg boss";
                        else if ((MainWindow.timeOfDay.Value == 2) || (MainWindow.timeOfDay.Value == 3)) msg = "Ready for the last leg tonight Captain";
                        await Task.Delay(TimeSpan.FromSeconds(1.5));
                        await SoundPlayer.PlaySoundHelper(@"FO\Greetings_" + MainWindow.timeOfDay.Value.ToString() + "_T.wav", (int)SoundPriority.CoPilot, msg);
                    }
                }

                // Prepare for takeoff if within X distance from Takeoff runway
                if ((!string.IsNullOrEmpty(FlightPlan.StoredRunwayData.DepRwyLat)) && (!string.IsNullOrEmpty(FlightPlan.StoredRunwayData.DepRwyLon)))
                    if ((FlightData.CurrentInfo.flightSegment == "TAXI-OUT") && (!FlightData.Flags.isPrepareForTakeoffPlayed) && FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                        if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_FirstOfcrHandleIntercom))
                            if (FlightTracker.DistanceToObjectFeet(FlightPlan.StoredRunwayData.DepRwyLat, FlightPlan.StoredRunwayData.DepRwyLon) < 1000)
                            {
                                // Plays once, when the aircraft is within 1000 feet of the stored
                                // departure runway coordinates during TAXI-OUT, with the N cargo
                                // value and the intercom option on.
                                FlightData.Flags.isPrepareForTakeoffPlayed = true;
                                await SoundPlayer.PlaySoundHelper(@"FO\Cabin_Crew_Prepare_For_Takeoff.wav", (int)SoundPriority.CoPilot, "Cabin Crew Prepare for Takeoff");
                            }

                // Pilot greetings to passengers during taxi out
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_PilotMsgs))
                    if ((FlightPlan.Data.FltPln_Cargo.StartsWith("N", StringComparison.OrdinalIgnoreCase)) && (!SoundPlayer.isPilotsPlaying) && (!SoundPlayer.isCrewPlaying) && (!CheckListAndFlows._isFlowOrChkLstStarted))
                        if ((FlightData.CurrentInfo.flightSegment == "TAXI-OUT") && (FsuipcMgt.CalculatedData.acftGrndSpd > 9) && (FlightData.Flags.isPhaseCompleted5) && (!FlightData.Flags.isWelcomeAboardPlayed))
                        {
                            // The counter advances only while every condition above holds, and the
                            // alert line is written on each counted call.
                            _grndDelayPilots++;
                            Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\nWait for Copilot Greeting to Pax", Brushes.Orange);
                            // Reached at 50 counted calls, since 50 / 10 = 5.
                            if (_grndDelayPilots / 10 >= 5)
                            {
                                FlightData.Flags.isWelcomeAboardPlayed = true;
                                _grndDelayPilots = 0;
                                // The default text serves timeOfDay 0, 1 and any unmatched value;
                                // 2 and 3 each have their own wording.
                                string msg = "Ladies and gentlemen, good afternoon from the flight deck.\u00A0On behalf of the entire flight crew, welcome on board.  For our departure, a couple of light bumps are possible; rest assured, your crew will work to maintain a comfortable flight.  Once again, welcome on board.";
                                if (MainWindow.timeOfDay.Value == 0) msg = "Ladies and gentlemen, good afternoon from the flight deck.\u00A0On behalf of the entire flight crew, welcome on board.  For our departure, a couple of light bumps are possible; rest assured, your crew will work to maintain a comfortable flight.  Once again, welcome on board.";
                                else if (MainWindow.timeOfDay.Value == 2) msg = "Good evening, folks.\u00A0We’re set for takeoff. Some mild turbulence could greet us as we leave the area, and we’ll adjust to give you the smoothest ride we can.Once again, we appreciate having you on board.";
                                else if (MainWindow.timeOfDay.Value == 3) msg = "From the flight deck  this is your first officer.  On behalf of the captain and crew, we're glad to have you on tonight's flight.\u00A0There may be brief patches of choppy air on the way up, but we’ll navigate for the calmest path possible.Once again, welcome on board.";
                                _grndDelayPilots = 0;
                                // The file name is WeLome_Aboard_ followed by the timeOfDay value,
                                // so the audio and the caption are chosen separately.
                                await SoundPlayer.PlaySoundHelper(@"FO\WeLome_Aboard_" + MainWindow.timeOfDay.Value.ToString() + ".wav", (int)SoundPriority.CoPilot, msg);
                            }
                        }
            }
            // GroundComms FmcIsProgrammed
            public static async void FmcIsProgrammed()
            {
                // A random number picks one of the numbered recordings of the same request.
                int rnd = Utility.RandomNbrGenerated(1, 4);
                await SoundPlayer.PlaySoundHelper(@"FO\Check_SidStar" + rnd.ToString() + ".wav", (int)SoundPriority.CoPilot, "the route is loaded, can you check the sids and stars?");
            }

        }
        #endregion

        /// <summary>
        /// Shows an aircraft status summary or a performance and runway summary in the copilot
        /// panel, refreshed on a tick count.
        /// </summary>
        public class Dispatch_Messages
        {
            public static void Ground()
            {
                // Any exception is discarded. If it happens before the reset below, the panel
                // keeps its old content and the counter stays at or above 300, so the next
                // qualifying call tries again.
                try
                {
                    // The summary is shown only when the ACARS display option is on.
                    if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_DisplayAcars)) return;

                    // Needs phase 2 complete, no flow or checklist running and pushback not
                    // running. Otherwise the call returns without counting, so the counter keeps
                    // its value until these conditions hold again.
                    if (!(FlightData.Flags.isPhaseCompleted2 && !CheckListAndFlows._isFlowOrChkLstStarted && !FSFO_V6.Helpers.Pushback.PushBack_Services.IsRunning)) return;
                    _messageDelay++;
                    // The panel is rebuilt on every 300th qualifying call.
                    if (_messageDelay < 300) return;

                    FSUIPC.PayloadServices pld = FSUIPC.FSUIPCConnection.PayloadServices;
                    pld.RefreshData();
                    // The raw transponder value is wrapped in FsTransponderCode, whose ToString
                    // gives the displayed code.
                    var xpndrTxt = new FSUIPC.FsTransponderCode(MainWindow.transponder.Value);
                    string xpndrTxt_conv = xpndrTxt.ToString();

                    // For example, 121500000 becomes 121.5, which splits into 121 and 500 and is
                    // shown as "121.500". Rounding the thousandths absorbs float error such as
                    // 0.4999.
                    float radioFreq = MainWindow.comm1radio.Value / 1000f / 1000f;
                    int radio1 = (int)Math.Floor(radioFreq);
                    int radio2 = (int)Math.Round((radioFreq - radio1) * 1000);

                    // Pound figures are the default; the kilogram option replaces both on the next
                    // line.
                    int grossWeight = (int)pld.GrossWeightLbs; int fuelWeight = (int)pld.FuelWeightLbs;

                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms)) { grossWeight = (int)pld.GrossWeightKgs; fuelWeight = (int)pld.FuelWeightKgs; }
                    // FltPln_FltTime is parsed as minutes, so "135" is shown as "2:15".
                    TimeSpan flightDuration = TimeSpan.FromMinutes(Utility.CheckStringForDouble(FlightPlan.Data.FltPln_FltTime));
                    string fltTime = flightDuration.ToString(@"h\:mm");

                    string formattedMessage = string.Empty;
                    // Until phase 4 is complete the panel shows aircraft state; after that it
                    // shows takeoff performance and runway data from the flight plan.
                    if (!FlightData.Flags.isPhaseCompleted4)
                        formattedMessage = "[AIRCRAFT]" + Environment.NewLine
                            + "DOORS........." + AcftSystemStatus.Configuration.Doors().ToString().ToUpper() + Environment.NewLine
                            + "FLAPS........." + AcftSystemStatus.Configuration.Flaps().ToString().ToUpper() + Environment.NewLine
                            + "ICE PCT......." + FsuipcMgt.CalculatedData.icePct.ToString("F0") + "%" + Environment.NewLine
                            + "XPNDR........." + xpndrTxt_conv + Environment.NewLine
                            + "COMM 1 ......." + radio1.ToString() + "." + radio2.ToString("D3") + Environment.NewLine
                            + "WEIGHT........" + grossWeight.ToString() + Environment.NewLine
                            + "FUEL.........." + fuelWeight.ToString() + Environment.NewLine
                            + "FLIGHT TIME..." + fltTime;
                    else
                        formattedMessage = "[PERF]" + Environment.NewLine
                            + "TAKEOFF WT...." + grossWeight.ToString() + Environment.NewLine
                            + "FUEL ON BRD..." + fuelWeight.ToString() + Environment.NewLine
                            + "V-SPEEDS......" + FlightPlan.Data.Perf_DepV1 + "-" + FlightPlan.Data.Perf_DepVR + "-" + FlightPlan.Data.Perf_DepV2 + Environment.NewLine
                            + "CLEAN SPEED..." + FlightPlan.Data.Perf_DepCleanSpd + Environment.NewLine
                            + "FLEX/DERATE..." + FlightPlan.Data.Perf_DepFlexTemp + Environment.NewLine + Environment.NewLine
                            + "[RUNWAY]" + Environment.NewLine
                            + "DESIGNATOR...." + FlightPlan.Data.FltPln_DepRwy + Environment.NewLine
                            + "LENGTH........" + FlightPlan.StoredRunwayData.DepRwyLength + Environment.NewLine
                            + "HEADING......." + FlightPlan.StoredRunwayData.DepRwyHdg;

                    // The reset comes after the text is built, so a failure while building it
                    // leaves the counter high and the rebuild is tried on the next qualifying
                    // call.
                    _messageDelay = 0;
                    Controls.Page_CheckLstFlows x = Controls.Page_CheckLstFlows.CurrentInstance;
                    // The whole panel is cleared, including any loadsheet that GroundCrew
                    // appended, before the new summary is added.
                    x.rtbCopilotActions.Document.Blocks.Clear();
                    x.rtbCopilotActions.Document.Blocks.Add(new Paragraph(new Run(formattedMessage)) { Foreground = Brushes.PaleGreen, Margin = new Thickness(0) });
                }
                catch (Exception) { }
            }

        }

    }
}
