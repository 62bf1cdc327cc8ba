/*
 * Holds every user preference as a string property on one shared settings object, and moves those
 * values to and from a file of key=value lines in the user data folder. Loading keeps the defaults
 * from the property initializers and overwrites only the keys found in the file, so a key missing
 * from the file keeps its default. Each key it accepts or rejects is appended to the settings log.
 * Saving first writes the running assembly version into the version property, then writes every
 * public property of UserSettings by reflection, one line each. Both directions use the property
 * name as the key, so renaming a property orphans its saved value: on the next load that key is
 * logged as unknown and the default is used instead.
 */
using CefSharp;
using FSFO_V6.Classes;
using Newtonsoft.Json;
using System;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Timers;


namespace FSFO_V6.Classes
{
    /// <summary>
    /// A static holder; all state lives in the single CurrentUserSettings instance that both
    /// LoadUserSettings and SaveUserSettings work on.
    /// </summary>
    internal class UsersConfigs
    {
        /// <summary>
        /// Loading writes into this existing instance property by property instead of replacing it,
        /// so code holding a reference to it sees the loaded values; saving reads from whatever
        /// instance is here when it runs.
        /// </summary>
        public static UserSettings CurrentUserSettings { get; set; } = new UserSettings();

        /// <summary>
        /// Every property is a string, including numbers and flags, because LoadUserSettings
        /// assigns the raw text from the file with SetValue; a property of another type would make
        /// that assignment throw, and the whole load would fail as an ApplicationException.
        /// </summary>
        public class UserSettings
        {
            /// <summary>
            /// SaveUserSettings overwrites this with the executing assembly's version before
            /// writing, so a value read from the file only lasts until the next save.
            /// </summary>
            public string FsfoVerion { get; set; } = "6.0.0.0";
            //Output
            public string Output_Pilots { get; set; } = "0";  //Default sapi voice for Pilot
            public string Output_CabinCrew { get; set; } = "0";  //Default sapi voice for Crew
            /// <summary>
            /// Empty defaults survive a round trip: saving writes "Output_SapiPilots=", and loading
            /// splits that line into the key and an empty value, which is assigned back as "".
            /// </summary>
            public string Output_SapiPilots { get; set; } = "";
            public string Output_SapiCoPilots { get; set; } = "";
            public string Output_SapiCabinCrew { get; set; } = "";
            public string Output_SapiRate { get; set; } = "1";  //Sapi speech rate
            public string Output_Region { get; set; } = "English1";  //Voice Set Selected in Aircraft Options
            public string Output_PilotVolume { get; set; } = "1";  //Output Volume for Pilot
            public string Output_CrewVolume { get; set; } = "1";  //Output Volume for Crew
            /// <summary>
            /// Fractional values are kept as text exactly as written, leading dot included; this
            /// class never parses them, so whoever reads the value must accept the ".5" form.
            /// </summary>
            public string Output_AmbianceVolume { get; set; } = ".5";  //Gain for ambiance
            public string Output_Distort { get; set; } = ".4";  //Gain for distortion
            public string Output_Static { get; set; } = ".3";  //Level of Static
            public string Output_AmbianceDbGain { get; set; } = "0";  //DB Gain for ambiance
            public string Output_PilotDbGain { get; set; } = "12";  //Db Gain for pilot
            public string Output_ReadbackPause { get; set; } = "1";  //Seconds to pause before a readback is expected

            //Input
            public string Input_OpenMic { get; set; } = "True";  //True;
            /// <summary>
            /// Flags are stored as "True"/"False" text; loading only trims the value and never
            /// normalises case, so "true" in the file stays "true".
            /// </summary>
            public string Input_StartSpeechRecOnStart { get; set; } = "False";  //True;
            public string Input_SpeechRecognitionEng { get; set; } = "Microsoft";  //Microsoft or vosk;
            public string Input_Mic { get; set; } = "0";
            public string Input_VoiceAccuracy { get; set; } = ".7";

