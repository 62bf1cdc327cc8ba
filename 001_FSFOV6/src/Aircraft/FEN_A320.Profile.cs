/*
 * Supplies two semicolon-delimited text tables for one aircraft. The first is a catalogue of
 * controls and the states each one may take. The second is a numbered flow script. WriteProfile
 * asks up to eight yes/no questions first, then edits a fixed full script only by exact substring
 * replacement and removal. Each answer can swap a step for a captain prompt, switch a service
 * provider from MSFS to GSX, or delete steps. The two methods share no state, and each returns a
 * newly built string.
 */
using System;
using System.CodeDom;
using System.Media;
using System.Runtime.Remoting.Messaging;
using CefSharp.Wpf;
using FSFO_V6.Classes;
using MessageBox = System.Windows.MessageBox;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds only static members and keeps no state between calls, so the two methods can be called
    /// in any order.
    /// </summary>
    partial class FEN_A320
    {
        /// <summary>
        /// Each line reads Control;State1,State2,...;Yes: the control name, its allowed states in
        /// listed order, and a third field that is Yes on every line. Many control names used in
        /// WriteProfile's script appear here, for example Engine_Master_1 with the states Off, On
        /// and Start.
        /// </summary>
        public static string ProfileOptions()
        {
            // The string is verbatim, so every source line break becomes a record separator. No
            // line may carry indentation or a trailing comment. A state such as ILS (Press LS)
            // keeps its space and parentheses as part of its text.
            string options = @"A_P_U;Off,On;Yes
A_P_U_Bleed;Off,On;Yes
A_P_U_Generator;Off,On;Yes
Hydraulic_Pumps;On,Off,ENG1_On,ENG2_On,ENG1_Off,ENG2_Off;Yes
ADIRS_Selectors;Off,Nav,ATT;Yes
Air_Temperature;Low,Med,High,Max;Yes
Anti_Skid;Off,On;Yes
Auto_Brakes;Low,Med,Max,Set;Yes
Baro_Selector;IN,HPA;Yes
Batteries;Off,On;Yes
Battery_Test;Test,Completed;Yes
C_V_R_Test;Test,Completed;Yes
Takeoff_Config_Test;Test,Completed;Yes
Cabin_Pressure_Mode;Auto,Manual;Yes
Captains_Chrono;Set;Yes
Cargo_Smoke_Test;Test,Completed;Yes
Cargo_Temperature;Low,Med,High,Max;Yes
Chocks;Set,Removed;Yes
Clock;Stop,Run,Reset;Yes
Cockpit_Door;Unlocked,Locked,Opened,Closed;Yes
Cockpit_Lights;Off,On,Set;Yes
Crew_Oxygen_Supply;Off,On;Yes
Doors;FWD_L,FWD_R_,FWD_CARGO,AFT_CARGO,BULK_CARGO,CLOSE_ALL;Yes
ECAM_Memo;Takeoff_No_Blue,Landing_No_Blue;Yes
ECAM_Page;Engine,Bleed,Elec,Hyd,Fuel,Status,FCTL,APU,Door,Clr;Yes
ECAM_Status;Checked,Press;Yes
EFIS_Filter;None,CSTR,VOR,WPT,NDB,ARPT;Yes
EFIS_Mode;ILS (Press LS),VOR,NAV,ARC,PLN;Yes
EFIS_Range;10,20,40,80,160,320;Yes
LS_Mode;Set;Yes
EFIS_Filter_Capt;None,CSTR,VOR,WPT,NDB,ARPT;Yes
EFIS_Mode_Capt;ILS (Press LS),VOR,NAV,ARC,PLN;Yes
EFIS_Range_Capt;10,20,40,80,160,320;Yes
LS_Mode_Capt;Set;Yes
Emergency_Exit;Off,Arm,On;Yes
Engine_Anti_Ice;Off,On,Set;Yes
Engine_Master_1;Off,On,Start;Yes
Engine_Master_2;Off,On,Start;Yes
Engine_Mode;Crank,Norm,Ign,Set;Yes
Fire_Test;Test,Completed;Yes
First_Officers_Chrono;Set;Yes
Flaps;Up,Down,Set;Yes
Flight_Directors;Off,On;Yes
Fuel_Pumps;Off,On;Yes
Gear;Up,Down;Yes
Ground_Control;Off,On;Yes
External_Power;Off,On,Disconnected;Yes
Ground_Power_Unit;Off,On,Disconnected;Yes
Hot_Air;Off,On;Yes
AutoPilot;Off,On,AP1_ON,AP1_OFF,AP2_ON,AP2_OFF;Yes
Altitude;Set,Readback;Yes
Heading;Set,Readback;Yes
Airspeed;Set,Readback;Yes
Instrument_Brightness;Low,Med,High,Max;Yes
Landing_Lights;Retract,Off,On;Yes
Heading_Knob;Push,Pull;Yes
Lights_Test;Test,Completed;Yes
M_C_D_U;Init_A,Init_B,Payload,APPR;Yes
M_C_D_U_Page;Legs,Perf,Prog,Doors;Yes
Altitude_Knob;Push,Pull;Yes
Nav_Lights;Off,Nav,Logo;Yes
Nose_Lights;Off,Taxi,To;Yes
P_W_S;Off,Auto;Yes
Pack_Flow;Low,Norm,Hi;Yes
Public_Address;Off,On,Set;Yes
Public_Address_Capt;Off,On,Set;Yes
Public_Address_Vol;Low,Med,High,Max;Yes
Packs;Off,On,Set;Yes
Parking_Brake;On,Off;Yes
Probe_Heat;Off,On;Yes
Rudder_Trim;Checked,Reset;Yes
Seatbelt_Signs;Off,On;Yes
Smoking_Signs;Off,Auto,On;Yes
Spoilers;Disarm,Armed,Off;Yes
Speed_Brake;Disarm,Armed,Off;Yes
Speed_Knob;Pull,Push;Yes
Strobe_Lights;Off,Auto,On;Yes
Throttles;Idle,Climb,Flex,Toga;Yes
Transponder_Mode;Stby,Auto,On;Yes
TCAS_Traffic;Thrt,All,Above,Below;Yes
TCAS_Mode;Stby,TA,TA_RA;Yes
ALT_Reporting;Off,On;Yes
Turnoff_Lights;Off,On;Yes
Ventilation_Blower;Off,On;Yes
Ventilation_Cabin_fans;Off,On;Yes
Ventilation_Extract;Off,On;Yes
Weather_Mode;Wx,Wx+T,Turb,Map;Yes
Weather_Radar;One,Off,Two,On;Yes
Wing_Anti_Ice;Off,On,Set;Yes
Wing_Lights;Off,On,Set;Yes
Wipers;Off,Slow,High;Yes
Beacon_Lights;Off,On;Yes
X_Bleed;Shut,Auto,Open;Yes
Wait_For_Captain;Eng_Mode_Norm,Eng_Mode_Ign,ADIRS_Off,ADIRS_Nav;Yes";

            return options;
        }


        /// <summary>
        /// Returns the flow script as rows of phase;sub;Control;State after two header rows. All
        /// answers are collected before any editing starts, and every edit is a blind string
        /// operation on the finished template. A step whose exact text is not found is silently
        /// left as it was.
        /// </summary>
        public static string WriteProfile()
        {
            // Ask about options before writing the profile
            var crewCoordination = Classes.Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");

            // A no here does not drop the MCDU payload steps; further down it turns them into
            // captain prompts instead.
            var cduInput = Classes.Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload via the MCDU?", "FSFO Confirm");

            // A no removes both the transponder ON step and the TCAS TA_RA step from phase 2; the
            // phase 12 STBY steps stay.
            var onlineTransponder = Classes.Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");

            var boardingMusic = Classes.Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");

            var briefing = Classes.Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");

            var groundServices = Classes.Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");

            // Both flags stay false unless ground services were chosen. The hide question is only
            // asked after GSX is chosen, so hideGsxMenu can only be true together with gsx.
            bool gsx = false;
            bool hideGsxMenu = false;
            if (groundServices)
            {
                gsx = Classes.Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");

                if (gsx)
                {
                    hideGsxMenu = Classes.Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
                }
            }

            // The local function below captures this variable rather than a copy, so each call
            // edits the current value of flow, including every earlier change.
            string flow = string.Empty;

            // Function to remove lines that match a string
            // attempting to work around a bug that didn't remove the last entry in a multi-line string
            void RemoveLine(string line)
            {
                // The first pass removes the row together with its following line feed, so no
                // empty row is left behind. The second pass removes any leftover match, such as a
                // final row with no line feed after it. Both passes replace every occurrence, not
                // just the first.
                flow = flow.Replace(line + "\n", "");
                flow = flow.Replace(line, "");
            }


            // Rows are phase;sub;Control;State, and sub is always 1 or 2. Phases run from 1 to 13.
            // Phase 100 repeats the phase 1 rows from M_C_D_U;INIT_A onward, after an extra
            // Wait_For_CDU;ASK row. Any edit to one of those phase 1 rows needs its phase 100 twin
            // too. Because matching is by substring, a new pattern must also be checked against
            // longer rows that contain it.
            flow = @"type;AIRBUS;;
user;;;
1;1;GSX_Menu;HIDE
1;1;Jetway_Connect;MSFS
1;1;Wipers;OFF
1;1;Gear;DOWN
1;1;Flaps;UP
1;1;Spoilers;OFF
1;1;Parking_Brake;ON
1;1;Throttles;IDLE
1;1;Engine_Mode;NORM
1;1;Engine_Master_1;OFF
1;1;Engine_Master_2;OFF
1;1;Weather_Radar;OFF
1;1;Batteries;ON
1;1;Standby;5
1;1;Cockpit_Lights;SET
1;1;Ground_Power_Unit;ON
1;1;Doors;FWD_L
1;1;Instrument_Brightness;HIGH
1;1;ADIRS_Selectors;NAV
1;1;Crew_Oxygen_Supply;ON
1;1;Ground_Control;ON
1;1;C_V_R_Test;TEST
1;1;Nav_Lights;LOGO
1;1;Seatbelt_Signs;ON
1;1;Smoking_Signs;ON
1;1;Emergency_Exit;ARM
1;1;Lights_Test;TEST
1;1;Wing_Anti_Ice;OFF
1;1;Wing_Lights;OFF
1;1;Cabin_Pressure_Mode;AUTO
1;1;Packs;ON
1;1;X_Bleed;AUTO
1;1;Pack_Flow;NORM
1;1;Hot_Air;ON
1;1;Air_Temperature;MED
1;1;Battery_Test;TEST
1;1;Fire_Test;TEST
1;1;Cargo_Smoke_Test;TEST
1;1;Baro_Selector;IN
1;1;Altimeters;SET
1;1;Anti_Skid;ON
1;1;Alt_Reporting;ON
1;1;TCAS_Traffic;ALL
1;1;TCAS_Mode;STBY
1;1;Transponder_Mode;STBY
1;1;Catering;MSFS
1;1;M_C_D_U;INIT_A
1;1;Walk_Around;MED
1;1;Boarding_Music;START
1;1;Boarding;MSFS
1;1;M_C_D_U;PAYLOAD
1;1;M_C_D_U;INIT_B
1;1;EFIS_Mode;ARC
1;1;EFIS_Range;40
1;1;Flight_Directors;ON
1;1;Speed_Knob;PUSH
1;1;Heading_Knob;PUSH
1;1;Altitude;SET
1;1;Altitude_Knob;PUSH
1;1;Clock;RESET
1;1;M_C_D_U_Page;DOORS
1;1;ECAM_Page;DOOR
1;1;Departure_Briefing;READBACK
1;1;Wait_For_System;SEATBELT_ON
1;1;Wait_For_Checklist;ASK
1;1;Capt_Actions;IFR CLEARANCE
1;2;Cockpit_Preparation;COMPLETED
1;2;Fuel;READBACK
1;2;Seatbelt_Signs;ON
1;2;ADIRS_Selectors;NAV
1;2;Altimeters;READBACK
1;2;F_M_G_S;SET
2;1;Jetway_Disconnect;MSFS
2;1;Boarding_Music;STOP
2;1;Loadsheet;CONFIRM
2;1;Safety_Message;PLAY
2;1;ECAM_Page;APU
2;1;A_P_U;ON
2;1;A_P_U_Bleed;ON
2;1;Ground_Power_Unit;OFF
2;1;Ground_Power_Unit;DISCONNECTED
2;1;Chocks;REMOVED
2;1;Fuel_Pumps;ON
2;1;Beacon_Lights;ON
2;1;Throttles;IDLE
2;1;Parking_Brake;ON
2;1;Transponder_Mode;ON
2;1;TCAS_Mode;TA_RA
2;1;M_C_D_U_Page;PERF
2;1;Capt_Actions;TAXI CLEARANCE
2;1;Capt_Actions;START ACARS
2;1;GSX_Menu;UNHIDE
2;1;Pushback;GSX
2;2;Parking_Brake;ON
2;2;Takeoff_Speeds;READBACK
2;2;Doors;CLOSED
2;2;Beacon_Lights;ON
3;1;ECAM_Page;ENGINE
3;1;A_P_U_Bleed;ON
3;1;Engine_Mode;IGN
3;1;Engine_Master_2;START
3;1;Standby;60
3;1;Engine_Master_1;START
3;1;Standby;60
4;1;GSX_Menu;HIDE
4;1;Confirm_Engine_Start;MSFS
4;1;Engine_Mode;NORM
4;1;Wing_Anti_Ice;SET
4;1;Engine_Anti_Ice;SET
4;1;Cabin_Pressure_Mode;AUTO
4;1;ECAM_Page;APU
4;1;A_P_U;OFF
4;1;A_P_U_Bleed;OFF
4;1;Nose_Lights;TAXI
4;1;Cockpit_Lights;OFF
4;1;Spoilers;ARMED
4;1;Rudder_Trim;RESET
4;1;Trim;SET
4;1;ECAM_Page;STATUS
4;1;M_C_D_U_Page;LEGS
4;1;Clock;RUN
4;1;Capt_Actions;SET TRIM
4;2;Anti_Ice;SET
4;2;ECAM_Status;CHECKED
4;2;Trim;SET
5;1;Auto_Brakes;MAX
5;1;Engine_Mode;NORM
5;1;Weather_Radar;ON
5;1;P_W_S;AUTO
5;1;Flaps;SET
5;1;ECAM_Page;FCTL
5;1;Takeoff_Config_Test;TEST
5;2;Flight_Control_Test;CHECKED
5;2;Flaps;SET
5;2;Weather_Radar;ON
5;2;Engine_Mode;SET
5;2;ECAM_Memo;TAKEOFF_NO_BLUE
6;1;TCAS_Mode;TA_RA
6;1;Packs;SET
6;1;Strobe_Lights;ON
6;1;Turnoff_Lights;ON
6;1;Landing_Lights;ON
6;1;Nose_Lights;TO
6;1;ECAM_Page;STATUS
6;2;Takeoff_Runway;Confirmed
6;2;T_Cas;SET
6;2;Packs;SET
6;2;Cabin_Crew;NOTIFIED
7;1;Spoilers;DISARM
7;1;Turnoff_Lights;OFF
7;1;Nose_Lights;TAXI
8;1;Auto_Brakes;SET
8;1;Seatbelt_Signs;ON
8;1;Approach_Briefing;READBACK
9;1;EFIS_Mode;ILS
9;1;EFIS_Range;20
9;2;Altimeters;READBACK
9;2;Seatbelt_Signs;ON
9;2;Minimums;READBACK
9;2;Auto_Brakes;SET
9;2;Engine_Mode;SET
10;1;Missed_Altitude;SET
10;1;Spoilers;ARMED
10;1;ECAM_Memo;LANDING_NO_BLUE
10;2;Missed_Altitude;SET
10;2;Spoilers;ARMED
10;2;ECAM_Memo;LANDING_NO_BLUE
11;1;Weather_Radar;OFF
11;1;P_W_S;OFF
11;1;Engine_Mode;NORM
11;1;TCAS_Mode;STBY
11;1;Flaps;UP
11;1;A_P_U;ON
11;1;Engine_Anti_Ice;OFF
11;1;Wing_Anti_Ice;OFF
11;1;Spoilers;OFF
11;1;Landing_Lights;OFF
11;1;Strobe_Lights;OFF
11;1;Nose_Lights;TAXI
11;2;Weather_Radar;OFF
12;1;Parking_Brake;ON
12;1;A_P_U_Generator;ON
12;1;Engine_Master_1;OFF
12;1;Engine_Master_2;OFF
12;1;Wait_For_System;ENG_OFF
12;1;Standby;5
12;1;Jetway_Connect;MSFS
12;1;Cockpit_Lights;SET
12;1;Beacon_Lights;OFF
12;1;Wing_Lights;OFF
12;1;Turnoff_Lights;OFF
12;1;Nose_Lights;OFF
12;1;Engine_Anti_Ice;OFF
12;1;Wing_Anti_Ice;OFF
12;1;A_P_U_Bleed;ON
12;1;Fuel_Pumps;OFF
12;1;Seatbelt_Signs;OFF
12;1;Transponder_Mode;STBY
12;1;TCAS_Mode;STBY
12;1;Wait_For_System;SEATBELT_OFF
12;1;Deboarding;MSFS
12;2;Parking_Brake;ON
12;2;Engines;OFF
12;2;Wing_Lights;OFF
12;2;Fuel_Pumps;OFF
13;2;Takeoff_Runway;CHECKED
13;2;Flaps;SET
13;2;Takeoff_Speeds;READBACK
13;2;Altitude;READBACK
100;1;Wait_For_CDU;ASK
100;1;M_C_D_U;INIT_A
100;1;Walk_Around;MED
100;1;Boarding_Music;START
100;1;Boarding;MSFS
100;1;M_C_D_U;PAYLOAD
100;1;M_C_D_U;INIT_B
100;1;EFIS_Mode;ARC
100;1;EFIS_Range;40
100;1;Flight_Directors;ON
100;1;Speed_Knob;PUSH
100;1;Heading_Knob;PUSH
100;1;Altitude;SET
100;1;Altitude_Knob;PUSH
100;1;Clock;RESET
100;1;M_C_D_U_Page;DOORS
100;1;ECAM_Page;DOOR
100;1;Departure_Briefing;READBACK
100;1;Wait_For_System;SEATBELT_ON
100;1;Wait_For_Checklist;ASK
100;1;Capt_Actions;IFR CLEARANCE
100;2;Cockpit_Preparation;COMPLETED
100;2;Fuel;READBACK
100;2;Seatbelt_Signs;ON
100;2;ADIRS_Selectors;NAV
100;2;Altimeters;READBACK
100;2;F_M_G_S;SET";

            // replace with capt actions
            if (crewCoordination)
            {
                // Rewrites the listed crew steps as Capt_Actions prompts with free-text labels.
                // Each pattern carries its phase prefix, so for example only the phase 4
                // Nose_Lights;TAXI row changes and the phase 7 one is kept.
                flow = flow.Replace("1;1;M_C_D_U;INIT_A", "1;1;Capt_Actions;INIT A");
                flow = flow.Replace("1;1;M_C_D_U;INIT_B", "1;1;Capt_Actions;INIT B");
                flow = flow.Replace("1;1;Walk_Around;MED", "1;1;Capt_Actions;WALK AROUND");
                // Only the phase 1 sub 1 seatbelt row changes. The 1;2, 8;1 and 9;2 Seatbelt_Signs
                // rows do not match this text and stay.
                flow = flow.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN ON");


                // Mirrors the phase 1 edits in the phase 100 copy. That copy has no seatbelt row,
                // so nothing mirrors the seatbelt prompt.
                flow = flow.Replace("100;1;M_C_D_U;INIT_A", "100;1;Capt_Actions;INIT A");
                flow = flow.Replace("100;1;M_C_D_U;INIT_B", "100;1;Capt_Actions;INIT B");
                flow = flow.Replace("100;1;Walk_Around;MED", "100;1;Capt_Actions;WALK AROUND");

                flow = flow.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");
                flow = flow.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES IDLE");
                // The pattern also matches inside 12;1;Parking_Brake;ON. This call therefore
                // rewrites the phase 12 row too, to the same PARKING BRAKE ON prompt.
                flow = flow.Replace("2;1;Parking_Brake;ON", "2;1;Capt_Actions;PARKING BRAKE ON");

                // Only the 4;1 row matches. The 1;1, 5;1 and 11;1 Engine_Mode rows stay as first
                // officer steps.
                flow = flow.Replace("4;1;Engine_Mode;NORM", "4;1;Capt_Actions;ENGINE MODE NORM");
                flow = flow.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                flow = flow.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                flow = flow.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHT TAXI");
                flow = flow.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                flow = flow.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");

                flow = flow.Replace("6;1;Strobe_Lights;ON", "6;1;Capt_Actions;STROBE LIGHTS ON");
                flow = flow.Replace("6;1;Turnoff_Lights;ON", "6;1;Capt_Actions;TURNOFF LIGHTS ON");
                flow = flow.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                flow = flow.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHT TO");

                flow = flow.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");
                flow = flow.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                flow = flow.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                flow = flow.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHTS TAXI");

                // Finds nothing left to replace, because the phase 2 parking brake call has
                // already rewritten this row. Removing this call alone leaves the output
                // unchanged.
                flow = flow.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                flow = flow.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                flow = flow.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                flow = flow.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                flow = flow.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                flow = flow.Replace("12;1;Turnoff_Lights;OFF", "12;1;Capt_Actions;TURNOFF LIGHTS OFF");
                flow = flow.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                flow = flow.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            // Runs after the crew coordination block, which never touches the PAYLOAD rows, so the
            // two answers combine freely. When MCDU loading is declined, both the phase 1 and the
            // phase 100 PAYLOAD steps become a LOAD FUEL AND PAYLOAD captain prompt.
            if (!cduInput)
            {
                flow = flow.Replace("1;1;M_C_D_U;PAYLOAD", "1;1;Capt_Actions;LOAD FUEL AND PAYLOAD");
                flow = flow.Replace("100;1;M_C_D_U;PAYLOAD", "100;1;Capt_Actions;LOAD FUEL AND PAYLOAD");
            }

            if (!onlineTransponder)
            {
                // Removals must name a row exactly as it reads at this point. A row already
                // rewritten to Capt_Actions above would no longer match and would stay.
                RemoveLine("2;1;Transponder_Mode;ON");
                RemoveLine("2;1;TCAS_Mode;TA_RA");
            }

            // Briefing
            if (!briefing)
            {
                // Removes the departure briefing from phase 1 and from its phase 100 copy, and
                // removes the approach briefing from phase 8.
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("8;1;Approach_Briefing;READBACK");
                RemoveLine("100;1;Departure_Briefing;READBACK");
            }

            // boarding music and safety message
            if (!boardingMusic)
            {
                // The music start rows, the music stop row and the safety message are removed as
                // one set, so the phase 2 stop is not left behind without a start.
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }


            // ground services
            if (groundServices)
            {
                // With GSX, every MSFS provider field is rewritten to GSX, including the phase 100
                // boarding copy. The Pushback;GSX row and the phase 2 UNHIDE row are kept.
                if (gsx)
                {
                    flow = flow.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    flow = flow.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    flow = flow.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    flow = flow.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    flow = flow.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    flow = flow.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    flow = flow.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    flow = flow.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    // When the menu is not to be hidden, only the two HIDE rows are removed. The
                    // phase 2 UNHIDE row still stays in the script.
                    if (!hideGsxMenu)
                    {
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }
                }
                else
                {
                    // Ground services without GSX keep every MSFS service row but drop all GSX
                    // menu rows and the GSX pushback.
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
                }
            }
            else
            {
                // With no ground services, every service row is removed, MSFS and GSX alike.
                // Catering has no phase 100 row, so only the phase 1 catering row goes.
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


            // Example: answering no to every question returns the template with the phase 2
            // transponder and TCAS rows removed. Both briefings, the music, the safety message and
            // every service and GSX row are also gone. The phase 1 and phase 100 PAYLOAD rows
            // become captain prompts.
            return flow;
        }
    }
}
