/*
 * Supplies default data for the co-pilot flows of stock airliners: a fixed catalogue of settable
 * controls, a default flow profile that the pilot's yes/no answers reshape, and a blocking wait
 * that counts down in the alerts box. The wait ends when a power system is ready, a bypass is
 * requested or time runs out. The profile is newline-separated text of semicolon fields, and every
 * edit replaces or deletes exact line text, so edits break if the literal lines change. The three
 * static methods keep no state of their own; the wait reads flags and sim values held by other
 * classes.
 */
using System;
using System.Windows.Media;
using System.Windows;
using FSFO_V6.Classes;
using static FSFO_V6.Classes.FlightData;
using FSFO_V6.Controls;
using FSUIPC;

namespace FSFO_V6.Aircraft
{
    partial class MSFS_Default
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds, sleeping one second per pass and
        /// writing a countdown line to the alerts box each time. The system argument picks a
        /// readiness check that can end the wait early. A waitTime of zero or less skips the loop,
        /// so only the start and Completed lines are written.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The opening line names the wait before any countdown appears, so even a zero
            // waitTime shows what was waited for.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);
            // The bound waitTime is reread on every pass, which is what lets the checks below stop
            // the loop by setting it to zero.
            for (int i = 0; i < waitTime; i++)
            {
                // The countdown shows the remaining seconds first. With waitTime 30, the first
                // pass prints 30 and the second prints 29.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + ((waitTime - i).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key"), Brushes.Orange);
                // The bypass flag is cleared here so it does not also end the next wait.
                // isWaitTimeKilled is left set, so while it stays set every later wait also ends
                // after its first pass.
                if (Flags.isByPassBtnPressed || CurrentInfo.isWaitTimeKilled)
                {
                    waitTime = 0;
                    Flags.isByPassBtnPressed = false;
                }
                // Case 1 ends the wait once apuPct exceeds 98, case 2 once extPwrAvail is above
                // zero, and case 3 once extPwrOn or apuActiveFlag is above zero. Any other value
                // relies only on the countdown and bypass.
                switch (system)
                {
                    case 1:
                        if (MainWindow.apuPct.Value > 98f) { waitTime = 0; }
                        break;
                    case 2:
                        if (MainWindow.extPwrAvail.Value > 0) { waitTime = 0; }
                        break;
                    case 3:
                        if (MainWindow.extPwrOn.Value > 0 || MainWindow.apuActiveFlag.Value > 0) { waitTime = 0; }
                        break;
                }
                // The sleep runs even after waitTime was zeroed above, so a met condition or a
                // bypass still costs up to one more second before the loop exits.
                System.Threading.Thread.Sleep(1000);
            }
            // The green Completed line is written however the loop ended: a met condition, a
            // bypass or the countdown running out.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }

