/*
 * Runs the co-pilot's helper steps for checklist flows. WaitForAction counts down one second at a
 * time in the alerts box and polls simulator variables through FSUIPC, or engine combustion flags
 * on MainWindow, for the condition picked by a numeric code. It stops early on a match, a bypass
 * or a kill flag. SetEcamPg steps an ECAM page variable. ToMcdu00_0 formats a number for flight
 * computer entry.
 */
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;

namespace FSFO_V6.Aircraft
{
internal partial class FEN_A320
{
/// <summary>
/// Blocks the calling thread for up to waitTime seconds. An unlisted system code matches nothing,
/// so only the timeout, bypass or kill flag can end the wait.
/// </summary>
private static void WaitForAction(int waitTime, string msg, int system = 0)
{
    // Message the user in the alerts box
    Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);
    
    // Looping the time to wait for the activity during the time
    for (var i = 0; i < waitTime; i++)
    {
        // The number shown counts down from waitTime, so a wait of 5 shows 5, 4, 3, 2, 1.
        Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);
        // Bypass or killed wait finishes early
        if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)
        {
            // Setting waitTime to zero ends the loop at its next check. The sleep at the end of
            // this pass still runs, so an early exit takes up to one more second.
            waitTime = 0;
            // The bypass flag is cleared so the next wait does not end at once. The kill flag is
            // left set, so it keeps cutting short later waits until other code clears it.
            Classes.FlightData.Flags.isByPassBtnPressed = false;
        }

        if (system == 1)
        {
            // External power connected check
            if (FSUIPCConnection.ReadLVar("B_CONFIG_GPU") > 0 && FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_U") > 0)
            {
                waitTime = 0;
            }
        }

        // Ends on either condition: external power on, or APU N1 above 97.
        if (system == 2)
        {
            // External power on or APU N1 above 97%
            if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") > 0 || FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 97)
            {
                waitTime = 0;
            }
        }

        if (system == 3)
        {
            // APU N1 above 97%
            if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 97)
            {
                waitTime = 0;
            }
        }

        if (system == 4)
        {
            // Wait for Engine 1 Combustion process to finish
            if (MainWindow.eng1CombustionFlag.Value > 0)
            {
                waitTime = 0;
            }
        }

        if (system == 5)
        {
            // Wait for Engine 2 Combustion process to finish
            if (MainWindow.eng2CombustionFlag.Value > 0)
            {
                waitTime = 0;
            }
        }

        if (system == 6)
        {
            // Wait for any ADIRU in NAV mode
            if (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 1 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 1 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 1)
            {
                waitTime = 0;
            }
        }

        if (system == 7)
        {
            // Wait for release the Chokes
            if (FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") == 0)
            {
                waitTime = 0;
            }
        }

        if (system == 8)
        {
            // Wait for put back the Chokes
            if (FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") > 0)
            {
                waitTime = 0;
            }
        }

        if (system == 9)
        {
            // Wait for ext power not connected
            if (FSUIPCConnection.ReadLVar("B_CONFIG_GPU") == 0)
            {
                waitTime = 0;
            }
        }

        if (system == 100)
        {
            // Check for engine mode is in IGN/START
            if (FSUIPCConnection.ReadLVar("S_ENG_MODE") == 1)
            {
                waitTime = 0;
            }
        }

        if (system == 101)
        {
            // Check for engine mode is in NORMAL
            if (FSUIPCConnection.ReadLVar("S_ENG_MODE") == 2)
            {
                waitTime = 0;
            }
        }

        // Any single IR selector reading zero is enough to end this wait. The other two do not
        // need to be off.
        if (system == 102)
        {
            // Wait for checking ADIRU NAV OFF
            if (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 0 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 0 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 0)
            {
                waitTime = 0;
            }
        }

        if (system == 103)
        {
            // Wait for pushing ADIRU NAV
            if (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 1 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 1 || FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 1)
            {
                waitTime = 0;
            }
        }

        Thread.Sleep(1000);
    }

    // Printed after a match, a bypass or a plain timeout alike.
    Controls.Page_CheckLstFlows.SetFormattedLineInRichTextBox(Controls.Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " " + "Completed", Brushes.PaleGreen);
}

private static void SetEcamPg(string page)
{
    // Reads the current value and writes back that value plus 2. Each call therefore moves the
    // variable on by two from wherever it stands.
    var ecamButton = FSUIPCConnection.ReadLVar("S_ECAM_" + page);
    Classes.FsuipcMgt.SetLvar("S_ECAM_" + page, ecamButton + 2, 1);
}

private static string ToMcdu00_0(double value)
{
    // Divides by 1000 and rounds down to one decimal, using a dot as the separator. For example,
    // 12345 gives Floor(123.45) = 123, then 12.3, shown as "12.3". Negative input rounds away from
    // zero: -150 gives Floor(-1.5) = -2, then "-0.2".
    return (System.Math.Floor(value / 100.0) / 10.0).ToString("0.0", CultureInfo.InvariantCulture);
}
}
}
