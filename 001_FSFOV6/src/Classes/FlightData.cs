/*
 * Holds one flight's state in static properties grouped into three nested classes, so every caller
 * reads and writes the same single copy without creating any objects. CurrentInfo carries the
 * loaded profile, the segment and phase text, and the boarding and payload counters with a few
 * switches. Flags carries a long set of independent booleans and one integer. DefaultAcft carries
 * a navigation equipment value and the flap lists of the selected aircraft type. Each class has a
 * ResetAll that writes its fields back to their start values, and FetchDefaultData resets
 * DefaultAcft and then fills it from a semicolon-separated default.cfg in the user data folder,
 * appending any problems to the flight log text.
 */
using System;
using System.IO;


namespace FSFO_V6.Classes
{
    /// <summary>
    /// FlightData is never instantiated here, because every member is static or a nested class. The
    /// nested classes are public, but FlightData itself has default internal access, so they can be
    /// reached only inside this assembly.
    /// </summary>
    class FlightData
    {
        // =======================================================================

        public class CurrentInfo
        {
            /// <summary>
            /// Every property is static, so a value outlives any window or object and stays until
            /// something assigns it or ResetAll runs. The string fields hold plain text rather than
            /// enums, so callers must compare against exact spellings such as "PREFLIGHT" for
            /// flightSegment and "1" for flowPhase.
            /// </summary>
            public static string acftProfileLoaded { get; set; } = "DEFAULT";
            public static string flightSegment { get; set; } = "PREFLIGHT";
            public static string acftType { get; set; } = "BOEING";
            public static string flowPhase { get; set; } = "1";
            public static int fsfoBoardingState { get; set; } = 0;
            public static int fsfoCargoState { get; set; } = 0;
            public static int paxBoarded { get; set; } = 0;
            public static int paxDeBoarded { get; set; } = 0;
            public static int payloadLoaded { get; set; } = 0;
            public static int payloadUnLoaded { get; set; } = 0;
            public static int currentActions { get; set; } = 0;
            /// <summary>
            /// These two strings have no initializer, so they are null until first assigned.
            /// ResetAll sets them to string.Empty instead, so code that reads them must handle both
            /// null and empty.
            /// </summary>
            public static string chkLstLoaded { get; set; }
            public static string userCreatedChkFlows { get; set; }
            /// <summary>
            /// isFlightPLanDownloaded and pushBackAbort are ints rather than bools, so readers must
            /// compare them with numbers. The only value this file gives them is 0.
            /// </summary>
            public static int isFlightPLanDownloaded { get; set; } = 0;
            public static int pushBackAbort { get; set; } = 0;
            public static bool isCenterTanksOff { get; set; } = false;
            public static bool isWaitTimeKilled { get; set; } = false;
            public static bool isFbwWiperOn { get; set; } = false;
            public static bool isFbwFuelPumpsOn { get; set; } = false;
            public static bool isSayIntentionActive { get; set; } = false;
            public static bool isFltControlTestComplete { get; set; } = false;
            public static bool isMSFS2020 { get; set; } = true;
            public static bool isChkLstOnlyRequested { get; set; } = false;
            public static bool isTurbulenceDetected { get; set; } = false;
            public static bool isIceDetected { get; set; } = false;
            /// <summary>
            /// Cleared by PMDG_B737's co-pilot steps before the co-pilot speaks; ResetAll leaves it
            /// as it is.
            /// </summary>
            public static bool isInP1Position { get; set; } = false;