        /// <summary>
        /// Returns a fixed catalogue of settable controls, one per newline-separated line. Each
        /// line holds a name, a comma-separated list of allowed values and a trailing Yes or No
        /// flag, joined by semicolons. Nothing is computed, so every call returns the same text.
        /// </summary>
        public static string ProfileOptions()
        {
            string Profile = "A_P_U;Off,On;Yes\nExternal_Power;Off,On;Yes\nGround_Power_Unit;Off,On;Yes\nA_P_U_Generator;Off,On;Yes\nA_P_U_Bleed;Off,On;Yes\nEmergency_Exit;Off,Armed,On;Yes\nNAV_Selectors;Off,ALIGN,NAV,ATT;Yes\nEngine_Bleeds;Off,On;Yes\nNav_Lights;Off,On;Yes\nLanding_Lights;Off,On;Yes\nStrobe_Lights;Off,On;Yes\nCockpit_Lights;Off,On;Yes\nAnti_Collision_Light;Off,On;Yes\nBeacon_Lights;Off,On;Yes\nTaxi_Lights;Off,On;Yes\nWing_Lights;Off,On,Set;Yes\nLogo_Lights;Off,On,Set;Yes\nInstrument_Lights;Off,On,Set;Yes\nRecognition_Lights;Off,On;Yes\nFuel_Pumps;Off,On;Yes\nSeatbelt_Signs;Off,On;Yes\nSmoking_Signs;Off,Auto,On;Yes\nBatteries;Off,On;Yes\nAvionics;Off,On;Yes\nBaro_Selector;IN,HPA;Yes\nGenerators;Off,On;Yes\nWing_Anti_Ice;Off,On,Set,Auto;Yes\nEngine_Anti_Ice;Off,On,Set,Auto;Yes\nProbe_Heat;Off,On;Yes\nPitot_Heat;Off,On;Yes\nWindow_Heat;Off,On;Yes\nTransponder;Off,STBY,Test,On,Alt,Ground;Yes\nParking_Brake;On,Off;Yes\nFlaps;Up,Down,Set;Yes\nSpeed_Brake;Off,Disarm,Armed;Yes\nThrottles;Idle,Full;Yes\nFlight_Directors;Off,On;Yes\nAuto_Throttle;Off,Armed;Yes\nCargo_Temperature;Low,Med,High,Max;Yes\nCabin_Temperature;Low,Med,High,Max;Yes\nFlight_Deck_Temp;Low,Med,High,Max;Yes\nIsolation_Valve;Off,On;Yes\nPressurization_Switch;In,Out;Yes\nTrim_Air;Off,On;Yes\nPacks;Auto,On,Set;Yes\nEngine_Bleeds;Off,On;Yes\nRecirculation_Fans;Off,On;Yes\nLnav;Off,Armed;Yes\nVnav;Off,Armed;Yes\nAltitude;Set,On,Off,Readback;Yes\nHeading;Set,On,Off,Readback;Yes\nAirspeed;Set,On,Off,Readback;Yes\nYaw_Damper;On,Off;Yes\nHydraulic_Demand_Pumps;Off,On,Auto;Yes\nNav_Mode;On,Off;Yes\nAir_Data;Auto,ALTN;Yes\nAutoPilot;On,Off;Yes\nGear;Up,Down;Yes\nAuto_Brakes;RTO,OFF,SET;Yes\nWarnings;Clear;Yes\nTOGA;Set;Yes\nWeather_Radar;On,Off,Set;No\nHydraulic_Panel;Checked,Set;No\nEngine_1_Starter;Off,Start;Yes\nEngine_2_Starter;Off,Start;Yes\nEngine_3_Starter;Off,Start;Yes\nEngine_4_Starter;Off,Start;Yes\nEngine_1_Fuel_Control;Closed,Opened;Yes\nEngine_2_Fuel_Control;Closed,Opened;Yes\nEngine_3_Fuel_Control;Closed,Opened;Yes\nEngine_4_Fuel_Control;Closed,Opened;Yes\nPublic_Address_Vol;Low,Med,High,Max;Yes\nPublic_Address;Off,On;Yes\nEquipment_Cooling;Off,On;Yes\nPress_Mode_Selector;Auto,Set;No\nEngine_Start_Switches;Grd,Off,Cont,Flt;No\nPressurization;Set;No\nVertical_Speed_Mode;On,Off;Yes";
            return Profile;
        }

