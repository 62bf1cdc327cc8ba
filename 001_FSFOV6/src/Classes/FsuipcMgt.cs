/*
 * Connects the FSUIPC client library to the rest of the app. It refreshes the AircraftInfo offset
 * group, converts raw numeric offsets held on MainWindow into the units stored in CalculatedData,
 * and writes simulator variables through MSFSVariableServices. InitMSFSServices must run before
 * the LVar and HVar helpers can find variables, and its log handler feeds the WASM log section.
 * ConnectionTest gathers installation details, can enforce a minimum FSUIPC version and offer a
 * bundled installer, and writes a summary to the FSUIPC log section. FlightTracker reads the
 * ground and vertical speeds produced here.
 */
using FSUIPC;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using static FSFO_V6.Classes.Utility;
using static FSFO_V6.Classes.Logs;

namespace FSFO_V6.Classes
{
    class FsuipcMgt
    {
        // Initialize with a known invalid value (so we log the first occurrence).
        private static string OnLogEntryReceivedError = string.Empty;

        /// <summary>
        /// Refreshes only the offsets registered in the AircraftInfo group, such as the string
        /// offsets below; their Value properties are current only after this method or
        /// ConnectionTest runs.
        /// </summary>
        public static void ProcessFsuipcStrings()
        {
            // grab the model
            FSUIPCConnection.Process("AircraftInfo");
        }

        /// <summary>
        /// Reads the latest values of the MainWindow offsets, so those must be processed first; it
        /// only scales and converts, and stores the results in CalculatedData for other code to
        /// read.
        /// </summary>
        public static void ProcessFsuipcData()
        {
            #region CALCULATED VALUES FROM OFFSET VALUES

            CalculatedData.acftGrndSpd = Utility.MetersPerSecondToKnots(MainWindow.acftGrndSpdUncalc.Value);

            CalculatedData.acftIndicatedAirSpd = MainWindow.acftIndAirSpd.Value / 128.0;

            // Divides the raw value by 256, then multiplies by 60 and by 3.28084 (metres to feet),
            // giving feet per minute; e.g. a raw 1280 gives 5 × 60 × 3.28084 ≈ 984 fpm.
            CalculatedData.acftVerticalSpd = MainWindow.acftVerticalSpd.Value * 60.0 * 3.28084 / 256.0;

            CalculatedData.acftGForce = MainWindow.acftGforce.Value / 624.0;

            var rdrAlt = MainWindow.radarAltimeter.Value / 65536.0;
            var gndAlt = MainWindow.grndAltitude.Value / 256.0;
            // Both altitudes are scaled first, then converted to feet and rounded half away from
            // zero; e.g. a scaled 10.5 m is 34.45 ft, stored as 34.
            CalculatedData.radarAltimeter = (int)Math.Round(rdrAlt * 3.28084, MidpointRounding.AwayFromZero);
            CalculatedData.grndAltitude = (int)Math.Round(gndAlt * 3.28084, MidpointRounding.AwayFromZero);

            // Rounding half away from zero turns a scaled 12.5 into 13 and −12.5 into −13.
            CalculatedData.outSideTempC = (int)Math.Round(MainWindow.outSideAirTemp.Value / 256.0, MidpointRounding.AwayFromZero);

            CalculatedData.acftEmptyWeight = MainWindow.Weight_acftEmpty.Value / 256.0;

            CalculatedData.acftMaxGrossWeight = MainWindow.Weight_MaxGross.Value / 256.0;

            CalculatedData.acftBankAngle = MainWindow.acftBank.Value * 8.381903171539307E-08;

            CalculatedData.acftPitchAngle = MainWindow.acftPitch.Value * 8.381903171539307E-08;

            // A raw value of 16384 gives 100 percent and 8192 gives 50.
            CalculatedData.icePct = (MainWindow.structuralIcePct.Value * 100) / 16384.00;

            #endregion CALCULATED VALUES FROM OFFSET VALUES
        }

        /// <summary>
        /// The handlers are attached before Init, so events raised from then on reach them; the two
        /// change handlers are empty, so only log entries have an effect.
        /// </summary>
        public static void InitMSFSServices()
        {
            #region FSUUIUPC

            // HOOK INTO EVENTS
            FSUIPC.MSFSVariableServices.OnLogEntryReceived += VS_OnLogEntryReceived;
            FSUIPC.MSFSVariableServices.OnVariableListChanged += VS_OnVariableListChanged;
            FSUIPC.MSFSVariableServices.OnValuesChanged += VS_OnValuesChanged;

            // INIT
            FSUIPC.MSFSVariableServices.Init();

            // SET LOGGING LEVEL
            FSUIPC.MSFSVariableServices.LogLevel = LOGLEVEL.LOG_LEVEL_BUFFER;

            #endregion FSUUIUPC
        }

        static void VS_OnValuesChanged(object sender, EventArgs e)
        {
        }

