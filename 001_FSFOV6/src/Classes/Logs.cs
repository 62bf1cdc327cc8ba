/*
 * Collects diagnostic text in named sections of one shared FSFO_Log instance, which code across
 * the app appends to, and writes every section to log.txt in the user data folder on request.
 * WriteLog first adds a system and version header to GENERAL. It then finds the sections by
 * reflection, so a new string property on FSFO_Log appears in the file with no other change.
 */
using FSFO_V6.Classes;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using static FSFO_V6.Classes.Utility;
using static FSFO_V6.MainWindow;
using static FSFO_V6.Classes.FlightData;
using static FSFO_V6.Classes.FlightData.Flags;
using static FSFO_V6.Classes.FlightPlan;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Classes
{
    class Logs
    {
        /// <summary>
        /// Sections start as null; appending to a null string with += yields just the appended
        /// text.
        /// </summary>
        public static FSFO_Log CurrentFsfoLog { get; set; } = new FSFO_Log();

        public class FSFO_Log
        {
            public String GENERAL { get; set; }
            public String ACTIVATION { get; set; }
            public String ENVIRONMENT { get; set; }
            public String CONTROLLERS { get; set; }
            public String FSUIPC { get; set; }
            public String PUSHBACK { get; set; }
            public String WASM { get; set; }
            public String RAAS { get; set; }
            public String CHKFLOWS { get; set; }
            public String SOUNDPLAYER { get; set; }
            public String SPEECH { get; set; }
            public String EDITOR { get; set; }
            public String DATABASE { get; set; }
            public String MISCELLANEOUS { get; set; }
            public String FLIGHTPLAN { get; set; }
            public String SETTINGS { get; set; }
        }

        /// <summary>
        /// Appends rather than replaces, so each WriteLog call adds another header block to
        /// GENERAL.
        /// </summary>
        public static void SetWindowsInfo()
        {
            #region DETERMINE FSFO VERSION

            string fsfoVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            #endregion DETERMINE FSFO VERSION

            #region DETERMINE OSVERSION

            var language = System.Globalization.CultureInfo.CurrentCulture;
            var osName = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
            var netVersion = System.Environment.Version;
            var machineName = System.Environment.MachineName;

            #endregion DETERMINE OSVERSION

            #region DEBUGGING

            Logs.CurrentFsfoLog.GENERAL += "DATE:            " + System.DateTime.Now.ToLongDateString() + Environment.NewLine +
                                            "WINDOWS OS:      " + osName + Environment.NewLine +
                                            "LANGUAGE:        " + language + Environment.NewLine +
                                            "NET VERSION:     " + netVersion + Environment.NewLine +
                                            "MACHINE NAME:    " + machineName + Environment.NewLine +
                                            "FSFO VERSION:    " + fsfoVersion + Environment.NewLine +
                                            "FSFO DIRECTORY:  " + Utility.FsfoBaseDir + Environment.NewLine +
                                            "APP DATA FOLDER: " + Utility.userBaseDir + Environment.NewLine;

            #endregion DEBUGGING
        }

        public static void WriteLog()
        {
            try
            {
                // Both calls run before the file is opened, so anything they add is included in
                // it.
                SetWindowsInfo();
                Microsoft_Speech.ShowSpeechDiagnostics();

                string filePath = Path.Combine(Utility.userDataFolder, "log.txt");

                // Get all public properties of FSFO_Log
                var properties = typeof(FSFO_Log).GetProperties();

                // A StreamWriter given only a path overwrites any earlier log.txt; each section is
                // written as its name in brackets on one line, followed by its text, with null
                // sections written as empty.
                using (var sw = new StreamWriter(filePath))
                {
                    foreach (var property in properties)
                    {
                        // Get the value from the current log instance
                        string propValue = property.GetValue(CurrentFsfoLog)?.ToString() ?? string.Empty;

                        // Header in [PROPERTY_NAME] style, then the property's content
                        sw.WriteLine("[" + property.Name + "]" + Environment.NewLine + propValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps the original exception in an ApplicationException, so callers must handle
                // it.
                throw new ApplicationException("Failed to save log file.", ex); 
            }
        }
    }
}