            /// <summary>
            /// Restores the start values of the profile, segment, phase, checklist strings,
            /// counters and most switches. It never writes currentActions, isMSFS2020,
            /// isChkLstOnlyRequested, isTurbulenceDetected or isIceDetected, so those keep their
            /// current values across a reset. A property added to the class stays unreset unless a
            /// matching line is added here.
            /// </summary>
            public static void ResetAll()
            {
                acftProfileLoaded = "DEFAULT";
                flightSegment = "PREFLIGHT";
                acftType = "BOEING";
                flowPhase = "1";
                chkLstLoaded = string.Empty;
                userCreatedChkFlows = string.Empty;
                fsfoBoardingState = BoardingState.Complete;
                fsfoCargoState = BoardingState.Complete;
                paxBoarded = 0;
                paxDeBoarded = 0;
                payloadLoaded = 0;
                payloadUnLoaded = 0;
                isFlightPLanDownloaded = 0;
                pushBackAbort = 0;
                isCenterTanksOff = false;
                isWaitTimeKilled = false;
                isFbwWiperOn = false;
                isFbwFuelPumpsOn = false;
                isSayIntentionActive = false;
                isFltControlTestComplete = false;
            }

        }


        // =======================================================================

        public class Flags
        {
            /// <summary>
            /// Nothing in this class links one flag to another, so any order between them, such as
            /// one callout depending on an earlier one, is kept by whoever reads and sets them.
            /// </summary>
            public static bool isInitialSysSet { get; set; } = false;
            public static bool isVoiceActive { get; set; } = false;
            public static bool isSpeechBeingTrained { get; set; } = false;
            public static bool isMuted { get; set; } = false;
            public static bool isFlightStarted { get; set; } = false;
            public static bool isFsfoPaused { get; set; } = false;
            /// <summary>
            /// isTurnAroundFlight is the only flag here that starts true.
            /// </summary>
            public static bool isTurnAroundFlight { get; set; } = true;
            public static bool isPostFltRptOpened { get; set; } = false;
            public static bool isCockpitDoorOpened { get; set; } = false;
            public static bool isWaitingForVoiceCmd { get; set; } = false;
            public static bool isPttBtnPressed { get; set; } = false;
            public static bool isByPassBtnPressed { get; set; } = false;
            public static bool isBypassBtnCurrentlyDown { get; set; } = false;

            public static bool isTakeOffThrustCalled { get; set; } = false;
            public static bool isStabilizedCalled { get; set; } = false;
            public static bool isSpdAliveCalled { get; set; } = false;
            public static bool is80or100KnotsCalled { get; set; } = false;
            public static bool isV1Called { get; set; } = false;
            public static bool isVrCalled { get; set; } = false;
            public static bool isPmdgTakeOffScrewPressed { get; set; } = false;
            public static bool isSpoilerOrSpdBrakeCalled { get; set; } = false;
            public static bool isRevGreenOrRevNormalCalled { get; set; } = false;
            public static bool isDecelCalled { get; set; } = false;
            public static bool is70or60KnotsCalled { get; set; } = false;
            public static bool isAutoBrakesCalled { get; set; } = false;
            /// <summary>
            /// initLndgSpdOnTouchDown is the one integer among the flags. It starts at 0 and
            /// ResetAll returns it to 0.
            /// </summary>
            public static int initLndgSpdOnTouchDown { get; set; } = 0;

            /// <summary>
            /// The twelve numbered phase markers are separate properties rather than an array. A
            /// thirteenth phase therefore needs a new property and a new line in ResetAll.
            /// </summary>
            public static bool isPhaseCompleted1 { get; set; } = false;
            public static bool isPhaseCompleted2 { get; set; } = false;
            public static bool isPhaseCompleted3 { get; set; } = false;
            public static bool isPhaseCompleted4 { get; set; } = false;
            public static bool isPhaseCompleted5 { get; set; } = false;
            public static bool isPhaseCompleted6 { get; set; } = false;
            public static bool isPhaseCompleted7 { get; set; } = false;
            public static bool isPhaseCompleted8 { get; set; } = false;
            public static bool isPhaseCompleted9 { get; set; } = false;
            public static bool isPhaseCompleted10 { get; set; } = false;
            public static bool isPhaseCompleted11 { get; set; } = false;
            public static bool isPhaseCompleted12 { get; set; } = false;

