/*
 * Holds per-flight logbook figures in static fields shared across the app; ResetAll returns them
 * to empty strings and zeros before a new flight.
 */
using System;
using static FSFO_V6.MainWindow;
using static FSFO_V6.Classes.Utility;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Classes
{
    class LogBook
    {
        public class Data
        {
            public static string acftIasSpeed = "";
            public static string acftGrndSpeed = "";
            public static string blockTime = "";
            public static string blockFuel = "";
            public static double landingVspd = 0.00;
            public static double landingGforce = 0.00;
            public static double landingScore = 0.00;
            public static double landingSpeed = 0.00;
            public static double blockFuelOut = 0.00;

            public static DateTime blockOutTime = DateTime.Now;

            public static void ResetAll()
            {
                acftIasSpeed = "";
                acftGrndSpeed = "";
                blockTime = "";
                blockFuel = "";
                landingVspd = 0.00;
                landingGforce = 0.00;
                landingScore = 0.00;
                landingSpeed = 0.00; 
                // The reset uses DateTime.MinValue rather than the current time the field starts
                // with, so after a reset it differs from its start-up value.
                blockOutTime = DateTime.MinValue;
                blockFuelOut = 0.00;
            }
        }
    }
}