        /// <summary>
        /// Returns the default flow profile. When silent is true, the profile is returned untouched
        /// with no questions asked. Otherwise a series of yes/no dialogs edits it first. After the
        /// type and user header lines, each line reads group number, 1 or 2, item, value.
        /// </summary>
        public static string WriteProfile(bool silent)
        {
            // Line endings are normalised to \n so that the deletions below, which match an entry
            // plus its trailing \n, remove whole lines whatever line endings the literal has in
            // the source file. The last entry has no trailing newline, so no deletion of that form
            // can match it. Group 100 repeats the group-1 setup from Fuel onward with an added
            // Wait_For_CDU step, and most edits to group-1 lines are repeated for group 100.
            string buildFile = @"type;BOEING;;
user;;;
1;1;GSX_Menu;HIDE
1;1;Jetway_Connect;MSFS
1;1;Gear;UP
1;1;Flaps;UP
1;1;Speed_Brake;OFF
1;1;Parking_Brake;ON
1;1;Throttles;IDLE
1;1;Batteries;ON
1;1;Standby;5
1;1;Ground_Power_Unit;ON
1;1;Standby;30
1;1;Instrument_Lights;SET
1;1;Nav_Lights;ON
1;1;NAV_Selectors;NAV
1;1;Generators;OFF
1;1;Fuel_Pumps;OFF
1;1;Catering;MSFS
1;1;Fuel;LOAD
1;1;Payload;LOAD
1;1;Walk_Around;MED
1;1;Flight_Plan;UPLOAD
1;1;Boarding_Music;START
1;1;Boarding;MSFS
1;1;Wing_Anti_Ice;OFF
1;1;Engine_Anti_Ice;OFF
1;1;Window_Heat;ON
1;1;Engine_Bleeds;ON
1;1;Seatbelt_Signs;ON
1;1;Smoking_Signs;ON
1;1;LOGO_Lights;SET
1;1;WING_Lights;SET
1;1;Baro_Selector;IN
1;1;Altimeters;SET
1;1;Airspeed;SET
1;1;Heading;SET
1;1;Altitude;SET
1;1;Flight_Directors;ON
1;1;Auto_Brakes;RTO
1;1;Warnings;CLEAR
1;1;Departure_Briefing;READBACK
1;1;Wait_For_System;SEATBELT_ON
1;1;Wait_For_Checklist;ASK
1;1;Capt_Actions;GET ATIS INFO
1;1;Capt_Actions;IFR CLEARANCE
1;1;Capt_Actions;PROGRAM FMC
1;2;Oxygen;TESTED
1;2;Parking_Brake;ON
1;2;Flight_Instruments;SET
1;2;Altimeters;SET
1;2;Fuel;READBACK
1;2;Fuel_Control_Switches;OFF
2;1;Jetway_Disconnect;MSFS
2;1;Boarding_Music;STOP
2;1;Loadsheet;CONFIRM
2;1;Safety_Message;PLAY
2;1;A_P_U;ON
2;1;Ground_Power_Unit;OFF
2;1;Fuel_Pumps;ON
2;1;Beacon_Lights;ON
2;1;Throttles;IDLE
2;1;Parking_Brake;ON
2;1;Transponder;ON
2;1;Capt_Actions;PUSHBACK CLEARANCE
2;1;Capt_Actions;START ACARS
2;1;Pushback;GSX
2;2;Doors;CLOSED
2;2;Seatbelt_Signs;ON
2;2;Airspeed;READBACK
2;2;Heading;READBACK
2;2;Altitude;READBACK
2;2;Takeoff_Speeds;READBACK
2;2;CDU_Preflight;COMPLETED
2;2;Departure_Briefing;COMPLETED
2;2;Anti_Collision_Light;ON
3;1;Engines;START
3;1;Standby;180
4;1;GSX_Menu;HIDE
4;1;Confirm_Engine_Start;MSFS
4;1;Generators;ON
4;1;A_P_U;OFF
4;1;A_P_U_Generator;OFF
4;1;Capt_Actions;Taxi CLEARANCE
4;1;Capt_Actions;SET TRIM
5;1;Pitot_Heat;ON
5;1;Wing_Anti_Ice;OFF
5;1;Engine_Anti_Ice;OFF
5;1;Taxi_Lights;ON
5;1;Flaps;SET
5;2;Anti_Ice;SET
5;2;Recall;CHECKED
5;2;Auto_Brakes;RTO
5;2;Flaps;Set
5;2;Trim;SET
5;2;Ground_Equipment;CLEAR
5;2;Flight_Control_Test;CHECKED
5;2;Brake_Test;CHECKED
6;1;Transponder;ON
6;1;Strobe_Lights;ON
6;1;Landing_Lights;ON
6;1;Auto_Throttle;ARMED
6;2;Transponder;ON
6;2;Strobe_Lights;ON
6;2;Landing_Lights;ON
6;2;Packs;SET
6;2;Takeoff_Runway;CONFIRMED
7;1;Speed_Brake;DISARM
7;1;Auto_Brakes;OFF
7;2;Gear;UP
7;2;Flaps;UP
7;2;Speed_Brake;OFF
7;2;Anti_Ice;SET
7;2;Packs;SET
8;1;Auto_Brakes;SET
8;1;Seatbelt_Signs;ON
8;1;I_L_S_Frequencies;SET
8;1;Capt_Actions;PROGRAM APPR
8;2;Recall;CHECKED
8;2;Auto_Brakes;SET
8;2;Anti_Ice;SET
8;2;Approach_Briefing;READBACK
9;1;Altimeters;SET
9;2;Packs;SET
9;2;Altimeters;READBACK
9;2;I_L_S_Frequencies;READBACK
9;2;Minimums;READBACK
10;1;Missed_Altitude;SET
10;1;Speed_Brake;ARMED
10;2;Missed_Altitude;READBACK
10;2;Speed_Brake;ARMED
10;2;Gear;DOWN
10;2;Flaps;SET
11;1;Landing_Lights;OFF
11;1;Strobe_Lights;OFF
11;1;Taxi_Lights;ON
11;1;A_P_U;ON
11;1;Engine_Anti_Ice;OFF
11;1;Wing_Anti_Ice;OFF
11;1;Flight_Directors;ON
11;1;Flaps;UP
11;1;Speed_Brake;OFF
11;1;Transponder;STBY
12;1;Parking_Brake;ON
12;1;A_P_U_Generator;ON
12;1;Jetway_Connect;MSFS
12;1;Engines;STOP
12;1;Wait_For_System;ENG_OFF
12;1;Standby;5
12;1;Transponder;STBY
12;1;Instrument_Lights;SET
12;1;Beacon_Lights;OFF
12;1;Wing_Lights;OFF
12;1;Engine_Anti_Ice;OFF
12;1;Wing_Anti_Ice;OFF
12;1;Pitot_Heat;OFF
12;1;Window_Heat;OFF
12;1;Engine_Bleeds;OFF
12;1;Fuel_Pumps;OFF
12;1;Seatbelt_Signs;OFF
12;1;Warnings;CLEAR
12;1;Wait_For_System;SEATBELT_OFF
12;1;Deboarding;MSFS
12;2;Fuel_Pumps;OFF
12;2;Pitot_Heat;OFF
12;2;Hydraulic_Panel;SET
12;2;Flaps;UP
12;2;Parking_Brake;ON
12;2;Engines;OFF
12;2;Weather_Radar;OFF
13;2;Takeoff_Runway;CHECKED
13;2;Flaps;SET
13;2;Takeoff_Speeds;READBACK
13;2;Altitude;READBACK
100;1;Fuel;LOAD
100;1;Payload;LOAD
100;1;Walk_Around;MED
100;1;Wait_For_CDU;ASK
100;1;Flight_Plan;UPLOAD
100;1;Boarding_Music;START
100;1;Boarding;MSFS
100;1;Wing_Anti_Ice;OFF
100;1;Engine_Anti_Ice;OFF
100;1;Window_Heat;ON
100;1;Engine_Bleeds;ON
100;1;Seatbelt_Signs;ON
100;1;Smoking_Signs;ON
100;1;LOGO_Lights;SET
100;1;WING_Lights;SET
100;1;Baro_Selector;IN
100;1;Altimeters;SET
100;1;Airspeed;SET
100;1;Heading;SET
100;1;Altitude;SET
100;1;Flight_Directors;ON
100;1;Auto_Brakes;RTO
100;1;Warnings;CLEAR
100;1;Departure_Briefing;READBACK
100;1;Wait_For_System;SEATBELT_ON
100;1;Wait_For_Checklist;ASK
100;1;Capt_Actions;GET ATIS INFO
100;1;Capt_Actions;IFR CLEARANCE
100;1;Capt_Actions;PROGRAM FMC
100;2;Oxygen;TESTED
100;2;Parking_Brake;ON
100;2;Flight_Instruments;SET
100;2;Altimeters;SET
100;2;Fuel;READBACK
100;2;Fuel_Control_Switches;OFF".Replace("\r\n", "\n");

            if (silent)
            {
                return buildFile;
            }
            else
            {
                // The dialogs are always asked in this order. The two GSX questions come only
                // after a yes to ground services; otherwise gsxService and gsxHide stay false.
                bool realYN = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
                bool CopLoad = Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload?", "FSFO Confirm");
                bool ATC = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
                bool SafetyYN = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
                bool BriefingsYN = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
                bool groundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
                bool gsxService = false;
                bool gsxHide = false;
                if (groundServices)
                {
                    gsxService = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");
                    if (gsxService) { gsxHide = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm"); }
                }

                // Realistic coordination turns items the co-pilot would set into Capt_Actions
                // lines for the pilot. These replacements change text inside a line and leave its
                // newline alone, so the number and order of lines stay the same. For example,
                // 7;1;Speed_Brake;DISARM becomes 7;1;Capt_Actions;Speed Brake.
                if (realYN)
                {
                    buildFile = buildFile.Replace("1;1;Parking_Brake;ON", "1;1;Capt_Actions;Parking Brake");
                    buildFile = buildFile.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;Seatbelt Sign");
                    buildFile = buildFile.Replace("1;1;Airspeed;SET", "1;1;Capt_Actions;Set Airspeed");
                    buildFile = buildFile.Replace("1;1;Heading;SET", "1;1;Capt_Actions;Set Heading");
                    buildFile = buildFile.Replace("1;1;Altitude;SET", "1;1;Capt_Actions;Set Altitude");
                    buildFile = buildFile.Replace("\n1;1;Flight_Directors;ON", "\n1;1;Capt_Actions;Flight Directors");
                    buildFile = buildFile.Replace("100;1;Seatbelt_Signs;ON", "100;1;Capt_Actions;Seatbelt Sign");
                    buildFile = buildFile.Replace("100;1;Airspeed;SET", "100;1;Capt_Actions;Set Airspeed");
                    buildFile = buildFile.Replace("100;1;Heading;SET", "100;1;Capt_Actions;Set Heading");
                    buildFile = buildFile.Replace("100;1;Altitude;SET", "100;1;Capt_Actions;Set Altitude");
                    buildFile = buildFile.Replace("100;1;Flight_Directors;ON", "100;1;Capt_Actions;Flight Directors");
                    buildFile = buildFile.Replace("7;1;Speed_Brake;DISARM", "7;1;Capt_Actions;Speed Brake");
                    buildFile = buildFile.Replace("10;1;Speed_Brake;ARMED", "10;1;Capt_Actions;Speed Brake");
                    buildFile = buildFile.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;Speed Brake OFF");
                    buildFile = buildFile.Replace("12;1;Engines;STOP", "12;1;Capt_Actions;Shutdown Engines");
                }
                // Declining co-pilot loading hands fuel and payload to the pilot in groups 1 and
                // 100. Each line keeps its group and role numbers.
                if (!CopLoad)
                {
                    buildFile = buildFile.Replace("1;1;Fuel;LOAD\n", "1;1;Capt_Actions;Load Fuel\n");
                    buildFile = buildFile.Replace("1;1;Payload;LOAD\n", "1;1;Capt_Actions;Load Payload\n");
                    buildFile = buildFile.Replace("100;1;Fuel;LOAD\n", "100;1;Capt_Actions;Load Fuel\n");
                    buildFile = buildFile.Replace("100;1;Payload;LOAD\n", "100;1;Capt_Actions;Load Payload\n");
                }
                // Exactly one transponder-on step survives this choice. A yes keeps 2;1 and drops
                // both group-6 entries; a no drops 2;1 and keeps group 6. The STBY lines in groups
                // 11 and 12 are untouched either way.
                if (ATC)
                {
                    buildFile = buildFile.Replace("6;1;Transponder;ON\n", "");
                    buildFile = buildFile.Replace("6;2;Transponder;ON\n", "");
                }
                else
                {
                    buildFile = buildFile.Replace("2;1;Transponder;ON\n", "");
                }
                // Without briefings, the departure briefing lines in groups 1, 2 and 100 and the
                // approach briefing in group 8 are deleted outright, newline included.
                if (!BriefingsYN)
                {
                    buildFile = buildFile.Replace("1;1;Departure_Briefing;READBACK\n", "");
                    buildFile = buildFile.Replace("2;2;Departure_Briefing;COMPLETED\n", "");
                    buildFile = buildFile.Replace("8;2;Approach_Briefing;READBACK\n", "");
                    buildFile = buildFile.Replace("100;1;Departure_Briefing;READBACK\n", "");
                }
                // Music start, music stop and the safety message are removed together, so no group
                // is left with a music start that lacks its stop.
                if (!SafetyYN)
                {
                    buildFile = buildFile.Replace("1;1;Boarding_Music;START\n", "");
                    buildFile = buildFile.Replace("100;1;Boarding_Music;START\n", "");
                    buildFile = buildFile.Replace("2;1;Safety_Message;PLAY\n", "");
                    buildFile = buildFile.Replace("2;1;Boarding_Music;STOP\n", "");
                }
                // Ground services take one of three shapes. With GSX, every MSFS service line and
                // the engine start confirmation switch to GSX, and the Pushback;GSX line stays.
                if (groundServices)
                {
                    if (gsxService)
                    {
                        buildFile = buildFile.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                        buildFile = buildFile.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                        buildFile = buildFile.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                        buildFile = buildFile.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                        buildFile = buildFile.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                        buildFile = buildFile.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                        buildFile = buildFile.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                        buildFile = buildFile.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                        // The default profile always hides the GSX menu, so the two GSX_Menu;HIDE
                        // lines are deleted when the pilot wants the menu shown.
                        if (!gsxHide)
                        {
                            buildFile = buildFile.Replace("1;1;GSX_Menu;HIDE\n", "");
                            buildFile = buildFile.Replace("4;1;GSX_Menu;HIDE\n", "");
                        }
                    }
                    else
                    {
                        // Services stay with MSFS, so the GSX menu and GSX pushback lines are
                        // dropped while the MSFS service lines remain.
                        buildFile = buildFile.Replace("1;1;GSX_Menu;HIDE\n", "");
                        buildFile = buildFile.Replace("4;1;GSX_Menu;HIDE\n", "");
                        buildFile = buildFile.Replace("2;1;Pushback;GSX\n", "");
                    }
                }
                else
                {
                    // With no ground services at all, every jetway, catering, boarding,
                    // deboarding, pushback and engine-start confirmation line is deleted, along
                    // with both GSX menu lines.
                    buildFile = buildFile.Replace("1;1;GSX_Menu;HIDE\n", "");
                    buildFile = buildFile.Replace("4;1;GSX_Menu;HIDE\n", "");
                    buildFile = buildFile.Replace("1;1;Jetway_Connect;MSFS\n", "");
                    buildFile = buildFile.Replace("2;1;Jetway_Disconnect;MSFS\n", "");
                    buildFile = buildFile.Replace("12;1;Jetway_Connect;MSFS\n", "");
                    buildFile = buildFile.Replace("1;1;Catering;MSFS\n", "");
                    buildFile = buildFile.Replace("1;1;Boarding;MSFS\n", "");
                    buildFile = buildFile.Replace("100;1;Boarding;MSFS\n", "");
                    buildFile = buildFile.Replace("12;1;Deboarding;MSFS\n", "");
                    buildFile = buildFile.Replace("2;1;Pushback;GSX\n", "");
                    buildFile = buildFile.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
                }

                // Returns the edited text; this method saves nothing itself. The silent path skips
                // every edit above, so its text keeps both GSX menu lines and all three
                // transponder-on lines.
                return buildFile;
            }
        }
    }
}