            public static bool isReadyForTheBrief { get; set; } = false;
            public static bool isWaitingforBriefingAnswer { get; set; } = false;
            public static bool isDepBriefCompleted { get; set; } = false;
            public static bool isAprBriefCompleted { get; set; } = false;
            public static bool isRdyToStartBriefing { get; set; } = false;
            public static bool isBrfQustionsAnswered { get; set; } = false;
            public static bool isBoardingMusicStarted { get; set; } = false;
            public static bool isEng1Started { get; set; } = false;
            public static bool isEng2Started { get; set; } = false;
            public static bool isEng3Started { get; set; } = false;
            public static bool isEng4Started { get; set; } = false;
            public static bool isTakeOffConfigChkd { get; set; } = false;
            public static bool isBeforeStartChkd { get; set; } = false;
            public static bool isAfterStartAndBeforeToChkd { get; set; } = false;
            public static bool isLandingChkd { get; set; } = false;
            public static bool isBrakesApplied { get; set; } = false;
            public static bool isTurnOffLightsTurnedOnDep { get; set; } = false;
            public static bool isTurnOffLightsTurnedOffArv { get; set; } = false;
            public static bool isLightsTurnedOn { get; set; } = false;
            public static bool isColdWxOpsDetected { get; set; } = false;
            public static bool isPayloadChkByGround { get; set; } = false;

            public static bool isIasWarnPlayed { get; set; } = false;
            public static bool isFlapsWarnPlayed { get; set; } = false;
            public static bool isGearWarnPlayed { get; set; } = false;
            public static bool isFlapsSpdExceededPlayed { get; set; } = false;
            public static bool isGearSpdExceededPlayed { get; set; } = false;

            public static bool isApproachingTodCalled { get; set; } = false;
            public static bool isTopDescentReachedCruise { get; set; } = false;
            public static bool isTopClimbReachedCruise { get; set; } = false;
            public static bool isSeatbeltsOff { get; set; } = false;
            public static bool isSeatbeltsOn { get; set; } = false;

            public static bool isAltimeterSetToStd { get; set; } = false;
            public static bool isAltimeterSetToLocal { get; set; } = false;
            public static bool isGearSetClimb { get; set; } = false;
            public static bool isFlapSetAllClimb { get; set; } = false;
            public static bool isFlapSet1Climb { get; set; } = false;
            public static bool isFlapSet2Climb { get; set; } = false;
            public static bool isFlapSet3Climb { get; set; } = false;
            public static bool is400FeetCalledClimb { get; set; } = false;
            public static bool isAccelAltCalledClimb { get; set; } = false;
            public static bool isVnavSetClimb { get; set; } = false;
            public static bool isLnavSetClimb { get; set; } = false;
            public static bool isAutoPilotSetClimb { get; set; } = false;
            public static bool isPassingMslDepCalledClimb { get; set; } = false;
            public static bool isPassingMslAprCalledClimb { get; set; } = false;
            public static bool isLightsSetClimb { get; set; } = false;

            public static bool hasBeenAboveThreshold { get; set; } = false;
            public static bool isLightsSetFinal { get; set; } = false;
            public static bool isApproachModeSetFinal { get; set; } = false;
            public static bool isAutoPilotSetFinal { get; set; } = false;
            public static bool isAutoThrottleSetFinal { get; set; } = false;
            public static bool isFlapSet1Final { get; set; } = false;
            public static bool isFlapSet2Final { get; set; } = false;
            public static bool isFlapSet3Final { get; set; } = false;
            public static bool isFlapSet4Final { get; set; } = false;
            public static bool isFlapSet5Final { get; set; } = false;
            public static bool isFlapSet6Final { get; set; } = false;
            public static bool isGearSetFinal { get; set; } = false;
            public static bool isMinsCalledFinal { get; set; } = false;
            public static bool isGlideSlopeAlivedCalledFinal { get; set; } = false;
            public static bool isGlideSlopeCapturedCalledFinal { get; set; } = false;