            //Automated SOPS
            public string Sops_AccelerationAlt { get; set; } = "1500";
            /// <summary>
            /// Threshold values are plain numeric text; loading does not check their range or that
            /// they are numbers.
            /// </summary>
            public string Sops_LndgLightsMsl { get; set; } = "10000";
            public string Sops_EngageVnavAgl { get; set; } = "400";
            public string Sops_EngageLnavAgl { get; set; } = "800";
            public string Sops_EngageAutoPilotAgl { get; set; } = "1200";
            public string Sops_EngageApprModeAgl { get; set; } = "4000";
            public string Sops_PassingMsl { get; set; } = "10000";
            public string Sops_DisconnectAutoThrottleAgl { get; set; } = "0";
            public string Sops_DisconnectAutoPilotAgl { get; set; } = "0";
            public string Sops_ExtendGearAgl { get; set; } = "0";
            public string Sops_MinFlapExtAgl { get; set; } = "5000";
            public string Sops_GrndSpdWarnMph { get; set; } = "30";
            public string Sops_StablizeCall { get; set; } = "40";
            /// <summary>
            /// Word-valued options such as "SMART" or "YES" are copied as stored, with their case
            /// kept, so comparisons made against them depend on the file using the same spelling.
            /// </summary>
            public string Sops_AutoFlowPolicy { get; set; } = "SMART";
            public string Sops_CoupleTaxiLndgLights { get; set; } = "YES";
            public string Sops_CoupleWingLogoLights { get; set; } = "YES";
            public string Sops_ManageGrndLights { get; set; } = "YES";
            public string Sops_BatteryOnTurnArnd { get; set; } = "YES";
            public string Sops_Boarding { get; set; } = "DEFAULT";
            public string Sops_SafetyMessage { get; set; } = "DEFAULT";
            public string Sops_FlapsCall { get; set; } = "FLAP SETTING";
            public string Sops_VspeedCall { get; set; } = "V1+VR";

            //Automated Crew Options
            public string CrewOpts_FltAttendantMsgs { get; set; } = "True";
            public string CrewOpts_PilotMsgs { get; set; } = "True";
            public string CrewOpts_ApplyBrakes { get; set; } = "False";        //do we want FO to apply brakes for captain
            public string CrewOpts_SetLndgGear { get; set; } = "False";        //do we want FO to set LNDG gear handle for the captain
            public string CrewOpts_SetFlaps { get; set; } = "False";           //do we want the FO to set the flaps for the captain
            public string CrewOpts_SeatBeltPolicy { get; set; } = "True";      //do we want FO to control Seat belts
            public string CrewOpts_SetAltimeter { get; set; } = "True";        //do we want the FO to set/change the altimeter
            public string CrewOpts_SetCtrTanks { get; set; } = "True";         //do we want the FO to empty center tanks
            public string CrewOpts_Reserved1 { get; set; } = "False";          //reserved
            public string CrewOpts_CallEngStart { get; set; } = "True";        //open call engines
            public string CrewOpts_CallTakeoffLndgRoll { get; set; } = "True"; //Call the different stages of takeoff/landing Roll
            public string CrewOpts_CallRollResponses { get; set; } = "True";   //Call the different stages of takeoff/landing Roll
            public string CrewOpts_Call400Feet { get; set; } = "True";         //Call the 400 Feet
            public string CrewOpts_CallMinimums { get; set; } = "True";        //Call the Minimums
            public string CrewOpts_CallGlideSlopeAlive { get; set; } = "True"; //Call glideslope alive and the runway threshold reached
            public string CrewOpts_CallSysChanges { get; set; } = "True";      //call the system changes such as insufficent fuel, or departure time has arrived
            public string CrewOpts_AutoFoodServices { get; set; } = "True";    //auto call food services
            public string CrewOpts_RepeatReadback { get; set; } = "True";      //Repeat the readback
            public string CrewOpts_SafetyChecks { get; set; } = "True";        //Try 3 times to get readback on boarding and safety
            public string CrewOpts_MissedChecks { get; set; } = "False";       //General passenger checks that are missed if boarding is delayed too long
            public string CrewOpts_ConfirmChkLst { get; set; } = "True";       //do we want the FO to confirm the checklist items
            public string CrewOpts_SyncVSpeeds { get; set; } = "True";
            public string CrewOpts_MngLights { get; set; } = "True";
            public string CrewOpts_FirstOfcrHandleIntercom { get; set; } = "False";
            public string CrewOpts_PressPmdgTakeoffPwrScrew { get; set; } = "False";

