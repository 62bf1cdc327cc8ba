/*
 * Drives intercom exchanges between the cabin crew and the flight deck through static flags that
 * are shared with whatever code answers calls. FlightAttendants.FltAtt_to_FlightDeck either rings
 * the user through Call_FlightDeck and waits for an answer, or lets the first officer answer
 * automatically, then plays the crew request and the reply. Captain.Call_CabinCrew plays the
 * captain's message chosen by callRequest, then the crew's reply, and ends with a reset and a
 * window close. General resets the shared flags, polls for a spoken or button answer, and closes
 * the cabin comms window on that window's own dispatcher.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSFO_V6.Windows;
using System.Windows.Media;
using static FSFO_V6.Classes.FlightData;

namespace FSFO_V6.Helpers
{
    class Intercom
    {
        /// <summary>
        /// Chooses which captain message Call_CabinCrew plays, 1 to 7. ResetCall sets it to 0,
        /// which no case matches, so it has to be set before each call.
        /// </summary>
        public static int callRequest = 0;
        /// <summary>
        /// ResetCall sets it to 2, meaning no choice. The flight-deck replies in
        /// FltAtt_to_FlightDeck play only for 1 or 0, so a value left at 2 plays no captain reply.
        /// </summary>
        public static int answerToQuestion;
        public static int timeWaitingForAnswer = 0;

        /// <summary>
        /// True while Call_FlightDeck is ringing; answering code clears it, and the ring loop
        /// checks it before and after every ring so it can stop early.
        /// </summary>
        public static bool isWaitingForIntercomResponse = false;
        /// <summary>
        /// Keeps WaitForResponseAsync polling; clearing it from elsewhere is how an answer ends the
        /// wait.
        /// </summary>
        public static bool isWaitingForAnswer = false;
        /// <summary>
        /// Set only by Call_FlightDeck, when the ringing stopped before it timed out;
        /// FltAtt_to_FlightDeck returns early while it is false.
        /// </summary>
        public static bool isCommAnswered_Pilots = false;
        /// <summary>
        /// When true after an answered call, the captain's Go Ahead clip plays before the crew
        /// speaks.
        /// </summary>
        public static bool isButtonUsedToAnswer = false;

        /// <summary>
        /// ///////////////////////////// GENERAL
        /// </summary>
        public class General
        {
            /// <summary>
            /// Returns every shared flag to its idle value and writes CALL RESET to the comms
            /// window. Call_FlightDeck runs it first, so leftover flags from an earlier call cannot
            /// end the new ring loop at once.
            /// </summary>
            public static void ResetCall()
            {
                answerToQuestion = 2; // 2 = none chosen, 1 = yes/accept, 0 = no/decline
                timeWaitingForAnswer = 0;
                callRequest = 0;
                isWaitingForIntercomResponse = false;
                isWaitingForAnswer = false;
                isCommAnswered_Pilots = false;
                isButtonUsedToAnswer = false;
                CabinCommsWindow.SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "CALL RESET", Brushes.Orange);
            }
            /// <summary>
            /// Shows the answer prompt, then polls every 50 ms until isWaitingForAnswer is cleared
            /// or a bypass or kill flag is seen; it has no timeout of its own.
            /// </summary>
            public static async Task WaitForResponseAsync(string msg)
            {

                CabinCommsWindow.SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, msg, Brushes.Orange);

                // start waiting for the answer
                isWaitingForAnswer = true;

                while (isWaitingForAnswer)
                {
                    // If ByPass has been clicked somewhere else, break out
                    if (Flags.isByPassBtnPressed || CurrentInfo.isWaitTimeKilled)
                    {
                        // The bypass flag is consumed, so it skips only this one wait.
                        // isWaitTimeKilled is left set, and while it stays set every later wait
                        // ends on its first check.
                        Flags.isByPassBtnPressed = false;
                        isWaitingForAnswer = false;
                        break;
                    }

                    // Yield to message pump without blocking UI
                    await Task.Delay(50);
                }

            }
            /// <summary>
            /// Closes the comms window on that window's own dispatcher: directly when already on
            /// that thread, otherwise through a blocking Invoke that returns once the close has
            /// run.
            /// </summary>
            public static void CloseCabinCommsWindow()
            {
                var win = CabinCommsWindow.CurrentInstance;
                if (win == null) return;

                // If we're already on the UI thread:
                if (win.Dispatcher.CheckAccess())
                {
                    // The visibility test keeps a second call from closing a window that is
                    // already shut.
                    if (win.IsVisible)
                        win.Close();
                }
                else
                {
                    win.Dispatcher.Invoke(() =>
                    {
                        if (win.IsVisible)
                            win.Close();
                    });
                }
            }
        }

        public class Captain
        {
            /// <summary>
            /// Rings the crew, plays a greeting, then plays the exchange chosen by callRequest.
            /// With voice active, the user speaks the captain's part from the on-screen prompt
            /// instead of a recorded clip being played. It always ends by resetting the call and
            /// closing the window.
            /// </summary>
            public static async Task Call_CabinCrew()
            {   
                SoundPlayer player = new SoundPlayer();
                // Number of intercom rings; each ring is followed by a 1.5 s pause.
                int rand = Utility.RandomNbrGenerated(1, 5);

                for (int i = 0; i != rand; i++)
                {
                    await player.PlayPilotsSoundAsync(Utility.soundFolder + @"\Ambiance\intercom.wav");
                    await Task.Delay(1500);
                }

                // Reused to pick the greeting variant and then the variant of each reply clip, so
                // the greeting and the reply in one call share a number; for example, rand 3 plays
                // Hello3 and, for case 1, Rdy_Takeoff3.
                rand = Utility.RandomNbrGenerated(1, 4);
                await SoundPlayer.PlaySoundHelper($"Crew\\Hello{rand}.wav", 4, "Yes Captain");

                // A value with no case, such as the 0 left by ResetCall, plays only the rings and
                // the greeting.
                switch (callRequest)
                {
                    case 1:
                        // When voice is off, the recorded captain line plays. When voice is on,
                        // the prompt is shown and the crew reply waits until the answer wait ends.
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper("Capt\\Prepare_Cabin_For_Takeoff.wav", 4, "Prepare the Cabin For Takeoff.");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Prepare Cabin For Takeoff");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Rdy_Takeoff{rand}.wav", 4, "Cabin secure cabin crew seated.");
                        break;

                    case 2:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper("Capt\\Prepare_Cabin_For_Landing.wav", 4, "Prepare the Cabin For Landing.");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Prepare Cabin For Landing");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Rdy_Landing{rand}.wav", 4, "Cabin is ready; all passengers seated and belts fastened.");
                        break;

                    case 3:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper("Capt\\Turbulence_Ahead.wav", 1, "We have Turbulence ahead.");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. We have turbulence ahead");

                        // After the acknowledgement, a 2 s pause separates the reply from the
                        // crew's announcement to the passengers.
                        await SoundPlayer.PlaySoundHelper($"Crew\\Turbulence{rand}.wav", 4, "Understood, we’ll secure the galley and strap in now.");

                        // Simulaate the CC going into the seat announcing this
                        await Task.Delay(2000);
                        // this is the annoucment that the CC would make to the passengers
                        await SoundPlayer.PlaySoundHelper($"Crew\\Turbulence_Ahead{rand}.wav", 2, "Ladies and gentlemen, the captain has advised we’ll be encountering some turbulence shortly. Please return to your seats and make sure your seatbelts are securely fastened. We’ll be pausing cabin service for now. Thank you for your cooperation.");
                        // Air_Actions.StopFoodService is called only in this case, and only after
                        // the announcement has finished playing.
                        Air_Actions.StopFoodService(1);

                        break;

                    case 4:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper("Capt\\Turbulence_Clear.wav", 4, "We have cleared the turbulence");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. We have cleared the turbulence");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Turbulence_Cleared{rand}.wav", 4, "Copy, Captain. Turbulence cleared, we’ll resume cabin service when safe.");
                        break;

                    case 5:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper($"Capt\\Delayed{rand}.wav", 4, "Cabin crew, from the flight deck, we’ve delayed, we'll update you when we get more information");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. You can expect a delay");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Delayed{rand}.wav", 4, "Copy Captain. We’ll hold preparations and keep the cabin updated.");
                        break;

                    case 6:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper($"Capt\\Bathroom{rand}.wav", 4, "Cabin, from the flight deck, could you come forward and cover the door while I use the restroom please?");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Would you mind covering while I use the restroom");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Yes{rand}.wav", 4, "No Problem Captain.");
                        break;

                    case 7:
                        if (!Flags.isVoiceActive)
                            await SoundPlayer.PlaySoundHelper($"Capt\\coffee{rand}.wav", 4, "Would you mind bringing me up a cup of coffee?");
                        else
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Would you mind getting me a cup of coffee");

                        await SoundPlayer.PlaySoundHelper($"Crew\\Yes{rand}.wav", 4, "Absolutely.");
                        break;

                }

                // ResetCall writes CALL RESET to the window just before the window is closed.
                General.ResetCall();
                General.CloseCabinCommsWindow();
            }


        }

        public class FlightAttendants
        {
            /// <summary>
            /// Plays a cabin-crew call of the given type, 0 to 5: boarding request, boarding done,
            /// deboarding request, ready for takeoff, ready for landing, start of cabin service.
            /// Any other value still rings and greets, then closes the window.
            /// </summary>
            public static async Task FltAtt_to_FlightDeck(int type)
            {
                // Sets the number of automatic rings and the variant of every clip in this call.
                int rand = Utility.RandomNbrGenerated(1, 4);
                // When the first officer handles the intercom, there is no window prompt and no
                // user answer, and every request is granted.
                bool auto = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_FirstOfcrHandleIntercom);

                if (!auto)
                {
                    // Rings the user. If nobody answers, the method returns here, which leaves
                    // Call Terminated on screen and skips the window close at the end.
                    await Call_FlightDeck();
                    if (!isCommAnswered_Pilots)
                    {
                        CabinCommsWindow.SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "Call Terminated", Brushes.Magenta);
                        return;
                    }

                    // Only a button answer plays the captain's Go Ahead; after a voice answer the
                    // crew request follows straight away.
                    if (isButtonUsedToAnswer)
                    {
                        // Captain or first officer may greet the crew
                        await SoundPlayer.PlaySoundHelper($"Capt\\Go_Ahead.wav", 1, "Go Ahead?");
                    }

                }
                else
                {
                    // Automatic path: rand rings one second apart, then the first officer answers.
                    SoundPlayer player = new SoundPlayer();

                    for (int i = 0; i < rand; i++)
                    {
                        await player.PlayPilotsSoundAsync(Utility.soundFolder + @"\Ambiance\intercom.wav");
                        await Task.Delay(1000);
                    }

                    // Captain or first officer may greet the crew
                    await SoundPlayer.PlaySoundHelper($"FO\\Go_Ahead.wav", 0, "Go Ahead?");
                }

                // Short gap between the answer and the crew's request.
                await Task.Delay(500);

                switch (type)
                {
                   

                    case 0: // request to start boarding
                        await SoundPlayer.PlaySoundHelper($"Crew\\Boarding_Request{rand}.wav", 4, "Flight deck, this is the cabin crew. Is it okay to start boarding passengers?");

                        // Manual path: waits for the user's answer. With voice off, the recorded
                        // captain reply follows answerToQuestion, where 1 accepts, 0 declines and
                        // any other value plays nothing. With voice on, no captain clip plays
                        // here.
                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative or Negative{Environment.NewLine}2. Say A-firm, Yes, or Negative");
                            if (!Flags.isVoiceActive)
                            {
                                if (answerToQuestion == 1)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Yes{rand}.wav", 4, $"You can start boarding");
                                else if (answerToQuestion == 0)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Not_Yet.wav", 1, $"We're not quite ready up here");
                            }
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Yes{rand}.wav", 4, $"You can start boarding");
                            // Leaves answerToQuestion at 1, the same value a manual accept
                            // produces.
                            answerToQuestion = 1;
                        }
                        break;

                    case 1: // all passengers have boarded
                        await SoundPlayer.PlaySoundHelper($"Crew\\Boarding_Done{rand}.wav", 4, $"All passengers have boarded. I'll bring the manifest to the cockpit once we get everyone seated.");

                        // Types that only need an acknowledgement offer no negative choice, and
                        // with voice off the captain's Roger always plays.
                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Say Thank you or Roger");

                            if (!Flags.isVoiceActive)
                                await SoundPlayer.PlaySoundHelper($"Capt\\Acknowledged{rand}.wav", 4, $"Roger.");
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Acknowledged{rand}.wav", 4, $"Roger.");
                        }
                        break;

                    case 2: // request to start Deboarding
                        await SoundPlayer.PlaySoundHelper($"Crew\\DeBoarding_Request{rand}.wav", 4, "Flight deck, this is the cabin crew. Is it okay to start deboarding the passengers?");

                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative or Negative{Environment.NewLine}2. Say A-firm, Yes or Negative");
                            if (!Flags.isVoiceActive)
                            {
                                if (answerToQuestion == 1)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Yes{rand}.wav", 4, $"You can start Deboarding");
                                else if (answerToQuestion == 0)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Not_Yet.wav", 1, $"please standby");
                            }
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Yes{rand}.wav", 4, $"You can start Deboarding");
                            answerToQuestion = 1;
                        }
                        break;

                    case 3: // cabin is secure, all crew is seated and ready for take off
                        await SoundPlayer.PlaySoundHelper($"Crew\\Rdy_Takeoff{rand}.wav", 4, "Cabin secure and all crew seated; ready for takeoff.");

                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Say Thank you or Roger");

                            if (!Flags.isVoiceActive)
                                await SoundPlayer.PlaySoundHelper($"Capt\\Acknowledged{rand}.wav", 4, $"Roger.");
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Acknowledged{rand}.wav", 4, $"Roger.");
                        }
                        break;

                    case 4: // cabin is secure, equipment stowed, ready for landing
                        await SoundPlayer.PlaySoundHelper($"Crew\\Rdy_Landing{rand}.wav", 4, "Cabin secure and equipment stowed; ready for landing.");

                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative{Environment.NewLine}2. Say Thank you or Roger");
                            if (!Flags.isVoiceActive)
                                await SoundPlayer.PlaySoundHelper($"Capt\\Acknowledged{rand}.wav", 4, $"Roger.");
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Acknowledged{rand}.wav", 4, $"thank you.");
                        }
                        break;

                    case 5:
                        // The decline reply here speaks of smoother air rather than of being
                        // ready.
                        await SoundPlayer.PlaySoundHelper($"Crew\\Start_CabinSvc{rand}.wav", 4, "Captain you good if we start cabin service now?");

                        if (!auto)
                        {
                            await General.WaitForResponseAsync($"Answer with:{Environment.NewLine}1. Press Affirmative or Negative{Environment.NewLine}2. Say A-firm, Yes, or Negative");
                            if (!Flags.isVoiceActive)
                            {
                                if (answerToQuestion == 1)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Yes{rand}.wav", 4, $"Cleared to start your service; thank you");
                                else if (answerToQuestion == 0)
                                    await SoundPlayer.PlaySoundHelper($"Capt\\Not_Yet.wav", 1, $"Let's give it a few more minutes for the air to smooth out.");
                            }
                        }
                        else
                        {
                            await Task.Delay(500);
                            await SoundPlayer.PlaySoundHelper($"FO\\Yes{rand}.wav", 4, $"You're cleared to start your food service.");
                            answerToQuestion = 1;
                        }

                        break;
                }

                // Reached after every type, on both the manual and the automatic path, once the
                // exchange has played.
                General.CloseCabinCommsWindow();
            }

          /// <summary>
          /// Opens a comms window or reuses the open one, rings up to eight times, and reports
          /// whether someone answered through isCommAnswered_Pilots.
          /// </summary>
          private static async Task Call_FlightDeck()
          {
              // Sets answerToQuestion to 2 and clears the answer flags before ringing; the CALL
              // RESET line goes to any window that is already open.
              General.ResetCall();
              SoundPlayer player = new SoundPlayer();

              // Show the "incoming call" window & play ringtone on the UI thread
              await Application.Current.Dispatcher.InvokeAsync(() =>
              {
                  // A new window is created only when none is open; the prompt below is written
                  // either way.
                  if (CabinCommsWindow.CurrentInstance == null)
                  {
                      // Show the communications window
                      var owner = Application.Current?.MainWindow;

                      var win = new CabinCommsWindow
                      {
                          Owner = owner,
                          WindowStartupLocation = WindowStartupLocation.CenterOwner,
                          ShowActivated = true,
                          Topmost = true   // temporarily force above Fullscreen
                      };

                      win.Show();
                      win.Topmost = false; // then allow normal stacking
                      win.Activate();
                      win.Focus();
                  }

                  // these are to tell the user what to do to answer the call
                  CabinCommsWindow.SetFormattedLineInTextBox(
                      CabinCommsWindow.CurrentInstance?.txtMessage,
                      $"Incoming call from cabin:{Environment.NewLine}1. Press the Answer Button {Environment.NewLine}2. Say Go Ahead",
                      Brushes.Orange);
              });

              // Start ringing loop (cancelable)
              isWaitingForIntercomResponse = true;

              // At most eight rings, with a 2 s pause after each, so an unanswered call gives up
              // after the eighth ring and 16 s of pauses in all. Clearing the flag during a ring
              // or a pause ends the loop at the next check.
              for (int i = 0; i < 8; i++)
              {
                  if (!isWaitingForIntercomResponse) break;

                  await player.PlayPilotsSoundAsync(Utility.soundFolder + @"\Ambiance\intercom.wav");

                  // Check again immediately after the ring finishes
                  if (!isWaitingForIntercomResponse) break;

                  // Wait 2 seconds before the next ring
                  await Task.Delay(2000);
              }

              // Still waiting after the loop means nobody answered
              if (isWaitingForIntercomResponse)
              {
                  // Nobody answered → call terminated
                  await Application.Current.Dispatcher.InvokeAsync(() =>
                  {
                      CabinCommsWindow.SetFormattedLineInTextBox(
                          CabinCommsWindow.CurrentInstance?.txtMessage,
                          "Call Discontinued", Brushes.Magenta);
                  });

                  // Leaves isCommAnswered_Pilots false, which makes FltAtt_to_FlightDeck end the
                  // call.
                  General.ResetCall();
              }
              else
              {
                  // Somebody answered (button or voice command)
                  isCommAnswered_Pilots = true;

                  // Changes to the window text go through the application dispatcher.
                  await Application.Current.Dispatcher.InvokeAsync(() =>
                  {
                      CabinCommsWindow.SetFormattedLineInTextBox(
                          CabinCommsWindow.CurrentInstance?.txtMessage,
                          "Call Answered", Brushes.PaleGreen);
                  });
              }
          }

        }

    }

}