            public static bool isFlapsForLndgWarnPlayed { get; set; } = false;
            public static bool isVrefLowWarnPlayed { get; set; } = false;
            public static bool isVrefHighWarnPlayed { get; set; } = false;

            public static bool isElecAirplaneModePlayed { get; set; } = false;
            public static bool isBoardingDoneMessagePlayed { get; set; } = false;
            public static bool isDeBoardingDoneMessagePlayed { get; set; } = false;
            public static bool isWelcomeMessagePlayed { get; set; } = false;
            public static bool isElecUseClimbMessagePlayed { get; set; } = false;
            public static bool isPreDescentMessagePlayed { get; set; } = false;
            public static bool isElecUseLandingMessagePlayed { get; set; } = false;

            public static bool isGreetingPlayed { get; set; } = false;
            public static bool isWelcomeAboardPlayed { get; set; } = false;
            public static bool isPrepareForTakeoffPlayed { get; set; } = false;
            public static bool isPrepareForLandingPlayed { get; set; } = false;
            public static bool isCruiseMessagePlayed { get; set; } = false;

            public static bool isTopOfClimbCalled { get; set; } = false;
            public static bool isApprMessageCalled { get; set; } = false;

            /// <summary>
            /// Clears every flag to its start value except isSpeechBeingTrained, which is never
            /// written here and so keeps its value across a reset. The assignments follow the
            /// grouping of the declarations, so a new flag should get its reset line in the
            /// matching group.
            /// </summary>
            public static void ResetAll()
            {
                isInitialSysSet = false;
                isVoiceActive = false;
                isMuted = false;
                isFlightStarted = false;
                isFsfoPaused = false;
                // This is set back to true, matching its initializer, unlike every other flag
                // cleared here.
                isTurnAroundFlight = true;
                isPostFltRptOpened = false;
                isCockpitDoorOpened = false;
                isWaitingForVoiceCmd = false;
                isPttBtnPressed = false;
                isByPassBtnPressed = false;
                isBypassBtnCurrentlyDown = false;

                isTakeOffThrustCalled = false;
                isStabilizedCalled = false;
                isSpdAliveCalled = false;
                is80or100KnotsCalled = false;
                isV1Called = false;
                isVrCalled = false;
                isPmdgTakeOffScrewPressed = false;
                isSpoilerOrSpdBrakeCalled = false;
                isRevGreenOrRevNormalCalled = false;
                isDecelCalled = false;
                is70or60KnotsCalled = false;
                isAutoBrakesCalled = false;
                initLndgSpdOnTouchDown = 0;

                isPhaseCompleted1 = false;
                isPhaseCompleted2 = false;
                isPhaseCompleted3 = false;
                isPhaseCompleted4 = false;
                isPhaseCompleted5 = false;
                isPhaseCompleted6 = false;
                isPhaseCompleted7 = false;
                isPhaseCompleted8 = false;
                isPhaseCompleted9 = false;
                isPhaseCompleted10 = false;
                isPhaseCompleted11 = false;
                isPhaseCompleted12 = false;

                isReadyForTheBrief = false;
                isWaitingforBriefingAnswer = false;
                isDepBriefCompleted = false;
                isAprBriefCompleted = false;
                isRdyToStartBriefing = false;
                isBrfQustionsAnswered = false;
                isBoardingMusicStarted = false;
                isEng1Started = false;
                isEng2Started = false;
                isEng3Started = false;
                isEng4Started = false;
                isTakeOffConfigChkd = false;
                isBeforeStartChkd = false;
                isAfterStartAndBeforeToChkd = false;
                isLandingChkd = false;
                isBrakesApplied = false;
                isTurnOffLightsTurnedOnDep = false;
                isTurnOffLightsTurnedOffArv = false;
                isLightsTurnedOn = false;
                isColdWxOpsDetected = false;
                isPayloadChkByGround = false;

                isIasWarnPlayed = false;
                isFlapsWarnPlayed = false;
                isGearWarnPlayed = false;
                isFlapsSpdExceededPlayed = false;
                isGearSpdExceededPlayed = false;

                isApproachingTodCalled = false;
                isTopDescentReachedCruise = false;
                isTopClimbReachedCruise = false;
                isSeatbeltsOff = false;
                isSeatbeltsOn = false;

                isAltimeterSetToStd = false;
                isAltimeterSetToLocal = false;
                isGearSetClimb = false;
                isFlapSetAllClimb = false;
                isFlapSet1Climb = false;
                isFlapSet2Climb = false;
                isFlapSet3Climb = false;
                is400FeetCalledClimb = false;
                isAccelAltCalledClimb = false;
                isVnavSetClimb = false;
                isLnavSetClimb = false;
                isAutoPilotSetClimb = false;
                isPassingMslDepCalledClimb = false;
                isPassingMslAprCalledClimb = false;
                isLightsSetClimb = false;

                hasBeenAboveThreshold = false;
                isApproachModeSetFinal = false;
                isAutoPilotSetFinal = false;
                isAutoThrottleSetFinal = false;
                isLightsSetFinal = false;
                isFlapSet1Final = false;
                isFlapSet2Final = false;
                isFlapSet3Final = false;
                isFlapSet4Final = false;
                isFlapSet5Final = false;
                isFlapSet6Final = false;
                isGearSetFinal = false;
                isMinsCalledFinal = false;
                isGlideSlopeAlivedCalledFinal = false;
                isGlideSlopeCapturedCalledFinal = false;

                isFlapsForLndgWarnPlayed = false;
                isVrefLowWarnPlayed = false;
                isVrefHighWarnPlayed = false;

                isElecAirplaneModePlayed = false;
                isBoardingDoneMessagePlayed = false;
                isDeBoardingDoneMessagePlayed = false;
                isWelcomeMessagePlayed = false;
                isElecUseClimbMessagePlayed = false;
                isPreDescentMessagePlayed = false;
                isElecUseLandingMessagePlayed = false;

                isGreetingPlayed = false;
                isWelcomeAboardPlayed = false;
                isPrepareForTakeoffPlayed = false;
                isPrepareForLandingPlayed = false;
                isCruiseMessagePlayed = false;

                isTopOfClimbCalled = false;
                isApprMessageCalled = false; 
            }
        }