            //GeneralOpts
            public string GenOpts_DisableGearFlapsCmds { get; set; } = "False";    //Disable the aircraft gear and flaps announcements and events
            public string GenOpts_DisableRadioCmds { get; set; } = "True";        //Disable the Readio Announcements
            public string GenOpts_DisableFlapsCalls { get; set; } = "False";       //Disable Flaps Calls
            public string GenOpts_Reserved2 { get; set; } = "False";    //reserved
            public string GenOpts_Reserved3 { get; set; } = "False";    //Reserved
            public string GenOpts_Gsx { get; set; } = "False";  //Disable/Enable GSX events
            public string GenOpts_SayIntentions { get; set; } = "False";  //Say User Intentions in ACM radio when doing any pilot steps
            public string GenOpts_Verbose { get; set; } = "False";         //Some Additional Information to be called
            public string GenOpts_Kilograms { get; set; } = "False";       //Use Kilograms instead of Pounds
            public string GenOpts_Raas { get; set; } = "True";            //virtual RAAS
            public string GenOpts_AskIfRdyForBriefing { get; set; } = "True"; //Ask if ready to brief options
            public string GenOpts_PlaysSquelch { get; set; } = "True";       //Play beeps
            public string GenOpts_SaveAcftLocation { get; set; } = "True";    //remember aircraft location after parking brakes
            public string GenOpts_UseIcoasInBrfs { get; set; } = "True";        //Use ICOAS instead of cruise level
            public string GenOpts_BoardLoadAmbience { get; set; } = "True";
            public string GenOpts_NotifyAtcBoundaries { get; set; } = "False";
            public string GenOpts_CallFlow { get; set; } = "False";
            public string GenOpts_CallCheckList { get; set; } = "True";
            public string GenOpts_PlayDingBeforeMsg { get; set; } = "True";

            public string GenOpts_SayUpDownOnFltCtrlTest { get; set; } = "False";  //Say Full Down in Sequence
            public string GenOpts_IncludeRudderFltCtrlTest { get; set; } = "False";  //Include Rudder in Flight controls test
            public string GenOpts_ConfirmLoadsheet { get; set; } = "True";  //Let user confirm loadsheet/trim before applying
            public string GenOpts_UseFmcVspeeds { get; set; } = "False";  //Use SimBrif's FMC V-speeds
            public string GenOpts_ColdWxOps { get; set; } = "True";  //Show the ICE panel
            public string GenOpts_ByPassEngStart { get; set; } = "False";  //Bypass Start of Engines - testing only
            public string GenOpts_OpenDoorOnStart { get; set; } = "True";  //Open right door on fsfo start
            public string Simbrf_Id { get; set; } = "-1";

            //flow values
            public string Flows_FlowsPause { get; set; } = "2";
            public string Flows_ChkltPause { get; set; } = "1";
            public string Flows_ChkltRepeat { get; set; } = "10";
            public string Flows_PreFltStart { get; set; } = "10";
            public string Flows_BeforeTakeoffStart { get; set; } = "800";
            public string Flows_AfterTakeoffStart { get; set; } = "3000";
            public string Flows_DescentStart { get; set; } = "20";
            public string Flows_ApproachStart { get; set; } = "10000";
            public string Flows_LndgStart { get; set; } = "1500";

            //boarding values 1 to 10

            public string Pax_Boarding { get; set; } = "3";
            public string Pax_FoodSvc { get; set; } = "5";

