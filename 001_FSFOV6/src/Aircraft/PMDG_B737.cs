/*
 * Drives the co-pilot side of a 737 flow and builds the text profile those flows come from.
 * FlowAndChecklistActions receives one checklist step at a time, identified by its system name,
 * value and mode, and hands it to PerformCheckListOrFlowActionItem. It starts each spoken co-pilot
 * call on its own thread, and for some steps it then waits on a cockpit condition. WaitForAction
 * is that wait: a one-second polling countdown shown in the alerts box that ends early when a chosen
 * simulator variable reaches its target or the pilot bypasses it. ProfileOptions lists every
 * system with its allowed values, and WriteProfile asks the pilot yes/no questions and edits a
 * fixed step list to match the answers.
 */
using FSFO_V6;
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;
using SharpDX;
using System;
using System.Data;
using System.Linq;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace FSFO_V6.Aircraft
{
    internal partial class PMDG_B737
    {
        /// <summary>
        /// Created once when the class is first used, then shared by every caller through this
        /// static field.
        /// </summary>
        public static FSUIPC.PMDG_737_NGX_Offsets pmdg737 = new FSUIPC.PMDG_737_NGX_Offsets();


        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds, one second per pass, and ends
        /// early once the condition picked by system is met. After each pass that sets waitTime to
        /// 0, the loop test attempt &lt; waitTime fails, so the wait ends after that pass's
        /// one-second sleep. Example: waitTime 10 with the condition met on the third pass takes
        /// about three seconds. An unmatched system value such as 7 has no early exit and runs the
        /// full countdown.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The plain message is written once before the countdown lines begin, so the alerts
            // box shows what is being waited for even if the wait ends on its first pass.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);

            for (int attempt = 0; attempt < waitTime; attempt++)
            {
                // The remaining seconds are shown before each check. For waitTime 3 the lines read
                // 3, 2 and 1 until the wait ends.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - attempt).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);


                // Either flag ends the wait. Only the bypass flag is cleared here, so a single
                // press skips one wait. isWaitTimeKilled is left as it is, so it keeps ending
                // every later wait while it stays set.
                if (FlightData.Flags.isByPassBtnPressed == true || FlightData.CurrentInfo.isWaitTimeKilled == true)
                {
                    // Setting the bound to zero is how every branch leaves the loop. The condition
                    // checks below still run on this pass, and the sleep still happens once more.
                    waitTime = 0;
                    FlightData.Flags.isByPassBtnPressed = false;
                }

                // Each case reads live state through FSUIPC LVars or the engine N2 values held on
                // MainWindow. When that state matches, the wait ends after the current pass.
                switch (system)
                {
                    case 1:
                        // Ends only when switch_25_73X reads exactly 0 and switch_35_73X is above
                        // 98. Both parts must hold at the same poll.
                        if (FSUIPCConnection.ReadLVar("switch_25_73X") == 0 && FSUIPCConnection.ReadLVar("switch_35_73X") > 98)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 2:
                        // Unlike case 1, either reading is enough here: switch_57_73X above 10, or
                        // switch_35_73X above 98.
                        if (FSUIPCConnection.ReadLVar("switch_57_73X") > 10 || FSUIPCConnection.ReadLVar("switch_35_73X") > 98)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 3://Eng 1 N2
                        // Waits for engine 1 N2 to rise above 18. A value of exactly 18 keeps
                        // waiting.
                        if (MainWindow.eng1N2.Value > 18)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 4://Eng 2 N2
                        if (MainWindow.eng2N2.Value > 18)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 5:
                        // Always ends after the first one-second pass, whatever the cockpit state,
                        // so the countdown shows only one line.
                        waitTime = 0;
                        break;
                    case 6:
                        if (FSUIPCConnection.ReadLVar("switch_16_73X") > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 8://Check Ground Power Connected
                        // Ends when the ground power connected light LVar reads above zero.
                        if (FSUIPCConnection.ReadLVar("7X7X_Ground_Power_Light_Connected") > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 9:
                        if (FSUIPCConnection.ReadLVar("switch_25_73X") > 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 10:
                        // Both GPU hose LVars must read exactly 0 at the same poll.
                        if (FSUIPCConnection.ReadLVar("GPU_D_Hose_NGXu") == 0 && FSUIPCConnection.ReadLVar("GPU_S_Hose_NGXu") == 0)
                        {
                            waitTime = 0;
                        }
                        break;
                    case 11:
                        // Both switch LVars must equal 20 exactly. Any other position, on either
                        // switch, keeps the countdown running.
                        if (FSUIPCConnection.ReadLVar("switch_255_73X") == 20 && FSUIPCConnection.ReadLVar("switch_256_73X") == 20)
                        {
                            waitTime = 0;
                        }
                        break;
                }

                // The one-second sleep sets the pace of the countdown and blocks whichever thread
                // called the wait.
                System.Threading.Thread.Sleep(1000);
            }
            // Printed however the loop ended, whether the condition was met, the pilot bypassed it
            // or time ran out. The green "Completed" line therefore does not prove the condition
            // was met.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);

        }

        /// <summary>
        /// The awaited form the co-pilot steps use: the same wait for up to 60 seconds (the "Wait 60
        /// sec" of the Standby step), run off the calling thread, then doneMsg in green.
        /// </summary>
        private static Task WaitForAction(string msg, string doneMsg, int system) => Task.Run(() =>
        {
            WaitForAction(60, msg, system);
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + doneMsg, Brushes.PaleGreen);
        });

        /// <summary>
        /// Runs the side effect for one profile step. Every step first goes to
        /// PerformCheckListOrFlowActionItem, the full handler, with flowChk as its mode (1 performs,
        /// 2 checks). The system string then picks a case here and value carries the step's value.
        /// Most cases start FlightData.CoPilotCall on a new thread so speech does not hold up the
        /// flow. Cases that then await a wait only return once the cockpit condition, bypass or
        /// timeout has ended it. Any system name with no case does nothing.
        /// </summary>
        public async static Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            await PerformCheckListOrFlowActionItem(system, value, flowChk);
            {

                //Normal Flow Procedures
                switch (system) {
                    case "Check_Thrust":
                        // The random delay runs before the call, and isInP1Position is cleared
                        // before the co-pilot speaks.
                        await Task.Delay(Utility.RandomNbrGenerated(1, 3) * 1000);
                        FlightData.CurrentInfo.isInP1Position = false;

                        // The spoken text is built from the step: its system and value, followed
                        // by the aircraft altitude in feet.
                        Thread checkThrust = new Thread(() => FlightData.CoPilotCall(system + " " + value + " " + MainWindow.acftAltitude.Value + " feet", true));
                        checkThrust.Start();
                        break;

                    case "Flaps UP":
                        // Gives the cabin crew the prepare-for-takeoff call, as the taxi-out
                        // ground actions do, and marks it played.
                        FlightData.Flags.isPrepareForTakeoffPlayed = true;
                        await SoundPlayer.PlaySoundHelper(@"FO\Cabin_Crew_Prepare_For_Takeoff.wav", (int)SoundPriority.CoPilot, "Cabin Crew Prepare for Takeoff");
                        break;

                    case "Landing_Lights_ON":
                        // The call is made with false as its second argument, where every other
                        // call in this method passes true.
                        Thread LandingLights = new Thread(() => FlightData.CoPilotCall(system + " " + value, false));
                        LandingLights.Start();
                        break;
                    case "Call for Taxi": // Ready to Taxi
                        // && binds tighter than ||, so this is true for any non-FSL aircraft, or
                        // for an FSL aircraft whose AtsimTCAS callsign is not empty. Example: an
                        // FSL aircraft with an empty callsign takes the ATC runway branch below.
                        bool copilot = FlightData.isFSLAircraft && FlightData.AtsimTCAS_Message.callsign!="" || !FlightData.isFSLAircraft;

                        if (copilot)  // Standard Simulator Aircraft and Online Pilots
                        {
                            Thread taxiReady = new Thread(() => FlightData.CoPilotCall("Departure ready for taxi.", true));
                            taxiReady.Start();

                            // Only asks for digital trim when the loaded phase holds a
                            // Capt_Actions entry whose value is SET TRIM (the runner keeps its
                            // lines upper-cased).
                            if ((CheckListAndFlows.currentFlows + CheckListAndFlows.currentChklist).Contains(";CAPT_ACTIONS;SET TRIM"))
                            {
                                FlightData.CurrentInfo.isInP1Position = false;
                                Thread trim = new Thread(() => FlightData.CoPilotCall("Please set the trim digitally.", true));
                                trim.Start();
                            }

                            // Flight director and autopilot commands are only sent when hot-key
                            // privileges are on. Without them, the pilot's cockpit settings are
                            // left as they are.
                            if (FlightData.isHotKeysPriv)
                            {
                                if (FlightData.isFSLAircraft)
                                {
                                    // The FSL path turns the A32NX autopilot, the flight director
                                    // and the autothrust off, as the crew actions do for the A32NX:
                                    // AUTOPILOT_OFF while A32NX_AUTOPILOT_1_ACTIVE reads on, the
                                    // flight director control 66288 while it reads on, then the
                                    // autothrottle disengage.
                                    if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") > 0) FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 0);
                                    if (MainWindow.flightDirector.Value > 0) FSUIPCConnection.SendControlToFS(66288, 1);
                                    FSUIPCConnection.AutoThrottleDisengage();
                                }
                                else
                                {
                                    // The other aircraft are driven through simulator controls:
                                    // the flight director control 66288 while it reads off, then
                                    // AUTOPILOT_ON, and auto-throttle disengage goes through FSUIPC.
                                    if (MainWindow.flightDirector.Value == 0) FSUIPCConnection.SendControlToFS(66288, 1);
                                    FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 0);
                                    FSUIPCConnection.AutoThrottleDisengage();
                                }
                            }
                        }
                        else
                        {      
                            // This branch waits on the ATC runway assignment and then reads the
                            // departure runway of the flight plan in the spoken call.
                            await WaitForAction("Waiting for ATC to Assign Runway", "ATC ASSIGNED_RUNWAY_FROM", 10);
                            FlightData.CurrentInfo.isInP1Position = false;
                            Thread taxiReady = new Thread(() => FlightData.CoPilotCall("Runway " + FlightPlan.Data.FltPln_DepRwy + ", ready for taxi.", true));
                            taxiReady.Start();

                            await Task.Delay(Utility.RandomNbrGenerated(1, 3) * 1000); //waiting for the co-pilot call above to be completed.
                        }
                        break;
                    case "Cabin_Crew":  // Cabin Notified
                        Thread cabinCrewNotification = new Thread(() => FlightData.CoPilotCall("Cabin Crew,  Seats for take-off.", true));
                        cabinCrewNotification.Start();
                        break;

                    case "Approach_Briefing":  //App Briefing READ
                        Thread approachbrief = new Thread(() => FlightData.CoPilotCall("Approach Briefing is over Captain", true));
                        approachbrief.Start();
                        break;

                    case "Set_Alternate":  // Setting Alternate
                        // Takes the right-side LSK4 text from the FSLabs MCDU into the Alternate
                        // field. The 100 ms pause comes before that same text is passed to
                        // the transponder setter, CrewActions.Radios.SetSquawk.
                        MainWindow.aircraftHelp.Frequencies.Alternate.Text = FSLabsManager.GetMCDU_LSKRightText("LSK4R»");
                        Thread.Sleep(100);
                        CrewActions.Radios.SetSquawk(MainWindow.aircraftHelp.Frequencies.Alternate.Text);
                        break;

                    case "Torch":
                        // A new thread is built on every call of this case, and START starts it to
                        // play the torch help media.
                        Thread torchSound = new Thread(() => Utility.PlayHelpMedia("torch", true, false));
                        {
                            if (value == "START")
                            {
                                torchSound.Start();
                            }
                            else
                            {
                                if (torchSound.IsAlive)
                                {
                                    torchSound.Interrupt();
                                }
                            }
                        }

                        break;
                    case "Set_Transponder":
                        // Uses the squawk already held in the aircraft help frequencies. Nothing
                        // is read from the simulator here.
                        CrewActions.Radios.SetSquawk(MainWindow.aircraftHelp.Frequencies.Squawk);
                        break;

                    case "Set_Trim_Flaps":
                        // FSL aircraft get a digital trim request. All other aircraft get a
                        // take-off configuration check, each followed by its own wait.
                        if (FlightData.isFSLAircraft)
                        {
                            FlightData.CurrentInfo.isInP1Position = false;

                            Thread trim = new Thread(() => FlightData.CoPilotCall("Please set the trim digitally.", true));
                            trim.Start();

                            await WaitForAction("Setting Trim", "Trim is Set", 4);
                        }
                        else
                        {
                            Thread takeoffconf = new Thread(() => FlightData.CoPilotCall("Please check, Take off Configuration.", true));
                            takeoffconf.Start();

                            await WaitForAction("Checking TakeOff Config", "TakeOff Config is Set", 6);
                        }
                        break;

                    case "Call_for_Takeoff": // Ready for Takeoff
                        Thread checktakeoff = new Thread(() => FlightData.CoPilotCall("Ready for takeoff.", true));
                        checktakeoff.Start();
                        break;

                    case "Call_to_depart":  // Call For Takeoff
                        Thread takeoff = new Thread(() => FlightData.CoPilotCall("Cleared for takeoff.", true));
                        takeoff.Start();

                        break;


                    case "Ground_Window":  // Ground Power Window Open
                        Thread gndWindow = new Thread(() => FlightData.CoPilotCall("Opening Ground Power Window.", true));
                        gndWindow.Start();

                        // The ground staff calls run in parallel with their waits, so the
                        // countdown starts while the co-pilot is still speaking.
                        await WaitForAction("Opening Ground Power Window", "Ground Power Window is open", 10);
                        break;

                    case "Ground_Power_Remove":  // Removing GPU cable
                        Thread gndPower = new Thread(() => FlightData.CoPilotCall("Disconnecting Ground Power Cable.", true));
                        gndPower.Start();

                        await WaitForAction("Removing GPU cable", "Ground Power Cable is disconnected", 9);
                        break;

                    case "Ground_Power_Handler":  // Disconnect Power Cable
                        Thread gndPowerCmd = new Thread(() => FlightData.CoPilotCall("Ground staff, please disconnect the power cable.", true));
                        gndPowerCmd.Start();

                        await WaitForAction("Removing GPU cable", "Ground Power Cable is disconnected", 8);
                        break;

                    //PMDG Before Start Flow
                    case "Check_Oxygen":
                        Thread CoPilotTestO2 = new Thread(() => FlightData.CoPilotCall("Captain, Oxygen Test OK.", true));
                        CoPilotTestO2.Start();
                        break;

                  
                    case "Doors_Closed":
                        Thread CoPilotPaxDoor = new Thread(() => FlightData.CoPilotCall("Doors closed, armed, and cross checked", true));
                        CoPilotPaxDoor.Start();

                        // The call states the doors are closed. The wait that follows is what
                        // checks the condition.
                        await WaitForAction("wait for Passenger Doors to close", "Passenger Doors are closed", 1);
                        break;

                    case "Departure_Briefing":
                        Thread engineStart = new Thread(() => FlightData.CoPilotCall("Captain, ready for Departure; ready for engine start.", true));
                        engineStart.Start();

                        await WaitForAction("wait for Engine Start", "Engines Start", 2);

                        break;


                    case "Standby":
                        // When FlightData.isStandBy is set, this step is skipped entirely, with no
                        // call and no wait.
                        if (FlightData.isStandBy) break;
                        Thread deferred = new Thread(() => FlightData.CoPilotCall("Start-up in sixty seconds.", true));
                        deferred.Start();

                        await WaitForAction("Wait 60 sec", "Deferred Profile Done", 5);

                        break;


                    //PMDG After Start Flows
                    case "AFT_Flt_Eng1_Running":
                        Thread eng1_running = new Thread(() => FlightData.CoPilotCall("No 1 engine is running.", true));
                        eng1_running.Start();

                        // The last argument 3 picks the engine 1 N2 check in WaitForAction, so the
                        // flow moves on once N2 passes 18 or the countdown runs out.
                        await WaitForAction("wait for Eng 1", "No1 Engine Started", 3);

                        break;


                    case "AFT_Flt_Eng2_Running":
                        Thread eng2_running = new Thread(() => FlightData.CoPilotCall("No 2 engine is running.", true));
                        eng2_running.Start();

                        // 4 picks the engine 2 N2 check. It mirrors the engine 1 step above.
                        await WaitForAction("wait for Eng 2", "No2 Engine Started", 4);

                        break;

                        
                    case "Set_Trim":
                        // Only FSL aircraft get this call and wait. On any other aircraft the step
                        // does nothing.
                        if (FlightData.isFSLAircraft)
                        {
                            Thread trimSet = new Thread(() => FlightData.CoPilotCall("Trim set, ready for pushback", true));
                            trimSet.Start();

                            await WaitForAction("wait for  Trim", "TRIM IS SET", 5);
                        }
                        break;
                }
            }

        }


        /// <summary>
        /// Returns one record per line in the form Name;value,value,...;flag. Splitting a line on
        /// ';' gives the system name, its comma-separated allowed values and a Yes or No flag.
        /// Every line is flagged Yes except the last, Cockpit_Door, which is flagged No. There is
        /// no trailing newline after the last record.
        /// </summary>
        public static string ProfileOptions() //Input for the profile
        {
            string toReturn = "Battery;Off,On;Yes\n" + 
            "External_Power;Off,On,Removed;Yes\n" + 
            "Ground_Power_Unit;Off,On,Removed;Yes\n" + 
            "A_P_U;Off,On;Yes\n" + 
            "A_P_U_Generator;Off,On;Yes\n" + 
            "Generators;Off,On;Yes\n" + 
            "Yaw_Damper;Off,On;Yes\n" + 
            "IRS_Selectors;Off,Align,Nav,ATT;Yes\n" + 
            "Fuel_Pumps;Off,On;Yes\n" + 
            "Galley_Power;Off,On;Yes\n" + 
            "Equipment_Cooling;Norm,Altn;Yes\n" + 
            "Emergency_Exit;Off,Arm,On;Yes\n" + 
            "Seatbelt_Signs;Off,Auto,On;Yes\n" +
            "Wipers;Park,Int,Low,High;Yes\n" +
            "Ignition_Selector;Ign_L,Both,Ign_R,Set;Yes\n" + 
            "Engine_Start_Switches;Grd,Off,Cont,Flt,Start_1,Start_2;Yes\n" + 
            "Window_Heat;Off,On;Yes\n" + 
            "Probe_Heat;Off,On;Yes\n" + 
            "Engine_Anti_Ice;Off,On,Set;Yes\n" + 
            "Wing_Anti_Ice;Off,On,Set;Yes\n" + 
            "Hydraulic_Pumps;Off,On,Elec_Off,A_On,A_Off,B_On,B_Off;Yes\n" + 
            "Packs;Off,Auto,High,Set,L_OFF,L_ON,R_OFF,R_ON;Yes\n" + 
            "Isolation_Valve;Off,Auto,Open;Yes\n" + 
            "Recirculation_Fans;Off,Auto;Yes\n" + 
            "Engine_Bleeds;Off,On;Yes\n" +
            "A_P_U_Bleed;Off,On;Yes\n" + 
            "Pressurization;Flt,Land,Set;Yes\n" + 
            "Press_Mode_Selector;Auto,Altn,Man;Yes\n" + 
            "Cockpit_Lights;Dim,Off,Bright,Set;Yes\n" + 
            "Landing_Lights;Retract,Off,Pulse,On;Yes\n" +
            "Turnoff_Lights;Off,On;Yes\n" +
            "Taxi_Lights;Off,On;Yes\n" +
            "Wing_Lights;Off,On,Set;Yes\n" +
            "Logo_Lights;Off,On,Set;Yes\n" +
            "Position_Lights;Strobe,Off,Steady;Yes\n" +
            "Anti_Collision_Light;Off,On;Yes\n" +
            "Wheel_Well_Lights;Off,On,Set;Yes\n" + 
            "Instrument_Brightness;Low,Med,High,Max;Yes\n" + 
            "EFIS_Mode;APP,VOR,MAP,PLN;Yes\n" + 
            "EFIS_Range;5,10,20,40,80,160,320,640;Yes\n" + 
            "EFIS_Filter;WXR,STA,WPT,ARPT,DATA,POS,TERR,TFC;Yes\n" + 
            "Baro_Selector;IN,HPA;Yes\n" + 
            "Flight_Directors;Off,On;Yes\n" +
            "Auto_Throttle;Off,Armed;Yes\n" + 
            "Altitude;Set,On,Off,Readback;Yes\n" +
            "Heading;Set,On,Off,Readback;Yes\n" + 
            "Airspeed;Set,On,Off,Readback;Yes\n" +
            "Lnav;Off,Armed;Yes\n" +
            "Vnav;Off,Armed;Yes\n" + 
            "Clock;Start_Capt,Stop_Capt,Start_FO,Stop_FO;Yes\n" +
            "Fuel_Flow;Reset,Rate;Yes\n" + 
            "Lower_Display_Unit;Eng,Sys,Blank;Yes\n" +
            "Auto_Brakes;RTO,OFF,SET;Yes\n" + 
            "Gear;Up,Off,Down;Yes\n" +
            "Doors;Fwd_L,Fwd_R,Aft_L,Aft_R,Cargo_F,Cargo_A;Yes\n" + 
            "Chocks;Set,Removed;Yes\n" +
            "F_M_C;Pos_Init,Load,Perf,Appr;Yes\n" +
            "F_M_C_Page;Init,Prog,Legs,Dep_Arr,Clb,Crz,Des,Door;Yes\n" + 
            "Fire_Test;Test,Completed;Yes\n" +
            "Cargo_Smoke_Test;Test,Completed;Yes\n" +
            "Lights_Test;Test,Completed;Yes\n" + 
            "Takeoff_Config_Test;Test,Completed;Yes\n" + 
            "Mach_Overspeed_Test;Test,Completed;Yes\n" + 
            "Stall_Warning_Test;Test,Completed;Yes\n" + 
            "GPWS_Test;Test,Completed;Yes\n" + 
            "Flaps;Up,Down,Set;Yes\n" +
            "Speed_Brake;Disarm,Armed,Off;Yes\n" +
            "Engine_Start_Levers;Off,Run,Eng1_Run,Eng1_Off,Eng2_Run,Eng2_Off;Yes\n" +
            "Parking_Brake;On,Off;Yes\n" +
            "Throttles;Idle,Full;Yes\n" + 
            "Transponder;Stby,Off,Xpndr,TA_Only,TA_RA;Yes\n" + 
            "ALT_Reporting;One,Two;Yes\n" +
            "Weather_Radar;On,Off;Yes\n" +
            "H_G_S;Dep,Apr;Yes\n" +
            "Warnings;Clear;Yes\n" +
            "Cockpit_Door;Unlocked,Locked;No";


            return toReturn;
        }

        /// <summary>
        /// Asks the pilot up to seven questions and builds a profile text from the answers. The
        /// profile starts with two header lines, followed by rows of group;part;System;Value. A
        /// fixed full row list is written first and then edited with string.Replace. An edit either
        /// rewrites a row in place or removes the row together with its newline. Row order inside
        /// each group is the order the steps appear in the profile.
        /// </summary>
        public static string WriteProfile()
        {
            // The answers are collected before any text is built. Each one only controls which
            // Replace calls run further down.
            bool isRSCrewCoOrd = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");

            bool isSetTransponder = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");

            bool isSafetyMESG = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");

            bool isBriefing = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");

            bool isGNDSRVC = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");

            // Both GSX answers stay false unless ground services are chosen, and the hide question
            // is only asked once GSX is chosen. Answering No to ground services therefore takes
            // the branch that strips every ground-service row.
            bool isGSXFlow = false; bool hideGsxMenu = false;
            if (isGNDSRVC)
            {
                isGSXFlow = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                if (isGSXFlow)
                {
                    hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // The header lines keep the same four-field shape as the rows, with empty trailing
            // fields.
            string toReturn = "type;BOEING;;" + "\nuser;;;";
            // The first number groups steps, running 1 through 13 and then 100, and the second is
            // 1 or 2 within each group. Example: 3;1;Engine_Start_Switches;START_2 falls in group
            // 3, part 1. Group 100 repeats a subset of group 1's rows from Wait_For_CDU onward,
            // plus all of 1;2. Edits to group 1 rows therefore also need their group 100 twins, as
            // the Replace calls below already do. Standby rows carry a number of seconds as their
            // value.
            toReturn += "\n1;1;GSX_Menu;HIDE" +
                "\n1;1;Jetway_Connect;MSFS" +
                "\n1;1;Wipers;PARK" +
                "\n1;1;Gear;DOWN" +
                "\n1;1;Flaps;UP" +
                "\n1;1;Speed_Brake;OFF" +
                "\n1;1;Parking_Brake;ON" +
                "\n1;1;Throttles;IDLE" +
                "\n1;1;Engine_Start_Levers;OFF" +
                "\n1;1;Battery;ON" +
                "\n1;1;Standby;10" +
                "\n1;1;Cockpit_Lights;SET" +
                "\n1;1;Instrument_Brightness;HIGH" +
                "\n1;1;Hydraulic_Pumps;OFF" +
                "\n1;1;Fire_Test;TEST" +
                "\n1;1;Ground_Power_Unit;ON" +
                "\n1;1;Position_Lights;STEADY" +
                "\n1;1;Doors;FWD_L" +
                "\n1;1;Standby;30" +
                "\n1;1;Takeoff_Config_Test;TEST" +
                "\n1;1;Cargo_Smoke_Test;TEST" +
                "\n1;1;Mach_Overspeed_Test;TEST" +
                "\n1;1;Lights_Test;TEST" +
                "\n1;1;IRS_Selectors;NAV" +
                "\n1;1;Standby;30" +

                "\n1;1;Catering;MSFS" +
                "\n1;1;F_M_C;POS_INIT" +
                "\n1;1;Wait_For_CDU;ASK" +
                "\n1;1;F_M_C;LOAD" +
                "\n1;1;F_M_C_Page;DEP_ARR" +
                "\n1;1;Walk_Around;MED" +
                "\n1;1;Boarding_Music;START" +
                "\n1;1;Boarding;MSFS" +
                "\n1;1;F_M_C;PERF" +
                "\n1;1;EFIS_Mode;MAP" +
                "\n1;1;EFIS_Range;40" +
                "\n1;1;Baro_Selector;IN" +
                "\n1;1;Altimeters;SET" +
                "\n1;1;Yaw_Damper;ON" +
                "\n1;1;Fuel_Pumps;OFF" +
                "\n1;1;Galley_Power;ON" +
                "\n1;1;Equipment_Cooling;NORM" +
                "\n1;1;Emergency_Exit;ARM" +
                "\n1;1;Seatbelt_Signs;ON" +
                "\n1;1;Window_Heat;ON" +
                "\n1;1;Probe_Heat;OFF" +
                "\n1;1;Wing_Anti_Ice;OFF" +
                "\n1;1;Engine_Anti_Ice;OFF" +
                "\n1;1;Hydraulic_Pumps;ELEC_OFF" +
                "\n1;1;Recirculation_Fans;AUTO" +
                "\n1;1;Packs;AUTO" +
                "\n1;1;Isolation_Valve;AUTO" +
                "\n1;1;Engine_Bleeds;ON" +
                "\n1;1;Pressurization;FLT" +
                "\n1;1;Pressurization;LAND" +
                "\n1;1;Logo_Lights;SET" +
                "\n1;1;Wing_Lights;SET" +
                "\n1;1;Flight_Directors;ON" +
                "\n1;1;Airspeed;SET" +
                "\n1;1;Heading;SET" +
                "\n1;1;Altitude;SET" +
                "\n1;1;Fuel_Flow;RESET" +
                "\n1;1;Auto_Brakes;RTO" +
                "\n1;1;Stall_Warning_Test;TEST" +
                "\n1;1;GPWS_Test;TEST" +
                "\n1;1;H_G_S;DEP" +
                "\n1;1;Transponder;STBY" +
                "\n1;1;F_M_C_Page;DOOR" +
                "\n1;1;Warnings;CLEAR" +
                "\n1;1;Departure_Briefing;READBACK" +
                "\n1;1;Wait_For_System;SEATBELT_ON" +
                "\n1;1;Wait_For_Checklist;ASK" +
                "\n1;1;Capt_Actions;**DOWNLOAD FLT PLN**" +
                "\n1;1;Capt_Actions;IFR CLEARANCE" +
                "\n1;2;Oxygen;TESTED" +
                "\n1;2;Nav_Xfer_Disp_Switches;NORM_AUTO" +
                "\n1;2;Window_Heat;ON" +
                "\n1;2;Press_Mode_Selector;AUTO" +
                "\n1;2;Flight_Instruments;SET" +
                "\n1;2;Parking_Brake;ON" +
                "\n1;2;Engine_Start_Levers;OFF" +
                "\n1;2;Departure_Briefing;COMPLETED" +
                "\n2;1;Jetway_Disconnect;MSFS" +
                "\n2;1;Boarding_Music;STOP" +
                "\n2;1;Loadsheet;CONFIRM" +
                "\n2;1;Safety_Message;PLAY" +
                "\n2;1;A_P_U;ON" +
                "\n2;1;Fuel_Pumps;ON" +
                "\n2;1;Recirculation_Fans;OFF" +
                "\n2;1;Packs;OFF" +
                "\n2;1;A_P_U_Bleed;ON" +
                "\n2;1;Anti_Collision_Light;ON" +
                "\n2;1;Ground_Power_Unit;REMOVED" +
                "\n2;1;Chocks;REMOVED" +
                "\n2;1;Warnings;CLEAR" +
                "\n2;1;Transponder;TA_RA" +
                "\n2;1;Capt_Actions;TAXI CLEARANCE" +
                "\n2;1;Capt_Actions;START ACARS" +
                "\n2;1;GSX_Menu;UNHIDE" +
                "\n2;1;Pushback;GSX" +
                "\n2;2;Doors;CLOSED" +
                "\n2;2;Fuel;READBACK" +
                "\n2;2;Seatbelt_Signs;ON" +
                "\n2;2;Windows;LOCKED" +
                "\n2;2;Airspeed;READBACK" +
                "\n2;2;Heading;READBACK" +
                "\n2;2;Altitude;READBACK" +
                "\n2;2;Takeoff_Speeds;READBACK" +
                "\n2;2;CDU_Preflight;COMPLETED" +
                "\n2;2;Rudder_Aleron_Trim;FREE_ZERO" +
                "\n2;2;Departure_Briefing;COMPLETED" +
                "\n2;2;Anti_Collision_Light;ON" +
                "\n3;1;Lower_Display_Unit;ENG" +
                "\n3;1;Engine_Start_Switches;START_2" +
                "\n3;1;Engine_Start_Levers;ENG2_RUN" +
                "\n3;1;Standby;35" +
                "\n3;1;Engine_Start_Switches;START_1" +
                "\n3;1;Engine_Start_Levers;ENG1_RUN" +
                "\n3;1;Standby;60" +
                "\n4;1;GSX_Menu;HIDE" +
                "\n4;1;Confirm_Engine_Start;MSFS" +
                "\n4;1;Generators;ON" +
                "\n4;1;A_P_U;OFF" +
                "\n4;1;A_P_U_Bleed;OFF" +
                "\n4;1;Capt_Actions;SET TRIM" +
                "\n5;1;Hydraulic_Pumps;ON" +
                "\n5;1;Probe_Heat;ON" +
                "\n5;1;Recirculation_Fans;AUTO" +
                "\n5;1;Packs;AUTO" +
                "\n5;1;Isolation_Valve;AUTO" +
                "\n5;1;Engine_Start_Switches;CONT" +
                "\n5;1;Wing_Anti_Ice;SET" +
                "\n5;1;Engine_Anti_Ice;SET" +
                "\n5;1;Taxi_Lights;ON" +
                "\n5;1;Turnoff_Lights;ON" +
                "\n5;1;Cockpit_Lights;DIM" +
                "\n5;1;Flaps;SET" +
                "\n5;1;F_M_C_Page;LEGS" +
                "\n5;1;Clock;START_FO" +
                "\n5;1;Lower_Display_Unit;SYS" +
                "\n5;2;Generators;ON" +
                "\n5;2;Probe_Heat;ON" +
                "\n5;2;Anti_Ice;SET" +
                "\n5;2;Isolation_Valve;AUTO" +
                "\n5;2;Engine_Start_Switches;CONT" +
                "\n5;2;Recall;CHECKED" +
                "\n5;2;Auto_Brakes;RTO" +
                "\n5;2;Flight_Control_Test;CHECKED" +
                "\n6;1;Packs;SET" +
                "\n6;1;Landing_Lights;ON" +
                "\n6;1;Position_Lights;STROBE" +
                "\n6;1;Auto_Throttle;ARMED" +
                "\n6;1;EFIS_Filter;TFC" +
                "\n6;1;EFIS_Filter;TERR" +
                "\n6;1;Lower_Display_Unit;BLANK" +
                "\n6;1;Weather_Radar;ON" +
                "\n6;1;Transponder;TA_RA" +
                "\n6;2;Takeoff_Runway;Confirmed" +
                "\n6;2;Flaps;Set" +
                "\n6;2;Trim;SET" +
                "\n6;2;Cabin_Crew;NOTIFIED" +
                "\n7;1;Packs;AUTO" +
                "\n7;1;Engine_Start_Switches;OFF" +
                "\n7;1;Turnoff_Lights;OFF" +
                "\n7;1;Gear;OFF" +
                "\n7;1;Auto_Brakes;OFF" +
                "\n7;2;Packs;SET" +
                "\n7;2;Auto_Brakes;OFF" +
                "\n7;2;Gear;OFF" +
                "\n7;2;Flaps;UP" +
                "\n8;1;F_M_C;APPR" +
                "\n8;1;Seatbelt_Signs;ON" +
                "\n8;1;Auto_Brakes;SET" +
                "\n8;1;I_L_S_Frequencies;SET" +
                "\n8;1;H_G_S;APR" +
                "\n8;1;Approach_Briefing;READBACK" +
                "\n8;2;Pressurization;SET" +
                "\n8;2;Recall;CHECKED" +
                "\n8;2;Auto_Brakes;SET" +
                "\n8;2;Landing_Data;READBACK" +
                "\n9;1;EFIS_Mode;APP" +
                "\n9;1;EFIS_Range;20" +
                "\n9;1;Altimeters;SET" +
                "\n9;2;Altimeters;SET" +
                "\n10;1;Engine_Start_Switches;CONT" +
                "\n10;1;Missed_Altitude;SET" +
                "\n10;1;Speed_Brake;ARMED" +
                "\n10;2;Engine_Start_Switches;CONT" +
                "\n10;2;Speed_Brake;ARMED" +
                "\n10;2;Gear;DOWN" +
                "\n10;2;Flaps;SET" +
                "\n11;1;Landing_Lights;OFF" +
                "\n11;1;Turnoff_Lights;ON" +
                "\n11;1;Taxi_Lights;ON" +
                "\n11;1;Position_Lights;STEADY" +
                "\n11;1;Engine_Anti_Ice;OFF" +
                "\n11;1;Wing_Anti_Ice;OFF" +
                "\n11;1;Probe_Heat;OFF" +
                "\n11;1;A_P_U;ON" +
                "\n11;1;Engine_Start_Switches;OFF" +
                "\n11;1;EFIS_Filter;TFC" +
                "\n11;1;EFIS_Filter;TERR" +
                "\n11;1;Clock;STOP_FO" +
                "\n11;1;Auto_Throttle;OFF" +
                "\n11;1;Flight_Directors;OFF" +
                "\n11;1;Auto_Brakes;OFF" +
                "\n11;1;Flaps;UP" +
                "\n11;1;Speed_Brake;OFF" +
                "\n11;1;Transponder;STBY" +
                "\n12;1;Parking_Brake;ON" +
                "\n12;1;A_P_U_Generator;ON" +
                "\n12;1;Engine_Start_Levers;OFF"+
                "\n12;1;Wait_For_System;ENG_OFF" +
                "\n12;1;Standby;5" +
                "\n12;1;Jetway_Connect;MSFS" +
                "\n12;1;Cockpit_Lights;SET" +
                "\n12;1;Seatbelt_Signs;OFF" +
                "\n12;1;Turnoff_Lights;OFF" +
                "\n12;1;Taxi_Lights;OFF" +
                "\n12;1;Logo_Lights;OFF" +
                "\n12;1;Anti_Collision_Light;ON" +
                "\n12;1;Wing_Lights;OFF" +
                "\n12;1;Fuel_Pumps;OFF" +
                "\n12;1;Engine_Anti_Ice;OFF" +
                "\n12;1;Wing_Anti_Ice;OFF" +
                "\n12;1;Hydraulic_Pumps;ELEC_OFF" +
                "\n12;1;Window_Heat;OFF" +
                "\n12;1;Transponder;STBY" +
                "\n12;1;Wait_For_System;SEATBELT_OFF" +
                "\n12;1;Deboarding;MSFS" +
                "\n12;2;Fuel_Pumps;OFF" +
                "\n12;2;Probe_Heat;OFF" +
                "\n12;2;Hydraulic_Panel;SET" +
                "\n12;2;Flaps;UP" +
                "\n12;2;Parking_Brake;ON" +
                "\n12;2;Engine_Start_Levers;OFF" +
                "\n12;2;Weather_Radar;OFF" +
                "\n13;2;Takeoff_Runway;CHECKED" +
                "\n13;2;Flaps;SET" +
                "\n13;2;Takeoff_Speeds;READBACK" +
                "\n13;2;Altitude;READBACK" +
                "\n100;1;Wait_For_CDU;ASK" +
                "\n100;1;F_M_C;LOAD" +
                "\n100;1;F_M_C_Page;DEP_ARR" +
                "\n100;1;Walk_Around;MED" +
                "\n100;1;Boarding_Music;START" +
                "\n100;1;Boarding;MSFS" +
                "\n100;1;F_M_C;PERF" +
                "\n100;1;EFIS_Mode;MAP" +
                "\n100;1;EFIS_Range;40" +
                "\n100;1;Baro_Selector;IN" +
                "\n100;1;Altimeters;SET" +
                "\n100;1;Pressurization;FLT" +
                "\n100;1;Pressurization;LAND" +
                "\n100;1;Logo_Lights;SET" +
                "\n100;1;Wing_Lights;SET" +
                "\n100;1;Flight_Directors;ON" +
                "\n100;1;Airspeed;SET" +
                "\n100;1;Heading;SET" +
                "\n100;1;Altitude;SET" +
                "\n100;1;Fuel_Flow;RESET" +
                "\n100;1;Auto_Brakes;RTO" +
                "\n100;1;H_G_S;DEP" +
                "\n100;1;F_M_C_Page;DOOR" +
                "\n100;1;Warnings;CLEAR" +
                "\n100;1;Departure_Briefing;READBACK" +
                "\n100;1;Wait_For_System;SEATBELT_ON" +
                "\n100;1;Wait_For_Checklist;ASK" +
                "\n100;1;Capt_Actions;**DOWNLOAD FLT PLN**" +
                "\n100;1;Capt_Actions;IFR CLEARANCE" +
                "\n100;2;Oxygen;TESTED" +
                "\n100;2;Nav_Xfer_Disp_Switches;NORM_AUTO" +
                "\n100;2;Window_Heat;ON" +
                "\n100;2;Press_Mode_Selector;AUTO" +
                "\n100;2;Flight_Instruments;SET" +
                "\n100;2;Parking_Brake;ON" +
                "\n100;2;Engine_Start_Levers;OFF" +
                "\n100;2;Departure_Briefing;COMPLETED";


                    // Crew coordination turns the listed rows into Capt_Actions rows with a text
                    // label, keeping each row's group, part and position. The patterns carry no
                    // trailing newline, so only the row text changes.
                    if (isRSCrewCoOrd)
                    {

                // Replace matches anywhere in the text, so a pattern starting 1;1; would also hit
                // an 11;1; row with the same system and value, and 2;1; would hit 12;1;. None of
                // the current rows overlap this way. Any new row or pattern has to keep that true.
                toReturn = toReturn.Replace("1;1;Parking_Brake;ON", "1;1;Capt_Actions;Parking Brake On");
                toReturn = toReturn.Replace("1;1;Lights_Test;TEST", "1;1;Capt_Actions;Test Lights");
                toReturn = toReturn.Replace("1;1;F_M_C;POS_INIT", "1;1;Capt_Actions;Set FMC POSN");
                toReturn = toReturn.Replace("1;1;Wait_For_CDU;ASK", "1;1;Capt_Actions;Check Flt Pln");
                toReturn = toReturn.Replace("1;1;F_M_C;LOAD", "1;1;Capt_Actions;Load FMC");
                toReturn = toReturn.Replace("1;1;F_M_C;PERF", "1;1;Capt_Actions;Load FMC PERF");
                toReturn = toReturn.Replace("1;1;Flight_Directors;ON", "1;1;Capt_Actions;Flt Directors On");
                toReturn = toReturn.Replace("1;1;Airspeed;SET", "1;1;Capt_Actions;Set Airspeed");
                toReturn = toReturn.Replace("1;1;Heading;SET", "1;1;Capt_Actions;Set Heading");
                toReturn = toReturn.Replace("1;1;Altitude;SET", "1;1;Capt_Actions;Set Altitude");
                toReturn = toReturn.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;Seatbelt Signs On");

                // Group 100 copies are rewritten separately. Without these lines the repeated
                // steps would keep their original system names.
                toReturn = toReturn.Replace("100;1;Wait_For_CDU;ASK", "100;1;Capt_Actions;Check Flt Pln");
                toReturn = toReturn.Replace("100;1;F_M_C;LOAD", "100;1;Capt_Actions;Load FMC");
                toReturn = toReturn.Replace("100;1;F_M_C;PERF", "100;1;Capt_Actions;Load FMC PERF");

                toReturn = toReturn.Replace("100;1;Flight_Directors;ON", "100;1;Capt_Actions;Flt Directors On");
                toReturn = toReturn.Replace("100;1;Airspeed;SET", "100;1;Capt_Actions;Set Airspeed");
                toReturn = toReturn.Replace("100;1;Heading;SET", "100;1;Capt_Actions;Set Heading");
                toReturn = toReturn.Replace("100;1;Altitude;SET", "100;1;Capt_Actions;Set Altitude");

                // Rows outside groups 1 and 100 are rewritten one by one, each matched by its full
                // group;part prefix so rows with the same system in other groups stay untouched.
                toReturn = toReturn.Replace("6;1;Auto_Throttle;ARMED", "6;1;Capt_Actions;Arm Auto Throttle");

                toReturn = toReturn.Replace("8;1;F_M_C;APPR", "8;1;Capt_Actions;Load FMC APPR");

                toReturn = toReturn.Replace("10;1;Speed_Brake;ARMED", "10;1;Capt_Actions;Arm Speed Brake");

                toReturn = toReturn.Replace("11;1;Auto_Throttle;OFF", "11;1;Capt_Actions;Auto Throttle Off");
                toReturn = toReturn.Replace("11;1;Flight_Directors;OFF", "11;1;Capt_Actions;Flt Directors Off");
                toReturn = toReturn.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;Speed Brake Off");

                toReturn = toReturn.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;Parking Brake On");
                toReturn = toReturn.Replace("12;1;Engine_Start_Levers;OFF", "12;1;Capt_Actions;Start Levers Off");
                toReturn = toReturn.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;Seatbelt Signs Off");
            }
                    
            // Exactly one pair of transponder rows is removed. Declining drops the TA_RA settings
            // in groups 2 and 6. Accepting drops the STBY settings in groups 11 and 12. The 1;1
            // STBY row stays in both cases.
            if(!isSetTransponder)
            {
                // Removal patterns end in \n so the whole row goes with no blank line left behind.
                // This only works for rows followed by a newline, which excludes the last row of
                // the list.
                toReturn = toReturn.Replace("2;1;Transponder;TA_RA\n", "");
                toReturn = toReturn.Replace("6;1;Transponder;TA_RA\n", "");
            }
            else
            {
                toReturn = toReturn.Replace("11;1;Transponder;STBY\n", "");
                toReturn = toReturn.Replace("12;1;Transponder;STBY\n", "");
            }
                    
            if(!isSafetyMESG)
            {
                // Declining removes the start of boarding music in both group 1 and group 100,
                // together with the safety message and music stop rows in group 2.
                toReturn = toReturn.Replace("1;1;Boarding_Music;START\n", "");
                toReturn = toReturn.Replace("100;1;Boarding_Music;START\n", "");

                toReturn = toReturn.Replace("2;1;Safety_Message;PLAY\n", "");
                toReturn = toReturn.Replace("2;1;Boarding_Music;STOP\n", "");
            }

            if (!isBriefing)
            {
                // Only the READBACK briefing rows are removed. The Departure_Briefing COMPLETED
                // rows in parts 1;2, 2;2 and 100;2 stay.
                toReturn = toReturn.Replace("1;1;Departure_Briefing;READBACK\n", "");
                toReturn = toReturn.Replace("8;1;Approach_Briefing;READBACK\n", "");

                toReturn = toReturn.Replace("100;1;Departure_Briefing;READBACK\n", "");
            }

            if(isGNDSRVC)
            {
                // With GSX, every MSFS ground-service row is switched to GSX in place: jetway,
                // catering, boarding, deboarding and engine start confirmation.
                if(isGSXFlow)
                {
                    toReturn = toReturn.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    toReturn = toReturn.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    toReturn = toReturn.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    toReturn = toReturn.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");

                    toReturn = toReturn.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    toReturn = toReturn.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");

                    toReturn = toReturn.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    toReturn = toReturn.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // A No answer to the hide-menu question removes both GSX_Menu HIDE rows,
                    // while the 2;1 UNHIDE row stays.
                    if (!hideGsxMenu)
                    {
                        toReturn = toReturn.Replace("1;1;GSX_Menu;HIDE\n", "");
                        toReturn = toReturn.Replace("4;1;GSX_Menu;HIDE\n", "");
                    }

                }
                else
                {
                    // Ground services without GSX keep the MSFS service rows. Only the GSX menu
                    // and GSX pushback rows are removed.
                    toReturn = toReturn.Replace("1;1;GSX_Menu;HIDE\n", "");
                    toReturn = toReturn.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                    toReturn = toReturn.Replace("2;1;Pushback;GSX\n", "");

                    toReturn = toReturn.Replace("4;1;GSX_Menu;HIDE\n", "");
                }
            }
            else
            {
                // With no ground services, every GSX, jetway, catering, boarding, deboarding and
                // engine start confirmation row is removed from groups 1, 2, 4, 12 and 100.
                toReturn = toReturn.Replace("1;1;GSX_Menu;HIDE\n", "");

                toReturn = toReturn.Replace("1;1;Jetway_Connect;MSFS\n", "");
                toReturn = toReturn.Replace("1;1;Catering;MSFS\n", "");
                toReturn = toReturn.Replace("1;1;Boarding;MSFS\n", "");
                toReturn = toReturn.Replace("100;1;Boarding;MSFS\n", "");

                toReturn = toReturn.Replace("2;1;GSX_Menu;UNHIDE\n", "");
                toReturn = toReturn.Replace("2;1;Pushback;GSX\n", "");
                toReturn = toReturn.Replace("2;1;Jetway_Disconnect;MSFS\n", "");

                toReturn = toReturn.Replace("4;1;GSX_Menu;HIDE\n", "");
                toReturn = toReturn.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");

                toReturn = toReturn.Replace("12;1;Jetway_Connect;MSFS\n", "");
                toReturn = toReturn.Replace("12;1;Deboarding;MSFS\n", "");
            }

            // The text is returned as built. Patterns that match nothing leave it unchanged, so
            // every edit is safe to apply whether or not its row is present.
            return toReturn;
        }
    }
}