        // =======================================================================
        // Used by PMDG_B737's co-pilot steps.

        /// <summary>
        /// Speaks message with the co-pilot's SAPI voice, or the captain's when coPilot is false,
        /// on the pilot device, as the PLAY_SAPI_COPILOT and PLAY_SAPI_PILOT items do. It returns
        /// once the message has been spoken, so the callers start it on a thread of its own.
        /// </summary>
        public static void CoPilotCall(string message, bool coPilot)
        {
            new SoundPlayer().SAPI_PlayPilotsAsync(coPilot ? UsersConfigs.CurrentUserSettings.Output_SapiCoPilots : UsersConfigs.CurrentUserSettings.Output_SapiPilots, message, UsersConfigs.CurrentUserSettings.Output_PilotVolume).Wait();
        }

        /// <summary>
        /// True when the loaded aircraft is an FSLabs one, when the user allows the co-pilot's
        /// hot-key commands, and when the deferred start-up step is to be skipped. Each stays false
        /// until something sets it.
        /// </summary>
        public static bool isFSLAircraft { get; set; } = false;
        public static bool isHotKeysPriv { get; set; } = false;
        public static bool isStandBy { get; set; } = false;

        /// <summary>
        /// The callsign of the last ATSIM TCAS message, empty until something sets it.
        /// </summary>
        public class AtsimTCAS_Message
        {
            public static string callsign { get; set; } = string.Empty;
        }