            //FLOW VALUES

            //FOR PRE FLIGHT PHASE_1, PHASE_2 AND PHASE_3 ARE USED TO MANAGE DIFFERENT AUTOMATED FLOWS. PHASE_1 IS THE ITARATION
            public string Flows_Phase1Event { get; set; } = "TIME";       //Modified Later via loadsheet pop
            public string Flows_Phase1Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase1Value { get; set; } = "10";        //Modified Later via loadsheet pop
            public string Flows_Phase2Event { get; set; } = "SYSTEM";    //Modified Later via loadsheet pop
            public string Flows_Phase2Trigger { get; set; } = "DOORS";    //Modified Later via loadsheet pop
            public string Flows_Phase2Value { get; set; } = "FALSE";     //Modified Later via loadsheet pop
            public string Flows_Phase3Event { get; set; } = "TIME";       //Modified Later via loadsheet pop
            public string Flows_Phase3Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase3Value { get; set; } = "10";        //Modified Later via loadsheet pop

            public string Flows_Phase4Event { get; set; } = "TIME";       //Modified Later via loadsheet pop
            public string Flows_Phase4Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase4Value { get; set; } = "5";        //Modified Later via loadsheet pop

            public string Flows_Phase5Event { get; set; } = "SYSTEM";    //Modified Later via loadsheet pop
            public string Flows_Phase5Trigger { get; set; } = "BRAKE";    //Modified Later via loadsheet pop
            public string Flows_Phase5Value { get; set; } = "FALSE";     //Modified Later via loadsheet pop

            public string Flows_Phase6Event { get; set; } = "IAS";       //Modified Later via loadsheet pop
            public string Flows_Phase6Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase6Value { get; set; } = "20";        //Modified Later via loadsheet pop

            public string Flows_Phase7Event { get; set; } = "AGL";       //Modified Later via loadsheet pop
            public string Flows_Phase7Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase7Value { get; set; } = "1000";        //Modified Later via loadsheet pop

            public string Flows_Phase8Event { get; set; } = "TOD";       //Modified Later via loadsheet pop
            public string Flows_Phase8Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase8Value { get; set; } = "20";        //Modified Later via loadsheet pop

            public string Flows_Phase9Event { get; set; } = "AGL";       //Modified Later via loadsheet pop
            public string Flows_Phase9Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase9Value { get; set; } = "11000";        //Modified Later via loadsheet pop

            public string Flows_Phase10Event { get; set; } = "AGL";       //Modified Later via loadsheet pop
            public string Flows_Phase10Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase10Value { get; set; } = "2000";        //Modified Later via loadsheet pop

            public string Flows_Phase11Event { get; set; } = "IAS";       //Modified Later via loadsheet pop
            public string Flows_Phase11Trigger { get; set; } = "NA";       //Modified Later via loadsheet pop
            public string Flows_Phase11Value { get; set; } = "20";        //Modified Later via loadsheet pop

            public string Flows_Phase12Event { get; set; } = "SYSTEM";    //Modified Later via loadsheet pop
            public string Flows_Phase12Trigger { get; set; } = "BRAKE";    //Modified Later via loadsheet pop
            public string Flows_Phase12Value { get; set; } = "TRUE";     //Modified Later via loadsheet pop

            //Raas values
            public string Raas_ShortRwy { get; set; } = "7000";
            public string Raas_ApprRwy { get; set; } = "850";
            public string Raas_OnRwy { get; set; } = "1000";
            public string Raas_UnstableAppr { get; set; } = "1500";
            public string Raas_AltimeterWarn { get; set; } = "1000";
            public string Raas_OnTaxiWay { get; set; } = "40";
            public string Raas_LongLandingWarn { get; set; } = "25";
            public string Raas_ApprRwy_Lndg { get; set; } = "1000";

