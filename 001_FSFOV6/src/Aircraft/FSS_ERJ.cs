/*
 * Turns checklist items, each given as a system name, a target value and a mode, into reads and
 * writes of the simulated aircraft's local variables over the FSUIPC connection. It also builds a
 * default flow profile as text. FlowAndChecklistActions is the entry point. With mode 2 it only
 * reads the cockpit and raises the shared CheckListAndFlows._isCheckListItemSet flag when the
 * aircraft already matches. With mode 1 it writes switch positions, sometimes after an awaited
 * first-officer voice line. When a step needs ground power, the APU or a running engine, it calls
 * WaitForAction, which blocks and counts down once per second until the awaited state appears, the
 * user bypasses or time runs out. ProfileOptions returns the catalogue of system labels and
 * values, and WriteProfile asks yes-or-no questions and edits a fixed profile template to match
 * the answers.
 */
using FSFO_V6.Classes;
using static FSFO_V6.Classes.CrewActions;
using FSUIPC;
using System;
using System.Threading.Tasks;
using System.Windows.Media;
using static FSFO_V6.Controls.Page_CheckLstFlows;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Has only static methods and no fields, so every piece of shared state it uses lives
    /// elsewhere: the checklist flag and readback1 in CheckListAndFlows, the plan values in
    /// FlightPlan, the bypass flags in FlightData, and the engine, flap, spoiler, throttle,
    /// transponder and time-of-day offsets in MainWindow.
    /// </summary>
    class FSS_ERJ
    {

        /// <summary>
        /// Blocks whatever thread runs it for up to waitTime seconds, one Thread.Sleep(1000) per
        /// pass, and shows a countdown in orange in the alerts box. Each pass first honours the
        /// bypass and then tests the condition chosen by system, and either one sets waitTime to 0,
        /// which ends the loop at the next test of the loop condition. A system number with no
        /// case, such as the 0 that timed pauses pass, leaves only the timer and the bypass. It
        /// reports Completed in green whether the condition was met, bypassed or timed out, so
        /// callers that depend on the outcome read the state again afterwards.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {

            // 1 = GPU, 2 = GPU or APU Power, 3 = APU, 4 = Eng1, 5 = Eng2, 6 = GPU Removed.
            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, $"\n{msg}",
                        Brushes.Orange);

            // The index i counts the seconds already spent, so with waitTime 180 the first
            // countdown line shows 180, the last shows 1, and an undisturbed wait lasts about
            // three minutes.
            for (int i = 0; i < waitTime; i++)
            {
               
                // The figure shown is the original wait minus the passes made so far, so it counts
                // down steadily until a condition or the bypass zeroes waitTime.
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, $"\n{waitTime - i} {msg}; hold ctrl+alt or press the bybass key",
                        Brushes.Orange);

                // Check bypass
                if (Classes.FlightData.Flags.isByPassBtnPressed || Classes.FlightData.CurrentInfo.isWaitTimeKilled)
                {
                    // Zeroing waitTime instead of breaking out lets the system test and the
                    // one-second sleep below still run on this pass before the loop ends.
                    waitTime = 0;
                    // Only the button flag is cleared here, so a single press ends a single wait.
                    // isWaitTimeKilled is left as it is, so while it stays true every later call
                    // to this method also ends after its first pass.
                    FlightData.Flags.isByPassBtnPressed = false;  // Reset flag
                }

                // Each case compares one reading with the state the caller is waiting for. A match
                // is handled exactly like a bypass, by zeroing waitTime, so the loop ends after
                // this pass.
                switch(system)
                {
                    // Used while the ground crew brings a GPU: any availability reading above zero
                    // ends the wait.
                    case 1:
                        // GPU
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") > 0)
                        {
                            waitTime = 0;
                        }

                        break;
                    // Either power source ends this wait, so the caller can't tell from the return
                    // which one came online and has to read the variables again if that matters.
                    case 2:
                        // GPU in use or APU power active
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IN_USE") > 0 || FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_PWR_APU_IS_ACTIVE") > 0)
                        {
                            waitTime = 0;
                        }

                        break;

                    // Ends only when the APU RPM variable equals exactly 1. A reading such as 0.99
                    // keeps the wait going until the timer runs out or the bypass is pressed.
                    case 3:
                        // APU RPM Set
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EICAS_GV_ENG_APU_RPM") == 1)
                        {
                            waitTime = 0;
                        }

                        break;

                    // Engine waits test the Value of a MainWindow offset, not a local variable
                    // read. With the FSUIPC client an Offset's Value only changes when a Process
                    // call refreshes it, so this case sees the engine light only if that offset is
                    // processed while this loop sleeps.
                    case 4:
                        // Eng 1 Running
                        if (MainWindow.eng1CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }

                        break;

                    // Same test as case 4 for the second engine. The right starter's START action
                    // waits on this case.
                    case 5:
                        // Eng 2 Running
                        if (MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            waitTime = 0;
                        }

                        break;
                    // The inverse of case 1: the wait ends once the GPU is no longer reported
                    // available. The DISCONNECT action uses it to learn that the unit has been
                    // taken away.
                    case 6:
                        // GPU removed
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") == 0)
                        {
                            waitTime = 0;
                        }

                        break;
                }

                // The sleep runs on every pass, so even a wait whose condition already holds on
                // entry costs one second before Completed is shown.
                System.Threading.Thread.Sleep(1000);
            }

            SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, $"\n{msg} Completed",
                        Brushes.PaleGreen);

            return;

        }

        /// <summary>
        /// Dispatches on system and then on value. Both are compared exactly and case-sensitively,
        /// so they must arrive in upper case, such as GROUND_POWER_UNIT with ON. flowChk 2 is a
        /// check pass: it only reads the aircraft and sets CheckListAndFlows._isCheckListItemSet to
        /// true when the state already matches. flowChk 1 is an action pass that writes the target
        /// position. This method never sets the flag back to false. Unknown systems or values
        /// change nothing, and so does any other flowChk in most items. The exceptions, noted
        /// below, act or raise the flag on every pass.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {

            // A system name with no case here falls out of the switch, and the method returns
            // without touching the aircraft or the flag.
            switch (system)
            {
                // Both labels share one block, so a profile can name ground power either way and
                // get identical checks and actions.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":

                    switch (value)
                    {

                        case "OFF":

                            // The OFF check reads only the GPU button, not whether a unit is
                            // attached, so OFF is confirmed even while a GPU stands connected but
                            // unused.
                            if (flowChk == 2)
                            {

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_GPU_BTN") == 0)
                                {
                                    // Check if the GPU Switch is off.
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // GPU Switch - Select Off
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_GPU_BTN", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // Confirming ON needs only a GPU to be available. Neither the button
                            // position nor whether its power is in use is read here.
                            if (flowChk == 2)  // Confirm action
                            {

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") > 0)
                                {
                                    // Confirm GPU
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // Skip GPU Unit
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Only need to invoke if no GPU or Jetway connected
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") == 0)
                                {
                                    // Ask G P U Crew
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", Convert.ToInt32(0), "can you ask the ground crew to connect the G P U");
                                    // Reached only when no GPU was available at the start. The
                                    // voice prompt above is awaited first, so the countdown begins
                                    // after that call returns, and this wait returns early once
                                    // availability turns positive.
                                    WaitForAction(180, "PLEASE CONNECT GPU VIA EFB > GROUND SERVICES SCREEN", 1);     // Loops until gpu available (b|180 secs)
                                }

                                // Availability is read again because the wait above reports
                                // Completed even on timeout. The test is exact equality with 1, so
                                // only that reading leads to switching the GPU button on.
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") == 1)
                                {
                                    // Switch on GPU
                                    FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_GPU_BTN", Convert.ToInt32(1), 1);
                                    // A fixed 60-second pause with system 0, so only the timer or
                                    // the bypass ends it, before the code tests whether the GPU is
                                    // actually carrying the load.
                                    WaitForAction(60, "secs for FLT CTRL Tests", 0);         // Wait a min if GPU available
                                }

                                // If G P U has not come online, start Apu.
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IN_USE") == 0)
                                {
                                    // Reached whenever GPU_IN_USE still reads 0, whether or not a
                                    // GPU arrived. Worked case: no GPU ever comes, so the first
                                    // wait runs its full 180 seconds, the switch-on is skipped,
                                    // GPU_IN_USE stays 0, and this prompt opens another wait of up
                                    // to 360 seconds, about nine minutes in all.
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", Convert.ToInt32(0), "the G P U won't connect; can you start the A P U");
                                    // System 2 ends this wait when either the GPU is in use or APU
                                    // power is active, so an APU started by the user also lets the
                                    // flow carry on.
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);         // wait for gpu to come online or apu start
                                }
                            }

                            break;

                        case "DISCONNECT":

                            // Disconnect is confirmed once no GPU is reported available, whatever
                            // the button shows.
                            if (flowChk == 2)
                            {

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") == 0)
                                {
                                    // Confirm action
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // Skip To confirm
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // GPU
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IS_AVAIL") > 0 || FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IN_USE") > 0)
                                {
                                    // GPU Switch - Select Off
                                    FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_GPU_BTN", Convert.ToInt32(0), 1);

                                    // Ask GPU crew to leave
                                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav", Convert.ToInt32(0), "Can you ask the ground crew to disconnect the G P U");
                                    // Runs after the button has been switched off and the crew
                                    // asked. System 6 ends the wait as soon as availability reads
                                    // 0, so a GPU that was only in use and never reported
                                    // available lets this wait end on its first pass. When neither
                                    // availability nor use is positive, the whole action is
                                    // skipped and a second run finds nothing to do.
                                    WaitForAction(180, "PLEASE DISCONNECT GPU VIA EFB > GROUND SERVICES SCREEN", 6);     // Loops until gpu removed (b|180 secs)

                                }

                            }

                            break;

                    }

                    break;

                // The APU bleed is a two-position button here: the check treats exactly 0 as off
                // and exactly 1 as on, and the action writes those same values.
                case "A_P_U_BLEED":

                    switch (value)
                    {

                        case "OFF":

                            // Reading 0 confirms OFF. Any other reading leaves the flag untouched,
                            // so the checklist caller sees the item as not yet set.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_APU_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // APU Bleed Air - Select Off 1
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_APU_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON is confirmed only by the exact value 1, not by any positive
                            // reading as in several other two-position items.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_APU_BTN") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // APU Bleed Air - Select On 1
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_APU_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // In this code's mapping the pressurisation mode variable reads 0 for manual and
                // any positive value for auto. The action writes 0 or 1.
                case "CABIN_PRESSURE_MODE":

                    switch (value)
                    {

                        case "MAN":

                            // The check compares the mode variable with 0, the same value the MAN
                            // action writes.
                            if (flowChk == 2)
                            {
                                // Check if Selected Manual
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PRESS_MODE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Ckpt Pres Man
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PRESS_MODE", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "AUTO":

                            // Any value above zero counts as AUTO, so an intermediate reading
                            // would also confirm it.
                            if (flowChk == 2)
                            {
                                // Check if Selected Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PRESS_MODE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Ckpt Pres Auto
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PRESS_MODE", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Both engine bleed buttons are read and written together. The check needs both to
                // agree, so one on and one off confirms neither OFF nor ON.
                case "ENGINE_BLEEDS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both bleed buttons at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_1_BTN") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_2_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it

                                }

                            }
                            else if (flowChk == 1)
                            {
                                // Bleed Engine #1 - Selct Off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_1_BTN", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_2_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON needs both buttons above zero.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_1_BTN") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_BLEED_2_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {
                                // Bleed Engine #1 - Selct On
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_1_BTN", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_BLEED_2_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // OFF and ON read and write the APU master knob. SET only raises the checklist
                // flag, on any pass, and touches nothing in the aircraft.
                case "A_P_U":

                    // Select Start to try to start the Apu
                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only when the master knob reads exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_APU_MASTER") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it

                                }
                            }

                            else if (flowChk == 1)
                            {
                                // Apu - Select Off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(0), 1);

                            }

                            break;

                        // Marks the APU item done on every pass without reading or writing the
                        // knob, so a profile can list the APU without the copilot acting on it.
                        case "SET":

                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            break;

                        case "ON":

                            // Any positive knob reading confirms ON, so the start position 2
                            // written during the start sequence also passes this check.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_APU_MASTER") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }

                            else if (flowChk == 1)
                            {
                                // Start or start the APU
                                // If Eng Running, select Start else select On and wait to spin up for 30/40 secs.
                                // Apu Generate will default to On & Available when Started
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    // If APU is not spooled up.
                                    if (FSUIPCConnection.ReadLVar("FSS_EXX_EICAS_GV_ENG_APU_RPM") < 1)  // Fully Shut Down State / ODD = 1
                                    {
                                        // The knob sequence used when an engine already runs: on,
                                        // a half-second pause, start, then back to on. There is no
                                        // wait for spool-up and no generator step here. When the
                                        // RPM already reads 1 or more, nothing at all is written.
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(1), 0);    // Select On
                                        await Task.Delay(500);  // Wait half secs
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(2), 4);   // Select Start
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(1), 0);    // FSS_EXX_OVHD_APU_MASTER On

                                    }

                                }
                                else
                                {
                                    // If APU is not spooled up.
                                    if (FSUIPCConnection.ReadLVar("FSS_EXX_EICAS_GV_ENG_APU_RPM") < 1)  // Fully Shut Down State / ODD = 1
                                    {
                                        // The same knob sequence when no engine runs. Here the APU
                                        // is the expected power source, so the flow blocks on it
                                        // below and then brings its generator online.
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(1), 0);    // Select On
                                        await Task.Delay(500);  // Wait half secs
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(2), 4);   // Select Start
                                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_APU_MASTER", Convert.ToInt32(1), 0);    // FSS_EXX_OVHD_APU_MASTER On

                                        // Wait for APU to Spool Up.    
                                        WaitForAction(120, "secs for APU to SPOOL", 3);

                                        // After the 120-second spool wait the RPM is read again,
                                        // because the wait returns even on timeout, and anything
                                        // above 0.98 counts as running. Example: a reading of 0.99
                                        // switches the APU generator button on. A reading of 0.6
                                        // plays the check prompt and opens a second wait instead.
                                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EICAS_GV_ENG_APU_RPM") > 0.98)
                                        {

                                            // Select Apu Gen on
                                            FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_APUGEN_BTN", Convert.ToInt32(1), 1);

                                        }
                                        else
                                        {
                                            // If it hasn't connected, let's check Apu state
                                            await Classes.SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", Convert.ToInt32(0), "Check A P U");
                                            // Waits up to 240 more seconds for the RPM variable to
                                            // reach exactly 1. The flow then continues without
                                            // another RPM read.
                                            WaitForAction(240, "Start APU before proceeding", 3);         // wait for apu to come online
                                        }
                                    }


                                }



                            }

                            break;
                    }

                    break;

                // Check passes read the APU generator button: 0 confirms OFF and any positive
                // value confirms ON. The action writes 0 or 1.
                case "A_P_U_GENERATOR":

                    switch (value)
                    {

                        case "OFF":

                            // The generator button is compared with exactly 0 for OFF.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_APUGEN_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }

                            else if (flowChk == 1)
                            {

                                // APU Generator
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_APUGEN_BTN", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_APUGEN_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }


                            }

                            else if (flowChk == 1)
                            {

                                // Start APU Generator
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_APUGEN_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Both battery switches are read and written together. A check needs both to
                // agree, so a single battery on confirms neither value.
                case "BATTERIES":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both battery switches at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_BATT1_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_BATT2_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }

                            else if (flowChk == 1)
                            {

                                // Batt1 & Batt2
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_BATT1_SWITCH", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_BATT2_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON needs both battery switches above zero.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_BATT1_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_BATT2_SWITCH") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }


                            }

                            else if (flowChk == 1)
                            {

                                // Batt1 & Batt2
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_BATT1_SWITCH", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_BATT2_SWITCH", Convert.ToInt32(1), 1);
                                // A fixed pause with system 0 after both batteries are written, so
                                // the items that follow run against a powered panel. Only the
                                // bypass shortens it.
                                WaitForAction(5, "For Aircraft to Power Up", 0);  // wait 5 secs

                            }

                            break;
                    }

                    break;

                // Three-position selectors. Both pumps are written 0 for OFF, 1 for AUTO and 2 for
                // ON, and unlike the two-position items every check here compares with the exact
                // value.
                case "AC_PUMPS":

                    switch (value)
                    {

                        case "OFF":
                            // OFF needs both AC pump selectors at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_1") == 0
                                    && FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_2") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            // A separate if rather than else if. Since flowChk holds a single
                            // value, at most one of the two blocks runs.
                            if (flowChk == 1)
                            {
                                // AC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_1", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_2", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "AUTO":
                            // AUTO is the middle position, so both selectors must read exactly 1.
                            if (flowChk == 2)
                            {
                                // Check if Selected Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_1") == 1
                                    && FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_2") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            if (flowChk == 1)
                            {
                                // AC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_1", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_2", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "ON":
                            // ON needs both selectors at exactly 2, the top position in this
                            // mapping.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_1") == 2
                                    && FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_AC_PUMP_2") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }

                            if (flowChk == 1)
                            {
                                // AC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_1", Convert.ToInt32(2), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_AC_PUMP_2", Convert.ToInt32(2), 1);

                            }

                            break;
                    }

                    break;

                // The single DC pump uses the same three positions as the AC pumps: 0 OFF, 1 AUTO,
                // 2 ON, each checked for exact equality.
                case "DC_PUMP":

                    switch (value)
                    {

                        case "OFF":
                            // OFF is confirmed only when the DC pump selector reads exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_DC_PUMP") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it

                                }

                            }

                            if (flowChk == 1)
                            {
                                // DC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_DC_PUMP", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "AUTO":
                            // AUTO is the middle position, so the selector must read exactly 1.
                            if (flowChk == 2)
                            {
                                // Check if Selected Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_DC_PUMP") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }

                            if (flowChk == 1)
                            {
                                // DC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_DC_PUMP", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "ON":
                            // ON needs the selector at exactly 2, the value the action below
                            // writes.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_DC_PUMP") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }

                            if (flowChk == 1)
                            {
                                // DC Pump
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_DC_PUMP", Convert.ToInt32(2), 1);

                            }

                            break;
                    }

                    break;

                // In this mapping the crossfeed knob reads 0 for LOW_1, 1 for OFF and 2 for LOW_2,
                // so OFF is the middle position, not zero.
                case "X_FEED":

                    switch (value)
                    {

                        case "LOW_1":
                            // LOW_1 is confirmed only by an exact 0 reading.
                            if (flowChk == 2)
                            {
                                // Check if Selected Low 1
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_XFEED") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it

                                }

                            }

                            if (flowChk == 1)
                            {
                                // X Feed
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_XFEED", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "OFF":
                            // OFF is confirmed by an exact reading of 1, not 0, because the knob's
                            // middle position is off.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_XFEED") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            if (flowChk == 1)
                            {
                                // X Feed
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_XFEED", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "LOW_2":
                            // LOW_2 is confirmed only by an exact 2 reading.
                            if (flowChk == 2)
                            {
                                // Check if Selected Low 2
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_FUEL_XFEED") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            if (flowChk == 1)
                            {
                                // X Feed
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_FUEL_XFEED", Convert.ToInt32(2), 1);

                            }

                            break;

                    }

                    break;

                // Both engine anti-ice buttons are read and written together. OFF needs both at 0,
                // and ON needs both above zero.
                case "ENGINE_ANTI_ICE":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both engine anti-ice buttons at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct Off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON needs both buttons above zero.
                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct On
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG1_BTN", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_ENG2_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // The single wing anti-ice button: 0 confirms OFF and any positive value confirms
                // ON.
                case "WING_ANTI_ICE":

                    switch (value)
                    {

                        case "OFF":

                            if (flowChk == 2)
                            {
                                // Check if Selected Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct Off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct On
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_WING_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // In this mapping the ice mode knob reads 0 for AUTO and any positive value for
                // ON. SET chooses between them from the weather, during the action pass only.
                case "ICE_MODE":

                    switch (value)
                    {

                        case "AUTO":

                            // AUTO is the zero position here, so an exact 0 confirms it.
                            if (flowChk == 2)
                            {
                                // Check if Selected Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_MODE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Select Auto
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_MODE", Convert.ToInt32(0), 1);


                            }

                            break;


                        case "ON":

                            if (flowChk == 2)
                            {
                                // Check if Selected On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_ICE_MODE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct On
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_MODE", Convert.ToInt32(1), 1);


                            }

                            break;

                        case "SET":

                            // The check pass accepts SET without reading the knob, because the
                            // chosen position depends on the weather at the time of the action.
                            if (flowChk == 2)
                            {
                                // Check if Off - No changes
                                Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                            }

                            else if (flowChk == 1)
                            {

                                // Check OAT and weather 
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    // Chosen when outSideTempC is 10 or below and precipState is
                                    // anything but 2. Example: 5 with precipState 0 writes 1. 12,
                                    // or 5 with precipState 2, writes 0.
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_MODE", Convert.ToInt32(1), 1);   // on
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_ICE_MODE", Convert.ToInt32(0), 1);  // choices OFF,AUTO & ON.
                                }
                            }

                            break;
                    }

                    break;

                // Both windshield heating buttons move together. OFF needs both at 0 and ON needs
                // both above zero.
                case "WINDSHIELD_HEATING":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both windshield heating buttons at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Selected OFF
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_WSHIELD_1_BTN") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_WSHIELD_2_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct OFF
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_WSHIELD_1_BTN", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_WSHIELD_2_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON needs both buttons above zero.
                            if (flowChk == 2)
                            {
                                // Check if Selected ON
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_WSHIELD_1_BTN") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HEATING_WSHIELD_2_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct ON
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_WSHIELD_1_BTN", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_WSHIELD_2_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Check passes read the fasten-belt switch, treating exactly 0 as off and any
                // positive value as on.
                case "SEATBELT_SIGNS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only when the fasten-belt switch reads exactly 0.
                            if (flowChk == 2)
                            {

                                // Check if Off, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Seatbelts - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH", Convert.ToInt32(0), 1);

                            }


                            break;

                        case "ON":

                            // Any positive reading of the fasten-belt switch confirms ON.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Seatbelts - Select on
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Check passes read the no-smoking switch: exactly 0 confirms OFF and exactly 1
                // confirms ON.
                case "SMOKING_SIGNS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only when the no-smoking switch reads exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Off, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_NOSMK_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // No smoke - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_NOSMK_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_NOSMK_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // No smoke - Select on
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_NOSMK_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // The sterile sign switch: the action writes 0 for OFF and 1 for ON, and the check
                // compares with those exact values.
                case "STERILE_SIGNS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only when the sterile switch reads exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Off, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_STERILE_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Sterile Signs - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_STERILE_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_STERILE_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Sterile Signs - Select on
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_STERILE_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // In this code's mapping the emergency light switch reads 0 for OFF, 1 for ARM and
                // 2 for ON. EMERGENCY_EXIT_TEST further down uses the same values and leaves the
                // switch at 1.
                case "EMERGENCY_EXIT":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check if Off, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ARM":

                            // ARM is the middle position, so it is confirmed by an exact reading
                            // of 1.
                            if (flowChk == 2)
                            {
                                // Check if Armed
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "ON":

                            // ON is the top position, confirmed by an exact reading of 2.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH", Convert.ToInt32(2), 1);

                            }

                            break;
                    }

                    break;

                // The I_D_G switches run the other way from most items here: 2 is AUTO, 1 is OFF
                // and 0 is DISC, so a zero reading means DISC. Both sides are always written
                // together and must agree to pass a check.
                case "I_D_G":

                    switch (value)
                    {

                        case "AUTO":

                            // AUTO needs both I_D_G switches at exactly 2.
                            if (flowChk == 2)
                            {
                                // Check if Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG1") == 2 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG2") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {
                                // Select Auto
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG1", Convert.ToInt32(2), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG2", Convert.ToInt32(2), 1);

                            }

                            break;

                        case "OFF":
                            // Check if Off
                            if (flowChk == 2)
                            {
                                // OFF needs both switches at exactly 1, the middle position.
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG1") == 1 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG2") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Select Off
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG1", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG2", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "DISC":
                            // DISC needs both switches at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Disconnected
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG1") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_IDG2") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Select Disc
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG1", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_IDG2", Convert.ToInt32(0), 1);

                            }

                            break;

                    }

                    break;

                // The crossbleed button: 0 confirms OFF and exactly 1 confirms ON, the same values
                // the action writes.
                case "X_BLEED":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if OFF
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_XBLEED_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // X-BLEED - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_XBLEED_BTN", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if ON
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_XBLEED_BTN") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // X-BLEED - Select on
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_XBLEED_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // One three-position knob for both AC bus ties: 0 is OPEN_1, 1 is AUTO and 2 is
                // OPEN_2, each checked for exact equality.
                case "AC_BUS_TIES":

                    switch (value)
                    {

                        case "OPEN_1":

                            // OPEN_1 is the zero position, confirmed by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if Left
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_AC_BUS_TIES") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // AC Bus Ties - Select Open 1
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_AC_BUS_TIES", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "AUTO":

                            // AUTO is the middle position, confirmed by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_AC_BUS_TIES") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // AC Bus Ties - Select Auto
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_AC_BUS_TIES", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "OPEN_2":

                            // OPEN_2 is the top position, confirmed by an exact reading of 2.
                            if (flowChk == 2)
                            {
                                // Check if Right
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_AC_BUS_TIES") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // AC Bus Ties - Select Open 2
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_AC_BUS_TIES", Convert.ToInt32(2), 1);

                            }

                            break;

                    }

                    break;

                // The DC bus tie switch has two positions in this code: 0 for OFF and 1 for AUTO.
                case "DC_BUS_TIES":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_DC_BUS_TIES_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // DC Bus Ties - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_DC_BUS_TIES_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "AUTO":

                            // AUTO is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_DC_BUS_TIES_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // DC Bus Ties - Select auto
                                FsuipcMgt.SetLvar("FSS_EXX_ELEC_BV_DC_BUS_TIES_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                // Both pack buttons are read and written together. OFF needs both at 0, ON needs
                // both above zero, and SET picks one of the two from the flight plan.
                case "PACKS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both pack buttons at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Select Off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON needs both pack buttons above zero.
                            if (flowChk == 2)
                            {
                                // Check if Select On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Selct On
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN", Convert.ToInt32(1), 1);

                            }

                            break;

                        // SET passes every check without reading the buttons, since the planned
                        // setting is applied only in the action pass.
                        case "SET":

                            if (flowChk == 2)
                            {
                                // Always skip, just check pack value.
                                Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it

                            }
                            else if (flowChk == 1)
                            {
                                // Check Loadsheet
                                if (Classes.FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    // Taken when the flight plan's departure pack setting begins
                                    // with NO, such as NO or NONE. Any other value, ON included,
                                    // goes to the else branch and turns both packs on. StartsWith
                                    // is case-sensitive here, so a value beginning with a
                                    // lower-case no also lands in that branch.
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN", Convert.ToInt32(0), 1);
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN", Convert.ToInt32(0), 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK1_BTN", Convert.ToInt32(1), 1);
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PACK2_BTN", Convert.ToInt32(1), 1);
                                }
                            }

                            break;
                    }

                    break;

                // The recirculation fan button: exactly 0 confirms OFF and any positive reading
                // confirms ON.
                case "RECIRCULATION_FANS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if OFF
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_RECIRC_BTN") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Recirc Fans - Select off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_RECIRC_BTN", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed by any reading above zero.
                            if (flowChk == 2)
                            {
                                // Check if ON
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_AIRCOND_RECIRC_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Recirc Fans - Select on
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_RECIRC_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Sets the checklist flag and writes both zone knobs on every pass, check
                // included, so checking this item also moves the knobs to the listed level.
                case "AIR_TEMPERATURE":

                    /*
                     * 0 - 0%
                     * 0.25 - 25%
                     * 0.5 - 50%
                     * 0.75 - 75%
                     * 0.9 - 90%
                     * 1.0 - 100%
                     */

                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it


                    // A value that matches no case writes nothing, but the flag set above stays
                    // true.
                    switch (value)
                    {

                        case "LOW":
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PSGR", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_CKPT", 0.25, 1);
                            break;

                        case "MED":
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PSGR", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_CKPT", 0.5, 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PSGR", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_CKPT", 0.75, 1);
                            break;

                        case "MAX":
                            // MAX passes an integer 1 where the other levels pass doubles. In the
                            // scale listed above, 1 is full.
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_PSGR", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_OVHD_AIRCOND_CKPT", Convert.ToInt32(1), 1);
                            break;


                    }

                    break;

                // In this mapping both wiper knobs read 0 for TIMER, 1 for OFF, 2 for LOW and 3
                // for HI. They are written together and must agree to pass a check.
                case "WIPERS":

                    switch (value)
                    {

                        case "TIMER":

                            // TIMER is the zero position, so both wiper knobs must read exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Timer
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_1") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_2") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // set to timer
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "OFF":

                            // OFF is confirmed by both knobs at exactly 1, not 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_1") == 1 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_2") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // set to off
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "LOW":

                            // LOW needs both knobs at exactly 2.
                            if (flowChk == 2)
                            {
                                // Check if Low
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_1") == 2 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_2") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // set to LOW
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", Convert.ToInt32(2), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", Convert.ToInt32(2), 1);

                            }

                            break;


                        case "HI":

                            // HI needs both knobs at exactly 3.
                            if (flowChk == 2)
                            {
                                // Check if Hi
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_1") == 3 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_WSHIELD_WIPER_2") == 3)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // set to HI
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_1", Convert.ToInt32(3), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_WSHIELD_WIPER_2", Convert.ToInt32(3), 1);

                            }

                            break;
                    }

                    break;

                // The passenger oxygen knob reads 0 for OFF, 1 for AUTO and 2 for OVR in this
                // code, each checked for exact equality.
                case "PASSENGER_OXYGEN":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_OXY_MASK") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_OXY_MASK", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "AUTO":

                            // AUTO is the middle position, confirmed by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_OXY_MASK") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_OXY_MASK", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "OVR":

                            // OVR is the top position, confirmed by an exact reading of 2.
                            if (flowChk == 2)
                            {
                                // Check if OVERide
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_OXY_MASK") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // set to overide
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_OXY_MASK", Convert.ToInt32(2), 1);

                            }

                            break;
                    }

                    break;

                // Three electric hydraulic pumps, SYS1, SYS2 and the pump B variable, written
                // together as 0 OFF, 1 AUTO and 2 ON. A check passes only when all three match the
                // exact value.
                case "HYDRAULIC_PUMPS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs all three pump selectors at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_PUMP_B") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Srtop hydraulic pumps
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_B", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "AUTO":

                            // AUTO needs all three selectors at exactly 1.
                            if (flowChk == 2)
                            {
                                // Check if Auto
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP") == 1 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP") == 1 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_PUMP_B") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Start hidraulic pumps
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_B", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "ON":

                            // ON needs all three selectors at exactly 2.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP") == 2 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP") == 2 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_PUMP_B") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Start hidraulic pumps
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP", Convert.ToInt32(2), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP", Convert.ToInt32(2), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_B", Convert.ToInt32(2), 1);

                            }

                            break;


                    }

                    break;

                // Drives FSS_EXX_OVHD_HYD_ELC_PUMP_A, which HYDRAULIC_PUMPS leaves alone. 0 is OFF
                // and exactly 1 is ON, and HYDRAULIC_TEST below also switches it on and back to 0.
                case "HYDRAULIC_PUMP_3A":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check if Off
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_PUMP_A") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_A", Convert.ToInt32(0), 1);

                            }

                            break;


                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check if On
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_HYD_ELC_PUMP_A") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_A", Convert.ToInt32(1), 1);

                            }

                            break;


                    }

                    break;

                // The NAV button of the guidance panel: any positive reading confirms ON and 0
                // confirms OFF. SET decides from the departure procedure in the flight plan.
                case "LNAV":

                    switch (value)
                    {

                        case "ON":

                            // Any reading above zero counts as NAV engaged.
                            if (flowChk == 2)
                            {

                                // Check Nav Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_NAV") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // LNAV On so skip checklist
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_NAV", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Nav Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_NAV") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_NAV", Convert.ToInt32(0), 1);

                            }

                            break;
                        // Acts on every pass, check included, and sets the flag before writing. A
                        // Perf_DepSid beginning with N or n, such as NONE, writes 0. Any other
                        // value, including an empty or null one, writes 1, because the empty test
                        // runs before StartsWith and short-circuits it.
                        case "SET":
                            // Check Mode - NOT Used

                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            // Check NAV Subtions
                            if (!String.IsNullOrEmpty(Classes.FlightPlan.Data.Perf_DepSid) && Classes.FlightPlan.Data.Perf_DepSid.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                            {

                                // No departure procedure, NAV off
                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_NAV", Convert.ToInt32(0), 1);

                            }
                            else
                            {

                                // Default to LNAV
                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_NAV", Convert.ToInt32(1), 1);
                            }

                            break;
                    }

                    break;

                // These locals are declared at the system level because every case of one C#
                // switch shares a single declaration space. For the same reason, the HEADING and
                // AIRSPEED blocks below use their own variable names.
                case "ALTITUDE":

                    double flightAltitudeValue;
                    double cruiseAltitudeValue;

                    switch (value)
                    {

                        // Both plan values are converted on every pass, though only the action
                        // pass uses them.
                        case "SET":

                            // Knobs are set via a value
                            flightAltitudeValue = Classes.Utility.CheckStringForDouble(Classes.FlightPlan.Data.Perf_DepInitAlt);
                            cruiseAltitudeValue = Classes.Utility.CheckStringForDouble(Classes.FlightPlan.Data.FltPln_Altitude);

                            // Any positive knob value confirms the item. The knob is not compared
                            // with the planned altitude.
                            if (flowChk == 2)
                            {

                                // Check dial
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_ALT") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // NOT Used due to ordering
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Prefers the initial departure altitude and falls back to the
                                // cruise altitude. When neither is above zero, the knob is left
                                // alone. Example: initial 5000 writes 5000, while initial 0 with
                                // cruise 35000 writes 35000.
                                if (flightAltitudeValue > 0)
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_ALT", flightAltitudeValue, 1);
                                }
                                else if (cruiseAltitudeValue > 0)
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_ALT", cruiseAltitudeValue, 1);
                                }


                            }

                            break;

                        // Runs on any pass and does not touch the flag. The knob is read twice,
                        // once to speak and once to store. ToString("F0") rounds to whole units
                        // while the (int) cast truncates, so a reading of 4999.6 is spoken as 5000
                        // and stored as 4999.
                        case "READBACK":

                            // Playback
                            await Classes.SoundPlayer.PlayBackChar(FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_ALT").ToString("F0"), true);
                            // readback1 is a single shared field in CheckListAndFlows. Every
                            // READBACK case overwrites it, so it holds only the most recent knob
                            // value read back.
                            Classes.CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_ALT");

                            break;
                    }

                    break;

                case "HEADING":

                    double flightHeadingValue;

                    switch (value)
                    {

                        case "SET":

                            // Taken from the stored departure runway heading. There is no range
                            // test, so whatever CheckStringForDouble returns, zero included, is
                            // written in the action pass.
                            flightHeadingValue = Classes.Utility.CheckStringForDouble(Classes.FlightPlan.StoredRunwayData.DepRwyHdg);

                            // The heading check never reads the knob. It marks the item set on
                            // every check pass.
                            if (flowChk == 2)
                            {
                                // Need no chk Check ap ALT is set
                                Classes.CheckListAndFlows._isCheckListItemSet = true;   // NOT Used due to ordering

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_HDG", flightHeadingValue, 1);

                            }

                            break;
                        // Same readback pattern as ALTITUDE, applied to the heading knob, with the
                        // same rounding-versus-truncation difference between spoken and stored
                        // values.
                        case "READBACK":

                            // Playback
                            await Classes.SoundPlayer.PlayBackChar(FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_HDG").ToString("F0"), true);
                            Classes.CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_HDG");

                            break;
                    }

                    break;

                case "AIRSPEED":

                    double flightSpeedValue;

                    switch (value)
                    {

                        case "SET":

                            // Knobs are set via a value
                            flightSpeedValue = Classes.Utility.CheckStringForDouble(Classes.FlightPlan.Data.Perf_DepV2);

                            // The speed check marks the item set without reading the knob.
                            if (flowChk == 2)
                            {
                                // Skip For Now
                                Classes.CheckListAndFlows._isCheckListItemSet = true;   // NOT Used due to ordering

                            }
                            else if (flowChk == 1)
                            {

                                // Values of 50 or less are ignored, so a zero or missing V2 leaves
                                // the speed knob unchanged. Example: a V2 of 138 writes 138.
                                if (flightSpeedValue > 50)
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_SPD", flightSpeedValue, 1);
                                }

                            }

                            break;
                        // Same readback pattern as ALTITUDE, applied to the speed knob,
                        // overwriting readback1 again.
                        case "READBACK":

                            // Playback
                            await Classes.SoundPlayer.PlayBackChar(FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_SPD").ToString("F0"), true);
                            Classes.CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("FSS_EXX_FGC_ROT_VAL_SPD");

                            break;
                    }

                    break;

                // The autothrottle button: exactly 0 confirms OFF and any positive reading
                // confirms ARMED. The action writes 0 or 1.
                case "AUTO_THROTTLE":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check A/T Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AT") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AT", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "ARMED":

                            // ARMED is confirmed by any reading above zero.
                            if (flowChk == 2)
                            {

                                // Check A/T Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AT") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AT", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Check passes read the yaw damper button: exactly 0 confirms OFF and any positive
                // value confirms ON.
                case "YAW_DAMPER":

                    switch (value)
                    {

                        case "OFF":
    
                            if (flowChk == 2)
                            {

                                // Check Y/D Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_YD") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_YD", Convert.ToInt32(0), 1);

                            }


                            break;
                        case "ON":

                            if (flowChk == 2)
                            {

                                // Check Y/D Mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_YD") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_YD", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // The gear lever variable: exactly 0 confirms UP and any positive reading confirms
                // DOWN. The action writes 0 or 1.
                case "GEAR":

                    switch (value)
                    {

                        case "UP":

                            // UP is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check Leaver
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_LANDINGGEAR_BV_LEVER") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_LANDINGGEAR_BV_LEVER", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "DOWN":

                            // DOWN is confirmed by any lever reading above zero.
                            if (flowChk == 2)
                            {

                                // Check Leaver
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_LANDINGGEAR_BV_LEVER") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_LANDINGGEAR_BV_LEVER", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // In this mapping the autobrake knob reads 0 for RTO, 1 for OFF, 2 for LO, 3 for
                // MED and 4 for HI, and each check compares with the exact value. SET chooses a
                // landing level from the flight plan.
                case "AUTO_BRAKES":

                    switch (value)
                    {

                        case "RTO":

                            // RTO is the zero position, so only an exact 0 confirms it.
                            if (flowChk == 2)
                            {

                                // Check Autobrake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "OFF":

                            // OFF is confirmed by an exact reading of 1, not 0.
                            if (flowChk == 2)
                            {

                                // Check Autobrake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "LO":

                            // LO needs an exact reading of 2.
                            if (flowChk == 2)
                            {

                                // Check Autobrake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") == 2)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(2), 1);

                            }

                            break;
                        case "MED":

                            // MED needs an exact reading of 3.
                            if (flowChk == 2)
                            {

                                // Check Autobrake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") == 3)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(3), 1);

                            }

                            break;
                        case "HI":

                            // HI needs an exact reading of 4.
                            if (flowChk == 2)
                            {

                                // Check Autobrake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") == 4)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(4), 1);

                            }

                            break;
                        case "SET":

                            // SET passes every check without reading the knob.
                            if (flowChk == 2)
                            {
                                // Get the Arr Setting
                                Classes.CheckListAndFlows._isCheckListItemSet = true;   // NOT Used due to ordering

                            }
                            else if (flowChk == 1)
                            {

                                // MED (3) is written first as the default, then overwritten when
                                // the plan asks for LO or HI. Example: a planned autobrake of HI
                                // writes 3 and then 4.
                                FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(3), 1);

                                // The string switch is exact and case-sensitive, so only LO and HI
                                // override. MED, lo, an empty value or null all fall to default
                                // and keep 3.
                                switch (Classes.FlightPlan.Data.Perf_ArvAutoBrakes)
                                {
                                    case "LO":
                                        FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(2), 1);
                                        break;
                                    case "HI":
                                        FsuipcMgt.SetLvar("FSS_EXX_AUTOBRAKE", Convert.ToInt32(4), 1);
                                        break;
                                    default:
                                        // Default to med.
                                        break;
                                }

                            }

                            break;
                    }

                    break;

                // Both clock actions write 1 to a chronometer button variable through
                // FsuipcMgt.SetLvar. No 0 is written afterwards in this method.
                case "CLOCK":

                    switch (value)
                    {

                        case "CHR":

                            if (flowChk == 2)
                            {
                                // Check Chr true / false
                                if (FSUIPCConnection.ReadLVar("S_MIP_CLOCK_ET") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_STBYCLOCK_BV_CHR_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "RESET":

                            // RESET is never read back. The check pass simply marks it set.
                            if (flowChk == 2)
                            {
                                // Check Reset true / false
                                Classes.CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_STBYCLOCK_BV_RST_BTN", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Both barometric unit selectors are read and written together: 0 for IN and any
                // positive value for HPA. They must agree for a check to pass.
                case "BARO_SELECTOR":

                    switch (value)
                    {

                        case "IN":

                            // IN needs both selectors at exactly 0, so a mix of IN and HPA
                            // confirms neither value.
                            if (flowChk == 2)
                            {
                                // Check if set, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DCP_L_BARO_UNIT") == 0 && FSUIPCConnection.ReadLVar("FSS_EXX_DCP_R_BARO_UNIT") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DCP_L_BARO_UNIT", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_DCP_R_BARO_UNIT", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "HPA":

                            // HPA needs both selectors above zero.
                            if (flowChk == 2)
                            {
                                // Check if set, no change needed.

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DCP_L_BARO_UNIT") > 0 && FSUIPCConnection.ReadLVar("FSS_EXX_DCP_R_BARO_UNIT") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   // No need to change it
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DCP_L_BARO_UNIT", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_DCP_R_BARO_UNIT", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                case "TRIM":

                    switch (value)
                    {

                        // The trim item only raises a low trim value. It never lowers one.
                        case "SET":

                            // Knobs are set via a value
                            
                            if (flowChk == 2)
                            {
                                
                                // The check pass marks trim set without reading the trim variable.
                                Classes.CheckListAndFlows._isCheckListItemSet = true;

                            }
                            else if (flowChk == 1)
                            {

                                // Only a value below 350 is raised to 800. A reading of 349
                                // becomes 800, while 350 or above, say 500, is left as found.
                                if (FSUIPCConnection.ReadLVar("A_FC_ELEVATOR_TRIM") < 350)
                                {
                                    FsuipcMgt.SetLvar("A_FC_ELEVATOR_TRIM", Convert.ToInt32(800), 0);
                                }
                                                                    
                            }

                            break;

                    }

                    break;

                // Flap checks use the handle index from MainWindow: 0 confirms UP and any positive
                // index confirms DOWN. Actions send one simulator control each, and SET writes the
                // index directly.
                case "FLAPS":

                    switch (value)
                    {

                        case "UP":

                            // UP is confirmed only when the handle index is exactly 0.
                            if (flowChk == 2)
                            {

                                // Check Flaps
                                if (MainWindow.acftFlapHandleIndex.Value == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FSUIPC.FSUIPCConnection.SendControlToFS(65595, 0);  // Flaps Down Incremental
                                // A one-second pause after the single control gives the handle
                                // time to move before the next item runs.
                                await Task.Delay(1000);

                            }

                            break;

                        case "DOWN":

                            // DOWN is confirmed by any positive handle index.
                            if (flowChk == 2)
                            {

                                // Check Flaps
                                if (MainWindow.acftFlapHandleIndex.Value > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FSUIPC.FSUIPCConnection.SendControlToFS(65603, 0);  // Flaps Up Incremental
                                await Task.Delay(1000);

                                // FSS_EXX_FLAPCTRL_BV_LEVER = F8/F9 = 65595 / 65603

                            }

                            break;

                        case "SET":
                            // Always set an appropriate takeoff Setting

                            if (flowChk == 2)
                            {
                                //If Setting isn't correct, operator error still need to check it though.
                                Classes.CheckListAndFlows._isCheckListItemSet = true;     // Checks Loadtype

                            }
                            else if (flowChk == 1)
                            {

                                // With the outside temperature at or below 0 and the user's
                                // cold-weather option on, flap setting is handed to
                                // ColdWeatherOps.MonitorFlaps and awaited. Otherwise the takeoff
                                // index is written directly from the flight plan.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    await ColdWeatherOps.MonitorFlaps();
                                }
                                else
                                {
                                    int flapsValue = Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepFlaps);

                                    // Only 1 to 4 are taken from the plan, and any other result,
                                    // such as 0 or 5, falls back to index 2. Example: a planned
                                    // flap value of 3 writes 3.
                                    if (flapsValue == 1 || flapsValue == 2 || flapsValue == 3 || flapsValue == 4)
                                    {
                                        // Assigning an Offset's Value with the FSUIPC client
                                        // queues the write, and it reaches the simulator on the
                                        // next Process call for that offset.
                                        MainWindow.acftFlapHandleIndex.Value = Convert.ToByte(flapsValue);
                                    }
                                    else
                                    {
                                        MainWindow.acftFlapHandleIndex.Value = 2;
                                    }
                                }
                            }

                            break;

                        // Same 1-to-4 rule as SET, with no flowChk test and no flag change. Any
                        // pass writes the index, and this case never marks the item set.
                        case "COLD_WX":

                            int coldflapsValue = Utility.CheckStringForInt(Classes.FlightPlan.Data.Perf_DepFlaps);

                            if (coldflapsValue == 1 || coldflapsValue == 2 || coldflapsValue == 3 || coldflapsValue == 4)
                            {
                                MainWindow.acftFlapHandleIndex.Value = Convert.ToByte(coldflapsValue);
                            }
                            else
                            {
                                MainWindow.acftFlapHandleIndex.Value = 2;
                            }

                            break;

                    }



                    break;

                // The two labels share one block. CLOSE and FULL each send one simulator control
                // in the action pass and then pause one second.
                case "SPEED_BRAKE":
                case "SPOILERS":

                    // In v1.8, only care about closing them (latching to Full).
                    switch (value)
                    {

                        case "CLOSE":

                            // CLOSE is confirmed only when the spoiler position offset equals
                            // exactly 50.
                            if (flowChk == 2)
                            {

                                // Check Spoilers/speed brake
                                if (MainWindow.acftSpoilerPosn.Value == 50)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FSUIPC.FSUIPCConnection.SendControlToFS(66065, 1);  // Spoiler DISARM
                                await Task.Delay(1000);

                            }

                            break;

                        case "FULL":

                            // FULL is confirmed when the spoiler position offset is above 5000.
                            if (flowChk == 2)
                            {

                                // Check Spoilers/speed brake
                                if (MainWindow.acftSpoilerPosn.Value > 5000)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Don't need to create - 'n' 'm' keys
                                FSUIPC.FSUIPCConnection.SendControlToFS(66064, 1);  // Spoiler Extend
                                await Task.Delay(1000);

                            }

                            break;


                    }

                    break;

                // The parking brake lever: exactly 0 confirms OFF and any positive reading
                // confirms ON. The action writes 0 or 1.
                case "PARKING_BRAKE":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check Parking Brake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PARKBRAKE_BV_LEVER") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // To reset
                                FsuipcMgt.SetLvar("FSS_EXX_PARKBRAKE_BV_LEVER", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed by any lever reading above zero.
                            if (flowChk == 2)
                            {

                                // Check Parking Brake
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PARKBRAKE_BV_LEVER") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // To apply the brake
                                FsuipcMgt.SetLvar("FSS_EXX_PARKBRAKE_BV_LEVER", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                // IDLE and FULL work through throttle offsets and simulator controls. TOGA and
                // ROLL work through local variables of the thrust lever buttons.
                case "THRUST_LEVERS":

                    switch (value)
                    {

                        case "IDLE":

                            // IDLE needs both engines' throttle offsets below 500. A single lever
                            // above that confirms nothing.
                            if (flowChk == 2)
                            {

                                // Check
                                if (MainWindow.Eng1_Throttle.Value < 500 && 
                                    MainWindow.Eng2_Throttle.Value < 500)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;   
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // Both Throttle axis need setting at idle first as ATDC is originally magnetic.
                                FSUIPC.FSUIPCConnection.SendControlToFS(65967, 0);   // Axis Set First
                                FSUIPC.FSUIPCConnection.SendControlToFS(65972, 0);   // Axis Set Second
                                // A two-second pause after the two controls, before the flow moves
                                // on.
                                await Task.Delay(2000);                    // Needs time to set

                            }

                            break;
                        case "FULL":

                            // FULL tests only engine 1's throttle offset, above 15000.
                            if (flowChk == 2)
                            {

                                // Check
                                if (MainWindow.Eng1_Throttle.Value > 15000)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Four separate controls are sent in a row with parameter 0, with
                                // no pause between them or afterwards.
                                FSUIPC.FSUIPCConnection.SendControlToFS(65963, 0);  // Increase Eng 1
                                FSUIPC.FSUIPCConnection.SendControlToFS(65968, 0);  // Increase Eng 2
                                FSUIPC.FSUIPCConnection.SendControlToFS(65973, 0);  // Increase Eng 1
                                FSUIPC.FSUIPCConnection.SendControlToFS(65978, 0);  // Increase Eng 2

                            }

                            break;
                        case "TOGA":

                            // TOGA is checked and written through the left ATDC button variable
                            // only. Any positive reading confirms it.
                            if (flowChk == 2)
                            {

                                // Check TOGA
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_THROTTLE_L_ATDC_BTN") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_THROTTLE_L_ATDC_BTN", Convert.ToInt32(1), 1);
                            }

                            break;

                        case "ROLL":

                            // ROLL reads the takeoff mode variable, and any positive value
                            // confirms it. The action writes 1.
                            if (flowChk == 2)
                            {

                                // Check roll mode
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_THROTTLE_BV_TO_MODE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_THROTTLE_BV_TO_MODE", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                // In this code the left powerplant knob reads 0 for STOP, 1 for RUN and 2 for
                // START. Its guard cover is opened with 1 and closed with 0 around STOP and START.
                case "ENGINE_1_STARTER":

                    switch (value)
                    {

                        case "STOP":

                            // STOP is confirmed only when the knob reads exactly 0.
                            if (flowChk == 2)
                            {

                                // Check Fuel Controller
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PDSTL_POWERPLANT_L") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // The guard cover is lifted before the knob moves to STOP and
                                // closed again afterwards, in that order.
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L_COVER", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L", Convert.ToInt32(0), 2);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L_COVER", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "RUN":

                            // RUN is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {

                                // Check Fuel Controller
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PDSTL_POWERPLANT_L") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // RUN writes the knob without touching the guard cover, unlike
                                // STOP and START.
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L", Convert.ToInt32(1), 1);

                            }

                            break;
                        // START sets the flag on every pass before any other work, so a checklist
                        // pass counts it as done without reading anything.
                        case "START":

                            // Only used in action, not checklist
                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            // Only the action pass runs the start: open the cover, set the knob to
                            // 2, call Ground_Actions.CallEngStart, wait, then close the cover.
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L_COVER", Convert.ToInt32(1), 1);
                                // *** Start Sequence
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L", Convert.ToInt32(2), 1);
                                Ground_Actions.CallEngStart("1");
                                // Blocks for up to 60 seconds on engine 1's combustion flag. The
                                // cover is closed afterwards whether or not the engine lit, since
                                // the wait returns in both cases.
                                WaitForAction(60, "Wait For Engine Start", 4);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_L_COVER", Convert.ToInt32(0), 1);
                            }

                            break;

                    }

                    break;

                // Mirror of the engine 1 block using the R variables, CallEngStart("2") and wait
                // system 5. The default profile starts this engine first.
                case "ENGINE_2_STARTER":

                    switch (value)
                    {

                        case "STOP":

                            // STOP is confirmed only when the right knob reads exactly 0.
                            if (flowChk == 2)
                            {

                                // Check Fuel Controller
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PDSTL_POWERPLANT_R") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R_COVER", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R", Convert.ToInt32(0), 2);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R_COVER", Convert.ToInt32(0), 1);

                            }

                            break;
                        case "RUN":

                            // RUN is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {

                                // Check Fuel Controller
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_PDSTL_POWERPLANT_R") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R", Convert.ToInt32(1), 1);

                            }

                            break;
                        case "START":

                            // Only used in action, not checklist
                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            // Only the action pass runs the start sequence. The flag above is
                            // raised on every pass.
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R_COVER", Convert.ToInt32(1), 1);
                                // *** Start Sequence
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R", Convert.ToInt32(2), 1);
                                Ground_Actions.CallEngStart("2");
                                // Waits up to 60 seconds on engine 2's combustion flag, then the
                                // cover is closed whatever the outcome.
                                WaitForAction(60, "Wait For Engine Start", 5);
                                FsuipcMgt.SetLvar("FSS_EXX_PDSTL_POWERPLANT_R_COVER", Convert.ToInt32(0), 1);
                            }

                            break;

                    }
                    break;

                // Transponder items work on the MainWindow transponderState offset directly, not
                // on a local variable.
                case "TRANSPONDER_MODE":

                    switch (value)
                    {

                        case "STBY":

                            // STBY is confirmed when the offset reads exactly 1, the same value
                            // the action writes.
                            if (flowChk == 2)
                            {

                                // Check Transponder
                                if (MainWindow.transponderState.Value == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Written through the Offset's Value, so it reaches the simulator
                                // on that offset's next Process call.
                                MainWindow.transponderState.Value = 1;

                            }

                            break;
                        case "TA_RA":

                            if (flowChk == 2)
                            {

                                // Check Transponder - 0=Off 1=Standby 2=Altitude 3=TARA
                                if (MainWindow.transponderState.Value == 3)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                MainWindow.transponderState.Value = 3;

                            }

                            break;

                    }

                    break;

                // The navigation light switch: exactly 0 confirms OFF and exactly 1 confirms ON,
                // the values the action writes.
                case "NAV_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Nav lights
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_NAV_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_NAV_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check Nav lights
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_NAV_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_NAV_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // The strobe switch uses the same exact 0 and 1 values for OFF and ON.
                case "STROBE_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Strobe lights
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check Strobe lights

                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // The red beacon switch: exactly 0 for OFF and exactly 1 for ON, in both the check
                // and the action.
                case "BEACON_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Beacon lights
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_RED_BCN_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_RED_BCN_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {

                                // Check Beacon lights
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_RED_BCN_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_RED_BCN_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Three landing lights, left, nose and right, always move together. OFF needs all
                // three at 0 and ON needs all three above zero.
                case "LANDING_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs all three landing light switches at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check Landing lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                // Landing lights 
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", Convert.ToInt32(0), 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", Convert.ToInt32(0), 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON needs all three switches above zero, so one light left off keeps
                            // the item unconfirmed.
                            if (flowChk == 2)
                            {
                                // Check Landing lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH", Convert.ToInt32(1), 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH", Convert.ToInt32(1), 0);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                // The nose and side taxi light switches move together. OFF needs both at 0 and ON
                // needs both above zero.
                case "TAXI_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF needs both taxi light switches at exactly 0.
                            if (flowChk == 2)
                            {
                                // Check Taxi lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Taxi lights 
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH", Convert.ToInt32(0), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON needs both switches above zero.
                            if (flowChk == 2)
                            {
                                // Check Taxi lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH", Convert.ToInt32(1), 1);
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_TAXI_SIDE_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                    }

                    break;

                // The logo light switch: exactly 0 confirms OFF and exactly 1 confirms ON. SET
                // picks one from the time of day, in the action pass only.
                case "LOGO_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Logo lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Logo lights
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check Logo lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "SET":
                            // Checklist is Dynamic, Action op will be either ON or OFF
                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            if (flowChk == 1)
                            {

                                // Example: timeOfDay 1 writes 0, and any other timeOfDay value
                                // writes 1.
                                if (MainWindow.timeOfDay.Value == 1)
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH", Convert.ToInt32(0), 1);     // Always Off for Night Flights
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_LOGO_SWITCH", Convert.ToInt32(1), 1);
                                }

                            }

                            break;

                    }

                    break;

                // The inspection light switch, which the crew's wing light requests also reach,
                // follows the logo light pattern: exact 0 and 1 checks, with SET decided by the
                // time of day in the action pass.
                case "WING_LIGHTS":
                case "INSPECTION_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {
                                // Check Inspection lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_INSP_SWITCH") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                // Insp lights
                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed only by an exact reading of 1.
                            if (flowChk == 2)
                            {
                                // Check Inspection lights 
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_INSP_SWITCH") == 1)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "SET":

                            // Marks the item set on every pass. The switch itself is written only
                            // when flowChk is 1.
                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            if (flowChk == 1)
                            {

                                if (MainWindow.timeOfDay.Value == 1)  // Always Off for Night Flights
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", Convert.ToInt32(0), 1);

                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("FSS_EXX_OVHD_EXLT_INSP_SWITCH", Convert.ToInt32(1), 1);
                                }

                            }

                            break;

                    }

                    break;

                // Like AIR_TEMPERATURE, this sets the flag and writes the main, overhead and
                // pedestal panel brightness on every pass, check included.
                case "COCKPIT_LIGHTS":

                    // Checking Not Required
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    // A value that matches none of the four levels writes nothing, but the flag
                    // set above stays true.
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_MAIN_PANEL_BRT", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_OVHD_PANEL_BRT", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_PDSTL_PANEL_BRT", 0.25, 1);
                            break;

                        case "MED":
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_MAIN_PANEL_BRT", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_OVHD_PANEL_BRT", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_PDSTL_PANEL_BRT", 0.5, 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_MAIN_PANEL_BRT", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_OVHD_PANEL_BRT", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_PDSTL_PANEL_BRT", 0.75, 1);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_MAIN_PANEL_BRT", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_OVHD_PANEL_BRT", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_PDSTL_PANEL_BRT", Convert.ToInt32(1), 1);
                            break;

                    }

                    break;

                // The dome light variable: exactly 0 confirms OFF and any positive reading
                // confirms ON.
                case "DOME_LIGHTS":

                    switch (value)
                    {

                        case "OFF":

                            // OFF is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check Dome light
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_LIGHT_GV_DOME_LIGHT") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_DOME_LIGHT", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "ON":

                            // ON is confirmed by any reading above zero.
                            if (flowChk == 2)
                            {

                                // Check Dome light
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_LIGHT_GV_DOME_LIGHT") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_DOME_LIGHT", Convert.ToInt32(1), 1);

                            }


                            break;

                        // Unlike SET for the logo and inspection lights, this has no flowChk test,
                        // so a check pass also writes the dome light from the time of day.
                        case "SET":

                            Classes.CheckListAndFlows._isCheckListItemSet = true;

                            if (MainWindow.timeOfDay.Value == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_DOME_LIGHT", Convert.ToInt32(0), 1);      // Always Off at night

                            }
                            else
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_LIGHT_GV_DOME_LIGHT", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;

                // Sets the flag and writes on every pass. At each level the two MCDU values are
                // twice the display knob values: 0.5 against 0.25, 1 against 0.5, 1.5 against 0.75
                // and 2 against 1.
                case "INSTRUMENT_BRIGHTNESS":
                    // Not used for Checklists

                    // Checking Not Required
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    // A value that matches none of the four levels writes nothing, but the flag
                    // stays set.
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_L_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_L_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_R_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_R_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_EICAS_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_COMP_BRT_KNOB", 0.25, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_L_BRT_VAL", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_R_BRT_VAL", 0.5, 1);
                            break;

                        case "MED":
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_L_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_L_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_R_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_R_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_EICAS_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_COMP_BRT_KNOB", 0.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_L_BRT_VAL", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_R_BRT_VAL", Convert.ToInt32(1), 1);
                            break;

                        case "HIGH":
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_L_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_L_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_R_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_R_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_EICAS_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_COMP_BRT_KNOB", 0.75, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_L_BRT_VAL", 1.5, 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_R_BRT_VAL", 1.5, 1);
                            break;

                        case "MAX":
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_L_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_L_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_MFD_R_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_PFD_R_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_EICAS_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_GSHIELD_COMP_BRT_KNOB", Convert.ToInt32(1), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_L_BRT_VAL", Convert.ToInt32(2), 1);
                            FsuipcMgt.SetLvar("FSS_EXX_MCDU_R_BRT_VAL", Convert.ToInt32(2), 1);
                            break;

                    }

                    break;

                // The test items share one shape. They set the flag on every pass, and only for
                // value TEST do they press a control, hold it through a timed WaitForAction with
                // system 0 and release it. Other values listed in ProfileOptions, such as
                // Completed, only mark the item.
                case "C_V_R_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Pressed by writing 1 and released by writing 0 after the five-second
                        // hold, so the test button always ends released.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_DVDR_TEST_BTN", 1, 0);  // On
                        WaitForAction(5, "secs until CVR test is completed", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_DVDR_TEST_BTN", 0, 1);  // Off

                    }
                    break;

                case "ICE_PROTECTION_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    // One knob steps through three written positions: 0 for the engine part, then
                    // 1 and 2 for the wing part, each followed by a five-second pause, before it
                    // ends back at 1.
                    if (value == "TEST")
                    {
                        //Eng
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_TEST", 0, 1);  // On
                        WaitForAction(5, "secs for Eng Ice Protection Test", 0);

                        //Wing
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_TEST", 1, 2);   // On
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_TEST", 2, 1);   // On
                        WaitForAction(5, "secs for Wing Ice Protection Test", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HEATING_TEST", 1, 1);  // Off

                    }

                    break;

                case "FIRE_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Returns from the whole method while the APU master knob reads above
                        // zero. The flag was set just before, so the item still counts as done
                        // though no test ran.
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_APU_MASTER") > 0) return;   // Also not for Apu

                        // Press, five-second hold and release of the fire test button, the same
                        // pattern as the CVR test.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_FE_TEST_BTN", 1, 0);  // On
                        WaitForAction(5, "secs until Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_FE_TEST_BTN", 0, 1);  // Off

                    }
                    break;

                case "HYDRAULIC_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Forces SYS1 and SYS2 to 2 and pump A to 1 for a 70-second timed pause.
                        // It then writes 1, 1 and 0, the AUTO and OFF values used by the pump
                        // items above, whatever the pumps showed before the test.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP", Convert.ToInt32(2), 1);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP", Convert.ToInt32(2), 1);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_A", 1, 1);         // On
                        WaitForAction(70, "secs until Hydraulic Test to Complete", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS1_PUMP", Convert.ToInt32(1), 1);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_SYS2_PUMP", Convert.ToInt32(1), 1);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_HYD_ELC_PUMP_A", 0, 1);         // Off
                    }

                    break;

                case "EMERGENCY_EXIT_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Drives the emergency light switch to 2 and afterwards to 1, the ARM
                        // position in EMERGENCY_EXIT, so the switch ends armed whatever it was
                        // before.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH", Convert.ToInt32(2), 1);
                        WaitForAction(5, "secs until Emergency Exit Light Test to Complete", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_EMER_LT_SWITCH", Convert.ToInt32(1), 1);

                    }
                    break;

                case "TRIM_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Holds the pitch-trim-down variable at 1 for five seconds, then writes 0.
                        FsuipcMgt.SetLvar("FSS_EXX_TRIM_PITCH_YOKE_DN", 1, 0);  // On
                        WaitForAction(5, "secs for Trim Test to Complete", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_TRIM_PITCH_YOKE_DN", 0, 1);  // Off

                    }
                    break;

                case "LIGHTS_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Press, five-second hold and release of the annunciator test button.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_CPL_ANUNTEST_BTN", Convert.ToInt32(1), 0);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_CPL_ANUNTEST_BTN", Convert.ToInt32(0), 1);

                    }
                    break;

                case "TAKEOFF_CONFIG_TEST":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // Press, five-second hold and release of the takeoff configuration button.
                        FsuipcMgt.SetLvar("FSS_EXX_TO_CONFIG_BTN", Convert.ToInt32(1), 0);
                        WaitForAction(5, "TAKEOFF CONFIG TEST", 0);
                        FsuipcMgt.SetLvar("FSS_EXX_TO_CONFIG_BTN", Convert.ToInt32(0), 0);

                    }
                    break;

                case "ATTND_CALL":
                    Classes.CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "PRESS")
                    {
                        // Writes 1 then 0 with no pause, a press and release within the same pass.
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_ATTND_CALL", Convert.ToInt32(1), 2);
                        FsuipcMgt.SetLvar("FSS_EXX_OVHD_PSGR_ATTND_CALL", Convert.ToInt32(0), 0);

                    }
                    break;

                case "M_C_D_U":
                    // Marks the item done without touching the aircraft. ProfileOptions is the one
                    // place that gives M_C_D_U No in its third field.
                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                    break;

                // The forward doors use one handle variable each: exactly 0 confirms CLOSED and
                // any positive reading confirms OPEN.
                case "DOORS":

                    switch (value)
                    {

                        case "FWD_L_CLOSED":

                            // FWD_L_CLOSED is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_L_HANDLE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DOOR_FWD_L_HANDLE", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "FWD_L_OPEN":

                            // FWD_L_OPEN is confirmed by any handle reading above zero.
                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_L_HANDLE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DOOR_FWD_L_HANDLE", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "FWD_R_CLOSED":

                            // FWD_R_CLOSED is confirmed only by an exact reading of 0.
                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_R_HANDLE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DOOR_FWD_R_HANDLE", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "FWD_R_OPEN":

                            // FWD_R_OPEN is confirmed by any handle reading above zero.
                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_R_HANDLE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("FSS_EXX_DOOR_FWD_R_HANDLE", Convert.ToInt32(1), 1);

                            }

                            break;

                        case "AFT_R_CLOSED":

                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_AFT_R_HANDLE") == 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                Classes.FsuipcMgt.SetLvar("FSS_EXX_DOOR_AFT_R_HANDLE", Convert.ToInt32(0), 1);

                            }

                            break;

                        case "AFT_R_OPEN":

                            if (flowChk == 2)
                            {

                                // Check Door
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_AFT_R_HANDLE") > 0)
                                {
                                    Classes.CheckListAndFlows._isCheckListItemSet = true;
                                }

                            }
                            else if (flowChk == 1)
                            {

                                Classes.FsuipcMgt.SetLvar("FSS_EXX_DOOR_AFT_R_HANDLE", Convert.ToInt32(1), 1);

                            }

                            break;
                    }

                    break;
            }

        }

        /// <summary>
        /// Returns a fixed catalogue with one system per line. Lines are separated by \n, and the
        /// last has no trailing newline. The labels are written in mixed case, such as
        /// External_Power, while FlowAndChecklistActions matches exact upper-case strings.
        /// </summary>
        public static string ProfileOptions()
        {
            // Each line holds three semicolon-separated fields: a system label, its
            // comma-separated values, and Yes or No. Every line has Yes except M_C_D_U.
            string profileOptions = "External_Power;Off,On,Disconnect;Yes\n" +
                            "Ground_Power_Unit;Off,On,Disconnect;Yes\n" +
                            "A_P_U_Bleed;Off,On;Yes\n" +
                            "Cabin_Pressure_Mode;Auto,Man;Yes\n" +
                            "Engine_Bleeds;Off,On;Yes\n" +
                            "A_P_U;Set,Off,On;Yes\n" +
                            "A_P_U_Generator;Off,On;Yes\n" +
                            "Batteries;Off,On;Yes\n" +
                            "AC_Pumps;Off,Auto,On;Yes\n" +
                            "DC_Pump;Off,Auto,On;Yes\n" +
                            "X_Feed;Low_1,Off,Low_2;Yes\n" +
                            "Engine_Anti_Ice;Off,On;Yes\n" +
                            "Wing_Anti_Ice;Off,On;Yes\n" +
                            "Ice_Mode;Auto,On,Set;Yes\n" +
                            "Windshield_Heating;Off,On;Yes\n" +
                            "Seatbelt_Signs;Off,On;Yes\n" +
                            "Smoking_Signs;Off,On;Yes\n" +
                            "Sterile_Signs;Off,On;Yes\n" +
                            "Emergency_Exit;Off,Arm,On;Yes\n" +
                            "I_D_G;Off,Auto,Disc;Yes\n" +
                            "X_Bleed;Off,On;Yes\n" +
                            "AC_Bus_Ties;Open_1,Auto,Open_2;Yes\n" +
                            "DC_Bus_Ties;Off,Auto;Yes\n" +
                            "Packs;Off,On,Set;Yes\n" +
                            "Recirculation_Fans;Off,On;Yes\n" +
                            "Air_Temperature;Low,Med,High,Max;Yes\n" +
                            "Wipers;Timer,Off,Low,Hi;Yes\n" +
                            "Passenger_Oxygen;Off,Auto,Ovr;Yes\n" +
                            "Hydraulic_Pumps;Off,Auto,On;Yes\n" +
                            "Hydraulic_Pump_3A;Off,On;Yes\n" +
                            "LNAV;Off,On,Set;Yes\n" +
                            "Altitude;Set,Readback;Yes\n" +
                            "Heading;Set,Readback;Yes\n" +
                            "Airspeed;Set,Readback;Yes\n" +
                            "Auto_Throttle;Off,Armed;Yes\n" +
                            "Yaw_Damper;Off,On;Yes\n" +
                            "Gear;Up,Down;Yes\n" +
                            "Auto_Brakes;RTO,Off,Lo,Med,Hi,Set;Yes\n" +
                            "Clock;CHR,Reset;Yes\n" +
                            "Baro_Selector;IN,HPA;Yes\n" +
                            "Engine_1_Starter;Stop,Run,Start;Yes\n" +
                            "Engine_2_Starter;Stop,Run,Start;Yes\n" +
                            "Flaps;Up,Down,Set;Yes\n" +
                            "Spoilers;Close,Full;Yes\n" +
                            "Speed_Brake;Close,Full;Yes\n" +
                            "Parking_Brake;On,Off;Yes\n" +
                            "Thrust_Levers;Idle,Full,TOGA,Roll;Yes\n" +
                            "Nav_Lights;Off,On;Yes\n" +
                            "Strobe_Lights;Off,On;Yes\n" +
                            "Beacon_Lights;Off,On;Yes\n" +
                            "Landing_Lights;Off,On;Yes\n" +
                            "Taxi_Lights;Off,On;Yes\n" +
                            "Logo_Lights;Off,On,Set;Yes\n" +
                            "Inspection_Lights;Off,On,Set;Yes\n" +
                            "Transponder_Mode;STBY,TA_RA;Yes\n" +
                            "Cockpit_Lights;Off,On,Set;Yes\n" +
                            "Dome_Lights;Off,On,Set;Yes\n" +
                            "Instrument_Brightness;Low,Med,High,Max;Yes\n" +
                            "C_V_R_Test;Test,Completed;Yes\n" +
                            "Ice_Protection_Test;Test,Completed;Yes\n" +
                            "Fire_Test;Test,Completed;Yes\n" +
                            "Hydraulic_Test;Test,Completed;Yes\n" +
                            "Emergency_Exit_Test;Test,Completed;Yes\n" +
                            "Trim_Test;Test,Completed;Yes\n" +
                            "Lights_Test;Test,Completed;Yes\n" +
                            "Takeoff_Config_Test;Test,Checked,Completed;Yes\n" +
                            "Attnd_Call;Press;Yes\n" +
                            "M_C_D_U;Set,Completed,Checked;No\n" +
                            "Doors;FWD_L_CLOSED,FWD_L_OPEN,FWD_R_CLOSED,FWD_R_OPEN,AFT_R_CLOSED,AFT_R_OPEN;Yes";

            return profileOptions;

        }

        /// <summary>
        /// Asks six yes-or-no questions, plus up to two GSX questions when ground services are
        /// wanted, then edits a fixed template with string replacements and line removals. Each
        /// template line has four semicolon-separated fields: a number such as 1, 12 or 100, a pass
        /// field of 1 or 2, a system and a value. The pass field takes the same two values that
        /// FlowAndChecklistActions accepts as flowChk. Edits run in a fixed order, each on the text
        /// left by the ones before, and the finished text is returned without being saved here.
        /// </summary>
        public static string WriteProfile()
        {

            // Each YesorNoMessage call is a separate prompt, so the user answers them one after
            // another, in this order, before any text is built.
            bool realism = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" +
            Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.",
            "FSFO Confirm");

            // A yes keeps the Fuel and Payload LOAD items for the copilot. A no turns both into
            // captain actions further down.
            bool copilotLoadsFuel = Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload via the MSFS Payload Manager?",
            "FSFO Confirm");

            // Decides which of two transponder steps is dropped later: the flow 2 TA_RA step or
            // the flow 11 STBY step.
            bool startTransponder = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?",
            "FSFO Confirm");

            bool wantBoarding = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?",
            "FSFO Confirm");

            bool wantBriefing = Utility.YesorNoMessage("Do you want to include departure and approach briefings?",
            "FSFO Confirm");

            bool wantServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?",
            "FSFO Confirm");

            // Both GSX answers default to false, so when ground services are declined these
            // questions are never shown and the later tests treat them as no.
            bool wantGSX = false;
            bool hideGSXMenu = false;

            // The questions are nested: the hide-menu question appears only after a yes to GSX,
            // and the GSX question only after a yes to ground services.
            if (wantServices)
            {

                wantGSX = Utility.YesorNoMessage("Do you want to use GSX ground services?",
            "FSFO Confirm");

                if (wantGSX)
                {
                    hideGSXMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?",
            "FSFO Confirm");
                }

            }

            // RemoveLine captures this variable, so its edits and the direct Replace calls below
            // all act on the same string.
            string profileText = string.Empty;

            // Removes every occurrence of line together with its trailing newline, then any bare
            // occurrence left over, which covers the template's last line because it has no
            // newline. Replace matches substrings, so a target written as 1;1;X would also match
            // inside 11;1;X. None of the targets passed to it below is part of another template
            // line.
            void RemoveLine(string line)
            {
                profileText = profileText.Replace(line + "\n", "");
                profileText = profileText.Replace(line, "");
            }

            // The header lines keep four fields, with the empty ones left as bare semicolons.
            // Several items appear more than once in one flow, such as Capt_Actions and Clock, and
            // every later edit rewrites or deletes lines in place, so the order shown here is the
            // order returned.
            profileText = $"type;BOEING;;\n" +
            "user;;;\n" +
            "1;1;GSX_Menu;HIDE\n" +
            "1;1;Jetway_Connect;MSFS\n" +
            "1;1;Doors;FWD_L_OPEN\n" +
            "1;1;I_D_G;AUTO\n" +
            "1;1;Ground_Power_Unit;OFF\n" +
            "1;1;AC_Bus_Ties;AUTO\n" +
            "1;1;A_P_U_Generator;ON\n" +
            "1;1;Batteries;OFF\n" +
            "1;1;DC_Bus_Ties;AUTO\n" +
            "1;1;X_Feed;OFF\n" +
            "1;1;DC_Pump;AUTO\n" +
            "1;1;AC_Pumps;AUTO\n" +
            "1;1;Wipers;OFF\n" +
            "1;1;Hydraulic_Pumps;AUTO\n" +
            "1;1;Hydraulic_Pump_3A;OFF\n" +
            "1;1;Gear;DOWN\n" +
            "1;1;Engine_1_Starter;STOP\n" +
            "1;1;Engine_2_Starter;STOP\n" +
            "1;1;Speed_Brake;CLOSE\n" +
            "1;1;Flaps;UP\n" +
            "1;1;Thrust_Levers;IDLE\n" +
            "1;1;Parking_Brake;ON\n" +
            "1;1;Batteries;ON\n" +
            "1;1;Ground_Power_Unit;ON\n" +
            "1;1;Standby;2\n" +
            "1;1;Cockpit_Lights;MED\n" +
            "1;1;Dome_Lights;SET\n" +
            "1;1;Lights_Test;TEST\n" +
            "1;1;Emergency_Exit_Test;TEST\n" +
            "1;1;Emergency_Exit;ARM\n" +
            "1;1;Sterile_Signs;ON\n" +
            "1;1;Smoking_Signs;ON\n" +
            "1;1;Seatbelt_Signs;OFF\n" +
            "1;1;Fire_Test;TEST\n" +
            "1;1;Nav_Lights;ON\n" +
            "1;1;Logo_Lights;SET\n" +
            "1;1;Inspection_Lights;SET\n" +
            "1;1;Hydraulic_Test;TEST\n" +
            "1;1;Cabin_Pressure_Mode;AUTO\n" +
            "1;1;Windshield_Heating;ON\n" +
            "1;1;Engine_Anti_Ice;ON\n" +
            "1;1;Wing_Anti_Ice;ON\n" +
            "1;1;Ice_Mode;AUTO\n" +
            "1;1;Ice_Protection_Test;TEST\n" +
            "1;1;Air_Temperature;MED\n" +
            "1;1;Recirculation_Fans;ON\n" +
            "1;1;Packs;ON\n" +
            "1;1;X_Bleed;ON\n" +
            "1;1;Engine_Bleeds;ON\n" +
            "1;1;A_P_U_Bleed;ON\n" +
            "1;1;Passenger_Oxygen;AUTO\n" +
            "1;1;C_V_R_Test;TEST\n" +
            "1;1;Instrument_Brightness;HIGH\n" +
            "1;1;Catering;MSFS\n" +
            "1;1;Fuel;LOAD\n" +
            "1;1;Payload;LOAD\n" +
            "1;1;Walk_Around;MED\n" +
            "1;1;Boarding_Music;START\n" +
            "1;1;Boarding;MSFS\n" +
            "1;1;Baro_Selector;IN\n" +
            "1;1;Altimeters;SET\n" +
            "1;1;Airspeed;SET\n" +
            "1;1;Heading;SET\n" +
            "1;1;Altitude;SET\n" +
            "1;1;LNAV;SET\n" +
            "1;1;Yaw_Damper;ON\n" +
            "1;1;Auto_Brakes;RTO\n" +
            "1;1;Transponder_Mode;STBY\n" +
            "1;1;Thrust_Levers;ROLL\n" +
            "1;1;Departure_Briefing;READBACK\n" +
            "1;1;Wait_For_System;SEATBELT_ON\n" +
            "1;1;Wait_For_Checklist;ASK\n" +
            "1;1;Capt_Actions;IFR CLEARANCE\n" +
            "1;1;Capt_Actions;**LOAD FUEL/PAYLOAD**\n" +
            "1;1;Capt_Actions;**PRGM MCDU**\n" +
            "1;2;Cabin_Pressure_Mode;AUTO\n" +
            "1;2;Oxygen;CHECKED\n" +
            "1;2;Altimeters;READBACK\n" +
            "1;2;Thrust_Levers;IDLE\n" +
            "1;2;Parking_Brake;ON\n" +
            "2;1;Jetway_Disconnect;MSFS\n" +
            "2;1;Boarding_Music;STOP\n" +
            "2;1;Loadsheet;CONFIRM\n" +
            "2;1;Safety_Message;PLAY\n" +
            "2;1;Payload;CONFIRM\n" +
            "2;1;A_P_U;ON\n" +
            "2;1;Ground_Power_Unit;DISCONNECT\n" +
            "2;1;Beacon_Lights;ON\n" +
            "2;1;Hydraulic_Pump_3A;ON\n" +
            "2;1;Transponder_Mode;TA_RA\n" +
            "2;1;Capt_Actions;TAXI CLEARANCE\n" +
            "2;1;Capt_Actions;START ACARS\n" +
            "2;1;GSX_Menu;UNHIDE\n" +
            "2;1;Pushback;GSX\n" +
            "2;2;Trim;SET\n" +
            "2;2;M_C_D_U;SET\n" +
            "2;2;Fuel;READBACK\n" +
            "2;2;Takeoff_Speeds;READBACK\n" +
            "2;2;Seatbelt_Signs;ON\n" +
            "2;2;Doors;CLOSED\n" +
            "2;2;Beacon_Lights;ON\n" +
            "2;2;Hydraulic_Pump_3A;ON\n" +
            "3;1;Engine_2_Starter;START\n" +
            "3;1;Standby;30\n" +
            "3;1;Engine_1_Starter;START\n" +
            "3;1;Standby;45\n" +
            "4;1;GSX_Menu;HIDE\n" +
            "4;1;Confirm_Engine_Start;MSFS\n" +
            "4;1;A_P_U;OFF\n" +
            "4;1;Taxi_Lights;ON\n" +
            "4;1;Dome_Lights;OFF\n" +
            "4;1;Clock;CHR\n" +
            "4;1;Clock;RESET\n" +
            "4;1;Trim;SET\n" +
            "4;1;Capt_Actions;SET TRIM\n" +
            "4;2;Ground_Equipment;REMOVED\n" +
            "4;2;EICAS;CHECKED\n" +
            "4;2;A_P_U;OFF\n" +
            "5;1;Flaps;SET\n" +
            "5;1;Takeoff_Config_Test;TEST\n" +
            "5;2;Flaps;SET\n" +
            "5;2;Flight_Control_Test;COMPLETED\n" +
            "6;1;Strobe_Lights;ON\n" +
            "6;1;Landing_Lights;ON\n" +
            "6;1;Attnd_Call;PRESS\n" +
            "6;1;Auto_Throttle;ARMED\n" +
            "6;1;Transponder_Mode;TA_RA\n" +
            "6;2;Cabin_Crew;NOTIFIED\n" +
            "6;2;Brake_Temperature;CHECKED\n" +
            "6;2;EICAS;CHECKED\n" +
            "7;2;Flaps;UP\n" +
            "7;2;Gear;UP\n" +
            "8;1;Auto_Brakes;SET\n" +
            "8;1;Seatbelt_Signs;ON\n" +
            "8;1;I_L_S_Frequencies;SET\n" +
            "8;1;Approach_Briefing;READBACK\n" +
            "8;1;Capt_Actions;PROGRAM APPR\n" +
            "8;2;Auto_Brakes;SET\n" +
            "8;2;M_C_D_U;SET\n" +
            "9;1;Altimeters;SET\n" +
            "9;2;Altimeters;READBACK\n" +
            "9;2;Seatbelt_Signs;ON\n" +
            "9;2;Minimums;READBACK\n" +
            "10;2;Gear;DOWN\n" +
            "10;2;Flaps;SET\n" +
            "11;1;Landing_Lights;OFF\n" +
            "11;1;Strobe_Lights;OFF\n" +
            "11;1;Taxi_Lights;ON\n" +
            "11;1;A_P_U;ON\n" +
            "11;1;Transponder_Mode;STBY\n" +
            "11;1;Flaps;UP\n" +
            "11;1;Speed_Brake;CLOSE\n" +
            "12;1;Parking_Brake;ON\n" +
            "12;1;A_P_U_Generator;ON\n" +
            "12;1;Engine_2_Starter;STOP\n" +
            "12;1;Engine_1_Starter;STOP\n" +
            "12;1;Wait_For_System;ENG_OFF\n" +
            "12;1;Standby;5\n" +
            "12;1;Jetway_Connect;MSFS\n" +
            "12;1;Dome_Lights;SET\n" +
            "12;1;Beacon_Lights;OFF\n" +
            "12;1;Inspection_Lights;OFF\n" +
            "12;1;Taxi_Lights;OFF\n" +
            "12;1;Seatbelt_Signs;OFF\n" +
            "12;1;Transponder_Mode;STBY\n" +
            "12;1;Wait_For_System;SEATBELT_OFF\n" +
            "12;1;Deboarding;MSFS\n" +
            "12;1;Capt_Actions;Set XPNDR\n" +
            "12;2;Parking_Brake;ON\n" +
            "12;2;Engines;OFF\n" +
            "12;2;Beacon_Lights;OFF\n" +
            "12;2;Hydraulic_Pump_3A;OFF\n" +
            "13;2;Takeoff_Runway;CHECKED\n" +
            "13;2;Flaps;SET\n" +
            "13;2;Takeoff_Speeds;READBACK\n" +
            "13;2;Altitude;READBACK\n" +
            "100;1;Walk_Around;MED\n" +
            "100;1;Boarding_Music;START\n" +
            "100;1;Boarding;MSFS\n" +
            "100;1;Baro_Selector;IN\n" +
            "100;1;Altimeters;SET\n" +
            "100;1;Airspeed;SET\n" +
            "100;1;Heading;SET\n" +
            "100;1;Altitude;SET\n" +
            "100;1;LNAV;SET\n" +
            "100;1;Yaw_Damper;ON\n" +
            "100;1;Auto_Brakes;RTO\n" +
            "100;1;Transponder_Mode;STBY\n" +
            "100;1;Thrust_Levers;ROLL\n" +
            "100;1;Departure_Briefing;READBACK\n" +
            "100;1;Wait_For_System;SEATBELT_ON\n" +
            "100;1;Wait_For_Checklist;ASK\n" +
            "100;1;Capt_Actions;IFR CLEARANCE\n" +
            "100;1;Capt_Actions;**LOAD FUEL/PAYLOAD**\n" +
            "100;2;Cabin_Pressure_Mode;AUTO\n" +
            "100;2;Oxygen;CHECKED\n" +
            "100;2;Altimeters;READBACK\n" +
            "100;2;Thrust_Levers;IDLE\n" +
            "100;2;Parking_Brake;ON";

            // Hand these switch actions to the captain
            if (realism)
            {

                // Each replacement swaps a cockpit item for a Capt_Actions line under the same two
                // leading numbers, so the step keeps its place in the sequence.
                profileText = profileText.Replace("1;1;Engine_1_Starter;STOP", "1;1;Capt_Actions;ENG 1 STOP");
                profileText = profileText.Replace("1;1;Engine_2_Starter;STOP", "1;1;Capt_Actions;ENG 2 STOP");
                profileText = profileText.Replace("1;1;Parking_Brake;ON", "1;1;Capt_Actions;PARKING BRAKE ON");
                profileText = profileText.Replace("1;1;Thrust_Levers;IDLE", "1;1;Capt_Actions;THRUST LEVERS IDLE");
                // Replace matches substrings, so this also rewrites 11;1;Speed_Brake;CLOSE into a
                // Capt_Actions line. The later 11;1 replacement then finds nothing, and the result
                // is the same either way.
                profileText = profileText.Replace("1;1;Speed_Brake;CLOSE", "1;1;Capt_Actions;SPEED BRAKE CLOSE");
                // Only the ON battery line is rewritten. The 1;1;Batteries;OFF line earlier in the
                // same flow stays as a copilot item.
                profileText = profileText.Replace("1;1;Batteries;ON", "1;1;Capt_Actions;BATTERIES ON");
                // The GPU step becomes a captain action, and the line below turns the fixed
                // Standby item into a wait for APU or GPU power.
                profileText = profileText.Replace("1;1;Ground_Power_Unit;ON", "1;1;Capt_Actions;EST GPU OR APU");
                profileText = profileText.Replace("1;1;Standby;2", "1;1;Wait_For_System;APU_OR_GPU_ON");
                profileText = profileText.Replace("1;1;Nav_Lights;ON", "1;1;Capt_Actions;NAV LIGHTS ON");
                profileText = profileText.Replace("1;1;Logo_Lights;SET", "1;1;Capt_Actions;LOGO LIGHTS SET");
                profileText = profileText.Replace("1;1;Inspection_Lights;SET", "1;1;Capt_Actions;INSPECTION LIGHTS SET");
                profileText = profileText.Replace("1;1;Sterile_Signs;ON", "1;1;Capt_Actions;STERILE SIGN ON");
                profileText = profileText.Replace("1;1;Smoking_Signs;ON", "1;1;Capt_Actions;SMOKING SIGN ON");
                profileText = profileText.Replace("1;1;Seatbelt_Signs;OFF", "1;1;Capt_Actions;SEATBELT SIGN OFF");

                // Only the flow 2, pass 1 beacon line changes. The 2;2 check line and the flow 12
                // lines keep their item names here.
                profileText = profileText.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");

                profileText = profileText.Replace("4;1;Taxi_Lights;ON", "4;1;Capt_Actions;LIGHT TAXI ON");
                profileText = profileText.Replace("4;1;Dome_Lights;OFF", "4;1;Capt_Actions;DOME LIGHTS OFF");

                profileText = profileText.Replace("6;1;Strobe_Lights;ON", "6;1;Capt_Actions;STROBE LIGHTS ON");
                profileText = profileText.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");

                profileText = profileText.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                profileText = profileText.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                profileText = profileText.Replace("11;1;Taxi_Lights;ON", "11;1;Capt_Actions;TAXI LIGHTS ON");
                profileText = profileText.Replace("11;1;Speed_Brake;CLOSE", "11;1;Capt_Actions;SPEED BRAKE CLOSE");

                // Flow 12 items are rewritten one by one. Its Wait_For_System, Standby,
                // Jetway_Connect, Transponder_Mode and Deboarding lines are left where they are.
                profileText = profileText.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                profileText = profileText.Replace("12;1;A_P_U_Generator;ON", "12;1;Capt_Actions;APU GEN ON");
                profileText = profileText.Replace("12;1;Engine_2_Starter;STOP", "12;1;Capt_Actions;ENG 2 STOP");
                profileText = profileText.Replace("12;1;Engine_1_Starter;STOP", "12;1;Capt_Actions;ENG 1 STOP");
                profileText = profileText.Replace("12;1;Dome_Lights;SET", "12;1;Capt_Actions;DOME LIGHTS SET");
                profileText = profileText.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                profileText = profileText.Replace("12;1;Inspection_Lights;OFF", "12;1;Capt_Actions;INSPECTION LIGHTS OFF");
                profileText = profileText.Replace("12;1;Taxi_Lights;OFF", "12;1;Capt_Actions;TAXI LIGHTS OFF");
                profileText = profileText.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            // Captain loads fuel and payload
            if (!copilotLoadsFuel)
            {

                // With a no to the fuel and payload question, both LOAD items become captain
                // actions. The **LOAD FUEL/PAYLOAD** captain prompt already in the template is
                // left as it is.
                profileText = profileText.Replace("1;1;Fuel;LOAD", "1;1;Capt_Actions;LOAD FUEL");
                profileText = profileText.Replace("1;1;Payload;LOAD", "1;1;Capt_Actions;LOAD PAYLOAD");
            }

            // Others
            if (!startTransponder)   // Change to Start
            {
                // Without the transponder option the early flow 2 TA_RA step is removed and the
                // flow 11 STBY step kept. With it, the opposite happens. The TA_RA line in flow 6
                // and the STBY lines in flows 1, 12 and 100 remain either way.
                RemoveLine("2;1;Transponder_Mode;TA_RA");
            }
            else
            {
                RemoveLine("11;1;Transponder_Mode;STBY");
            }

            if (!wantBriefing)
            {

                // Briefing lines are removed from flow 1, flow 8 and the copy under 100, so no
                // departure or approach briefing remains.
                RemoveLine("1;1;Departure_Briefing;READBACK");
                RemoveLine("8;1;Approach_Briefing;READBACK");
                RemoveLine("100;1;Departure_Briefing;READBACK");
            }

            if (!wantBoarding)
            {
                // Removes both boarding-music starts, the one in flow 1 and its copy under 100,
                // along with the flow 2 safety message and music stop.
                RemoveLine("1;1;Boarding_Music;START");
                RemoveLine("100;1;Boarding_Music;START");
                RemoveLine("2;1;Safety_Message;PLAY");
                RemoveLine("2;1;Boarding_Music;STOP");
            }

            if (wantServices)
            {

                if (wantGSX)
                {

                    // A yes to GSX rewrites every MSFS service line to GSX, including the boarding
                    // copy under 100, and keeps the GSX pushback and menu lines.
                    profileText = profileText.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    profileText = profileText.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    profileText = profileText.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    profileText = profileText.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
                    profileText = profileText.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
                    profileText = profileText.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");
                    profileText = profileText.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    profileText = profileText.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");

                    if (!hideGSXMenu)
                    {
                        // The menu-hiding lines go only when the user wants the GSX menu kept
                        // visible. The 2;1 UNHIDE line stays either way.
                        RemoveLine("1;1;GSX_Menu;HIDE");
                        RemoveLine("4;1;GSX_Menu;HIDE");
                    }

                }
                else
                {
                    // MSFS ground services without GSX: the GSX-only menu and pushback lines go,
                    // and the MSFS service lines stay.
                    RemoveLine("1;1;GSX_Menu;HIDE");
                    RemoveLine("2;1;GSX_Menu;UNHIDE");
                    RemoveLine("2;1;Pushback;GSX");
                    RemoveLine("4;1;GSX_Menu;HIDE");
               
                }
            }

            else
            {

                // Remove anyway if wantServices wasn't selected
                RemoveLine("1;1;GSX_Menu;HIDE");
                // With no ground services, every service line, MSFS and GSX alike, is removed,
                // including the boarding copy under 100 and the flow 12 jetway and deboarding
                // items.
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

            // Example: answering no to all six questions keeps every cockpit item with the
            // copilot, turns Fuel and Payload LOAD into captain actions, drops the 2;1 TA_RA step,
            // all briefings, boarding music, the safety message and every service line, and keeps
            // the 11;1 STBY step.
            return profileText;
        }

    }
}