        // =======================================================================

        public class DefaultAcft
        {
            /// <summary>
            /// lnavEqpmt starts at 1 and calcFlapSpeed at 0, and every flap slot starts as an empty
            /// string. An empty string marks a slot the config did not supply. FetchDefaultData
            /// never writes calcFlapSpeed, so a load leaves it at 0.
            /// </summary>
            public static int lnavEqpmt { get; set; } = 1;
            public static int calcFlapSpeed { get; set; } = 0;
            public static string flaps1 { get; set; } = string.Empty;
            public static string flaps2 { get; set; } = string.Empty;
            public static string flaps3 { get; set; } = string.Empty;
            public static string flaps4 { get; set; } = string.Empty;
            public static string flaps5 { get; set; } = string.Empty;
            public static string flaps6 { get; set; } = string.Empty;
            public static string flaps7 { get; set; } = string.Empty;
            public static string flaps8 { get; set; } = string.Empty;
            public static string flaps9 { get; set; } = string.Empty;
            public static string landingFlaps1 { get; set; } = string.Empty;
            public static string landingFlaps2 { get; set; } = string.Empty;
            public static string landingFlaps3 { get; set; } = string.Empty;

            /// <summary>
            /// FetchDefaultData calls this before parsing, so a matched config line only needs to
            /// supply the values it has. Any slot the line leaves out reads as empty, never as a
            /// value from the previously loaded type.
            /// </summary>
            public static void ResetAll()
            {
                lnavEqpmt = 1;
                calcFlapSpeed = 0;
                flaps1 = string.Empty;
                flaps2 = string.Empty;
                flaps3 = string.Empty;
                flaps4 = string.Empty;
                flaps5 = string.Empty;
                flaps6 = string.Empty;
                flaps7 = string.Empty;
                flaps8 = string.Empty;
                flaps9 = string.Empty;
                landingFlaps1 = string.Empty;
                landingFlaps2 = string.Empty;
                landingFlaps3 = string.Empty;
            }

        }


        // =======================================================================