            //Interface
            public string Interface_AutoConnect { get; set; } = "False";
            public string Interface_AutoOpenPostFlt { get; set; } = "True"; //post-flight record auto-open
            public string Interface_StartOnFltPlnPg { get; set; } = "False";    //start on flight plan page
            public string Interface_SwitchToChkLstPg { get; set; } = "True";    //switch to checklist page
            public string Interface_AppOnTop { get; set; } = "True";
            public string Interface_ChkForUpdates { get; set; } = "False";
            public string Interface_ChkForFsuipc { get; set; } = "False";
            public string Interface_DisplayAcars { get; set; } = "True";
            public string Interface_IncludePilotActions { get; set; } = "True";
            public string Interface_SapiVoiceTest { get; set; } = "False";
            public string Interface_FontSize { get; set; } = "12";          //the font size for the main chat
            public string Interface_RemLastLoc { get; set; } = "False";
            public string Interface_CheckForNews { get; set; } = "True";
            public string Interface_NewsVersion { get; set; } = "0";
            public string Interface_WarningBeeps { get; set; } = "True";
            /// <summary>
            /// The semicolon-separated pair contains no '=', so it saves and reloads unchanged; a
            /// value that did contain '=' would also survive, because loading splits each line only
            /// at its first '='.
            /// </summary>
            public string Interface_LastLocString { get; set; } = "0;0";
            public string Interface_Opacity { get; set; } = "10";
            public string Interface_VerifyExit { get; set; } = "True";  //Always ask to confirm you want to exit
            public string Interface_HideHomeButtons { get; set; } = "False";    //Hide all of the home buttons
            public string Interface_BackGround { get; set; } = "FSFO_Main";
            public string Interface_BorderColor { get; set; } = "WHITE";     // :MainBorder BorderBrush        
            public string Interface_BorderThickness { get; set; } = "4";    // :MainBorder BorderThickness
            public string Interface_Padding { get; set; } = "10";           // :MainBorder Padding
            public string Interface_BorderBrush { get; set; } = "GRAY";     // :Set MainBorder BorderBrush

            public string FlightPlan_LastUserChecklist { get; set; } = "DEFAULT";
            public string FlightPlan_LastUserProfile { get; set; } = "DEFAULT";

        }
        /// <summary>
        /// Has no members; neither the load nor the save path reads or writes it.
        /// </summary>
        public class AdvanceUserSettings { }

