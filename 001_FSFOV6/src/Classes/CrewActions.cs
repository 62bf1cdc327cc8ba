/*
 * Drives the first officer's automatic voice callouts and a few automated crew actions from live
 * simulator readings. The takeoff and landing methods are checks meant to be called repeatedly.
 * Each callout is guarded by a flag in FlightData.Flags that is set before its sound is awaited,
 * so a poll that arrives while a clip plays does not repeat it, and nothing in this file clears
 * those flags. Cold-weather handling is split in two: MonitorFlaps raises isColdWxOpsDetected, and
 * SetFlapsForTakeoff later consumes it to run the aircraft-specific flap flow.
 * CheckForSayIntentions writes whether the voice ATC add-on is active into FlightData.CurrentInfo.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using FSFO_V6.Controls;
using FSUIPC;
using FSFO_V6.Aircraft;
using static FSFO_V6.Classes.Controls_Actions;

namespace FSFO_V6.Classes
{
    internal partial class CrewActions
    {
        /// <summary>
        /// This function waits for some time. It is used for manual monitored actions.
        /// waitTime = how long to wait in seconds
        /// msg = what will be shown
        /// </summary>        
        // use this function only for actions that took too long. Something was not done properly and its better to wait for the pilot to fix it.
        // for example for flap retraction setting, the if the pilot did not check HYD B flap was not available, this will ensure a flut 
        // message to the pilot that flaps was not set.
        // Use this only when needed.
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // shows some message in the main window.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            // Counts down one second per pass and redraws the alert line with the seconds left;
            // with waitTime 45 the first line reads "45 ..." and the last reads "1 ...".
            for (int i = 0; i < waitTime; i++)
            {
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg, Brushes.Orange);
                // The bypass button ends the wait early: zeroing waitTime makes the loop condition
                // fail after the current one-second sleep, and clearing the flag keeps the next
                // wait from being skipped as well.
                if (FlightData.Flags.isByPassBtnPressed) 
                { 
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }
                Utility.Sleep(1f);
            }
            // This line is printed whether the countdown ran out or was bypassed, so the message
            // alone does not show which of the two happened.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }


        /// <summary>
        /// Sets isSayIntentionActive when any of up to three add-on LVars is above 0.5. The result
        /// is always written, and it is false when the option is off, every LVar is missing or low,
        /// or a read fails.
        /// </summary>
        public static void CheckForSayIntentions()
        {
            bool isSayIntentionActive = false;
            if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_SayIntentions))
            {
                FlightData.CurrentInfo.isSayIntentionActive = false;
                return;
            }

            try
            {
                // Each LVar is checked for existence before it is read; a missing one keeps its
                // value at 0 and so never counts as active.
                bool hasPtt = FsuipcMgt.ChkLvarExists("SIAI_RADIO_PTT");
                bool hasCom1 = FsuipcMgt.ChkLvarExists("SIAI_COM1_RECEIVING");
                bool hasCom2 = FsuipcMgt.ChkLvarExists("SIAI_COM2_RECEIVING");

                double pttVal = 0;
                double com1Val = 0;
                double com2Val = 0;

                if (hasPtt)
                    pttVal = FSUIPCConnection.ReadLVar("SIAI_RADIO_PTT");

                if (hasCom1)
                    com1Val = FSUIPCConnection.ReadLVar("SIAI_COM1_RECEIVING");

                if (hasCom2)
                    com2Val = FSUIPCConnection.ReadLVar("SIAI_COM2_RECEIVING");

                // any one > 0.5 = true
                isSayIntentionActive = (pttVal > 0.5) || (com1Val > 0.5) || (com2Val > 0.5);
            }
            catch (Exception ex)
            {
                // A failed read turns the user option off by writing "False", so later calls stop
                // at the option check instead of retrying. The exception is appended to the
                // environment log with a timestamp, and the published flag stays at its initial
                // false.
                UsersConfigs.CurrentUserSettings.GenOpts_SayIntentions = "False";
                Logs.CurrentFsfoLog.ENVIRONMENT += $"{DateTime.Now} - SayIntentions check failed: {ex}\n";
            }

            FlightData.CurrentInfo.isSayIntentionActive = isSayIntentionActive;
        }


        /// <summary>
        /// Two-stage cold-weather handling linked only through
        /// FlightData.Flags.isColdWxOpsDetected: MonitorFlaps sets the flag, and SetFlapsForTakeoff
        /// clears it and runs the flap flow.
        /// </summary>
        public class ColdWeatherOps
        {

            public static async Task MonitorFlaps()
            {
                // The flag is set first, so SetFlapsForTakeoff will act even if the flap cycle
                // below is still running or has been bypassed.
                FlightData.Flags.isColdWxOpsDetected = true;

                // Picks one of the numbered Ice_Detected captain clips at random, so repeated
                // announcements can differ.
                int i = Utility.RandomNbrGenerated(1, 3);
                await SoundPlayer.PlaySoundHelper("CAPT\\Ice_Detected" + i + ".wav", 1, "Since we’re in icing conditions, we'll extend and retract the flaps to check for ice accumulation.");
                // Short pause after the announcement before the first flap control is sent.
                await Task.Delay(500);

                // The first control is followed by a 45-second wait labelled extension, and the
                // second by a 30-second wait labelled retraction, so each control gets a monitored
                // window before the next step. The bypass button can shorten either wait.
                FSUIPCConnection.SendControlToFS(65603, 1);

                CrewActions.WaitForAction(45, "Cold Wx Ops detected; monitor flap extention", 0);
                FSUIPCConnection.SendControlToFS(65595, 1);
                CrewActions.WaitForAction(30, "Cold Wx Ops detected; monitor flap retraction", 0);
            }

            /// <summary>
            /// Runs the loaded profile's COLD_WX flap flow only if MonitorFlaps flagged icing. The
            /// flag is cleared first, so the flow runs at most once per detection. For a profile
            /// string not listed here the flag is still cleared, and nothing runs.
            /// </summary>
            public static async Task SetFlapsForTakeoff()
            {
                if (FlightData.Flags.isColdWxOpsDetected)
                {
                    FlightData.Flags.isColdWxOpsDetected = false;
                    // Every case makes the same FLAPS / COLD_WX / 1 request; only the target
                    // aircraft class differs.
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        case "FENA320":
                            await Aircraft.FEN_A320.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "FBWA380":
                            await Aircraft.FBW_A380.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "FBWA320":
                            await Aircraft.FBW_A320.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "DEFAULT":
                            await Aircraft.MSFS_Default.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "PMDG737":
                            await Aircraft.PMDG_B737.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "PMDG777":
                            await Aircraft.PMDG_B777.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "MSFS787":
                            await Aircraft.MSFS_B787.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "IFLY737":
                            await Aircraft.IFLY_B737.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "AEROCRJ":
                            await Aircraft.AERO_CRJ.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "INIA350":
                            await Aircraft.INI_A350.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "INIA310":
                            await Aircraft.INI_A310.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "INIA300":
                            await Aircraft.INI_A300.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "INIA330":
                            await Aircraft.INI_A330.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "FSSERJ":
                            await Aircraft.FSS_ERJ.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "MSFSATR":
                            await Aircraft.MSFS_ATR.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                        case "JF146":
                            await Aircraft.JF_146.FlowAndChecklistActions("FLAPS", "COLD_WX", 1);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Takeoff-roll callouts meant to be polled while rolling; each callout has its own flag,
        /// so repeated calls speak each phrase only once.
        /// </summary>
        public class TakeoffRoll
        {
            public static async void General()
            {
                // callouts for stabilize
                int minN1 = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_StablizeCall);
                // Stabilized is called once when the configured N1 threshold is positive, engine 1
                // N1 is above it and the left brake reading is above 999. With a setting of 40, N1
                // 45 and brake 1000 the call plays; a setting of 0 turns the callout off.
                if (minN1 > 0 && MainWindow.eng1N1.Value > minN1 && MainWindow.acftLeftBrake.Value > 999 && !FlightData.Flags.isStabilizedCalled)
                {
                    FlightData.Flags.isStabilizedCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Stabilized.wav", 0, "Stabilized");
                }
            }

            public static void PressPmdgTakeoffScrew()
            {
                // Fires once engine 1 N1 passes 60. The flag is latched before the switch, so for
                // a non-PMDG profile the method does nothing now and never retries.
                if (MainWindow.eng1N1.Value > 60 && !FlightData.Flags.isPmdgTakeOffScrewPressed)
                {
                    FlightData.Flags.isPmdgTakeOffScrewPressed = true;
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        case "PMDG737":
                            FlightData.Flags.isPmdgTakeOffScrewPressed = true;
                            Controls_Actions.PMDG.SinglePushSwitch(68401, 0);
                            break;
                        case "PMDG777":
                            FlightData.Flags.isPmdgTakeOffScrewPressed = true;
                            Controls_Actions.PMDG.SinglePushSwitch(50401, 0);
                            break;
                    }
                }
            }

            /// <summary>
            /// Calls Thrust Set when engine 1 N1 exceeds 75, Speed Alive above 42 IAS and 80 Knots
            /// above 78 IAS. Each is followed by the captain's Checked when roll responses are
            /// enabled. The knot thresholds sit just under the named speeds, so the call starts as
            /// that speed is reached.
            /// </summary>
            public static async void Boeing()
            {
                // callouts for thrust and IASs
                double ias = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                if (MainWindow.eng1N1.Value > 75 && !FlightData.Flags.isTakeOffThrustCalled)
                {
                    FlightData.Flags.isTakeOffThrustCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Thrust_Set.wav", 0, "Thrust Set");
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallRollResponses))
                    {
                        // Half-second gap before the captain's reply; it blocks the calling thread
                        // rather than being awaited.
                        System.Threading.Thread.Sleep(500);
                        await SoundPlayer.PlaySoundHelper("Capt\\Checked.wav", 1, "Checked");
                    }
                }
                if (!FlightData.Flags.isSpdAliveCalled && ias > 42)
                {
                    FlightData.Flags.isSpdAliveCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Speed_Alive.wav", 0, "Speed Alive");
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallRollResponses))
                    {
                        await SoundPlayer.PlaySoundHelper("Capt\\Checked.wav", 1, "Checked");
                    }
                }
                if (!FlightData.Flags.is80or100KnotsCalled && ias > 78)
                {
                    FlightData.Flags.is80or100KnotsCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\80_Knots.wav", 0, "80 Knots");
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallRollResponses))
                    {
                        await SoundPlayer.PlaySoundHelper("Capt\\Checked.wav", 1, "Checked");
                    }
                }

                // A null setting becomes empty; "None" or a blank value disables all V-speed
                // callouts.
                string setting = (UsersConfigs.CurrentUserSettings.Sops_VspeedCall ?? string.Empty).Trim();

                if (!setting.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrWhiteSpace(setting))
                {
                    // Callouts lead the planned speeds: V1 triggers above V1 minus 2 and rotate
                    // above VR minus 1. Planned V1 140 and VR 145 give calls once IAS exceeds 138
                    // and 144.
                    int v1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) - 2;
                    int vr = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) - 1;

                    // "V1+VR" calls both speeds and "VR" calls only rotate; any other value makes
                    // no V-speed call.
                    if (UsersConfigs.CurrentUserSettings.Sops_VspeedCall.Equals("V1+VR", StringComparison.OrdinalIgnoreCase))
                    {
                        if (ias > v1 && !FlightData.Flags.isV1Called)
                        {
                            FlightData.Flags.isV1Called = true;
                            await SoundPlayer.PlaySoundHelper("FO\\V_1.wav", 0, "V1");
                        }
                        if (ias > vr && !FlightData.Flags.isVrCalled)
                        {
                            FlightData.Flags.isVrCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Rotate.wav", 0, "Rotate");
                        }
                    }
                    else if (UsersConfigs.CurrentUserSettings.Sops_VspeedCall.Equals("VR", StringComparison.OrdinalIgnoreCase))
                    {
                        if (ias > vr && !FlightData.Flags.isVrCalled)
                        {
                            FlightData.Flags.isVrCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Rotate.wav", 0, "Rotate");
                        }
                    }
                }

            }

            /// <summary>
            /// Works out whether takeoff thrust is set from the throttle position, then chooses
            /// flex or TOGA phrasing from the planned Perf_DepThrust. Profiles not named in the
            /// switch leave both flags false, so only the 100 knots and V-speed calls can play for
            /// them.
            /// </summary>
            public static async void Airbus()
            {
                double ias = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                bool isFlexTemp = false;
                bool isTakeoffThrustSet = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // The Fenix profile reads its left throttle input LVar and treats a value
                        // of 4 or more as thrust set; any planned thrust other than exactly "TOGA"
                        // counts as flex.
                        if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") >= 4 && FlightPlan.Data.Perf_DepThrust != "TOGA")
                        {
                            isFlexTemp = true;
                        }
                        else if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") >= 4 && FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            isTakeoffThrustSet = true;
                        }                        
                        break;
                    case "INIA330":
                    case "INIA350":
                    case "FBWA380":
                    case "FBWA320":
                        // These profiles use the engine 1 throttle position instead, with 12000 or
                        // more counting as takeoff thrust.
                        if (MainWindow.Eng1_Throttle.Value >= 12000 && FlightPlan.Data.Perf_DepThrust != "TOGA")
                        {
                            isFlexTemp = true;
                        }
                        else if (MainWindow.Eng1_Throttle.Value >= 12000 && FlightPlan.Data.Perf_DepThrust == "TOGA")
                        {
                            isTakeoffThrustSet = true;
                        }
                        break;
                }

                // On the flex path with roll responses on, the captain says Man Flex and SRS
                // first, then the first officer confirms Thrust Set; the TOGA path has only the
                // Thrust Set call. Both paths share isTakeOffThrustCalled, so only one of them
                // ever plays.
                if (isFlexTemp && !FlightData.Flags.isTakeOffThrustCalled)
                {
                    FlightData.Flags.isTakeOffThrustCalled = true;
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallRollResponses))
                    {
                        await SoundPlayer.PlaySoundHelper("Capt\\Man_Flex.wav", 1, "Man Flex");
                        System.Threading.Thread.Sleep(500);
                        await SoundPlayer.PlaySoundHelper("Capt\\S_R_S.wav", 1, "S R S");
                    }
                    System.Threading.Thread.Sleep(500);
                    await SoundPlayer.PlaySoundHelper("FO\\Thrust_Set.wav", 0, "Thrust Set");
                } else if (isTakeoffThrustSet && !FlightData.Flags.isTakeOffThrustCalled)
                {
                    FlightData.Flags.isTakeOffThrustCalled = true;
                    System.Threading.Thread.Sleep(500);
                    await SoundPlayer.PlaySoundHelper("FO\\Thrust_Set.wav", 0, "Thrust Set");
                }

                // 100 Knots plays above 98 IAS, followed by Checked when roll responses are on.
                if (!FlightData.Flags.is80or100KnotsCalled && ias > 98)
                {
                    FlightData.Flags.is80or100KnotsCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\100_Knots.wav", 0, "100 Knots");
                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallRollResponses))
                    {
                        await SoundPlayer.PlaySoundHelper("Capt\\Checked.wav", 1, "Checked");
                    }
                }

                string setting = (UsersConfigs.CurrentUserSettings.Sops_VspeedCall ?? string.Empty).Trim();

                if (!setting.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrWhiteSpace(setting))
                {
                    // Airbus lead margins are larger than the Boeing ones: V1 minus 3 and VR minus
                    // 2. V1 140 and VR 145 trigger above 137 and 143.
                    int v1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) - 3;
                    int vr = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) - 2;


                    if (UsersConfigs.CurrentUserSettings.Sops_VspeedCall.Equals("V1+VR", StringComparison.OrdinalIgnoreCase))
                    {
                        if (ias > v1 && !FlightData.Flags.isV1Called)
                        {
                            FlightData.Flags.isV1Called = true;
                            await SoundPlayer.PlaySoundHelper("FO\\V_1.wav", 0, "V1");
                        }
                        if (ias > vr && !FlightData.Flags.isVrCalled)
                        {
                            FlightData.Flags.isVrCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Rotate.wav", 0, "Rotate");
                        }
                    }
                    else if (UsersConfigs.CurrentUserSettings.Sops_VspeedCall.Equals("VR", StringComparison.OrdinalIgnoreCase))
                    {

                        if (ias > vr && !FlightData.Flags.isVrCalled)
                        {
                            FlightData.Flags.isVrCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Rotate.wav", 0, "Rotate");
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Landing-roll callouts polled after touchdown, with each callout latched by its own flag
        /// in FlightData.Flags.
        /// </summary>
        public class LandingRoll
        {
            public static async void Airbus()
            {
                // Reverse Green plays once the engine 1 throttle position drops below -500.
                if (!FlightData.Flags.isRevGreenOrRevNormalCalled && MainWindow.Eng1_Throttle.Value < -500)
                {
                    FlightData.Flags.isRevGreenOrRevNormalCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Reverse_Green.wav", 0, "Reverse Green");
                }
                // Spoilers can only follow a reverse callout already made; if the throttle never
                // goes below -500, this call never plays.
                if (!FlightData.Flags.isSpoilerOrSpdBrakeCalled && MainWindow.acftSpoilerPosn.Value > 7999 && FlightData.Flags.isRevGreenOrRevNormalCalled)
                {
                    FlightData.Flags.isSpoilerOrSpdBrakeCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Spoilers.wav", 0, "Spoilers");
                }
                if (!FlightData.Flags.isDecelCalled)
                {
                    // The first call with no stored value records the current IAS, truncated to
                    // whole knots, as the touchdown reference; the Boeing method's autobrake check
                    // uses the same field. If IAS truncates to 0 nothing is stored, and the next
                    // call tries again.
                    if (FlightData.Flags.initLndgSpdOnTouchDown == 0)
                    {
                        FlightData.Flags.initLndgSpdOnTouchDown = (int)FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                    }
                    if (FlightData.Flags.initLndgSpdOnTouchDown > 0)
                    {
                        // Decel plays once IAS falls to 80 percent of the touchdown speed; 140
                        // knots at touchdown gives 112. On the call that records the reference the
                        // speed is still above this mark, so Decel can only come on a later pass.
                        double currSpd = 0.8 * FlightData.Flags.initLndgSpdOnTouchDown;
                        if (FsuipcMgt.CalculatedData.acftIndicatedAirSpd <= currSpd)
                        {
                            FlightData.Flags.isDecelCalled = true;
                            await SoundPlayer.PlaySoundHelper("FO\\Decel.wav", 0, "Decel");
                        }
                    }
                }
                // 70 Knots triggers below 72 IAS, independently of the reverse and decel calls.
                if (!FlightData.Flags.is70or60KnotsCalled && FsuipcMgt.CalculatedData.acftIndicatedAirSpd < 72)
                {
                    FlightData.Flags.is70or60KnotsCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\70_Knots.wav", 0, "70 Knots");
                }

            }
            public static async void Boeing()
            {
                // Same reverse-then-speed-brake sequence as the Airbus method, with Boeing
                // phrasing and the same throttle and spoiler thresholds.
                if(!FlightData.Flags.isRevGreenOrRevNormalCalled && MainWindow.Eng1_Throttle.Value < -500)
                {
                    FlightData.Flags.isRevGreenOrRevNormalCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Reverse_Normal.wav", 0, "Reverse Normal");
                }
                if (!FlightData.Flags.isSpoilerOrSpdBrakeCalled && MainWindow.acftSpoilerPosn.Value > 7999 && FlightData.Flags.isRevGreenOrRevNormalCalled)
                {
                    FlightData.Flags.isSpoilerOrSpdBrakeCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Speedbrakes_Up.wav", 0, "Speed Brakes Up");
                }
                if(!FlightData.Flags.isAutoBrakesCalled)
                {
                    if(FlightData.Flags.initLndgSpdOnTouchDown == 0)
                    {
                        FlightData.Flags.initLndgSpdOnTouchDown = (int)FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                    }
                    if(FlightData.Flags.initLndgSpdOnTouchDown > 0)
                    {
                        // Ten knots below touchdown speed (145 down to 135) the flag is set, and
                        // the call reports Auto Brakes or Manual Braking from the autobrake state
                        // at that moment. That state is checked only once.
                        if (FsuipcMgt.CalculatedData.acftIndicatedAirSpd <= FlightData.Flags.initLndgSpdOnTouchDown - 10)
                        {
                            FlightData.Flags.isAutoBrakesCalled = true;
                            if (AcftSystemStatus.Configuration.AutoBrakesActive())
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\Auto_Brakes.wav", 0, "Auto Brakes");
                            }
                            else
                            {
                                await SoundPlayer.PlaySoundHelper("FO\\Manual_Braking.wav", 0, "Manual Braking");
                            }
                        }
                    }
                }
                // 60 Knots triggers below 62 IAS.
                if (!FlightData.Flags.is70or60KnotsCalled && FsuipcMgt.CalculatedData.acftIndicatedAirSpd < 62)
                {
                    FlightData.Flags.is70or60KnotsCalled = true;
                    await SoundPlayer.PlaySoundHelper("FO\\60_Knots.wav", 0, "60 Knots");
                }
            }
        }
    }
}