        public static void FetchDefaultData(string acft)
        {
            // The catch at the end writes the exception message to the flight log, so a read error
            // or a null name ends the load with a log entry about it. If the failure comes after
            // DefaultAcft.ResetAll, DefaultAcft is left at its start values.
            try
            {
                // The folder comes from Utility.userDataFolder, and the file name is always
                // default.cfg.
                string cfgFilePath = Path.Combine(Classes.Utility.userDataFolder, "default.cfg");

                // A missing file returns before ResetAll, so DefaultAcft keeps whatever an earlier
                // load or reset left in it. The logged entry names the full path that was looked
                // for.
                if (!File.Exists(cfgFilePath))
                {
                    Logs.CurrentFsfoLog.FLIGHTPLAN += cfgFilePath + " is MISSING." + Environment.NewLine;
                    return;
                }

                // Reset defaults
                DefaultAcft.ResetAll();

                string acftName = acft;

                // A blank name is logged but not rejected. With "", every key starts with it, so
                // the first valid line is applied. With " ", no key can match, because trimming
                // strips leading spaces from the first field. With null, StartsWith throws at the
                // first valid line and the catch ends the method.
                if (string.IsNullOrWhiteSpace(acftName))
                {
                    Logs.CurrentFsfoLog.FLIGHTPLAN += "No checklist key specified" + Environment.NewLine;
                }

                // ReadAllLines loads the whole file at once, and lines are scanned from top to
                // bottom. The first matching line therefore wins, and any later line that would
                // also match is ignored.
                foreach (string line in File.ReadAllLines(cfgFilePath))
                {
                    string trimmedLine = line.Trim();

                    // A line counts as a comment only when its first non-blank characters are //.
                    // Text after a // later in a line stays part of the fields.
                    if (string.IsNullOrEmpty(trimmedLine) || trimmedLine.StartsWith("//"))
                        continue;

                    string[] parts = trimmedLine.Split(';');
                    // A usable line needs at least four semicolon-separated fields: key, LNAV/VNAV
                    // value, flap list and landing flap list. Shorter lines are skipped without a
                    // log entry, and fields past the fourth are ignored.
                    if (parts.Length < 4) continue;

                    // The key match is a prefix test that ignores case. For example, the name
                    // "abc" selects a line keyed "ABC100" as well as one keyed "ABC", and when
                    // keys share a prefix, the earlier line is used.
                    if (parts[0].StartsWith(acftName, StringComparison.OrdinalIgnoreCase))
                    {
                        // --- LNAV/VNAV ---
                        // lnavEqpmt is set only when parsing succeeds, so an invalid entry keeps
                        // the reset value of 1. TryParse accepts surrounding spaces and a sign, so
                        // " 2 " reads as 2.
                        if(!int.TryParse(parts[1], out int parsedValue))
                            Logs.CurrentFsfoLog.FLIGHTPLAN += Environment.NewLine + "Invalid LNAV/VNAV in cfg: \"" + parts[1] + "\"";
                        else
                            DefaultAcft.lnavEqpmt = parsedValue;

                        // --- FLAPS ---
                        var flapsArr = parts[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Worked example: "ABC;2;1,5,15;30,40" gives lnavEqpmt 2, flaps1 to flaps3
                        // "1", "5" and "15", landingFlaps1 "30" and landingFlaps2 "40", and leaves
                        // every other slot empty. RemoveEmptyEntries drops empty items, so later
                        // values shift down: "1,,5" puts "5" in flaps2. Items are not trimmed, so
                        // "1, 5" stores " 5" with its space. Only the first nine items are kept.
                        DefaultAcft.flaps1 = flapsArr.Length > 0 ? flapsArr[0] : string.Empty;
                        DefaultAcft.flaps2 = flapsArr.Length > 1 ? flapsArr[1] : string.Empty;
                        DefaultAcft.flaps3 = flapsArr.Length > 2 ? flapsArr[2] : string.Empty;
                        DefaultAcft.flaps4 = flapsArr.Length > 3 ? flapsArr[3] : string.Empty;
                        DefaultAcft.flaps5 = flapsArr.Length > 4 ? flapsArr[4] : string.Empty;
                        DefaultAcft.flaps6 = flapsArr.Length > 5 ? flapsArr[5] : string.Empty;
                        DefaultAcft.flaps7 = flapsArr.Length > 6 ? flapsArr[6] : string.Empty;
                        DefaultAcft.flaps8 = flapsArr.Length > 7 ? flapsArr[7] : string.Empty;
                        DefaultAcft.flaps9 = flapsArr.Length > 8 ? flapsArr[8] : string.Empty;

                        // --- LANDING FLAPS ---
                        var landingFlapsArr = parts[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Landing flaps follow the same splitting rules but have three slots, so a
                        // fourth item and any beyond it are dropped.
                        DefaultAcft.landingFlaps1 = landingFlapsArr.Length > 0 ? landingFlapsArr[0] : string.Empty;
                        DefaultAcft.landingFlaps2 = landingFlapsArr.Length > 1 ? landingFlapsArr[1] : string.Empty;
                        DefaultAcft.landingFlaps3 = landingFlapsArr.Length > 2 ? landingFlapsArr[2] : string.Empty;

                        // Returning here after the first match is what keeps the no-match entry
                        // below from being logged after a successful load.
                        return; // Matched and assigned
                    }
                }

                // If no match
                Logs.CurrentFsfoLog.FLIGHTPLAN += "No entry starting with \"" + acftName + "\" FOUND IN default.cfg";
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.FLIGHTPLAN += Environment.NewLine + "Error reading default.cfg: " + ex.Message + Environment.NewLine;
            }
        }

    }
}
