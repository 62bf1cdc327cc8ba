/*
 * Builds the text that drives the iFly 737 cockpit flows and checklists, and runs a few blocking
 * waits and GSX actions while those flows execute. ProfileOptions returns the fixed catalogue of
 * switch names and the values each may take. WriteProfile asks the pilot a series of yes/no
 * questions, then edits one large semicolon-separated profile string: it first rewrites lines,
 * then deletes lines, and returns the result. DroFunc_v2 (the countdown that the WaitForAction in
 * IFLY_B737.SendACARSCommand.cs runs through Utility.DroFunc_v2) writes a countdown to the alerts
 * box of the current Page_CheckLstFlows instance and polls simulator LVars or engine N2 once per
 * second until the chosen system reaches its target state, the wait is bypassed, or time runs out.
 * FlowAndChecklistActions hands each item to SendACARSCommand and triggers timed GSX operations
 * for a named system.
 */
namespace FSFO_V6.Aircraft
{
    using FSFO_V6.Classes;
    using FSUIPC;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;

    internal partial class IFLY_B737
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds while showing a countdown, and ends
        /// early when the polled system reports its target state. The system code chooses the
        /// check: 1 ground power available, 2 APU start, 3 ground power removed, 4 APU generator, 5
        /// and 6 engine starts, 7 both IRS on. Any other code gives a plain countdown with no
        /// check. Every path finishes by printing the message with " Completed" in green. The
        /// alerts box is reached through Page_CheckLstFlows.CurrentInstance, so that page instance
        /// must exist before this is called.
        /// </summary>
        internal static void DroFunc_v2(int waitTime, string msg, int system)
        {
            // Printed once before the loop. If waitTime is zero or negative, the loop never runs
            // and only this line and the "Completed" line appear.
            FSFO_V6.Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
            // Every branch ends the wait by setting waitTime to 0 rather than breaking out. The
            // current pass still finishes, including its one-second sleep, and the loop condition
            // i < waitTime then fails on the next check.
            for (int i = 0; i < waitTime; i++)
            {
                // The remaining seconds are waitTime minus i. For example, with waitTime 60 the
                // first line reads "60 <msg>", the second "59 <msg>", and so on, one line per
                // second.
                FSFO_V6.Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
                // Either flag cuts the wait short. Only the bypass flag is cleared here, so each
                // press skips a single wait. isWaitTimeKilled is left set, which means it keeps
                // cutting short every later call until other code clears it.
                if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    Classes.FlightData.Flags.isByPassBtnPressed = false;
                }

                // The system check runs after the bypass test on every pass, so the wait also ends
                // when the check is met on the very first pass.
                switch (system)
                {
                    case 1:// Ground Power
                        // Ground power counts as available once the availability light LVar reads
                        // above zero.
                        if (FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") > 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 2:// APU Start
                        // The APU wait finishes on whichever comes first. Either the AC power
                        // sound LVar is non-zero, or the APU N1 LVar rises above 94.
                        if (FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") > 0)
                        {
                            waitTime = 0;
                        }
                        else if (FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") > 94)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 3:// Ground Power Removed
                        // This is the opposite of case 1. The wait ends only when the ground power
                        // availability light LVar reads exactly zero.
                        if (FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_GRD_POWER_AVAILAB_LIGHT_VAL") == 0)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 4:// APU Gen
                        // The APU generator wait compares the off-bus light LVar against the fixed
                        // threshold 2.240. It ends only when the reading is strictly greater.
                        if (FSUIPCConnection.ReadLVar("VC_ELECTRICAL_LIGHT_APU_GEN_OFF_BUS_LIGHT_VAL") > 2.240)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 5:// Eng 1 Start
                        // Engine start waits read N2 from the MainWindow eng1N2/eng2N2 offsets
                        // rather than an LVar. Any value above 18 ends the wait, so N2 of 18
                        // itself keeps waiting.
                        if (MainWindow.eng1N2.Value > 18)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 6:// Eng 2 Start
                        if (MainWindow.eng2N2.Value > 18)
                        {
                            waitTime = 0;
                        }
                        break;

                    case 7:// IRS on
                        // Both IRS switch LVars must equal exactly 20 on the same pass. One switch
                        // alone, or any other value, keeps the countdown running.
                        if (FSUIPCConnection.ReadLVar("VC_IRS_1_SW_VAL") == 20 && FSUIPCConnection.ReadLVar("VC_IRS_2_SW_VAL") == 20)
                        {
                            waitTime = 0;
                        }
                        break;
                }

                // Thread.Sleep blocks whatever thread called this method. The loop also makes at
                // most one check per second, so a met condition is noticed up to a second late and
                // the exit adds one more second.
                Thread.Sleep(1000);
            }
            // Printed the same way whether the condition was met, the wait was bypassed, or the
            // countdown ran out. The message alone does not show which of these happened.
            FSFO_V6.Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
        }

        /// <summary>
        /// Passes every item to SendACARSCommand, the full handler, then dispatches on the system
        /// string. "ADIRS" also requests the GSX "UNLOAD CARGO" operation and then "PUSHBACK",
        /// pausing three seconds after each.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            await SendACARSCommand(system, value, flowChk);
            switch (system)
            {
                case "ADIRS":
                    FSFO_V6.Controls.Page_CheckLstFlows.GsxOperate("UNLOAD CARGO", true, 0);
                    // Awaiting Task.Delay spaces the two GSX requests without blocking the thread,
                    // unlike the Thread.Sleep used in WaitForAction.
                    await Task.Delay(3000);

                    FSFO_V6.Controls.Page_CheckLstFlows.GsxOperate("PUSHBACK", true, 0);
                    await Task.Delay(3000);
                    break;
            }
        }

        /// <summary>
        /// Returns the catalogue of profile items the flows understand. Each line has an item name,
        /// a comma-separated list of allowed values, and a trailing Yes or No field, all separated
        /// by semicolons. Names use underscores where they have spaces.
        /// </summary>
        public static string ProfileOptions()
        {
            // Lines are joined with "\n", and the last line has no trailing newline, so splitting
            // on "\n" yields exactly one entry per item. Values here are mixed case, while
            // WriteProfile writes most values in upper case.
            string fl = "Battery;Off,On;Yes\n" +
                        "Cabin_Util;Off,On;Yes\n" +
                        "IFE_Pass;Off,On;Yes\n" +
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
                        "Hydraulic_Pumps;Off,On,Elec_Off,A_Off,A_On,B_Off,B_On;Yes\n" +
                        "Packs;Off,Auto,High,Set,L_ON,R_ON,L_OFF,L_ON;Yes\n" +
                        "Isolation_Valve;Off,Auto,Open;Yes\n" +
                        "Recirculation_Fans;Off,Auto;Yes\n" +
                        "Engine_Bleeds;Off,On;Yes\n" +
                        "A_P_U_Bleed;Off,On;Yes\n" +
                        "Pressurization;Set;No\n" +
                        "Press_Mode_Selector;Auto,Altn,Man;Yes\n" +
                        "Cockpit_Lights;Dim,Off,Bright,Set;Yes\n" +
                        "Landing_Lights;Off,Flash,On;Yes\n" +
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
                        "EFIS_Filter;TFC,WXR,STA,WPT,ARPT,DATA,POS,TERR;Yes\n" +
                        "Baro_Selector;IN,HPA;Yes\n" +
                        "Flight_Directors;Off,On;Yes\n" +
                        "Auto_Throttle;Off,Armed;Yes\n" +
                        "Altitude;Set,On,Off,Readback;Yes\n" +
                        "Heading;Set,On,Off,Readback;Yes\n" +
                        "Airspeed;Set,On,Off;Yes\n" +
                        "Lnav;Off,Armed;Yes\n" +
                        "Vnav;Off,Armed;Yes\n" +
                        "Fuel_Flow;Reset,Rate;Yes\n" +
                        "Lower_Display_Unit;Eng,Sys,Info;Yes\n" +
                        "Auto_Brakes;RTO,OFF,SET;Yes\n" +
                        "Gear;Up,Down;Yes\n" +
                        "Chocks;Set,Removed;Yes\n" +
                        "F_M_C;Pos_Init,Load,Perf,Appr;Yes\n" +
                        "F_M_C_Page;Init,Prog,Legs,Dep_Arr,Vnav,Rte,Fix;Yes\n" +
                        "Fire_Test;Test,Completed;Yes\n" +
                        "Oxygen_Test;Test,Completed;Yes\n" +
                        "Cargo_Smoke_Test;Test,Completed;Yes\n" +
                        "Lights_Test;Completed;Yes\n" +
                        "Takeoff_Config_Test;Test,Completed;Yes\n" +
                        "Mach_Overspeed_Test;Test,Completed;Yes\n" +
                        "Stall_Warning_Test;Test,Completed;Yes\n" +
                        "GPWS_Test;Test,Completed;Yes\n" +
                        "Flaps;Up,Down,Set;Yes\n" +
                        "Speed_Brake;Disarm,Armed,Off;Yes\n" +
                        "Engine_Start_Levers;Off,Run,Eng1_Run,Eng1_Off,Eng2_Run,Eng2_Off;Yes\n" +
                        "Parking_Brake;On,Off;Yes\n" +
                        "Throttles;Idle,Full;Yes\n" +
                        "Transponder;Off,Xpndr,TA_Only,TA_RA;Yes\n" +
                        "Transponder_Reply;Stby,On,Auto;Yes\n" +
                        "ALT_Reporting;One,Two;Yes\n" +
                        "Weather_Radar;On,Off;No\n" +
                        "Warnings;Clear;Yes\n" +
                        "Cockpit_Door;Unlocked,Locked;No";

            // The string is rebuilt on every call, so callers may edit their copy freely.
            return fl;
        }

        /// <summary>
        /// Asks the pilot up to seven yes/no questions and returns the tailored flow profile text.
        /// The base profile is fixed. Crew-coordination rewrites are applied first, then deletions
        /// for the transponder, briefings and safety message choices, and last the ground-service
        /// rewrites or deletions. Every edit is a plain text replacement, so a pattern only takes
        /// effect if its exact text is still present at that point.
        /// </summary>
        public static string WriteProfile()
        {
            // Questions are shown one after another as modal yes/no prompts. A yes answer returns
            // true.
            bool realisticCrew = Classes.Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine +
                          "If you select yes, you will have more duties to perform.", "FSFO Confirm");

            // A yes keeps the transponder step in the before-start group (first field 2). A no
            // moves the choice to the landing group (first field 11). See the removal further
            // down.
            bool transponderVATSIM = Classes.Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");

            bool includeSafetyMessage = Classes.Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");

            bool includeBriefing = Classes.Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");

            bool includeGroundServ = Classes.Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            // Both GSX flags default to false, so declining ground services never asks the two GSX
            // questions.
            bool useGSX = false;
            bool hideGsxMenu = false;

            if (includeGroundServ)
            {
                useGSX = Classes.Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");

                if (useGSX)
                {
                    // Further down, a yes keeps the GSX_Menu HIDE lines, and only a no
                    // removes them.
                    hideGsxMenu = Classes.Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // Each body line has four semicolon-separated fields: a numeric group, a second number
            // that is 1 or 2, an item name, and a value. Two header lines come first,
            // "type;BOEING;;" and "user;;;". Items may repeat within a group, for example Standby
            // appears twice in group 1;1 with 90 and 30. Lines run in the order written here, so
            // new lines must be placed where they should execute.
            string fl = "type;BOEING;;\nuser;;;\n" +
                        "1;1;GSX_Menu;HIDE\n" +
                        "1;1;Jetway_Connect;MSFS\n" +
                        "1;1;Wipers;OFF\n" +
                        "1;1;Gear;UP\n" +
                        "1;1;Flaps;UP\n" +
                        "1;1;Speed_Brake;OFF\n" +
                        "1;1;Parking_Brake;ON\n" +
                        "1;1;Throttles;IDLE\n" +
                        "1;1;Engine_Start_Levers;OFF\n" +
                        "1;1;Battery;ON\n" +
                        "1;1;Standby;90\n" +
                        "1;1;Cockpit_Lights;SET\n" +
                        "1;1;Instrument_Brightness;HIGH\n" +
                        "1;1;Doors;FWD_L\n" +
                        "1;1;Hydraulic_Pumps;OFF\n" +
                        "1;1;Fire_Test;COMPLETED\n" +
                        "1;1;Ground_Power_Unit;ON\n" +
                        "1;1;Position_Lights;STEADY\n" +
                        "1;1;Takeoff_Config_Test;TEST\n" +
                        "1;1;Cargo_Smoke_Test;TEST\n" +
                        "1;1;Mach_Overspeed_Test;TEST\n" +
                        "1;1;Lights_Test;TEST\n" +
                        "1;1;Oxygen_Test;TEST\n" +
                        "1;1;IRS_Selectors;NAV\n" +
                        "1;1;Standby;30\n" +
                        "1;1;Catering;MSFS\n" +
                        "1;1;F_M_C;POS_INIT\n" +
                        "1;1;F_M_C;LOAD\n" +
                        "1;1;F_M_C_Page;DEP_ARR\n" +
                        "1;1;Fuel;LOAD\n" +
                        "1;1;Payload;LOAD\n" +
                        "1;1;Walk_Around;MED\n" +
                        "1;1;Boarding_Music;START\n" +
                        "1;1;Boarding;MSFS\n" +
                        "1;1;F_M_C;PERF\n" +
                        "1;1;EFIS_Mode;MAP\n" +
                        "1;1;EFIS_Range;40\n" +
                        "1;1;Baro_Selector;IN\n" +
                        "1;1;Altimeters;SET\n" +
                        "1;1;Yaw_Damper;ON\n" +
                        "1;1;Fuel_Pumps;ON\n" +
                        "1;1;Galley_Power;ON\n" +
                        "1;1;Equipment_Cooling;NORM\n" +
                        "1;1;Emergency_Exit;ARM\n" +
                        "1;1;Seatbelt_Signs;ON\n" +
                        "1;1;Window_Heat;ON\n" +
                        "1;1;Probe_Heat;OFF\n" +
                        "1;1;Wing_Anti_Ice;OFF\n" +
                        "1;1;Engine_Anti_Ice;OFF\n" +
                        "1;1;Hydraulic_Pumps;ELEC_OFF\n" +
                        "1;1;Recirculation_Fans;AUTO\n" +
                        "1;1;Packs;AUTO\n" +
                        "1;1;Isolation_Valve;AUTO\n" +
                        "1;1;Engine_Bleeds;ON\n" +                       
                        "1;1;Logo_Lights;SET\n" +
                        "1;1;Wing_Lights;SET\n" +
                        "1;1;Flight_Directors;ON\n" +
                        "1;1;Heading;SET\n" +
                        "1;1;Altitude;SET\n" +
                        "1;1;Fuel_Flow;RESET\n" +
                        "1;1;Auto_Brakes;RTO\n" +
                        "1;1;Stall_Warning_Test;TEST\n" +
                        "1;1;GPWS_Test;TEST\n" +
                        "1;1;Transponder;OFF\n" +
                        "1;1;Warnings;CLEAR\n" +
                        "1;1;Departure_Briefing;READBACK\n" +
                        "1;1;Wait_For_System;SEATBELT_ON\n" +
                        "1;1;Wait_For_Checklist;ASK\n" +
                        "1;1;Capt_Actions;SET PRESSURIZATION\n" +      // Before Start Only  
                        "1;1;Capt_Actions;IFR CLEARANCE\n" +           // Departure Briefing  

                        "1;2;Oxygen;TESTED\n" +
                        "1;2;Nav_Xfer_Disp_Switches;NORM_AUTO\n" +
                        "1;2;Window_Heat;ON\n" +
                        "1;2;Press_Mode_Selector;AUTO\n" +
                        "1;2;Flight_Instruments;SET\n" +
                        "1;2;Parking_Brake;ON\n" +
                        "1;2;Engine_Start_Levers;OFF\n" +
                        "1;2;Departure_Briefing;COMPLETED\n" +
                        "2;1;Jetway_Disconnect;MSFS\n" +
                        "2;1;Boarding_Music;STOP\n" +
                        "2;1;Loadsheet;CONFIRM\n" +             // Pax boarded

                        "2;1;Safety_Message;PLAY\n" +
                        "2;1;A_P_U;ON\n" +
                        "2;1;Fuel_Pumps;ON\n" +
                        "2;1;Recirculation_Fans;OFF\n" +
                        "2;1;Packs;OFF\n" +
                        "2;1;A_P_U_Bleed;ON\n" +
                        "2;1;Anti_Collision_Light;ON\n" +
                        "2;1;Ground_Power_Unit;REMOVED\n" +
                        "2;1;Chocks;REMOVED\n" +
                        "2;1;Warnings;CLEAR\n" +
                        "2;1;Transponder;TA_RA\n" +
                        "2;1;Capt_Actions;TAXI CLEARANCE\n" +
                        "2;1;Capt_Actions;START ACARS\n" +
                        "2;1;GSX_Menu;UNHIDE\n" +
                        "2;1;Pushback;GSX\n" +

                        "2;2;Doors;CLOSED\n" +
                        "2;2;Fuel;READBACK\n" +
                        "2;2;Seatbelt_Signs;ON\n" +
                        "2;2;Windows;LOCKED\n" +
                        "2;2;Airspeed;SET\n" +
                        "2;2;Heading;READBACK\n" +
                        "2;2;Altitude;READBACK\n" +
                        "2;2;Takeoff_Speeds;READBACK\n" +
                        "2;2;CDU_Preflight;COMPLETED\n" +      // Before Start Only
                        "2;2;Rudder_Aleron_Trim;FREE_ZERO\n" + // Before Start Only
                        "2;2;Departure_Briefing;COMPLETED\n" + // Before Start Only
                        "2;2;Anti_Collision_Light;ON\n" +      // Before Start Only

                        "3;1;Lower_Display_Unit;ENG\n" +
                        "3;1;Engine_Start_Switches;START_2\n" +
                        "3;1;Engine_Start_Levers;ENG2_RUN\n" +
                        "3;1;Standby;60\n" +
                        "3;1;Engine_Start_Switches;START_1\n" +
                        "3;1;Engine_Start_Levers;ENG1_RUN\n" +
                        "3;1;Standby;60\n" +

                        "4;1;GSX_Menu;HIDE\n" +
                        "4;1;Confirm_Engine_Start;MSFS\n" +  // CONTINUE BEFORE PUSHBACK - MSFS/GSX
                        "4;1;Generators;ON\n" +
                        "4;1;A_P_U;OFF\n" +
                        "4;1;A_P_U_Bleed;OFF\n" +
                        "4;1;Capt_Actions;SET TRIM\n" +   // After Start Only

                        "5;1;Hydraulic_Pumps;ON\n" +
                        "5;1;Probe_Heat;ON\n" +
                        "5;1;Recirculation_Fans;AUTO\n" +
                        "5;1;Packs;AUTO\n" +
                        "5;1;Isolation_Valve;AUTO\n" +
                        "5;1;Engine_Start_Switches;CONT\n" +
                        "5;1;Wing_Anti_Ice;SET\n" +
                        "5;1;Engine_Anti_Ice;SET\n" +
                        "5;1;Taxi_Lights;ON\n" +
                        "5;1;Turnoff_Lights;ON\n" +
                        "5;1;Cockpit_Lights;DIM\n" +
                        "5;1;Flaps;SET\n" +
                        "5;1;F_M_C_Page;LEGS\n" +
                        "5;1;Lower_Display_Unit;SYS\n" +

                        "5;2;Generators;ON\n" +
                        "5;2;Probe_Heat;ON\n" +
                        "5;2;Anti_Ice;SET\n" +
                        "5;2;Isolation_Valve;AUTO\n" +
                        "5;2;Engine_Start_Switches;CONT\n" +
                        "5;2;Recall;CHECKED\n" +
                        "5;2;Auto_Brakes;RTO\n" +
                        "5;2;Flight_Control_Test;CHECKED\n" +
                        "5;2;Ground_Equipment;CLEAR\n" +

                        "6;1;Packs;SET\n" +
                        "6;1;Landing_Lights;ON\n" +
                        "6;1;Position_Lights;STROBE\n" +
                        "6;1;Auto_Throttle;ARMED\n" +
                        "6;1;EFIS_Filter;TFC\n" +
                        "6;1;EFIS_Filter;TERR\n" +
                        "6;1;Transponder;TA_RA\n" +
                        "6;2;Takeoff_Runway;Confirmed\n" +
                        "6;2;Flaps;Set\n" +
                        "6;2;Trim;SET\n" +
                        "6;2;Cabin_Crew;NOTIFIED\n" +

                        "7;1;Packs;AUTO\n" +
                        "7;1;Engine_Start_Switches;OFF\n" +
                        "7;1;Turnoff_Lights;OFF\n" +

                        "7;1;Gear;OFF\n" +
                        "7;1;Auto_Brakes;OFF\n" +
                        "7;2;Packs;SET\n" +
                        "7;2;Auto_Brakes;OFF\n" +
                        "7;2;Gear;UP\n" +
                        "7;2;Flaps;UP\n" +

                        "8;1;F_M_C;APPR\n" +
                        "8;1;F_M_C_Page;DEP_ARR\n" +
                        "8;1;Seatbelt_Signs;ON\n" +
                        "8;1;Auto_Brakes;SET\n" +
                        "8;1;I_L_S_Frequencies;SET\n" +
                        "8;1;Approach_Briefing;READBACK\n" +
                        "8;2;Pressurization;SET\n" +
                        "8;2;Recall;CHECKED\n" +
                        "8;2;Auto_Brakes;SET\n" +
                        "8;2;Landing_Data;READBACK\n" +

                        "9;1;EFIS_Mode;APP\n" +
                        "9;1;EFIS_Range;20\n" +
                        "9;1;Altimeters;SET\n" +

                        "9;2;Altimeters;SET\n" +

                        "10;1;Engine_Start_Switches;CONT\n" +
                        "10;1;Missed_Altitude;SET\n" +
                        "10;1;Speed_Brake;ARMED\n" +

                        "10;2;Engine_Start_Switches;CONT\n" +
                        "10;2;Speed_Brake;ARMED\n" +
                        "10;2;Gear;DOWN\n" +
                        "10;2;Flaps;SET\n" +

                        "11;1;Landing_Lights;OFF\n" +
                        "11;1;Turnoff_Lights;ON\n" +
                        "11;1;Taxi_Lights;ON\n" +
                        "11;1;Position_Lights;STEADY\n" +
                        "11;1;Engine_Anti_Ice;OFF\n" +
                        "11;1;Wing_Anti_Ice;OFF\n" +
                        "11;1;Probe_Heat;OFF\n" +
                        "11;1;A_P_U;ON\n" +
                        "11;1;Engine_Start_Switches;OFF\n" +
                        "11;1;EFIS_Filter;TFC\n" +
                        "11;1;EFIS_Filter;TERR\n" +
                        "11;1;Auto_Throttle;OFF\n" +
                        "11;1;Flight_Directors;OFF\n" +
                        "11;1;Auto_Brakes;OFF\n" +
                        "11;1;Flaps;UP\n" +
                        "11;1;Speed_Brake;OFF\n" +
                        "11;1;Transponder;OFF\n" +

                        "12;1;Parking_Brake;ON\n" +
                        "12;1;A_P_U_Generator;ON\n" +
                        "12;1;Engine_Start_Levers;OFF\n" +
                        "12;1;Wait_For_System;ENG_OFF\n" +
                        "12;1;Standby;5\n" +
                        "12;1;Jetway_Connect;MSFS\n" +                             // Ready for Deboarding
                        "12;1;Cockpit_Lights;SET\n" +                              // Ready for Deboarding
                        "12;1;Seatbelt_Signs;OFF\n" +                              // Ready for Deboarding
                        "12;1;Turnoff_Lights;OFF\n" +                              // Ready for Deboarding
                        "12;1;Taxi_Lights;OFF\n" +                                 // Ready for Deboarding
                        "12;1;Logo_Lights;OFF\n" +                                 // Ready for Deboarding
                        "12;1;Anti_Collision_Light;ON\n" +                         // Ready for Deboarding
                        "12;1;Wing_Lights;OFF\n" +                                 // Ready for Deboarding  
                        "12;1;Fuel_Pumps;OFF\n" +                                  // Ready for Deboarding
                        "12;1;Engine_Start_Levers;OFF\n" +                         // Ready for Deboarding
                        "12;1;Engine_Anti_Ice;OFF\n" +                             // Ready for Deboarding
                        "12;1;Wing_Anti_Ice;OFF\n" +                               // Ready for Deboarding 
                        "12;1;Hydraulic_Pumps;ELEC_OFF\n" +                        // Ready for Deboarding
                        "12;1;Window_Heat;OFF\n" +                                 // Ready for Deboarding
                        "12;1;Transponder;OFF\n" +                                 // Ready for Deboarding
                        "12;1;Wait_For_System;SEATBELT_OFF\n" +                    // Ready for Deboarding
                        "12;1;Deboarding;MSFS\n" +                                 // Ready for Deboarding

                        "12;2;Fuel_Pumps;OFF\n" +
                        "12;2;Probe_Heat;OFF\n" +
                        "12;2;Hydraulic_Panel;SET\n" +
                        "12;2;Flaps;UP\n" +
                        "12;2;Parking_Brake;ON\n" +
                        "12;2;Engine_Start_Levers;OFF\n" +
                        "12;2;Weather_Radar;OFF\n" +

                        "13;2;Takeoff_Runway;CHECKED\n" +
                        "13;2;Flaps;SET\n" +
                        "13;2;Takeoff_Speeds;READBACK\n" +
                        "13;2;Altitude;READBACK\n" +

                        "100;1;Wait_For_CDU;ASK\n" +
                        "100;1;F_M_C;LOAD\n" +
                        "100;1;F_M_C_Page;DEP_ARR\n" +
                        "100;1;Walk_Around;MED\n" +
                        "100;1;Boarding_Music;START\n" +
                        "100;1;Boarding;MSFS\n" +
                        "100;1;F_M_C;PERF\n" +
                        "100;1;EFIS_Mode;MAP\n" +
                        "100;1;EFIS_Range;40\n" +
                        "100;1;Baro_Selector;IN\n" +
                        "100;1;Altimeters;SET\n" +
                        "100;1;Logo_Lights;SET\n" +
                        "100;1;Wing_Lights;SET\n" +
                        "100;1;Flight_Directors;ON\n" +
                        "100;1;Heading;SET\n" +
                        "100;1;Altitude;SET\n" +
                        "100;1;Fuel_Flow;RESET\n" +
                        "100;1;Auto_Brakes;RTO\n" +
                        "100;1;Warnings;CLEAR\n" +
                        "100;1;Departure_Briefing;READBACK\n" +
                        "100;1;Wait_For_System;SEATBELT_ON\n" +
                        "100;1;Wait_For_Checklist;ASK\n" +
                        "100;1;Capt_Actions;**DOWNLOAD FLT PLN**\n" +     //device communication always needed (EFB)
                        "100;1;Capt_Actions;IFR CLEARANCE\n" +           // Departure Briefing  

                        "100;2;Oxygen;TESTED\n" +
                        "100;2;Nav_Xfer_Disp_Switches;NORM_AUTO\n" +
                        "100;2;Window_Heat;ON\n" +
                        "100;2;Press_Mode_Selector;AUTO\n" +
                        "100;2;Flight_Instruments;SET\n" +
                        "100;2;Parking_Brake;ON\n" +
                        "100;2;Engine_Start_Levers;OFF\n" +
                        "100;2;Departure_Briefing;COMPLETED";


            // Each String.Replace swaps an item line for a Capt_Actions line with a spoken-style
            // instruction, keeping the same group prefix. Replace matches the text anywhere and
            // changes every occurrence, so a pattern such as "1;1;Flaps;UP" would also match
            // inside "11;1;Flaps;UP". A new pattern must not appear as a substring of any other
            // line. A pattern with no exact match in the base profile changes nothing.
            if (realisticCrew)
            {
                //By replacing these lines we are telling the captain to do them and
                // these functions need to be set in the functionexec
                fl = fl.Replace("1;1;Parking_Brake;ON", "1;1;Capt_Actions;PARKING BRAKE ON");                        // Ready for Flight
                fl = fl.Replace("1;1;Lights_Test;TEST", "1;1;Capt_Actions;LIGHTS TEST");                             // Ready for Flight
                fl = fl.Replace("1;1;F_M_C;POS_INIT", "1;1;Capt_Actions;SET FMC POSN");                              // Ready for Flight 
                fl = fl.Replace("1;1;F_M_C;LOAD", "1;1;Capt_Actions;LOAD FMC");                                      // Ready for Flight
                fl = fl.Replace("1;1;F_M_C;PERF", "1;1;Capt_Actions;LOAD FMC PERF");                                 // Ready for Flight
                fl = fl.Replace("1;1;Flight_Directors;ON", "1;1;Capt_Actions;FLT DIRECTORS ON");                     // Ready for Flight
                fl = fl.Replace("1;1;Heading;SET", "1;1;Capt_Actions;SET HEADING");                                  // Ready for Flight
                fl = fl.Replace("1;1;Altitude;SET", "1;1;Capt_Actions;SET ALTITUDE");                                // Ready for Flight
                fl = fl.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN ON");                       // Ready for Flight

                fl = fl.Replace("100;1;F_M_C;POS_INIT", "100;1;Capt_Actions;SET FMC POSN");                          // Ready for Flight
                fl = fl.Replace("100;1;Wait_For_CDU;ASK", "100;1;Capt_Actions;CHECK FLT PLN");                       // Ready for Flight
                fl = fl.Replace("100;1;F_M_C;LOAD", "100;1;Capt_Actions;LOAD FMC");                                  // Ready for Flight
                fl = fl.Replace("100;1;F_M_C;PERF", "100;1;Capt_Actions;LOAD FMC PERF");                             // Ready for Flight
                fl = fl.Replace("100;1;Flight_Directors;ON", "100;1;Capt_Actions;FLT DIRECTORS ON");                 // Ready for Flight
                fl = fl.Replace("100;1;Airspeed;SET", "100;1;Capt_Actions;SET AIRSPEED");                           // Ready for Flight
                fl = fl.Replace("100;1;Heading;SET", "100;1;Capt_Actions;SET HEADING");                              // Ready for Flight
                fl = fl.Replace("100;1;Altitude;SET", "100;1;Capt_Actions;SET ALTITUDE");                            // Ready for Flight

                fl = fl.Replace("6;1;Auto_Throttle;ARMED", "6;1;Capt_Actions;ARM AUTO THROTTLE");                    // Taking Off

                fl = fl.Replace("8;1;F_M_C;APPR", "8;1;Capt_Actions;LOAD FMC APPR");                                 // Approach Briefing

                fl = fl.Replace("10;1;Speed_Brake;ARMED", "10;1;Capt_Actions;ARM SPEED BRAKE");                      // Approach

                fl = fl.Replace("11;1;Auto_Throttle;OFF", "11;1;Capt_Actions;AUTO THROTTLE OFF");                    // Landing
                fl = fl.Replace("11;1;Flight_Directors;OFF", "11;1;Capt_Actions;FLT DIRECTORS OFF");                 // Landing
                fl = fl.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;SPEED BRAKE OFF");                        // Landing

                fl = fl.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");                      // On Chocks
                fl = fl.Replace("12;1;Engine_Start_Levers;OFF", "12;1;Capt_Actions;ENGS OFF");                       // On Chocks
                fl = fl.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");                   // On Chocks
            }

            // A local function that captures fl, so every call edits the profile string directly.
            // It deletes every occurrence of the given text, and the same substring caution as the
            // replacements above applies.
            void RemoveLine(string line)
            {
                // The line plus its newline is removed first, so that deleting a middle line
                // leaves no blank line behind.
                fl = fl.Replace(line + "\n", "");
                // The bare text is removed second. This catches a line at the very end of the
                // profile, which has no trailing newline, such as
                // "100;2;Departure_Briefing;COMPLETED".
                fl = fl.Replace(line, "");
            }

            // Only one of the two transponder lines is ever removed. "1;1;Transponder;OFF" and
            // "6;1;Transponder;TA_RA" stay whatever the answer. So answering yes keeps the 2;1
            // TA_RA step and drops the 11;1 OFF step. Answering no drops the 2;1 TA_RA step and
            // keeps 11;1 OFF.
            if (!transponderVATSIM)
            {
                RemoveLine("2;1;Transponder;TA_RA");
            }
            else
            {
                RemoveLine("11;1;Transponder;OFF");
            }

            // Only the READBACK briefing steps are removed. Lines such as
            // "1;2;Departure_Briefing;COMPLETED" and "2;2;Departure_Briefing;COMPLETED" remain in
            // the profile.
            if (!includeBriefing)
            {
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("8;1;Approach_Briefing;READBACK");
                RemoveLine("100;1;Departure_Briefing;READBACK");
            }

            // Both boarding-music starts are removed along with the stop, so the profile never
            // keeps a STOP without a START.
            if (!includeSafetyMessage)
            {
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }

            // Ground services have three outcomes: GSX values replace the MSFS ones, MSFS is kept
            // but the GSX-only lines are removed, or every service line is removed.
            if (includeGroundServ)
            {
                //remove the ground service lines and replace their values if using them
                if (useGSX)
                {
                    // Each MSFS value is switched to GSX within its own group. The 1;1 and 100;1
                    // boarding lines are replaced separately, since they have different prefixes.
                    fl = fl.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    fl = fl.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    fl = fl.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    fl = fl.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    fl = fl.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    fl = fl.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    fl = fl.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    fl = fl.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // The HIDE lines are removed here only when the pilot answered no to hiding
                    // the menu. "2;1;GSX_Menu;UNHIDE" and "2;1;Pushback;GSX" stay in either case.
                    if (!hideGsxMenu)
                    {
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }
                }
                else //remain with MSFS but remove unneeded lines
                {
                    // Without GSX, the GSX menu and pushback lines are removed, but the Jetway,
                    // Catering, Boarding, Deboarding and Confirm_Engine_Start lines keep their
                    // MSFS values.
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
                }
            }
            else //no ground services required
            {
                // Removes every ground-service line the base profile contains for both MSFS and
                // GSX, including the pushback and engine-start confirmation steps. Jetway,
                // catering, boarding and deboarding are all removed at both departure and arrival.
                RemoveLine("1;1;GSX_Menu;HIDE");
                RemoveLine("1;1;Jetway_Connect;MSFS");
                RemoveLine("1;1;Catering;MSFS");
                RemoveLine("1;1;Boarding;MSFS");
                RemoveLine("100;1;Boarding;MSFS");
                RemoveLine("2;1;Jetway_Disconnect;MSFS");
                RemoveLine("2;1;GSX_Menu;UNHIDE");
                RemoveLine("2;1;Pushback;GSX");
                RemoveLine("4;1;GSX_Menu;HIDE");
                RemoveLine("4;1;Confirm_Engine_Start;MSFS");
                RemoveLine("12;1;Jetway_Connect;MSFS");
                RemoveLine("12;1;Deboarding;MSFS");
            }


            // The returned text still begins with the two header lines and keeps the base
            // ordering. Only the answers to the questions above change which lines it contains.
            return fl;
        }
    }
}