        static void VS_OnVariableListChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Appends an entry to the WASM log section only when it differs from the one before it: A,
        /// A, B, A logs A, B, A.
        /// </summary>
        static void VS_OnLogEntryReceived(object sender, LogEventArgs e)
        {
            if (OnLogEntryReceivedError != e.LogEntry)
            {
                Logs.CurrentFsfoLog.WASM += e.LogEntry + "\n";
                OnLogEntryReceivedError = e.LogEntry;
            }
        }

        /// <summary>
        /// Looks up an HVar by name, fires it, then pauses for p through Utility.Sleep; an unknown
        /// name does nothing, and exceptions are not caught here.
        /// </summary>
        public static void SetHvar(String h, int p)
        {
            var hvarOffset = MSFSVariableServices.HVars[h];
            if (hvarOffset != null)
            {
                hvarOffset.Set();
                Utility.Sleep(p);
            }
        }

        /// <summary>
        /// Writes an LVar only when its current value differs from v, so the pause happens only
        /// when something changed; an unknown name or any exception is silently ignored.
        /// </summary>
        public static void SetLvar(String l, double v, int p = 0)
        {
            try
            {
                var lvarOffset = MSFSVariableServices.LVars[l];
                if (lvarOffset != null)
                {
                    if (lvarOffset.Value != v)
                    {
                        lvarOffset.SetValue(v);
                        Utility.Sleep(p);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// True when the variable services know an LVar by this name.
        /// </summary>
        public static bool ChkLvarExists(String l)
        {
            bool result = false;
            var lvarOffset = MSFSVariableServices.LVars[l];
            if (lvarOffset != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same as SetLvar, but it writes and pauses even when the value already equals v.
        /// </summary>
        public static void SetLvarNoValueTest(String l, double v, int p = 0)
        {
            try
            {
                var lvarOffset = MSFSVariableServices.LVars[l];
                if (lvarOffset != null)
                {
                    lvarOffset.SetValue(v);
                    Utility.Sleep(p);
                }
            }
            catch { }
        }

        /// <summary>
        /// Processes the AircraftInfo group first so acftModel is current for the summary, and
        /// clears the FSUIPC log section so each test starts a fresh report.
        /// </summary>
        public static void ConnectionTest()
        {
            try
            {
                FSUIPCConnection.Process("AircraftInfo");
                CurrentFsfoLog.FSUIPC = "";

                // Blocks the calling thread for 250 ms before the variable name lists are read.
                System.Threading.Thread.Sleep(250);

                #region INSTALLATION CHK INFO

                #region DETERMINE LVARS

                // Counts the non-null names in each variable list; the totals are used only in the
                // log.
                int lvarCtr = 0;
                var lvars = MSFSVariableServices.LVars.Names;
                foreach (var lvar in lvars)
                {
                    if (lvar != null)
                    {
                        lvarCtr++;
                    }
                }

                #endregion DETERMINE LVARS

                #region DETERMINE HVARS

                int hvarCtr = 0;
                var hvars = MSFSVariableServices.HVars.Names;
                foreach (var hvar in hvars)
                {
                    if (hvar != null)
                    {
                        hvarCtr++;
                    }
                }

                #endregion DETERMINE HVARS

                #region DETERMINE GSX

                bool gsxFound = false;
                // Reads this LVar directly; any positive value marks it as found and started.
                var gsxOnOffDisable = FSUIPCConnection.ReadLVar("FSDT_GSX_COUATL_STARTED");
                if (gsxOnOffDisable > 0)
                {
                    gsxFound = true;
                }

                #endregion DETERMINE GSX

                #region DETERMINE SAY INTENTIONS AI

                // The flag depends only on whether this LVar exists, not on its value.
                bool sayIntAiFound = ChkLvarExists("SIAI_RADIO_PTT");

                #endregion DETERMINE SAY INTENTIONS AI

                #endregion INSTALLATION CHK INFO

                #region LOG

                bool fsuipmsfsChkPass = false;
                #region FSUIPC CHECK AND INSTALL
                // The version check and installer offer run only when this user setting is true;
                // otherwise the pass flag stays false and the summary is still logged.
                if (CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_ChkForFsuipc))
                {
                    FSUIPCVersion fsuipcMsfsVersionCheck = FSUIPCConnection.FSUIPCVersion;

                    bool isRunningParsed = Version.TryParse(fsuipcMsfsVersionCheck.ToString(), out var runningVersion);
                    bool isMinParsed = Version.TryParse("7.56", out var minimumVersion);

                    // If either version string fails to parse, the method returns here without
                    // writing the summary, and the FSUIPC section stays as cleared above.
                    if (!isRunningParsed || !isMinParsed)
                        return;

                    // Clears isMSFS2020 only when the connected simulator string starts with this
                    // prefix; nothing here sets it back to true.
                    if (Convert.ToString(FSUIPCConnection.FlightSimVersionConnected).StartsWith("MSFS2024"))
                    {
                        FlightData.CurrentInfo.isMSFS2020 = false;
                    }

                    // System.Version compares major and then minor as integers, so a running 7.4
                    // is below 7.56 (4 < 56) and triggers the prompt.
                    if (runningVersion.CompareTo(minimumVersion) < 0)
                    {
                        // Shows only the major and minor parts, joined with the user's decimal
                        // separator.
                        var ver2install = runningVersion.Major.ToString() + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + runningVersion.Minor.ToString();
                        if (YesorNoMessage("Your installed FSUIPC version (" + ver2install + ") is out of date. Would you like to install version 7.56 now? FSFO may not function correctly until you update.", "FSFO Confirm"))
                        {
                            // Looks for the bundled installer under the Exe subfolder of the
                            // resource folder; if it is absent, the user is only told to download
                            // it.
                            string exePath = Path.Combine(Utility.resFolder, "Exe", "Install_FSUIPC7.exe");

                            if (File.Exists(exePath))
                            {
                                try
                                {
                                    var psi = new ProcessStartInfo
                                    {
                                        FileName = exePath,
                                        UseShellExecute = true,  // allows using OS file association and elevation
                                        WorkingDirectory = Path.GetDirectoryName(exePath)
                                    };

                                    // Does not wait for the installer, so the test goes on to log
                                    // the version that is running now.
                                    Process.Start(psi);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Failed to launch FSUIPC7 installer:\n" + ex.Message,
                                                    "Installation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            }
                            else
                            {
                                MessageBox.Show("FSUIPC7 installer not found in Res\\Exe. Please visit FSUIPC.com and download the latest version.",
                                                "Installer Missing", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                    else
                    {
                        fsuipmsfsChkPass = true;
                    }
                }
                #endregion FSUIPC CHECK AND INSTALL


                // After the versions, the summary gives the pass flag with the raw setting in
                // upper case in brackets, then connection details, the loaded model and the counts
                // gathered above.
                Logs.CurrentFsfoLog.FSUIPC += "FSUIPC VERSION     = " + FSUIPCConnection.FSUIPCVersion.ToString() +
                "\nFSUIPC CHECK PASS  = " + fsuipmsfsChkPass.ToString().ToUpper() + "(" + UsersConfigs.CurrentUserSettings.Interface_ChkForFsuipc.ToUpper() + ")" +
                "\nFSUIPC DLL VERSION = " + FSUIPCConnection.DLLVersion.ToString() +
                "\nFSUIPC WIDE CLIENT = " + FSUIPCConnection.IsConnectedToWideClient.ToString() +
                "\nFSUIPC PROCESSES   = " + FSUIPCConnection.Statistics.ProcessCount.ToString() +
                "\nSIM VERSION        = " + FSUIPCConnection.FlightSimVersionConnected.ToString() +
                "\nMODEL LOADED       = " + acftModel.Value.ToString() +
                "\nLVARS              = " + lvarCtr.ToString() +
                "\nHVARS              = " + hvarCtr.ToString() +
                "\nGSX FOUND/STARTED  = " + gsxFound.ToString() +
                "\nSAY INT AI FOUND   = " + sayIntAiFound.ToString() +
                "\n";

                #endregion LOG
            }
            catch (Exception ex)
            {
                // Any failure during the test is added to the FSUIPC section instead of reaching
                // the caller.
                Logs.CurrentFsfoLog.FSUIPC += Environment.NewLine + ex.ToString();
            }

        }
        #region FSUIPC OFFSETS
        /// <summary>
        /// Fixed-length text offsets of the given byte sizes in the AircraftInfo group; they
        /// refresh only when that group is processed.
        /// </summary>
        public static FSUIPC.Offset<string> acftModel = new Offset<string>("AircraftInfo", 0x3540, 24);
        public static FSUIPC.Offset<string> acftTailNbr = new Offset<string>("AircraftInfo", 0x313C, 12);
        public static FSUIPC.Offset<string> fltPlnPath = new Offset<string>("AircraftInfo", 0x130, 256);
        public static FSUIPC.Offset<string> airCfgPath = new Offset<string>("AircraftInfo", 0x3C00, 256);

        /// <summary>
        /// Static holder for converted values, most of them assigned by ProcessFsuipcData and read
        /// elsewhere between updates.
        /// </summary>
        public class CalculatedData
        {
            public static double acftGrndSpd { get; set; }  // KNOTS
            public static double acftIndicatedAirSpd { get; set; } // KNOTS
            public static double acftVerticalSpd { get; set; }  // FEET PER MIN
            public static double acftGForce { get; set; }  // GFORCE
            public static double grndAltitude { get; set; } // FEET
            public static double acftEmptyWeight { get; set; } // POUNDS
            public static double acftMaxGrossWeight { get; set; }// POUNDS
            public static double acftCurrentWeight { get; set; }// POUNDS
            public static double icePct { get; set; }// PERCENT
            public static int radarAltimeter { get; set; }// FEET
            public static int outSideTempC { get; set; } //CELSIUS
            public static double acftBankAngle { get; set; } //BANK ANGLE
            public static double acftPitchAngle { get; set; } //PITCH ANGLE
        }

        #endregion FSUIPC OFFSETS
    }
}