        /// <summary>
        /// Reads the settings file line by line and copies each recognised key onto
        /// CurrentUserSettings, logging every step to the settings log; a missing file is not an
        /// error, but any exception is logged and then rethrown wrapped.
        /// </summary>
        public static void LoadUserSettings()
        {
            try
            {
                // Must match the path built in SaveUserSettings, or saved values would never be
                // read back.
                string filePath = System.IO.Path.Combine(Utility.userDataFolder, "userSettings.cfg");

                FileInfo fileInfo = new FileInfo(filePath);
                // Length throws for a file that does not exist, so the size and timestamp are only
                // read when Exists is true and placeholders are logged otherwise; the "O" format
                // gives a round-trip ISO 8601 timestamp.
                Logs.CurrentFsfoLog.SETTINGS += "  Settings file full path: " + fileInfo.FullName + Environment.NewLine
                                         + string.Format("  Exists: {0}, Size: {1} bytes, LastWriteUtc: {2}{3}{4}",
                                             fileInfo.Exists,
                                             fileInfo.Exists ? fileInfo.Length : 0,
                                             fileInfo.Exists ? fileInfo.LastWriteTimeUtc.ToString("O") : "N/A",
                                             Environment.NewLine, Environment.NewLine);

                // Returning here leaves every property at its current value, which on a first run
                // is the initializer default.
                if (!File.Exists(filePath))
                {
                    Logs.CurrentFsfoLog.SETTINGS += "  No settings file found." + Environment.NewLine;
                    return;
                }

                // The whole file is read into memory before any property is changed.
                string[] lines = File.ReadAllLines(filePath);

                Type type = typeof(UserSettings); // get the type info for UserSettings

                foreach (string line in lines)
                {
                    // Blank lines and lines with no '=' are skipped silently, so header or note
                    // lines without '=' are not reported as unknown settings.
                    if (!string.IsNullOrWhiteSpace(line) && line.Contains("="))
                    {
                        // The limit of two parts splits only at the first '=': "Key=a=b" gives key
                        // "Key" and value "a=b".
                        string[] parts = line.Split(new[] { '=' }, 2);
                        string key = parts[0].Trim();
                        // Trimming removes spaces around the value, so "Key = 10 " loads as "10",
                        // and any spaces a saved value began or ended with are lost on reload.
                        string value = parts.Length > 1 ? parts[1].Trim() : "";

                        // Extra trace for this one key, showing the raw line next to the parsed
                        // pair; the comparison ignores case even though the property lookup below
                        // does not.
                        if (key.Equals("Flows_PreFltStart", StringComparison.OrdinalIgnoreCase))
                        {
                            Logs.CurrentFsfoLog.SETTINGS += "  RAW LINE HIT: '" + line + "'" + Environment.NewLine
                                                 + "  Parsed: " + key + " = '" + value + "'" + Environment.NewLine;
                        }

                        // GetProperty matches the name exactly, with case, and only public
                        // members: a line "flows_prefltstart=5" triggers the raw-line trace above
                        // but is then reported as unknown and not applied. When a key appears
                        // twice, the later line wins and both are logged.
                        PropertyInfo prop = type.GetProperty(key);

                        // All UserSettings properties have public setters, so keys are only
                        // rejected for names that match no property.
                        if (prop != null && prop.CanWrite)
                        {
                            // Assigns the string as is; there is no type conversion, which works
                            // only because every property is a string.
                            prop.SetValue(CurrentUserSettings, value);
                            Logs.CurrentFsfoLog.SETTINGS += "  " + key + " = " + value + Environment.NewLine;
                        }
                        else
                        {
                            // An unknown key is logged and the remaining lines are still
                            // processed; it does not stop the load.
                            Logs.CurrentFsfoLog.SETTINGS += "  WARNING: Unknown setting '" + key + "'" + Environment.NewLine;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Values are applied one line at a time, so when a later line fails, the keys set
                // before it stay applied; the error is logged first and then rethrown wrapped with
                // the original as inner exception.
                Logs.CurrentFsfoLog.SETTINGS += "ERROR loading user settings: " + ex.Message + Environment.NewLine;
                throw new ApplicationException("Failed to load user settings.", ex);
            }
        }

        /// <summary>
        /// Replaces the whole settings file with the current values of every UserSettings property,
        /// after first stamping the assembly version into FsfoVerion.
        /// </summary>
        public static void SaveUserSettings()
        {
            try
            {
                //update the version:
                string sVersion = "";
                sVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                CurrentUserSettings.FsfoVerion = sVersion.ToString();

                // Same file name and folder as LoadUserSettings uses.
                string filePath = System.IO.Path.Combine(Utility.userDataFolder, "userSettings.cfg");

                // Only public properties of UserSettings are written; reflection does not
                // guarantee their order, and loading matches by name, so line order in the file
                // does not matter.
                PropertyInfo[] properties = typeof(UserSettings).GetProperties();

                // This StreamWriter constructor creates the file or truncates an existing one, so
                // keys in the old file that no longer match a property are dropped; if the user
                // data folder does not exist, the constructor throws and the save fails.
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    foreach (var prop in properties)
                    {
                        // A null property is written as an empty value, which loads back as "",
                        // not null.
                        string value = prop.GetValue(CurrentUserSettings)?.ToString() ?? "";
                        // One key=value line per property, with the value written unchanged, in
                        // the format LoadUserSettings expects.
                        writer.WriteLine($"{prop.Name}={value}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike loading, a failed save is not written to the settings log; the error is
                // only rethrown wrapped, and a failure after the writer opened can leave the file
                // partly written.
                throw new ApplicationException("Failed to save user settings.", ex);
            }
        }
    }
}
