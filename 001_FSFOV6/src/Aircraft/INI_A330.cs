/*
 * Drives one widebody airliner cockpit through named checklist items and builds the text profiles
 * that list those items. FlowAndChecklistActions takes an item name, a target setting and a mode.
 * In mode 1 it writes simulator local variables or sends simulator controls to reach the setting.
 * In mode 2 it only reads them, and sets the shared CheckListAndFlows._isCheckListItemSet flag
 * when the cockpit already matches. Slow systems such as the APU, the engines and the reference
 * units go through WaitForAction, which blocks in one-second steps until a condition, a bypass key
 * or a timeout ends the wait; ProfileOptions lists the accepted item names, and WriteProfile edits
 * a built-in default profile from the pilot's yes/no answers.
 */
using System;
using System.Speech.Synthesis;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using FSFO_V6.Classes;
using static FSFO_V6.Classes.CrewActions;
using static FSFO_V6.Classes.FlightData;
using FSFO_V6.Controls;
using FSUIPC;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    /// Holds only static members, so no instance is ever created. Every method shares state through
    /// static members of other classes, such as Flags, CurrentInfo, MainWindow, FsuipcMgt and
    /// CheckListAndFlows, rather than through fields of this class.
    /// </summary>
    internal class INI_A330
    {
        /// <summary>
        /// Blocks the calling thread for up to waitTime seconds and prints a countdown to the
        /// alerts box each second. The wait ends early when the bypass flag, the kill flag or the
        /// condition chosen by system becomes true. Nothing is returned, so a caller cannot tell a
        /// met condition from a timeout; it simply resumes. Because it sleeps rather than awaits,
        /// an async caller keeps its thread busy for the whole wait.
        /// </summary>
        private static void WaitForAction(int waitTime, string msg, int system)
        {
            // The first orange line shows the bare message before any countdown, so the alerts box
            // records what is being waited for even when the wait ends in its first second.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, System.Windows.Media.Brushes.Orange);
            // The loop bound is read again on every pass, so setting waitTime to zero inside the
            // body makes the next test i < 0 false and ends the loop after the current pass. With
            // waitTime 0 on entry the body never runs, and only the start line and the completion
            // line are printed.
            for (int i = 0; i < waitTime; i++)
            {
                // The seconds left are shown as waitTime - i. With waitTime 45 the lines read 45,
                // 44, 43 and so on, down to 1 on the last pass, and each line is appended below
                // the previous one.
                Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i) + " " + msg + "; hold ctrl+alt or press the bybass key", System.Windows.Media.Brushes.Orange);
                // isByPassBtnPressed is cleared after use, so one press shortens only this wait.
                // isWaitTimeKilled is read but not cleared here, so while it stays true every
                // later wait also ends after its first second.
                if ((Flags.isByPassBtnPressed) || CurrentInfo.isWaitTimeKilled)
                {
                    // Zeroing the bound is the only way out used here. The rest of this pass still
                    // runs, including the condition switch and the one-second sleep, so an early
                    // exit still costs about one more second.
                    waitTime = 0;
                    Flags.isByPassBtnPressed = false;
                }
                // system picks the condition polled once per second. Code 0, or any code not
                // listed, has no condition, so only the bypass, the kill flag or the full
                // countdown ends the wait. Codes 1 to 6 watch aircraft systems, and codes 100 to
                // 103 watch switches the pilot is expected to move by hand.
                switch (system)
                {
                    case 1: // power
                        // Code 1 ends as soon as MainWindow.extPwrAvail reads above zero.
                        if (MainWindow.extPwrAvail.Value > 0) { waitTime = 0; }
                        break;
                    case 2: // power
                        // Code 2 accepts either source: external power connected, or the APU
                        // active flag above zero. The ground power branch uses this, so a pilot
                        // who starts the APU instead of connecting ground power also releases the
                        // wait.
                        if (MainWindow.extPwrOn.Value > 0 || MainWindow.apuActiveFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 3: // APU
                        // Code 3 waits only for the APU active flag. The APU start and APU
                        // generator branches use it before they continue.
                        if (MainWindow.apuActiveFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 4: // engine 1
                        // Codes 4 and 5 end when the matching engine's combustion flag turns
                        // positive. The engine start branches therefore continue as soon as that
                        // engine lights, rather than after their full 60 seconds.
                        if (MainWindow.eng1CombustionFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 5: // engine 2
                        if (MainWindow.eng2CombustionFlag.Value > 0) { waitTime = 0; }
                        break;
                    case 6: //IRS
                        // Code 6 ends when any single reference unit reads state 1; the other two
                        // are not required to match.
                        if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1 ||
                            FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1 ||
                            FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1)
                        { waitTime = 0; }
                        break;
                    case 100:
                        // Codes 100 and 101 end when the ignition knob reads 1 or 2. These are the
                        // values the ENGINE_MODE branch writes for NORM and IGN.
                        if (FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 1)
                        { waitTime = 0; }
                        break;
                    case 101:
                        if (FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 2)
                        { waitTime = 0; }
                        break;
                    case 102:
                        // Code 102 ends when any one of the three reference selectors reads 0, the
                        // value the ADIRS_SELECTORS branch writes for OFF.
                        if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 0 ||
                            FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 0 ||
                            FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 0)
                        { waitTime = 0; }
                        break;
                    case 103:
                        // Code 103 uses the same test as code 6: it ends when any selector reads
                        // 1, the value written for NAV.
                        if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1 ||
                            FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1 ||
                            FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1)
                        { waitTime = 0; }
                        break;
                }
                // Thread.Sleep, not Task.Delay, holds the caller's thread for the whole wait.
                // Conditions are therefore sampled at most once a second, and a state that flips
                // and flips back within that second is not seen.
                System.Threading.Thread.Sleep(1000);
            }
            // The green completion line is printed on every exit path: when the condition was met,
            // when the bypass was used, and when the countdown simply ran out.
            Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", System.Windows.Media.Brushes.PaleGreen);
        }

        /// <summary>
        /// Maps an ECAM page name to the number written into INI_ECAM_ACTIVE_PAGE. Matching is
        /// exact and case-sensitive, so "Apu" or "Engine" match nothing and fall back to the
        /// default.
        /// </summary>
        private static void SetEcamPage(String value)
        {
            // Any name not listed, including CLR, leaves 0, and that 0 is still written. Callers
            // must pass a listed name when a real page is wanted.
            int ecamNum = 0;
            if (value == "ENG" || value == "ENGINE") { ecamNum = 1; }
            if (value == "HYD") { ecamNum = 2; }
            if (value == "AC") { ecamNum = 3; }
            if (value == "DC") { ecamNum = 4; }
            if (value == "BLEED") { ecamNum = 5; }
            if (value == "COND") { ecamNum = 6; }
            if (value == "PRESS") { ecamNum = 7; }
            if (value == "FUEL") { ecamNum = 8; }
            if (value == "APU") { ecamNum = 9; }
            if (value == "FCTL") { ecamNum = 10; }
            if (value == "DOOR") { ecamNum = 11; }
            if (value == "WHEEL") { ecamNum = 12; }
            // STATUS maps to 14 while 13 is never produced. The numbers are written as given, not
            // derived from the order of the names.
            if (value == "STATUS") { ecamNum = 14; }

            // Every if runs even after a match, but the names are distinct, so at most one
            // assignment takes effect. For example, WHEEL writes 12 and DOOR writes 11.
            FsuipcMgt.SetLvar("INI_ECAM_ACTIVE_PAGE", ecamNum, 1);
        }

        /// <summary>
        /// Entry point for one checklist item: system names the item, value the wanted setting and
        /// flowChk the mode. Mode 1 performs the action and mode 2 only verifies it; most branches
        /// do nothing in any other mode. A passing check sets CheckListAndFlows._isCheckListItemSet
        /// to true, and no branch ever sets it to false, so a failed check leaves the flag as it
        /// was. Some items set the flag unconditionally and act in every mode.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            // Both system and value are matched by case-sensitive string switches against
            // upper-case labels. A label in any other case falls through every case, and the call
            // returns without touching the flag or the simulator.
            switch (system)
            {
                //--------------------------------GROUND CREW---------------------------------//
                case "EXTERNAL_POWER":
                // Both labels share one body, so a profile may name either one and get the same
                // handling of the two external power sides.
                case "GROUND_POWER_UNIT":
                    // An unknown value here leaves every flag and variable untouched, because the
                    // inner switch has no default.
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A verify of OFF needs both external generator sides offline;
                                // with one side still online the item is not marked.
                                if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_GEN_EXT_B_ONLINE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                // This break ends the inner switch, so a verify call never reaches
                                // the action code below it. The same early-break pattern repeats
                                // in nearly every item.
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The OFF action sends control 67090 only for a side that reads
                                // online: parameter 2 for side A and 1 for side B. The ON branch
                                // sends the same control to bring a side online, which is why each
                                // side's state is read before sending.
                                if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67090, 2);
                                    // The one-second pause separates the two sends, so side B is
                                    // read after the command for side A has had time to take
                                    // effect.
                                    await Task.Delay(1000);
                                }
                                if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_B_ONLINE") > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67090, 1);
                                    await Task.Delay(1000);
                                }
                            }
                            // In a mode other than 1 or 2 this OFF branch reads and writes
                            // nothing.
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                // A verify of ON requires both sides online; with only side A up
                                // the item is not marked.
                                if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") > 0 && FSUIPCConnection.ReadLVar("INI_GEN_EXT_B_ONLINE") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            } else
                            {
                                if (flowChk == 1)
                                {
                                    // Availability is written first. Then each side that reads
                                    // offline is sent the connect control, and a side already
                                    // online is skipped so it does not receive the same control a
                                    // second time.
                                    FsuipcMgt.SetLvar("INI_GPU_AVAIL", 1, 4);
                                    if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(67090, 2);
                                        await Task.Delay(1000);
                                    }
                                    if (FSUIPCConnection.ReadLVar("INI_GEN_EXT_B_ONLINE") == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(67090, 1);
                                        await Task.Delay(1000);
                                    }
                                    
                                    // During PREFLIGHT a fixed 45-second wait with code 0 follows.
                                    // Only the bypass, the kill flag or the full countdown ends
                                    // it.
                                    if (CurrentInfo.flightSegment == "PREFLIGHT")
                                    {
                                        WaitForAction(45, "secs for Self Tests", 0);
                                    }
                                    // If external power still reads off after the connect
                                    // attempts, the pilot is asked by voice to start the APU or
                                    // the GPU. The flow then waits up to 360 seconds with code 2,
                                    // which also ends when the APU becomes active.
                                    if (MainWindow.extPwrOn.Value == 0)
                                    {
                                        // The voice prompt is awaited before the blocking wait
                                        // begins, so the prompt is started before the countdown
                                        // appears.
                                        await SoundPlayer.PlaySoundHelper(@"FO\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U");
                                        WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                    }
                                }
                            }

                            break;
                        case "DISCONNECTED":
                            // A verify of DISCONNECTED looks only at the availability variable,
                            // not at the generator sides.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_GPU_AVAIL") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            // Clearing availability is the only action; the sides are not switched
                            // off first. The default profile runs OFF before DISCONNECTED in the
                            // same group.
                            if (flowChk == 1)
                            { FsuipcMgt.SetLvar("INI_GPU_AVAIL", 0, 0); }
                            break;
                    }
                    break;


                //------------------------------CHECKLIST/FLOW--------------------------------//
                case "HYDRAULIC_PUMPS":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                // All three electric pump variables must read above zero. The
                                // action below writes all three to 1, so a completed action passes
                                // this check.
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_GREEN_ELEC_PUMP_LOWER_PB") > 0 &&
                                    FSUIPCConnection.ReadLVar("INI_ENG2_YELLOW_ELEC_PUMP_LOWER_PB") > 0 &&
                                    FSUIPCConnection.ReadLVar("INI_ENG1_BLUE_ELEC_PUMP_LOWER_PB") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The pumps are written one after another without reading their
                                // current state or pausing between writes.
                                FsuipcMgt.SetLvar("INI_ENG1_GREEN_ELEC_PUMP_LOWER_PB", 1, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_YELLOW_ELEC_PUMP_LOWER_PB", 1, 1);
                                FsuipcMgt.SetLvar("INI_ENG1_BLUE_ELEC_PUMP_LOWER_PB", 1, 1);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A verify of OFF mirrors ON: every pump must read exactly 0, and
                                // one pump still on fails the item.
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_GREEN_ELEC_PUMP_LOWER_PB") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_ENG2_YELLOW_ELEC_PUMP_LOWER_PB") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_ENG1_BLUE_ELEC_PUMP_LOWER_PB") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_GREEN_ELEC_PUMP_LOWER_PB", 0, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_YELLOW_ELEC_PUMP_LOWER_PB", 0, 1);
                                FsuipcMgt.SetLvar("INI_ENG1_BLUE_ELEC_PUMP_LOWER_PB", 0, 1);
                            }
                            break;
                    }
                    break;

                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // APU bleed OFF checks for exactly 0 and ON for exactly 1, so any
                                // other stored value fails both labels.
                                if (FSUIPCConnection.ReadLVar("INI_APU_BLEED_BUTTON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The action writes the exact values the two verify tests expect,
                                // so running the action and then the check passes once the write
                                // has landed.
                                FsuipcMgt.SetLvar("INI_APU_BLEED_BUTTON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_APU_BLEED_BUTTON") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_APU_BLEED_BUTTON", 1, 1);
                            }
                            break;
                    }
                    break;

                // The APU item has two start paths. A quick one runs when an engine is already
                // burning fuel; a supervised one, with waits and ECAM page changes, runs when
                // neither engine is.
                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A verify of OFF reads the master switch, while ON reads
                                // MainWindow.apuActiveFlag. ON therefore passes only once the APU
                                // is actually running, not merely once it is switched on.
                                if (FSUIPCConnection.ReadLVar("INI_APU_MASTER_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // APU OFF writes only the master switch. The generator and the
                                // bleed are separate items with their own labels.
                                FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 0, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (MainWindow.apuActiveFlag.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // With either engine running, master and start are written back to
                                // back, with no wait or page change. The call returns straight
                                // away and does not watch the APU spool up.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 1, 5);
                                    FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 1);
                                }
                                else
                                {
                                    // On the cold path the ECAM shows the APU page first. Then the
                                    // master goes on, a ten-second pause follows, start is
                                    // pressed, and a wait of up to 120 seconds ends early once the
                                    // APU active flag rises.
                                    SetEcamPage("APU");
                                    FsuipcMgt.SetLvar("INI_APU_MASTER_SWITCH", 1, 0);
                                    WaitForAction(10, "secs for APU", 0);
                                    FsuipcMgt.SetLvar("INI_APU_START_BUTTON", 1, 0);
                                    WaitForAction(120, "secs for APU to SPOOL", 3);

                                    // After the spool wait the flap variable must read exactly 1
                                    // before the generator is switched on and the ECAM moves to
                                    // the DOOR page. Any other reading gives a voice prompt and a
                                    // further wait of up to 240 seconds, after which the call ends
                                    // without switching the generator on.
                                    if (FSUIPCConnection.ReadLVar("INI_APU_FLAP_PERCENT") == 1)
                                    {
                                        FsuipcMgt.SetLvar("INI_APU_GEN_ON", 1, 2);
                                        SetEcamPage("DOOR");
                                    }
                                    else
                                    {
                                        await SoundPlayer.PlaySoundHelper(@"FO\Check_A_P_U.wav", 0, "Check A P U");
                                        WaitForAction(240, "Start APU before proceeding", 3);
                                    }
                                }
                            }
                            break;
                    }
                    break;

                case "A_P_U_GENERATOR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Generator OFF expects exactly 0, while ON below accepts any
                                // positive value.
                                if (FSUIPCConnection.ReadLVar("INI_APU_GEN_ON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_APU_GEN_ON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_APU_GEN_ON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // Generator ON acts only when A330_APU_RUN reads above zero.
                                // Otherwise the pilot is prompted and the flow waits up to 240
                                // seconds for the APU active flag, and this call still leaves the
                                // generator off.
                                if (FSUIPCConnection.ReadLVar("A330_APU_RUN") > 0)
                                {
                                    FsuipcMgt.SetLvar("INI_APU_GEN_ON", 1, 2);
                                }
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper(@"FO\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(240, "Start APU before proceeding", 3);
                                }
                            }
                            break;
                    }
                    break;

                // Batteries are verified by the first two switches only, although the action
                // writes all three. A third battery in any state does not affect either check.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF needs both of the first two switches at exactly 0.
                                if (FSUIPCConnection.ReadLVar("INI_OVHD_ELEC_BAT_1_PB_IS_AUTO_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_OVHD_ELEC_BAT_2_PB_IS_AUTO_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_1_PB_IS_AUTO_SWITCH", 0, 1);
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_2_PB_IS_AUTO_SWITCH", 0, 1);
                                // The third switch is written together with the first two in both
                                // directions, so ON and OFF leave all three in the same state.
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_3_PB_IS_AUTO_SWITCH", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_OVHD_ELEC_BAT_1_PB_IS_AUTO_SWITCH") > 0 &&
                                    FSUIPCConnection.ReadLVar("INI_OVHD_ELEC_BAT_2_PB_IS_AUTO_SWITCH") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_1_PB_IS_AUTO_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_2_PB_IS_AUTO_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("INI_OVHD_ELEC_BAT_3_PB_IS_AUTO_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                // Fuel pumps are verified by the two outer tank variables alone. The action writes
                // six tank pumps and two standby pumps.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // A verify of OFF needs both outer tanks at 0; the inner and
                                // centre pumps are not read.
                                if (FSUIPCConnection.ReadLVar("INI_OUTER_TANK_LEFT") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_OUTER_TANK_RIGHT") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                //OUTER L 0:OFF, 1:ON
                                //INNER L 0:OFF, 1:ON
                                //CENTER L 0:OFF, 1:ON
                                //CENTER R 0: 1:ON
                                //OUTER R 0: 1:ON
                                //INNER R 0: 1:ON
                                //LEFT STAND BY PUMP 0:OFF, 1:ON 
                                //RIGHT STAND BY PUMP 0:OFF, 1:ON
                                FsuipcMgt.SetLvar("INI_OUTER_TANK_LEFT", 0, 1);
                                FsuipcMgt.SetLvar("INI_INNER_TANK_LEFT", 0, 1);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK_LEFT", 0, 1);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK_RIGHT", 0, 1);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK_RIGHT", 0, 1);
                                FsuipcMgt.SetLvar("INI_INNER_TANK_RIGHT", 0, 1);

                                // The standby pumps are switched along with the tank pumps, so ON
                                // and OFF leave all eight variables in the same state.
                                FsuipcMgt.SetLvar("INI_OUTER_LEFT_STANDBY_PUMP", 0, 1);
                                FsuipcMgt.SetLvar("INI_OUTER_RIGHT_STANDBY_PUMP", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // A verify of ON needs both outer tank pumps above zero.
                                if (FSUIPCConnection.ReadLVar("INI_OUTER_TANK_LEFT") > 0 && FSUIPCConnection.ReadLVar("INI_OUTER_TANK_RIGHT") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                //OUTER L 0:OFF, 1:ON
                                //INNER L 0:OFF, 1:ON
                                //CENTER L 0:OFF, 1:ON
                                //CENTER R 0: 1:ON
                                //OUTER R 0: 1:ON
                                //INNER R 0: 1:ON
                                //LEFT STAND BY PUMP 0:OFF, 1:ON 
                                //RIGHT STAND BY PUMP 0:OFF, 1:ON
                                FsuipcMgt.SetLvar("INI_OUTER_TANK_LEFT", 1, 1);
                                FsuipcMgt.SetLvar("INI_INNER_TANK_LEFT", 1, 1);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK_LEFT", 1, 1);
                                FsuipcMgt.SetLvar("INI_CENTER_TANK_RIGHT", 1, 1);
                                FsuipcMgt.SetLvar("INI_OUTER_TANK_RIGHT", 1, 1);
                                FsuipcMgt.SetLvar("INI_INNER_TANK_RIGHT", 1, 1);

                                FsuipcMgt.SetLvar("INI_OUTER_LEFT_STANDBY_PUMP", 1, 1);
                                FsuipcMgt.SetLvar("INI_OUTER_RIGHT_STANDBY_PUMP", 1, 1);
                            }
                            break;
                    }
                    break;

                // Engine anti-ice is verified on engine 1 only. The action always writes both
                // engines, so both stay in step when this item is used.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_ANTI_ICE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 0, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_ANTI_ICE") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 1, 1);
                                FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 1, 1);
                            }
                            break;
                        // SET is marked done without reading anything, because the wanted state
                        // depends on the weather at the moment the flow ran.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // Anti-ice goes on when the outside temperature is at most 10 C
                                // and precipState is not 2. For example, 8 C with precipState 0
                                // gives ON, 12 C gives OFF, and 5 C with precipState 2 also gives
                                // OFF.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 1, 1);
                                    FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 1, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_ENG1_ANTI_ICE", 0, 1);
                                    FsuipcMgt.SetLvar("INI_ENG2_ANTI_ICE", 0, 1);
                                }
                            }
                            break;
                    }
                    break;

                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Wing anti-ice uses one variable; OFF expects exactly 0 and ON
                                // any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 0, 0);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WING_ANTI_ICE") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 1, 0);
                            }
                            break;
                        // Wing anti-ice SET uses the same temperature and precipitation rule as
                        // engine anti-ice. Both items therefore agree when a flow runs them in
                        // sequence.
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 1, 0);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_WING_ANTI_ICE", 0, 0);
                                }
                            }
                            break;

                    }
                    break;

                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Probe heat OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_PROBE_HEAT") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("INI_PROBE_HEAT", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_PROBE_HEAT") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PROBE_HEAT", 1, 1);
                            }
                            break;

                    }
                    break;

                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Seatbelt OFF expects exactly 0 and ON any positive value. Other
                                // items and the ECAM memo checks also read this same variable.
                                if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_SEATBELTS_SWITCH", 1, 1);
                            }

                            break;
                    }
                    break;

                // The smoking sign switch has three positions, ON 0, AUTO 1 and OFF 2. The stored
                // value rises as the label moves from ON toward OFF, so ON is verified by checking
                // for 0.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 0, 1);
                            }

                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 1, 1);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_NO_SMOKING_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_NO_SMOKING_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                // The emergency exit switch uses the same ordering as the smoking sign: ON 0, ARM
                // 1, OFF 2, each checked for exact equality.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 0, 1);
                            }

                            break;

                        case "ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 1, 1);
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_EMER_EXIT_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_EMER_EXIT_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                // A verify needs all three selectors at the same value. The action writes them
                // without reading their current state first.
                case "ADIRS_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 0
                                    && FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 0
                                    && FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 0, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 0, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 0, 1);
                            }
                            break;

                        case "NAV":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 1
                                    && FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 1
                                    && FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The selectors are written in the order 1, 3, 2. Each write is
                                // independent, so the order does not change the end state.
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 1, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 1, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 1, 1);
                            }
                            break;

                        case "ATT":
                            if (flowChk == 2)
                            {
                                // ATT is position 2 on every selector, and all three must read it
                                // for the item to pass.
                                if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") == 2
                                    && FSUIPCConnection.ReadLVar("INI_IRS2_STATE") == 2
                                    && FSUIPCConnection.ReadLVar("INI_IRS3_STATE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IRS1_STATE", 2, 1);
                                FsuipcMgt.SetLvar("INI_IRS2_STATE", 2, 1);
                                FsuipcMgt.SetLvar("INI_IRS3_STATE", 2, 1);
                            }
                            break;
                    }
                    break;

                case "GROUND_CONTROL":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Ground control OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_GND_CTL") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_GND_CTL", 0, 1);
                            }

                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_GND_CTL") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_GND_CTL", 1, 1);
                            }
                            break;
                    }
                    break;

                case "CREW_OXYGEN_SUPPLY":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Crew oxygen OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_CREW_SUPPLY") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CREW_SUPPLY", 0, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CREW_SUPPLY") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CREW_SUPPLY", 1, 0);
                            }
                            break;
                    }
                    break;

                // Crossbleed positions are CLOSE 0, AUTO 1 and OPEN 2, each verified by exact
                // equality.
                case "X_BLEED":
                    switch (value)
                    {
                        case "CLOSE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_XBLEED_MODE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_XBLEED_MODE", 0, 1);
                            }

                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_XBLEED_MODE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_XBLEED_MODE", 1, 1);
                            }
                            break;

                        case "OPEN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_XBLEED_MODE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_XBLEED_MODE", 2, 1);
                            }
                            break;
                    }
                    break;

                // Pack flow positions are LOW 0, NORM 1 and HI 2, each verified by exact equality.
                case "PACK_FLOW":
                    switch (value)
                    {
                        case "LOW":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_PACK_FLOW") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK_FLOW", 0, 1);
                            }

                            break;

                        case "NORM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_PACK_FLOW") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK_FLOW", 1, 1);
                            }
                            break;

                        case "HI":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_PACK_FLOW") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK_FLOW", 2, 1);
                            }
                            break;
                    }
                    break;

                case "PACKS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Both packs must match for OFF or ON to pass; one pack in the
                                // other state fails the item.
                                if (FSUIPCConnection.ReadLVar("INI_PACK1_BUTTON") == 0 &&
                                    FSUIPCConnection.ReadLVar("INI_PACK2_BUTTON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 0, 1);
                                FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_PACK1_BUTTON") > 0 &&
                                    FSUIPCConnection.ReadLVar("INI_PACK2_BUTTON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 1, 1);
                                FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 1, 1);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                // SET is marked without reading the buttons, since the wanted
                                // state comes from the flight plan.
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // Packs go off only when Perf_DepPacks starts with NO, compared
                                // case-sensitively. NO PACKS or NO gives off, while no, OFF or ON
                                // gives on. If Perf_DepPacks is null, calling StartsWith on it
                                // throws.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 0, 1);
                                    FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 0, 1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("INI_PACK1_BUTTON", 1, 1);
                                    FsuipcMgt.SetLvar("INI_PACK2_BUTTON", 1, 1);
                                }
                            }
                            break;
                    }

                    break;

                case "HOT_AIR":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_BULK_HOT_AIR_STATE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BULK_HOT_AIR_STATE", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_BULK_HOT_AIR_STATE") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {

                                FsuipcMgt.SetLvar("INI_BULK_HOT_AIR_STATE", 1, 1);
                            }
                            break;
                    }
                    break;

                // The flag is set before the value switch, and no branch reads flowChk. Both flow
                // and verify calls therefore mark the item and write the temperature levels.
                case "AIR_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            // LOW, MED, HIGH and MAX map to 25, 50, 75 and 100 on both cabin
                            // zones. Any other value writes nothing, but the item is still marked.
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 25, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 50, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 75, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_1", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_2", 100, 1);
                            break;
                    }
                    break;

                // Cargo uses the same 25 to 100 scale on zones 3 and 4, with the same
                // unconditional marking and the same writes in every mode.
                case "CARGO_TEMPERATURE":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 25, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 25, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 50, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 50, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 75, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 75, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_3", 100, 1);
                            FsuipcMgt.SetLvar("INI_AIRCOND_LVL_4", 100, 1);
                            break;
                    }

                    break;

                case "WIPERS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // The captain and first officer wipers must both match: OFF 0,
                                // SLOW 1, FAST 2.
                                if (FSUIPCConnection.ReadLVar("CPT_WIPER_SWITCH") == 0 &&
                                    FSUIPCConnection.ReadLVar("FO_WIPER_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }

                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("CPT_WIPER_SWITCH", 0, 1);
                                FsuipcMgt.SetLvar("FO_WIPER_SWITCH", 0, 1);
                            }
                            break;
                        case "SLOW":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("CPT_WIPER_SWITCH") == 1 &&
                                    FSUIPCConnection.ReadLVar("FO_WIPER_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // Both wipers are written together, so the action always leaves
                                // the two sides in the position the verify expects.
                                FsuipcMgt.SetLvar("CPT_WIPER_SWITCH", 1, 1);
                                FsuipcMgt.SetLvar("FO_WIPER_SWITCH", 1, 1);
                            }
                            break;

                        case "FAST":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("CPT_WIPER_SWITCH") == 2 &&
                                    FSUIPCConnection.ReadLVar("FO_WIPER_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("CPT_WIPER_SWITCH", 2, 1);
                                FsuipcMgt.SetLvar("FO_WIPER_SWITCH", 2, 1);
                            }
                            break;

                    }
                    break;

                case "VENTILATION_EXTRACT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Extract valve OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_CABIN_EXTRACT_VALVE_BUTTON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CABIN_EXTRACT_VALVE_BUTTON", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CABIN_EXTRACT_VALVE_BUTTON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CABIN_EXTRACT_VALVE_BUTTON", 1, 1);
                            }
                            break;
                    }
                    break;

                case "VENTILATION_CABIN_FANS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Cabin fans OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_CABIN_FANS_BUTTON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CABIN_FANS_BUTTON", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CABIN_FANS_BUTTON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CABIN_FANS_BUTTON", 1, 1);
                            }
                            break;
                    }
                    break;

                // Autopilot state is read from INI_ap1_on and INI_ap2_on, but changed by writing
                // the AP button variables. For every autopilot label, the state variable and the
                // button variable are different.
                case "AUTOPILOT":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2)
                            {
                                // A verify of ON passes with either autopilot engaged, while OFF
                                // below needs both disengaged.
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0 || FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // ON writes the AP1 button without reading its state first. The
                                // AP1_ON label, by contrast, skips the write when AP1 already
                                // reads engaged.
                                FsuipcMgt.SetLvar("INI_AP1_BUTTON", 1, 1);                              
                            }
                            break;

                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") == 0 && FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            {
                                if (flowChk == 1)
                                {
                                    // Each engaged autopilot gets one button write and a
                                    // disengaged one is left alone. The same button write is used
                                    // both to engage and to disengage, so the state must be read
                                    // first.
                                    if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1);
                                    if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                        FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1);
                                }

                                // This break inside the bare block ends the OFF case, so control
                                // never falls into AP1_ON.
                                break;
                            }

                        case "AP1_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            // The state guard makes the action one-way: AP1_ON writes the button
                            // only while AP1 reads 0. Calling it twice therefore does not undo the
                            // first call.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                            { FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1); }
                            break;

                        case "AP1_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            // AP1_OFF is the mirror image: it writes the same button only while
                            // AP1 reads engaged.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                            { FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1, 1); }
                            break;

                        case "AP2_ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            // AP2 uses the same guard as AP1, with its own state and button
                            // variables.
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                            { FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1); }
                            break;

                        case "AP2_OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                            { FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1, 1); }
                            break;
                    }
                    break;

                // Speed knob PULL and PUSH both act through the managed speed button, and the
                // dashed-speed variable decides whether a press is needed. PULL is verified by a
                // display that is not dashed (0), PUSH by a dashed one (above 0).
                case "SPEED_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_FCU_SPD_DASHED") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            {
                                // PULL presses only while the speed reads dashed, and PUSH only
                                // while it does not. Each label moves the display toward its own
                                // verified state and does nothing once it is there.
                                if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_FCU_SPD_DASHED") > 0)
                                    FsuipcMgt.SetLvar("INI_FCU_MANAGED_SPEED_BUTTON", 1, 1);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_FCU_SPD_DASHED") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1 && FSUIPCConnection.ReadLVar("INI_FCU_SPD_DASHED") == 0)
                            {
                                FsuipcMgt.SetLvar("INI_FCU_MANAGED_SPEED_BUTTON", 1, 1);

                            }
                            break;

                    }
                    break;

                // The altitude knob uses separate pull and push command variables and is verified
                // through INI_FCU_ALT_DOT: PULL passes on 0, PUSH on anything above 0. The
                // commands are written without checking the current state.
                case "ALTITUDE_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_FCU_ALT_DOT") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PULL_COMMAND", 1, 1);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_FCU_ALT_DOT") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FCU_ALTITUDE_PUSH_COMMAND", 1, 1);
                            }
                            break;
                    }
                    break;

                // The heading knob writes the roll mode directly: PULL sets 2 and PUSH sets 0.
                case "HEADING_KNOB":
                    switch (value)
                    {
                        case "PULL":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ROLL_MODE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ROLL_MODE", 2, 0);
                            }
                            break;

                        case "PUSH":
                            if (flowChk == 2)
                            {
                                // A verify of PUSH accepts every roll mode other than 2, so a mode
                                // of 1 also counts as pushed.
                                if (FSUIPCConnection.ReadLVar("INI_ROLL_MODE") != 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ROLL_MODE", 0, 0);
                            }
                            break;
                    }
                    break;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            // Both altitudes are parsed before the mode test, so a verify call
                            // parses them too, even though it never uses them.
                            var depInitAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                            var alt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

                            if (flowChk == 2)
                            {
                                // The verify passes when the altitude dial reads above 999. It
                                // does not compare the dial with the planned value.
                                if (FSUIPCConnection.ReadLVar("INI_Altitude_Dial") > 999)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }

                            if (flowChk == 1)
                            {
                                // The departure initial altitude wins. The flight plan altitude is
                                // used only when the initial one is 999 or less. For example,
                                // initial 5000 dials 5000; initial 0 with 35000 planned dials
                                // 35000; both at 999 or less dial nothing.
                                if (depInitAlt > 999)
                                {
                                    Controls_Actions.IniBuilds.SetA300Altitude(depInitAlt);
                                }
                                else if (alt > 999)
                                {
                                    Controls_Actions.IniBuilds.SetA300Altitude(alt);
                                }
                                // The one-second pause runs after either branch, including the
                                // case where nothing was dialled.
                                await Task.Delay(1000);
                            }
                            break;
                        // READBACK ignores flowChk: it always speaks the current dial and stores
                        // it in CheckListAndFlows.readback1.
                        case "READBACK":
                            var thisNumber = FSUIPCConnection.ReadLVar("INI_Altitude_Dial");

                            // Format F0 rounds for speech while the int cast below truncates. A
                            // dial of 4999.6 is therefore spoken as 5000 but stored as 4999.
                            await SoundPlayer.PlayBackChar(thisNumber.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)thisNumber;
                            break;
                    }
                    break;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // The runway heading is parsed from the stored runway data even on a
                            // verify call. The verify then passes without comparing the dial to
                            // it.
                            var heading = Utility.CheckStringForDouble(FlightPlan.StoredRunwayData.DepRwyHdg);
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The parsed heading is written exactly as parsed; no wrap into
                                // the 0 to 359 range happens here.
                                FsuipcMgt.SetLvar("INI_HEADING_DIAL", heading, 1);
                            }
                            break;
                        case "READBACK":
                            var hdg = FSUIPCConnection.ReadLVar("INI_HEADING_DIAL");

                            await SoundPlayer.PlayBackChar(hdg.ToString("F0"), true);
                            // The dial is read a second time for the stored value. A change
                            // between the two reads makes the spoken number and the stored number
                            // differ.
                            CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("INI_HEADING_DIAL");
                            break;
                    }
                    break;

                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            // V2 is parsed from the flight plan; the verify below passes without
                            // reading the dial.
                            var v2 = Utility.CheckStringForDouble(FlightPlan.Data.Perf_DepV2);
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            // V2 is written only when it parses above 50, so a missing or zero V2
                            // leaves the dial as it was.
                            if (flowChk == 1 && v2 > 50)
                            {
                                FsuipcMgt.SetLvar("INI_Airspeed_Dial", v2, 1);
                            }

                            break;
                        case "READBACK":
                            var airSpeed = FSUIPCConnection.ReadLVar("INI_Airspeed_Dial");

                            await SoundPlayer.PlayBackChar(airSpeed.ToString("F0"), true);
                            // As with heading, the spoken and stored speeds come from two separate
                            // reads of the same dial.
                            CheckListAndFlows.readback1 = (int)FSUIPCConnection.ReadLVar("INI_Airspeed_Dial");
                            break;
                    }
                    break;

                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Flight directors OFF needs both at exactly 0, and ON needs both
                                // above zero.
                                if (FSUIPCConnection.ReadLVar("INI_FD1_ON") == 0 && FSUIPCConnection.ReadLVar("INI_FD2_ON") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FD1_ON", 0, 1);
                                FsuipcMgt.SetLvar("INI_FD2_ON", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_FD1_ON") > 0 && FSUIPCConnection.ReadLVar("INI_FD2_ON") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_FD1_ON", 1, 1);
                                FsuipcMgt.SetLvar("INI_FD2_ON", 1, 1);
                            }
                            break;


                    }
                    break;

                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2)
                            {
                                // Gear is verified from MainWindow.acftLndgGear: 0 for UP and any
                                // positive value for DOWN. It is moved with the simulator's
                                // standard gear controls rather than a local variable.
                                if (MainWindow.acftLndgGear.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // GEAR_UP and GEAR_DOWN are sent without reading the current gear
                                // state and without a pause afterwards.
                                FSUIPCConnection.SendControlToFS(FsControl.GEAR_UP, 1);
                            }
                            break;
                        case "DOWN":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftLndgGear.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 1);
                            }
                            break;
                    }
                    break;

                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "LOW":
                            if (flowChk == 2)
                            {
                                // Auto brake levels are LOW 1, MED 2 and MAX 3, each verified by
                                // exact equality.
                                if (FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 1, 1);
                            }

                            break;

                        case "MED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }

                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 2, 1);
                            }
                            break;
                        case "MAX":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_AUTOBRAKE_LEVEL") == 3)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 3, 1);
                            }
                            break;
                        case "SET":
                            {
                                // SET is marked without reading the selector, because the level
                                // comes from the arrival performance data.
                                if (flowChk == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                    // This break leaves the inner value switch from inside the
                                    // braces, so a verify call skips the action.
                                    break;
                                }
                                if (flowChk == 1)
                                {
                                    // The action writes 2 first, then overrides it only for the
                                    // arrival settings LOW (1) and HIGH (3). Any other text,
                                    // including MED, MAX or null, leaves 2, because a string
                                    // switch on null matches no case.
                                    FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 2, 1);
                                    switch (FlightPlan.Data.Perf_ArvAutoBrakes)
                                    {
                                        case "LOW": //1
                                            FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 1, 1);
                                            break;
                                        case "HIGH": //3
                                            FsuipcMgt.SetLvar("INI_AUTOBRAKE_LEVEL", 3, 1);
                                            break;
                                    }
                                }
                            }
                            break;

                    }
                    break;

                case "CLOCK":
                    switch (value)
                    {
                        case "STOP":
                            if (flowChk == 2)
                            {
                                // Clock positions are RUN 0, STOP 1 and RESET 2, each verified by
                                // exact equality.
                                if (FSUIPCConnection.ReadLVar("INI_CLOCK_RUN_STATE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CLOCK_RUN_STATE", 1, 1);
                            }

                            break;

                        case "RUN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CLOCK_RUN_STATE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CLOCK_RUN_STATE", 0, 1);
                            }
                            break;

                        case "RESET":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_CLOCK_RUN_STATE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_CLOCK_RUN_STATE", 2, 1);
                            }


                            break;
                    }
                    break;

                case "CAPTAINS_CHRONO":
                    // The flag is set before the mode switch, so this item is marked complete
                    // whatever flowChk is.
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (flowChk)
                    {
                        case 1:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case 2:
                            FsuipcMgt.SetLvar("INI_FO_CHRONO_BUTTON", 1, 1);
                            break;
                    }
                    break;

                case "FIRST_OFFICERS_CHRONO":
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (flowChk)
                    {
                        case 1:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case 2:
                            FsuipcMgt.SetLvar("INI_FO_CHRONO_BUTTON", 1, 1);
                            break;
                    }
                    break;

                case "ANTI_SKID":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Anti-skid OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_ANTISKID_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ANTISKID_SWITCH", 0, 1);
                            }

                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ANTISKID_SWITCH") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_ANTISKID_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2)
                            {
                                // Baro IN needs both HPA selector variables at 0, and the action
                                // writes both to 0.
                                if (FSUIPCConnection.ReadLVar("XMLVAR_BARO_SELECTOR_HPA_1") == 0 &&
                                    FSUIPCConnection.ReadLVar("XMLVAR_BARO_SELECTOR_HPA_2") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_BARO_SELECTOR_HPA_1", 0, 1);
                                FsuipcMgt.SetLvar("XMLVAR_BARO_SELECTOR_HPA_2", 0, 1);
                            }

                            break;
                        case "HPA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("XMLVAR_BARO_SELECTOR_HPA_1") > 0 &&
                                    FSUIPCConnection.ReadLVar("XMLVAR_BARO_SELECTOR_HPA_2") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_BARO_SELECTOR_HPA_1", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_BARO_SELECTOR_HPA_2", 1, 1);
                            }
                            break;
                    }
                    break;

                case "EFIS_FILTER":
                    // The EFIS filter verify passes without reading the buttons. Every mode other
                    // than 2 runs the action, not only mode 1.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    switch (value)
                    {
                        case "NONE":
                            // NONE clears the five filter buttons in turn, so every filter starts
                            // from off.
                            FsuipcMgt.SetLvar("INI_EFIS_FO_ARPT_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_FO_NDB_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_FO_VOR_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_FO_FIXES_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_FO_CSTR_BUTTON", 0, 1);
                            break;
                        case "CSTR":
                            // A single-filter label writes only its own button, and earlier
                            // filters stay as they were. Running NONE first gives a known starting
                            // point.
                            FsuipcMgt.SetLvar("INI_EFIS_FO_CSTR_BUTTON", 1, 1);
                            break;
                        case "VOR":
                            FsuipcMgt.SetLvar("INI_EFIS_FO_VOR_BUTTON", 1, 1);
                            break;
                        case "WPT":
                            FsuipcMgt.SetLvar("INI_EFIS_FO_FIXES_BUTTON", 1, 0); ;
                            break;
                        case "NDB":
                            FsuipcMgt.SetLvar("INI_EFIS_FO_NDB_BUTTON", 1, 0); ;
                            break;
                        case "ARPT":
                            FsuipcMgt.SetLvar("INI_EFIS_FO_ARPT_BUTTON", 1, 0);
                            break;
                    }
                    break;

                case "LS_MODE":
                    // The LS item is marked in every mode, but the LS button is written only in
                    // mode 1.
                    CheckListAndFlows._isCheckListItemSet = true;

                    if (flowChk == 1)
                    {
                        FsuipcMgt.SetLvar("INI_LS_FO", 1, 1);
                    }
                    break;
                case "EFIS_MODE":
                    // modeNum starts at 0, so any label not matched below writes map mode 0.
                    double modeNum = 0;

                    // The verify passes without reading the switch; every other mode falls into
                    // the bare block below.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    {
                        // Mode names map to the switch as LS 0, VOR 1, NAV 2, ARC 3 and PLN 4.
                        // Only the exact text LS also writes the LS button, so an unlisted label
                        // such as ILS writes mode 0 without it.
                        if (value == "LS") { modeNum = 0; FsuipcMgt.SetLvar("INI_LS_FO", 1, 1); }
                        else if (value == "VOR") { modeNum = 1; }
                        else if (value == "NAV") { modeNum = 2; }
                        else if (value == "ARC") { modeNum = 3; }
                        else if (value == "PLN") { modeNum = 4; }
                        FsuipcMgt.SetLvar("INI_MAP_MODE_FO_SWITCH", modeNum, 1);
                    }
                    break;
                case "EFIS_RANGE":
                    double rangeNum = 0;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }

                    // Range labels map 20 to 1 through 320 to 5, one step per doubling of
                    // distance. An unlisted label, including 10, writes 0.
                    if (value == "20") { rangeNum = 1; }
                    if (value == "40") { rangeNum = 2; }
                    if (value == "80") { rangeNum = 3; }
                    if (value == "160") { rangeNum = 4; }
                    if (value == "320") { rangeNum = 5; }
                    FsuipcMgt.SetLvar("INI_MAP_RANGE_FO_SWITCH", rangeNum, 1);
                    break;

                // Captain-side copy of the first officer filter item, with the same mode rule and
                // the same per-button writes.
                case "EFIS_FILTER_CAPT":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    switch (value)
                    {
                        // NONE clears all five captain filter buttons in turn.
                        case "NONE":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_ARPT_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_NDB_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_VOR_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_FIXES_BUTTON", 0, 0);
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_CSTR_BUTTON", 0, 1);
                            break;
                        case "CSTR":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_CSTR_BUTTON", 1, 1);
                            break;
                        case "VOR":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_VOR_BUTTON", 1, 1);
                            break;
                        case "WPT":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_FIXES_BUTTON", 1, 0);
                            break;
                        case "NDB":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_NDB_BUTTON", 1, 0);
                            break;
                        case "ARPT":
                            FsuipcMgt.SetLvar("INI_EFIS_CPT_ARPT_BUTTON", 1, 0);
                            break;
                    }

                    break;

                case "LS_MODE_CAPT":

                    // The captain LS item is marked in every mode, and the button is written only
                    // in mode 1.
                    CheckListAndFlows._isCheckListItemSet = true;

                    if (flowChk == 1)
                    {
                        FsuipcMgt.SetLvar("INI_LS_CAPTAIN", 1, 1);
                    }
                    break;

                case "EFIS_MODE_CAPT":
                    double modeNumCapt = 0;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    {
                        // The captain map mode uses the same 0 to 4 mapping; only the exact text
                        // LS writes the captain LS button.
                        if (value == "LS") { modeNumCapt = 0; FsuipcMgt.SetLvar("INI_LS_CAPTAIN", 1, 1); }
                        else if (value == "VOR") { modeNumCapt = 1; }
                        else if (value == "NAV") { modeNumCapt = 2; }
                        else if (value == "ARC") { modeNumCapt = 3; }
                        else if (value == "PLN") { modeNumCapt = 4; }
                        FsuipcMgt.SetLvar("INI_MAP_MODE_CAPT_SWITCH", modeNumCapt, 1);
                    }
                    break;

                case "EFIS_RANGE_CAPT":
                    double rangeNumCapt = 0;

                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    // The captain range uses the same 1 to 5 mapping, and 0 for any unlisted
                    // label.
                    if (value == "20") { rangeNumCapt = 1; }
                    if (value == "40") { rangeNumCapt = 2; }
                    if (value == "80") { rangeNumCapt = 3; }
                    if (value == "160") { rangeNumCapt = 4; }
                    if (value == "320") { rangeNumCapt = 5; }

                    FsuipcMgt.SetLvar("INI_MAP_RANGE_CAPT_SWITCH", rangeNumCapt, 1);
                    break;

                //------------------------------ ECAM ACTIONS------------------------------//
                case "ECAM_PAGE":
                    // ECAM page requests are marked on verify without reading the display.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    // CLR is kept out of SetEcamPage, which would write page 0 for it. Instead the
                    // clear key is pressed, held for half a second and released.
                    if (value != "CLR") SetEcamPage(value);

                    if (value == "CLR")
                    {
                        FsuipcMgt.SetLvar("PUSH_ECAM_CLR", 1, 0);
                        // The half-second hold separates the press from the release. Without it,
                        // the two writes land back to back.
                        await Task.Delay(500);
                        FsuipcMgt.SetLvar("PUSH_ECAM_CLR", 0, 2);
                    }
                    break;

                // Memo checks only read state and never act, whatever flowChk is. When a condition
                // is not met, the flag is simply left alone.
                case "ECAM_MEMO":
                    switch (value)
                    {
                        case "TAKEOFF_NO_BLUE":
                            // The takeoff memo needs spoilers not armed, seatbelt signs on and the
                            // flap handle above 0.
                            if (MainWindow.acftSpoilerArmed.Value == 0
                                && FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0
                                && FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;
                        case "LANDING_NO_BLUE":
                            // The landing memo needs seatbelt signs on, the flap handle at 2 or
                            // more, and a landing gear value above 1000.
                            if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0
                                && FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") >= 2
                                && MainWindow.acftLndgGear.Value > 1000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;
                    }
                    break;

                case "ECAM_STATUS":
                    switch (value)
                    {
                        // CHECKED shows the status page and marks the item in every mode. PRESS
                        // shows the page in modes 1 and 2, but marks only in mode 2.
                        case "CHECKED":
                            SetEcamPage("STATUS");
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "PRESS":
                            if (flowChk == 2)
                            {
                                SetEcamPage("STATUS");
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                SetEcamPage("STATUS");
                            }
                            break;
                    }
                    break;

                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2)
                            {
                                // Flaps UP is verified by handle position 0 and DOWN by any
                                // position above 0.
                                if (FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // UP and DOWN each move one step through the simulator's flap
                                // controls, followed by a one-second pause.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0);
                                await Task.Delay(1000);
                            }
                            break;

                        case "DOWN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0);
                                await Task.Delay(1000);
                            }

                            break;

                        case "SET":
                            if (flowChk == 2)
                            {
                                // SET is marked without reading the handle, because the target
                                // depends on the flight plan and the weather.
                                CheckListAndFlows._isCheckListItemSet = true;
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // At 0 C or colder, with the user's cold-weather option on, flap
                                // setting is handed to ColdWeatherOps.MonitorFlaps and awaited.
                                // Otherwise the departure flap number is selected at once.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    await ColdWeatherOps.MonitorFlaps();
                                }
                                else
                                {
                                    // The departure flap number picks the matching control from
                                    // FLAPS_1 to FLAPS_3. Any value that does not parse to 1, 2 or
                                    // 3 sends FLAPS_1; for example, "2" sends FLAPS_2 and "0"
                                    // sends FLAPS_1.
                                    var flapNum = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                    if (flapNum == 1 || flapNum == 2 || flapNum == 3)
                                    {
                                        switch (flapNum)
                                        {
                                            case 1:
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                                                break;
                                            case 2:
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 0);
                                                break;
                                            case 3:
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_3, 0);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                                    }
                                }
                            }

                            break;

                        case "COLD_WX":
                            // COLD_WX applies the same flap mapping with no flowChk test and never
                            // marks the item, so it also acts on a verify call.
                            var fpNum = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            if (fpNum == 1 || fpNum == 2 || fpNum == 3)
                            {
                                switch (fpNum)
                                {
                                    case 1:
                                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                                        break;
                                    case 2:
                                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_2, 0);
                                        break;
                                    case 3:
                                        FSUIPCConnection.SendControlToFS(FsControl.FLAPS_3, 0);
                                        break;
                                }
                            }
                            else
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_1, 0);
                            }


                            break;
                    }
                    break;

                // Speed brake and spoilers share one body. Arm state is read from
                // MainWindow.acftSpoilerArmed and changed with control 66068: parameter 1 arms, 0
                // disarms.
                case "SPEED_BRAKE":
                case "SPOILERS":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftSpoilerArmed.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // The control is sent only when the state differs, so repeating
                                // DISARM on a disarmed aircraft sends nothing and skips the pause.
                                if (MainWindow.acftSpoilerArmed.Value > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(66068, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break;

                        case "ARMED":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftSpoilerArmed.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                if (MainWindow.acftSpoilerArmed.Value == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(66068, 1);
                                    await Task.Delay(1000);
                                }
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF is verified by spoiler position 0 rather than by arm state.
                                // Its action sends control 66065 without checking first.
                                if (MainWindow.acftSpoilerPosn.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(66065, 1);
                            }
                            break;
                    }
                    break;

                // The parking brake follows the same read-then-send pattern with control 67271:
                // parameter 1 for ON, 0 for OFF, with a one-second pause after a send.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftParkingBrake.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                if (MainWindow.acftParkingBrake.Value > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67271, 0);
                                    await Task.Delay(1000);
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (MainWindow.acftParkingBrake.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                if (MainWindow.acftParkingBrake.Value == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(67271, 1);
                                    await Task.Delay(1000);
                                }
                            }
                            break;
                    }
                    break;

                case "THROTTLES":
                    switch (value)
                    {
                        case "CLIMB":
                            if (flowChk == 2)
                            {
                                // Throttle labels are verified from engine 1 alone, using bands:
                                // IDLE below 500, CLIMB 500 to 5999, FLEX 6000 to 11999 and TOGA
                                // 12000 or more. For example, a lever at 8000 passes FLEX and
                                // fails CLIMB.
                                if (MainWindow.Eng1_Throttle.Value >= 500 && MainWindow.Eng1_Throttle.Value < 6000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // CLIMB sets both levers to 1000, inside the CLIMB band, so the
                                // action passes its own check.
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 1000);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 1000);
                            }
                            break;

                        case "FLEX":
                            if (flowChk == 2)
                            {
                                if (MainWindow.Eng1_Throttle.Value >= 6000 && MainWindow.Eng1_Throttle.Value < 12000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // FLEX sets both levers to 8000, inside the 6000 to 11999 FLEX
                                // band.
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_SET, 8000);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_SET, 8000);
                            }
                            break;

                        case "TOGA":
                            if (flowChk == 2)
                            {
                                if (MainWindow.Eng1_Throttle.Value >= 12000)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                // TOGA and IDLE use the full and cut controls instead of a lever
                                // value, so their end position is whatever those controls produce.
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 1);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 1);
                            }
                            break;

                        case "IDLE":
                            if (flowChk == 2)
                            {
                                if (MainWindow.Eng1_Throttle.Value < 500)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_CUT, 1);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_CUT, 1);
                            }
                            break;
                    }
                    break;
                case "ENGINE_MODE":
                    switch (value)
                    {
                        case "CRANK":
                            if (flowChk == 2)
                            {
                                // Ignition knob positions are CRANK 0, NORM 1 and IGN 2, the same
                                // values WaitForAction watches for codes 100 and 101.
                                if (FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 0, 1);
                            }
                            break;

                        case "NORM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 1, 1);
                            }
                            break;
                        case "IGN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_IGNITION_KNOB") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_IGNITION_KNOB", 2, 1);
                            }
                            break;

                        // SET marks the item without reading or writing anything.
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                    }
                    break;

                case "ENGINE_MASTER_1":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Engine master state is read from INI_ENG1_MASTER but changed by
                                // writing INI_MIXTURE_RATIO1_HANDLE. The verify and the action
                                // therefore use different variables.
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_MASTER") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ENG1_MASTER") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 1, 1);
                            }
                            break;
                        case "START":
                            // START marks the item before anything happens, in every mode.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                // In mode 1 the fuel handle opens first, then Ground_Actions is
                                // asked to start engine 1.
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO1_HANDLE", 1, 1);
                                Ground_Actions.CallEngStart("1");
                                // The first wait lasts up to 60 seconds and ends when engine 1
                                // lights (code 4). A fixed five-second wait follows, which only
                                // the bypass or the kill flag shortens.
                                WaitForAction(60, "Wait For Engine Start", 4);
                                WaitForAction(5, "Montior Engine", 0);
                            }
                            break;
                    }
                    break;

                // Engine 2 mirrors engine 1, with its own handle variable and code 5 for its
                // combustion flag.
                case "ENGINE_MASTER_2":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ENG2_MASTER") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_ENG2_MASTER") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 1, 1);
                            }
                            break;
                        case "START":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_MIXTURE_RATIO2_HANDLE", 1, 1);
                                Ground_Actions.CallEngStart("2");
                                WaitForAction(60, "Wait For Engine Start", 5);
                                WaitForAction(5, "Montior Engine", 0);
                            }
                            break;
                    }
                    break;

                case "TRANSPONDER_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2)
                            {
                                // Transponder positions on INI_TCAS_STBY_STATE are STBY 0, AUTO 1
                                // and ON 2.
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_STBY_STATE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_STBY_STATE", 0, 1);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_STBY_STATE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_STBY_STATE", 1, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_STBY_STATE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_STBY_STATE", 2, 1);
                            }
                            break;
                    }
                    break;

                case "TCAS_TRAFFIC":
                    switch (value)
                    {
                        case "THRT":
                            if (flowChk == 2)
                            {
                                // TCAS traffic display positions are THRT 0, ALL 1, ABOVE 2 and
                                // BELOW 3.
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }

                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE", 0, 1);
                            }
                            break;

                        case "ALL":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE", 1, 1);
                            }
                            break;
                        case "ABOVE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE", 2, 1);
                            }
                            break;

                        case "BELOW":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE") == 3)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE", 3, 1);
                            }
                            break;
                    }
                    break;

                case "TCAS_MODE":
                    switch (value)
                    {
                        case "STBY":
                            if (flowChk == 2)
                            {
                                // TCAS pedestal modes are STBY 0, TA 1 and TA_RA 2, on a variable
                                // separate from the traffic display.
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE_PEDESTAL") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }

                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE_PEDESTAL", 0, 1);
                            }
                            break;

                        case "TA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE_PEDESTAL") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE_PEDESTAL", 1, 1);
                            }
                            break;

                        case "TA_RA":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_MODE_PEDESTAL") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_MODE_PEDESTAL", 2, 1);
                            }
                            break;
                    }
                    break;

                case "ALT_REPORTING":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Altitude reporting OFF expects exactly 0 and ON exactly 1.
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_ALT_STATE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }

                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_ALT_STATE", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TCAS_ALT_STATE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TCAS_ALT_STATE", 1, 1);
                            }
                            break;
                    }
                    break;

                case "WEATHER_RADAR":
                    switch (value)
                    {
                        case "ONE":
                            if (flowChk == 2)
                            {
                                // Radar system switch positions are ONE 0, OFF 1 and TWO 2.
                                if (FSUIPCConnection.ReadLVar("INI_WX_SYS_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_SYS_SWITCH", 0, 1);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WX_SYS_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_SYS_SWITCH", 1, 1);
                            }
                            break;

                        case "TWO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WX_SYS_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_SYS_SWITCH", 2, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON is verified as anything but 1, so either system counts, and
                                // its action writes 0, the same as ONE.
                                if (FSUIPCConnection.ReadLVar("INI_WX_SYS_SWITCH") != 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_SYS_SWITCH", 0, 1);
                            }
                            break;

                    }



                    break;

                case "WEATHER_MODE":
                    switch (value)
                    {
                        case "WX":
                            if (flowChk == 2)
                            {
                                // Radar modes are WX 0, WX+T 1, TURB 2 and MAP 3.
                                if (FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 0, 1);
                            }
                            break;

                        case "WX+T":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 1, 1);
                            }
                            break;

                        case "TURB":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 2, 1);
                            }
                            break;
                        case "MAP":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WXR_MODE") == 3)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WXR_MODE", 3, 1);
                            }
                            break;
                    }
                    break;

                case "P_W_S":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Predictive windshear is inverted: OFF writes and expects 1, and
                                // AUTO writes and expects 0.
                                if (FSUIPCConnection.ReadLVar("INI_WX_PWS_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_PWS_SWITCH", 1, 1);
                            }
                            break;

                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WX_PWS_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WX_PWS_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                case "COCKPIT_DOOR":
                    switch (value)
                    {
                        case "UNLOCKED":
                            if (flowChk == 2)
                            {
                                // Door lock positions are LOCKED 0, ARM 1 and UNLOCKED 2.
                                if (FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_LOCK_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_LOCK_SWITCH", 2, 1);
                            }
                            break;
                        case "ARM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_LOCK_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_LOCK_SWITCH", 1, 1);
                            }
                            break;
                        case "LOCKED":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_COCKPIT_DOOR_LOCK_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_COCKPIT_DOOR_LOCK_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                case "RUDDER_TRIM":
                    switch (value)
                    {
                        // CHECKED marks the item without any action, in every mode.
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "CENTER":
                            if (flowChk == 2)
                            {
                                // Trim switch positions are LEFT 0, CENTER 1 and RIGHT 2.
                                if (FSUIPCConnection.ReadLVar("XMLVAR_RUDDERTRIM_SWITCH_1") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_RUDDERTRIM_SWITCH_1", 1, 0);
                            }
                            break;
                        case "RIGHT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("XMLVAR_RUDDERTRIM_SWITCH_1") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_RUDDERTRIM_SWITCH_1", 2, 0);
                            }
                            break;
                        case "LEFT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("XMLVAR_RUDDERTRIM_SWITCH_1") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_RUDDERTRIM_SWITCH_1", 0, 0);
                            }
                            break;
                        case "RESET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            // RESET marks the item and writes the reset request in every mode,
                            // verify calls included.
                            FsuipcMgt.SetLvar("RUDDER_TRIM_RESET_REQ", 1, 1);
                            break;
                    }
                    break;

                case "COCKPIT_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // The dome switch is inverted relative to the labels: OFF expects
                                // and writes 1, and ON expects and writes 0.
                                if (FSUIPCConnection.ReadLVar("INI_DOME_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_DOME_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                        case "SET":
                            // SET marks and writes in every mode. It writes 0 when timeOfDay is
                            // anything but 1, and 2 when it is 1.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1)
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 0, 1);
                            } else
                            {
                                FsuipcMgt.SetLvar("INI_DOME_LIGHT_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                case "DOME_LIGHTS":
                    switch (value)
                    {
                        case "BRT":
                            if (flowChk == 2)
                            {
                                // Dome brightness uses INI_STORM_LIGHT_SWITCH with STORM 0, BRT 1
                                // and DIM 2.
                                if (FSUIPCConnection.ReadLVar("INI_STORM_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "STORM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_STORM_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                        case "DIM":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_STORM_LIGHT_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 2, 1);
                            }
                            break;
                        case "SET":
                            // SET follows the same timeOfDay rule as the cockpit lights, writing 0
                            // or 2 in every mode.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1)
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 0, 1);
                            } else
                            {
                                FsuipcMgt.SetLvar("INI_STORM_LIGHT_SWITCH", 2, 1);
                            }
                            break;
                    }
                    break;

                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "TWO":
                            if (flowChk == 2)
                            {
                                // NAV_LIGHTS act on INI_LOGO_LIGHT_SWITCH, with TWO 0, ONE 1 and
                                // OFF 2.
                                if (FSUIPCConnection.ReadLVar("INI_LOGO_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LOGO_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                        case "ONE":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_LOGO_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LOGO_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_LOGO_LIGHT_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LOGO_LIGHT_SWITCH", 2, 1);
                            }
                            break;

                    }

                    break;

                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Strobe positions are ON 0, AUTO 1 and OFF 2, with OFF at the
                                // highest value.
                                if (FSUIPCConnection.ReadLVar("INI_STROBE_LIGHT_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 2, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_STROBE_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_STROBE_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_STROBE_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                    }
                    break;

                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_BEACON_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BEACON_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                // Beacon OFF expects exactly 0 and ON any positive value.
                                if (FSUIPCConnection.ReadLVar("INI_BEACON_LIGHT_SWITCH") > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_BEACON_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                case "TURNOFF_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Turnoff lights expect exactly 0 for OFF and 1 for ON.
                                if (FSUIPCConnection.ReadLVar("INI_TURNOFF_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TURNOFF_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TURNOFF_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TURNOFF_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Landing lights expect exactly 0 for OFF and 1 for ON.
                                if (FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_LANDING_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                    }
                    break;

                case "NOSE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Nose light positions are TO 0, TAXI 1 and OFF 2.
                                if (FSUIPCConnection.ReadLVar("INI_TAXI_LIGHT_SWITCH") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 2, 1);
                            }
                            break;

                        case "TAXI":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TAXI_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "TO":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_TAXI_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_TAXI_LIGHT_SWITCH", 0, 1);
                            }
                            break;
                    }

                    break;

                case "WING_LIGHTS":
                    switch (value)
                    {

                        case "OFF":
                            if (flowChk == 2)
                            {
                                // Wing lights expect exactly 0 for OFF and 1 for ON.
                                if (FSUIPCConnection.ReadLVar("INI_WING_LIGHT_SWITCH") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 0, 1);
                            }
                            break;

                        case "ON":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("INI_WING_LIGHT_SWITCH") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                break;
                            }
                            if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 1, 1);
                            }
                            break;
                        case "SET":
                            // SET marks in every mode but writes only in mode 1: 1 (ON) when
                            // timeOfDay is not 1, and 0 (OFF) when it is.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (flowChk == 1)
                            {
                                if (MainWindow.timeOfDay.Value != 1)
                                {
                                    FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 1, 0);
                                } else
                                {
                                    FsuipcMgt.SetLvar("INI_WING_LIGHT_SWITCH", 0, 0);
                                }
                            }
                            break;


                    }

                    break;

                case "INSTRUMENT_BRIGHTNESS":
                    // Brightness marks the item unconditionally and writes six potentiometers in
                    // every mode, on the same 25 to 100 scale as the temperatures.
                    CheckListAndFlows._isCheckListItemSet = true;
                    switch (value)
                    {
                        case "LOW":
                            // Writing 84 before 83 has no effect on the result, because each
                            // potentiometer is set on its own.
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_80", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_81", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_82", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_83", 25, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 25, 1);
                            break;
                        case "MED":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_80", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_81", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_82", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_83", 50, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 50, 1);
                            break;
                        case "HIGH":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_80", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_81", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_82", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_83", 75, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 75, 1);
                            break;
                        case "MAX":
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_80", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_81", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_82", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_84", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_83", 100, 1);
                            FsuipcMgt.SetLvar("INI_POTENTIOMETER_85", 100, 1);
                            break;
                    }

                    break;

                case "M_C_D_U":
                    // MCDU programming branches on flowChk first. Mode 2 marks the item with no
                    // key presses, and every other mode, not only 1, runs the key sequence for
                    // value.
                    switch (flowChk)
                    {
                        case 2:
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        default:
                            switch (value)
                            {
                                case "INIT_A":
                                    // INIT_A waits up to 240 seconds when any selector is not at
                                    // 1. The wait uses code 6, which ends as soon as one selector
                                    // reads 1.
                                    if (FSUIPCConnection.ReadLVar("INI_IRS1_STATE") != 1 ||
                                        FSUIPCConnection.ReadLVar("INI_IRS2_STATE") != 1 ||
                                        FSUIPCConnection.ReadLVar("INI_IRS3_STATE") != 1)
                                    {
                                        WaitForAction(240, "SET I R U TO NAV", 6);
                                    }

                                    // Each PushButton names one MCDU key, and the later keys act
                                    // on whatever page the earlier ones reached. Adding, removing
                                    // or reordering a press shifts every following press onto a
                                    // different page or field.
                                    Controls_Actions.PushButton("INI_MCDU2_MENU");
                                    Controls_Actions.PushButton("INI_MCDU2_LSK1L");

                                    // The fixed pauses between presses run through WaitForAction
                                    // with code 0, so the pilot can skip each one with the bypass
                                    // key.
                                    WaitForAction(8, "secs to check nav data", 0);

                                    Controls_Actions.PushButton("INI_MCDU2_INIT");

                                    Controls_Actions.PushButton("INI_MCDU2_LSK2R");

                                    WaitForAction(5, "secs for flight plan to download", 0); // flight plan

                                    Controls_Actions.PushButton("INI_MCDU2_LSK5R");

                                    Controls_Actions.PushButton("INI_MCDU2_LSK2R");

                                    WaitForAction(5, "secs for wind data to download", 0);

                                    Controls_Actions.PushButton("INI_MCDU2_FPLAN");
                                    for (int i = 0; i < 4; i++)
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_CLR");
                                    }
                                    // The FMC is reported as programmed once the sequence
                                    // finishes. Nothing reads the MCDU back to confirm that the
                                    // entries were accepted.
                                    Ground_Actions.GroundComms.FmcIsProgrammed();
                                    break;

                                case "INIT_B":
                                    if (flowChk == 2)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                        return;
                                    }

                                    // INIT_B opens the second INIT page and requests and confirms
                                    // its data. It then either types takeoff performance from the
                                    // flight plan or confirms performance sent from the EFB,
                                    // depending on the user's option, and finally fills the
                                    // arrival page.
                                    Controls_Actions.PushButton("INI_MCDU2_MENU");
                                    Controls_Actions.PushButton("INI_MCDU2_LSK1L");
                                    Controls_Actions.PushButton("INI_MCDU2_INIT");
                                    Controls_Actions.PushButton("INI_MCDU2_NEXT");

                                    Controls_Actions.PushButton("INI_MCDU2_LSK1R");
                                    Controls_Actions.PushButton("INI_MCDU2_LSK3R"); //ZFW

                                    // The same key is pressed before and after this ten-second
                                    // pause. The pause is the only thing that separates the
                                    // request from the confirmation.
                                    WaitForAction(10, "secs for INIT B data to download", 0);

                                    Controls_Actions.PushButton("INI_MCDU2_LSK3R"); //CONFIRM DATA

                                    WaitForAction(5, "secs to confirm INIT B data", 0);

                                    Controls_Actions.PushButton("INI_MCDU2_PERF"); //RETURN TO PERF

                                    // When the user does not take V-speeds from the FMC, they are
                                    // typed here from the flight plan.
                                    if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_UseFmcVspeeds))
                                    {
                                        // V1, VR and V2 are typed only if all three parse above
                                        // 50. Otherwise the fixed values 150, 160 and 165 are
                                        // typed.
                                        if (Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV1) > 50 &&
                                            Utility.CheckStringForInt(FlightPlan.Data.Perf_DepVR) > 50 &&
                                            Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                                        {
                                            Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_DepV1); //V1
                                            Controls_Actions.PushButton("INI_MCDU2_LSK1L");

                                            Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_DepVR); //VR
                                            Controls_Actions.PushButton("INI_MCDU2_LSK2L");

                                            Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_DepV2); //V2
                                            Controls_Actions.PushButton("INI_MCDU2_LSK3L");
                                        }
                                        else
                                        {
                                            Controls_Actions.IniBuilds.Enter300and330McduKey("150"); //V1 default
                                            Controls_Actions.PushButton("INI_MCDU2_LSK1L");

                                            Controls_Actions.IniBuilds.Enter300and330McduKey("160"); //VR default
                                            Controls_Actions.PushButton("INI_MCDU2_LSK2L");

                                            Controls_Actions.IniBuilds.Enter300and330McduKey("165"); //V2 default
                                            Controls_Actions.PushButton("INI_MCDU2_LSK3L");
                                        }


                                        // The transition altitude is trimmed and null-safe and
                                        // typed only when non-blank. Its key press goes through a
                                        // separate helper, followed by a half-second pause.
                                        var transAlt = (FlightPlan.Data.FltPln_DepTransAlt ?? string.Empty).Trim();
                                        if (!string.IsNullOrWhiteSpace(transAlt))
                                        {
                                            Controls_Actions.IniBuilds.Enter300and330McduKey(transAlt); //TRANS ALT
                                            Controls_Actions.Fenix.McduBtnPress("INI_MCDU2_LSK4L");
                                            await Task.Delay(500);
                                        }

                                        // Only the exact trimmed strings 2 and 3 select flaps 2 or
                                        // 3. Anything else, including 1, empty or null, types 1
                                        // before the flaps key.
                                        var flaps = (FlightPlan.Data.Perf_DepFlaps ?? string.Empty).Trim();

                                        switch (flaps)
                                        {
                                            case "2":
                                                Controls_Actions.IniBuilds.Enter300and330McduKey("2"); //T.O. CONFIG FLAP 2
                                                break;
                                            case "3":
                                                Controls_Actions.IniBuilds.Enter300and330McduKey("3"); //T.O. CONFIG FLAP 3
                                                break;
                                            default:
                                                Controls_Actions.IniBuilds.Enter300and330McduKey("1"); //T.O. CONFIG FLAP 1
                                                break;
                                        }

                                        Controls_Actions.PushButton("INI_MCDU2_LSK3R"); //Flaps

                                        // The flex temperature is typed as the parsed integer and
                                        // skipped at 0 or below. For example, 45 types 45 and -3
                                        // types nothing.
                                        var flexTemp = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlexTemp);
                                        if (flexTemp > 0)
                                        {
                                            Controls_Actions.IniBuilds.Enter300and330McduKey(flexTemp.ToString());//temps
                                            Controls_Actions.PushButton("INI_MCDU2_LSK4R");
                                        }
                                    } else
                                    {
                                        // With FMC V-speeds, the EFB data is confirmed with one
                                        // key and a ten-second wait instead of typing.
                                        Controls_Actions.PushButton("INI_MCDU2_LSK6R"); //CONFIRM DATA
                                        WaitForAction(10, "secs to confirm Performance data sent from EFB", 0);
                                    }

                                    // These four presses of the same key step through the
                                    // performance pages, as their comments mark. The sequence must
                                    // land on the arrival page before the field entries below.
                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R"); //V. SPEEDS/ P.REQ
                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R"); //PERF

                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R"); //LDG WT
                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R"); // PERF ARRIVAL PAGE

                                    await Task.Delay(500);

                                    // Each arrival field is trimmed, null-safe and typed only when
                                    // non-blank, with a quarter-second pause after each. A missing
                                    // field leaves the MCDU value as it was.
                                    var qnh = (FlightPlan.Data.Perf_ArvQnh ?? string.Empty).Trim();
                                    if (!string.IsNullOrWhiteSpace(qnh))
                                    {
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(qnh);  //QNH
                                        Controls_Actions.PushButton("INI_MCDU2_LSK1L");
                                        await Task.Delay(250);
                                    }

                                    var temps = (FlightPlan.Data.Perf_ArvTemps ?? string.Empty).Trim();
                                    if (!string.IsNullOrWhiteSpace(temps))
                                    {
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(temps);  //TEMPERATURE  
                                        Controls_Actions.PushButton("INI_MCDU2_LSK2L");
                                        await Task.Delay(250);
                                    }

                                    var windHeading = (FlightPlan.Data.Perf_ArvWindHdg ?? string.Empty).Trim();
                                    var windSpeed = (FlightPlan.Data.Perf_ArvWindSpd ?? string.Empty).Trim();
                                    // Wind needs both heading and speed, which are typed on either
                                    // side of the slash key as one entry.
                                    if (!string.IsNullOrWhiteSpace(windHeading) && !string.IsNullOrWhiteSpace(windSpeed))
                                    {
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(windHeading);  //WIND
                                        Controls_Actions.PushButton("INI_MCDU2_SLASH");
                                        Controls_Actions.IniBuilds.Enter300and330McduKey(windSpeed);  //WIND
                                        Controls_Actions.PushButton("INI_MCDU2_LSK3L");
                                        await Task.Delay(250);
                                    }

                                    // Minimums are typed into LSK3R for ILS, but only when an
                                    // arrival ILS frequency is stored. For RNAV they go into
                                    // LSK2R. Any other approach type, or blank minimums, enters
                                    // none; the match is exact and case-sensitive.
                                    var apprType = (FlightPlan.Data.Perf_ApprType ?? string.Empty).Trim();
                                    var apprMins = (FlightPlan.Data.Perf_ArvMins ?? string.Empty).Trim();
                                    switch (apprType)
                                    {

                                        case "ILS":
                                            if (!string.IsNullOrWhiteSpace((FlightPlan.StoredRunwayData.ArvIlsFreq ?? string.Empty).Trim()) &&
                                                !string.IsNullOrWhiteSpace(apprMins))
                                            {
                                                Controls_Actions.IniBuilds.Enter300and330McduKey(apprMins);
                                                await Task.Delay(1000);
                                                Controls_Actions.PushButton("INI_MCDU2_LSK3R");
                                            }
                                            break;
                                        case "RNAV":
                                            if (!string.IsNullOrWhiteSpace(apprMins))
                                            {
                                                Controls_Actions.IniBuilds.Enter300and330McduKey(apprMins);
                                                await Task.Delay(1000);
                                                Controls_Actions.PushButton("INI_MCDU2_LSK2R"); //MDA/DH
                                            }
                                            break;
                                    }

                                    // Arrival flaps of exactly 3, after trimming, press LSK4R;
                                    // every other value presses LSK5R.
                                    if ((FlightPlan.Data.Perf_ArvFlaps ?? string.Empty).Trim() == "3")
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_LSK4R");// LDG SET
                                    }
                                    else
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_LSK5R");// GA SET     
                                    }


                                    // Five clear presses and a return to the PERF page close the
                                    // sequence.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_CLR");
                                    }
                                    Controls_Actions.PushButton("INI_MCDU2_PERF");


                                    break;

                                case "APPR":
                                    if (flowChk == 2)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                        return;
                                    }
                                    // APPR repeats the arrival part of INIT_B from the PERF page.
                                    // QNH, temperature and wind come straight from the flight
                                    // plan, without the blank checks or pauses INIT_B uses.
                                    Controls_Actions.PushButton("INI_MCDU2_MENU");
                                    Controls_Actions.PushButton("INI_MCDU2_LSK1L");
                                    Controls_Actions.PushButton("INI_MCDU2_PERF");

                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R");
                                    Controls_Actions.PushButton("INI_MCDU2_LSK6R");

                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvQnh);
                                    Controls_Actions.PushButton("INI_MCDU2_LSK1L");

                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvTemps);
                                    Controls_Actions.PushButton("INI_MCDU2_LSK2L");

                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvWindHdg);
                                    Controls_Actions.PushButton("INI_MCDU2_SLASH");
                                    Controls_Actions.IniBuilds.Enter300and330McduKey(FlightPlan.Data.Perf_ArvWindSpd);
                                    Controls_Actions.PushButton("INI_MCDU2_LSK3L");

                                    var appType = (FlightPlan.Data.Perf_ApprType ?? string.Empty).Trim();
                                    var appMins = (FlightPlan.Data.Perf_ArvMins ?? string.Empty).Trim();
                                    // Minimums follow the same ILS and RNAV rules as in INIT_B,
                                    // using trimmed copies of the type and the minimums.
                                    switch (appType)
                                    {

                                        case "ILS":
                                            if (!string.IsNullOrWhiteSpace((FlightPlan.StoredRunwayData.ArvIlsFreq ?? string.Empty).Trim()) &&
                                                !string.IsNullOrWhiteSpace(appMins))
                                            {
                                                Controls_Actions.IniBuilds.Enter300and330McduKey(appMins);
                                                await Task.Delay(1000);
                                                Controls_Actions.PushButton("INI_MCDU2_LSK3R");
                                            }
                                            break;
                                        case "RNAV":
                                            if (!string.IsNullOrWhiteSpace(appMins))
                                            {
                                                Controls_Actions.IniBuilds.Enter300and330McduKey(appMins);
                                                await Task.Delay(1000);
                                                Controls_Actions.PushButton("INI_MCDU2_LSK2R");
                                            }
                                            break;
                                    }

                                    // Arrival flaps are compared here without trimming, so a 3
                                    // with surrounding spaces selects LSK5R.
                                    if (FlightPlan.Data.Perf_ArvFlaps == "3")
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_LSK4R");  // LDG SET                             
                                    }
                                    else
                                    {
                                        Controls_Actions.PushButton("INI_MCDU2_LSK5R");  // GA SET 
                                    }

                                    break;
                            }
                            break;
                    }
                    break;
                case "M_C_D_U_PAGE":
                    // Page requests are marked on verify without reading the MCDU.
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    }
                    // In any other mode, MENU and LSK1L are pressed first, then the page key.
                    // Unlisted pages such as DOORS or LEGS press only those first two keys.
                    Controls_Actions.PushButton("INI_MCDU2_MENU");
                    Controls_Actions.PushButton("INI_MCDU2_LSK1L");
                    switch (value)
                    {
                        case "FPLN":
                            Controls_Actions.PushButton("INI_MCDU2_FPLAN");
                            break;
                        case "PERF":
                            Controls_Actions.PushButton("INI_MCDU2_PERF");
                            break;
                        case "PROG":
                            Controls_Actions.PushButton("INI_MCDU2_PROG");
                            break;
                        case "DATA":
                            Controls_Actions.PushButton("INI_MCDU2_DATA");
                            break;
                    }
                    break;

                case "FIRE_TEST":
                    // The fire test marks the item in every mode and runs whenever value is TEST,
                    // verify calls included.
                    CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        // The test variable is held at 1 for about five seconds, then released.
                        // The bypass key shortens the hold.
                        FsuipcMgt.SetLvar("INI_ENG_FIRE_TEST", 1, 0);
                        WaitForAction(5, "secs until Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("INI_ENG_FIRE_TEST", 0, 1);
                    }
                    break;

                case "CARGO_SMOKE_TEST":
                    // The cargo smoke test uses the same mark, hold and release pattern on its own
                    // button.
                    CheckListAndFlows._isCheckListItemSet = true;

                    if (value == "TEST")
                    {
                        FsuipcMgt.SetLvar("INI_SMOKE_TEST_BUTTON", 1, 0);
                        WaitForAction(5, "secs until Fire Test to Complete", 0);
                        FsuipcMgt.SetLvar("INI_SMOKE_TEST_BUTTON", 0, 1);
                    }
                    break;

                case "LIGHTS_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The lights test is inverted: the annunciator switch is set to 0 for the
                        // test and back to 1 afterwards.
                        FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 0, 0);
                        WaitForAction(5, "secs for Internal Lights Test to Complete", 0);
                        FsuipcMgt.SetLvar("INI_ANNLT_SWITCH", 1, 1);
                    }

                    break;

                case "TAKEOFF_CONFIG_TEST":
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "TEST")
                    {
                        // The takeoff config test presses and releases at once, with no wait
                        // between the two writes.
                        FsuipcMgt.SetLvar("PUSH_ECAM_TOCONFIG", 1, 3);
                        FsuipcMgt.SetLvar("PUSH_ECAM_TOCONFIG", 0, 1);
                    }
                    break;

                //------------------------------ Captain ACTIONS------------------------------//
                case "WAIT_FOR_CAPTAIN":
                    // Waiting items mark the item first. Each then blocks for up to 600 seconds
                    // for the captain's switch, using codes 100 to 103; any other value does
                    // nothing beyond the mark.
                    CheckListAndFlows._isCheckListItemSet = true;
                    if (value == "ENG_MODE_NORM")
                    {
                        // ENG_MODE_NORM ends when the ignition knob reads 1, and ENG_MODE_IGN when
                        // it reads 2.
                        WaitForAction(600, "Waiting for captain to set IGN to OFF", 100);
                    }
                    if (value == "ENG_MODE_IGN")
                    {
                        WaitForAction(600, "Waiting for captain to set IGN to IGN", 101);
                    }

                    if (value == "ADIRS_OFF")
                    {
                        // ADIRS_OFF ends as soon as any selector reads 0, and ADIRS_NAV as soon as
                        // any reads 1.
                        WaitForAction(600, "Waiting for captain to set ADIRS to OFF", 102);
                    }
                    if (value == "ADIRS_NAV")
                    {
                        WaitForAction(600, "Waiting for captain to set ADIRS to NAV", 103);
                    }
                    break;
            }

        }


        /// <summary>
        /// Returns a fixed catalogue with one line per item, in the form name;comma-separated
        /// settings;Yes. Lines are separated by newlines, with none after the last. Names and
        /// settings are in mixed case here, while FlowAndChecklistActions matches upper-case text.
        /// </summary>
        public static string ProfileOptions()
        {
            string _defaultProfile = "Ground_Power_Unit;Off,On,Disconnected;Yes\n" +
                "External_Power;Off,On,Disconnected;Yes\n" +
                "Hydraulic_Pumps;On,Off;Yes\n" +
                "A_P_U_Bleed;Off,On;Yes\n" +
                "A_P_U;Off,On;Yes\n" +
                "A_P_U_Generator;Off,On;Yes\n" +
                "Batteries;Off,On;Yes\n" +
                "Wipers;Off,Slow,Fast;Yes\n" +
                "Fuel_Pumps;Off,On;Yes\n" +
                "Engine_Anti_Ice;Off,On,Set;Yes\n" +
                "Wing_Anti_Ice;Off,On,Set;Yes\n" +
                "Probe_Heat;Off,On;Yes\n" +
                "Seatbelt_Signs;Off,On;Yes\n" +
                "Smoking_Signs;Off,Auto,On;Yes\n" +
                "Emergency_Exit;Off,Arm,On;Yes\n" +
                "ADIRS_Selectors;Off,Nav,ATT;Yes\n" +
                "Ground_Control;Off,On;Yes\n" +
                "Crew_Oxygen_Supply;Off,On;Yes\n" +
                "X_Bleed;Close,Auto,Open;Yes\n" +
                "Pack_Flow;Low,Norm,Hi;Yes\n" +
                "Packs;Off,On,Set;Yes\n" +
                "Hot_Air;Off,On;Yes\n" +
                "Air_Temperature;Low,Med,High,Max;Yes\n" +
                "Cargo_Temperature;Low,Med,High,Max;Yes\n" +
                "Ventilation_Cabin_fans;Off,On;Yes\n" +
                "Ventilation_Extract;Off,On;Yes\n" +
                "AutoPilot;Off,On,AP1_ON,AP1_OFF,AP2_ON,AP2_OFF;Yes\n" +
                "Speed_Knob;Pull,Push;Yes\n" +
                "Altitude_Knob;Push,Pull;Yes\n" +
                "Heading_Knob;Push,Pull;Yes\n" +
                "Altitude;Set,Readback;Yes\n" +
                "Heading;Set,Readback;Yes\n" +
                "Airspeed;Set,Readback;Yes\n" +
                "Flight_Directors;Off,On;Yes\n" +
                "Gear;Up,Down;Yes\n" +
                "Auto_Brakes;Low,Med,Max,Set;Yes\n" +
                "Clock;Stop,Run,Reset;Yes\n" +
                "Captains_Chrono;Set;Yes\n" +
                "First_Officers_Chrono;Set;Yes\n" +
                "Anti_Skid;Off,On;Yes\n" +
                "Baro_Selector;IN,HPA;Yes\n" +
                "EFIS_Filter_Capt;None,CSTR,VOR,WPT,NDB,ARPT;Yes\n" +
                "EFIS_Filter;None,CSTR,VOR,WPT,NDB,ARPT;Yes\n" +
                "LS_Mode;Set;Yes\n" +
                "EFIS_Mode;ILS (Press LS),VOR,NAV,ARC,PLN;Yes\n" +
                "EFIS_Range;10,20,40,80,160,320;Yes\n" +
                "LS_Mode_Capt;Set;Yes\n" +
                "EFIS_Mode_Capt;ILS (Press LS),VOR,NAV,ARC,PLN;Yes\n" +
                "EFIS_Range_Capt;10,20,40,80,160,320;Yes\n" +
                "ECAM_Page;Engine,Bleed,Elec,Hyd,Fuel,Status,FCTL,APU,Door,Clr;Yes\n" +
                "ECAM_Memo;Takeoff_No_Blue,Landing_No_Blue;Yes\n" +
                "ECAM_Status;Checked,Press;Yes\n" +
                "Flaps;Up,Down,Set;Yes\n" +
                "Speed_Brake;Disarm,Armed,Off;Yes\n" +
                "Spoilers;Disarm,Armed,Off;Yes\n" +
                "Parking_Brake;On,Off;Yes\n" +
                "Throttles;Idle,Climb,Flex,Toga;Yes\n" +
                "Engine_Mode;Crank,Norm,Ign,Set;Yes\n" +
                "Engine_Master_1;Off,On,Start;Yes\n" +
                "Engine_Master_2;Off,On,Start;Yes\n" +
                "Transponder_Mode;Stby,Auto,On;Yes\n" +
                "TCAS_Traffic;Thrt,All,Above,Below;Yes\n" +
                "TCAS_Mode;Stby,TA,TA_RA;Yes\n" +
                "ALT_Reporting;Off,On;Yes\n" +
                "Weather_Radar;One,Off,Two,On;Yes\n" +
                "Weather_Mode;Wx,Wx+T,Turb,Map;Yes\n" +
                "P_W_S;Off,Auto;Yes\n" +
                "Cockpit_Door;Unlocked,Locked,ARM;Yes\n" +
                "Rudder_Trim;Checked,Reset,Left,Center,Right;Yes\n" +
                "Cockpit_Lights;Off,On,Set;Yes\n" +
                "Dome_Lights;BRT,Storm,DIM,Set;Yes\n" +
                "Nav_Lights;Off,One,Two;Yes\n" +
                "Strobe_Lights;Off,Auto,On;Yes\n" +
                "Beacon_Lights;Off,On;Yes\n" +
                "Turnoff_Lights;Off,On;Yes\n" +
                "Landing_Lights;Off,On;Yes\n" +
                "Nose_Lights;Off,Taxi,To;Yes\n" +
                "Wing_Lights;Off,On,Set;Yes\n" +
                "Instrument_Brightness;Low,Med,High,Max;Yes\n" +
                "M_C_D_U;Init_A,Init_B,APPR;Yes\n" +
                "M_C_D_U_Page;FPLN,PERF,PROG,DATA;Yes\n" +
                "Fire_Test;Test,Completed;Yes\n" +
                "Cargo_Smoke_Test;Test,Completed;Yes\n" +
                "Lights_Test;Test,Completed;Yes\n" +
                "Takeoff_Config_Test;Test,Completed;Yes\n" +
                "Wait_For_Captain;Eng_Mode_Norm,Eng_Mode_Ign,ADIRS_Off,ADIRS_Nav;Yes";

            return _defaultProfile;
        }

        /// <summary>
        /// Asks up to seven yes/no questions in a fixed order and returns the default checklist
        /// profile text after editing it with string replacements. The ground service follow-up
        /// questions are asked only when the previous answer allows them.
        /// </summary>
        public static string WriteProfile()
        {
            bool allowCrewCoordination = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
            bool allowTransponderCheck = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
            bool allowMusicAndSafety = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
            bool allowDepArrBriefing = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
            bool allowGroundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
            bool useGsxgroundServices = false;
            // The service question is asked only after a yes to ground services, and the menu
            // question only after a yes to that. An earlier no leaves the later answers false.
            if (allowGroundServices) { useGsxgroundServices = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm"); }
            bool hideGsxMenu = false;
            if (useGsxgroundServices) { hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm"); }

            // After two header lines, each line reads group;part;item;value. The part is always 1
            // or 2, the same pair FlowAndChecklistActions takes as flowChk. Group 100 repeats the
            // later half of group 1, so most edits below touch both groups. Lines join with
            // leading newlines, so the last line has none after it.
            string checklistProfileText = "type;AIRBUS;;" +
                                          "\nuser;;;" +
                                          "\n1;1;GSX_Menu;HIDE" +
                                          "\n1;1;Jetway_Connect;MSFS" +
                                          "\n1;1;Wipers;OFF" +
                                          "\n1;1;Gear;DOWN" +
                                          "\n1;1;Flaps;UP" +
                                          "\n1;1;Spoilers;OFF" +
                                          "\n1;1;Parking_Brake;ON" +
                                          "\n1;1;Throttles;IDLE" +
                                          "\n1;1;Engine_Mode;NORM" +
                                          "\n1;1;Engine_Master_1;OFF" +
                                          "\n1;1;Engine_Master_2;OFF" +
                                          "\n1;1;Weather_Radar;OFF" +
                                          "\n1;1;Batteries;ON" +
                                          "\n1;1;Standby;5" + //temp stop to allow screens/instruments to load

                                          "\n1;1;Cockpit_Lights;SET" +
                                          "\n1;1;Ground_Power_Unit;ON" +
                                          "\n1;1;Instrument_Brightness;HIGH" +
                                          "\n1;1;ADIRS_Selectors;NAV" +

                                          "\n1;1;Crew_Oxygen_Supply;ON" +
                                          "\n1;1;Ground_Control;ON" +
                                          "\n1;1;Nav_Lights;TWO" +
                                          "\n1;1;Seatbelt_Signs;ON" +
                                          "\n1;1;Smoking_Signs;ON" +
                                          "\n1;1;Emergency_Exit;ARM" +
                                          "\n1;1;Lights_Test;TEST" +
                                          "\n1;1;Wing_Anti_Ice;OFF" +
                                          "\n1;1;Wing_Lights;OFF" +
                                          "\n1;1;Packs;ON" +
                                          "\n1;1;X_Bleed;AUTO" +
                                          "\n1;1;Pack_Flow;NORM" +
                                          "\n1;1;Hot_Air;ON" +
                                          "\n1;1;Air_Temperature;LONG" +
                                          "\n1;1;Fire_Test;TEST" +
                                          "\n1;1;Cargo_Smoke_Test;TEST" +
                                          "\n1;1;Baro_Selector;IN" +
                                          "\n1;1;Altimeters;SET" +
                                          "\n1;1;Anti_Skid;ON" +
                                          "\n1;1;Alt_Reporting;ON" +
                                          "\n1;1;TCAS_Traffic;ALL" +
                                          "\n1;1;TCAS_Mode;STBY" +
                                          "\n1;1;Transponder_Mode;STBY" +

                                          "\n1;1;Catering;MSFS" +
                                          "\n1;1;M_C_D_U;INIT_A" +
                                          "\n1;1;Walk_Around;LONG" +
                                          "\n1;1;Boarding_Music;START" +
                                          "\n1;1;Boarding;MSFS" +
                                          "\n1;1;M_C_D_U;INIT_B" +
                                          "\n1;1;EFIS_Mode;ARC" +
                                          "\n1;1;EFIS_Range;40" +
                                          "\n1;1;Flight_Directors;ON" +
                                          "\n1;1;Speed_Knob;PUSH" +
                                          "\n1;1;Heading_Knob;PUSH" +
                                          "\n1;1;Altitude;SET" +
                                          "\n1;1;Altitude_Knob;PUSH" +
                                          "\n1;1;Clock;RESET" +
                                          "\n1;1;M_C_D_U_Page;DOORS" +
                                          "\n1;1;ECAM_Page;DOOR" +
                                          "\n1;1;Departure_Briefing;READBACK" +
                                          "\n1;1;Wait_For_System;SEATBELT_ON" +
                                          "\n1;1;Wait_For_Checklist;ASK" +
                                          "\n1;1;Capt_Actions;IFR CLEARANCE" +

                                          "\n1;2;Cockpit_Preparation;COMPLETED" +
                                          "\n1;2;Fuel;READBACK" +
                                          "\n1;2;Seatbelt_Signs;ON" +
                                          "\n1;2;ADIRS_Selectors;NAV" +
                                          "\n1;2;Altimeters;READBACK" +
                                          "\n1;2;F_M_G_S;SET" +

                                          "\n2;1;Jetway_Disconnect;MSFS" +
                                          "\n2;1;Boarding_Music;STOP" +
                                          "\n2;1;Loadsheet;CONFIRM" +
                                          "\n2;1;Safety_Message;PLAY" +

                                          "\n2;1;ECAM_Page;APU" +
                                          "\n2;1;A_P_U;ON" +
                                          "\n2;1;A_P_U_Bleed;ON" +
                                          "\n2;1;Ground_Power_Unit;OFF" +
                                          "\n2;1;Ground_Power_Unit;DISCONNECTED" +
                                          "\n2;1;Fuel_Pumps;ON" +
                                          "\n2;1;Beacon_Lights;ON" +
                                          "\n2;1;Throttles;IDLE" +
                                          "\n2;1;Parking_Brake;ON" +

                                          "\n2;1;Transponder_Mode;ON" +
                                          "\n2;1;TCAS_Mode;TA_RA" +
                                          "\n2;1;M_C_D_U_Page;PERF" +
                                          "\n2;1;Capt_Actions;TAXI CLEARANCE" +
                                          "\n2;1;Capt_Actions;START ACARS" +
                                          "\n2;1;GSX_Menu;UNHIDE" +
                                          "\n2;1;Pushback;GSX" +

                                          "\n2;2;Parking_Brake;ON" +
                                          "\n2;2;Takeoff_Speeds;READBACK" +
                                          "\n2;2;Doors;CLOSED" +
                                          "\n2;2;Beacon_Lights;ON" +

                                          "\n3;1;ECAM_Page;ENGINE" +
                                          "\n3;1;A_P_U_Bleed;ON" +
                                          "\n3;1;Engine_Mode;IGN" +
                                          "\n3;1;Engine_Master_2;START" + //Start engine 2 first so it has time to spool whilst sim checks dir/gnd movement
                                          "\n3;1;Standby;45" +
                                          "\n3;1;Engine_Master_1;START" +
                                          "\n3;1;Standby;45" +

                                          "\n4;1;GSX_Menu;HIDE" +
                                          "\n4;1;Confirm_Engine_Start;MSFS" +
                                          "\n4;1;Engine_Mode;NORM" +
                                          "\n4;1;Wing_Anti_Ice;SET" +
                                          "\n4;1;Engine_Anti_Ice;SET" +

                                          "\n4;1;ECAM_Page;APU" +
                                          "\n4;1;A_P_U_Bleed;OFF" +
                                          "\n4;1;A_P_U;OFF" +
                                          "\n4;1;Nose_Lights;TAXI" +
                                          "\n4;1;Cockpit_Lights;OFF" +
                                          "\n4;1;Spoilers;ARMED" +
                                          "\n4;1;Rudder_Trim;RESET" +
                                          "\n4;1;ECAM_Page;STATUS" +
                                          "\n4;1;M_C_D_U_Page;LEGS" +
                                          "\n4;1;Clock;RUN" +
                                          "\n4;1;Capt_Actions;SET TRIM" +

                                          "\n4;2;Anti_Ice;SET" +
                                          "\n4;2;ECAM_Status;CHECKED" +
                                          "\n4;2;Trim;SET" +

                                          "\n5;1;Auto_Brakes;MAX" +
                                          "\n5;1;Engine_Mode;NORM" +
                                          "\n5;1;Weather_Radar;ON" +
                                          "\n5;1;P_W_S;AUTO" +
                                          "\n5;1;Flaps;SET" +
                                          "\n5;1;ECAM_Page;FCTL" +

                                          "\n5;2;Flight_Control_Test;CHECKED" +
                                          "\n5;2;Flaps;SET" +
                                          "\n5;2;Weather_Radar;ON" +
                                          "\n5;2;Engine_Mode;SET" +

                                          "\n6;1;TCAS_Mode;TA_RA" +
                                          "\n6;1;Packs;SET" +
                                          "\n6;1;Strobe_Lights;ON" +
                                          "\n6;1;Turnoff_Lights;ON" +
                                          "\n6;1;Landing_Lights;ON" +
                                          "\n6;1;Nose_Lights;TO" +
                                          "\n6;1;Takeoff_Config_Test;TEST" +
                                          "\n6;1;ECAM_Page;STATUS" +

                                          "\n6;2;Takeoff_Runway;Confirmed" +
                                          "\n6;2;T_Cas;SET" +
                                          "\n6;2;Packs;SET" +
                                          "\n6;2;Cabin_Crew;NOTIFIED" +
                                          "\n6;2;ECAM_Memo;TAKEOFF_NO_BLUE" +

                                          "\n7;1;Spoilers;DISARM" +
                                          "\n7;1;Turnoff_Lights;OFF" +
                                          "\n7;1;Nose_Lights;TAXI" +

                                          "\n8;1;Auto_Brakes;SET" +
                                          "\n8;1;Seatbelt_Signs;ON" +
                                          "\n8;1;Approach_Briefing;READBACK" +

                                          "\n9;1;EFIS_Mode;ILS" +
                                          "\n9;1;EFIS_Range;20" +

                                          "\n9;2;Altimeters;READBACK" +
                                          "\n9;2;Seatbelt_Signs;ON" +
                                          "\n9;2;Minimums;READBACK" +
                                          "\n9;2;Auto_Brakes;SET" +
                                          "\n9;2;Engine_Mode;SET" +

                                          "\n10;1;Missed_Altitude;SET" +
                                          "\n10;1;Spoilers;ARMED" +
                                          "\n10;1;ECAM_Memo;LANDING_NO_BLUE" +

                                          "\n10;2;Missed_Altitude;SET" +
                                          "\n10;2;Spoilers;ARMED" +
                                          "\n10;2;ECAM_Memo;LANDING_NO_BLUE" +

                                          "\n11;1;Weather_Radar;OFF" +
                                          "\n11;1;P_W_S;OFF" +
                                          "\n11;1;Engine_Mode;NORM" +
                                          "\n11;1;TCAS_Mode;STBY" +
                                          "\n11;1;Flaps;UP" +
                                          "\n11;1;A_P_U;ON" +
                                          "\n11;1;Engine_Anti_Ice;OFF" +
                                          "\n11;1;Wing_Anti_Ice;OFF" +
                                          "\n11;1;Spoilers;OFF" +
                                          "\n11;1;Landing_Lights;OFF" +
                                          "\n11;1;Strobe_Lights;OFF" +
                                          "\n11;1;Nose_Lights;TAXI" +

                                          "\n11;2;Weather_Radar;OFF" +

                                          "\n12;1;Parking_Brake;ON" +
                                          "\n12;1;A_P_U_Generator;ON" +
                                          "\n12;1;Engine_Master_1;OFF" +
                                          "\n12;1;Engine_Master_2;OFF" +
                                          "\n12;1;Wait_For_System;ENG_OFF" +
                                          "\n12;1;Standby;5" +
                                          "\n12;1;Jetway_Connect;MSFS" +
                                          "\n12;1;Cockpit_Lights;SET" +
                                          "\n12;1;Beacon_Lights;OFF" +
                                          "\n12;1;Wing_Lights;OFF" +
                                          "\n12;1;Turnoff_Lights;OFF" +
                                          "\n12;1;Nose_Lights;OFF" +
                                          "\n12;1;Engine_Anti_Ice;OFF" +
                                          "\n12;1;Wing_Anti_Ice;OFF" +
                                          "\n12;1;A_P_U_Bleed;ON" +
                                          "\n12;1;Fuel_Pumps;OFF" +
                                          "\n12;1;Seatbelt_Signs;OFF" +
                                          "\n12;1;Transponder_Mode;STBY" +
                                          "\n12;1;TCAS_Mode;STBY" +
                                          "\n12;1;Wait_For_System;SEATBELT_OFF" +
                                          "\n12;1;Deboarding;MSFS" +

                                          "\n12;2;Parking_Brake;ON" +
                                          "\n12;2;Engines;OFF" +
                                          "\n12;2;Wing_Lights;OFF" +
                                          "\n12;2;Fuel_Pumps;OFF" +

                                          "\n13;2;Takeoff_Runway;CHECKED" +
                                          "\n13;2;Flaps;SET" +
                                          "\n13;2;Takeoff_Speeds;READBACK" +
                                          "\n13;2;Altitude;READBACK" +


                                          "\n100;1;Wait_For_CDU;ASK" +
                                          "\n100;1;M_C_D_U;INIT_A" +
                                          "\n100;1;Walk_Around;MED" +
                                          "\n100;1;Boarding_Music;START" +
                                          "\n100;1;Boarding;MSFS" +
                                          "\n100;1;Wait_For_CDU;ASK" +

                                          "\n100;1;M_C_D_U;INIT_B" +
                                          "\n100;1;EFIS_Mode;ARC" +
                                          "\n100;1;EFIS_Range;40" +
                                          "\n100;1;Flight_Directors;ON" +
                                          "\n100;1;Speed_Knob;PUSH" +
                                          "\n100;1;Heading_Knob;PUSH" +
                                          "\n100;1;Altitude;SET" +
                                          "\n100;1;Altitude_Knob;PUSH" +
                                          "\n100;1;Clock;RESET" +
                                          "\n100;1;M_C_D_U_Page;DOORS" +
                                          "\n100;1;ECAM_Page;DOOR" +
                                          "\n100;1;Departure_Briefing;READBACK" +
                                          "\n100;1;Wait_For_System;SEATBELT_ON" +
                                          "\n100;1;Wait_For_Checklist;ASK" +
                                          "\n100;1;Capt_Actions;IFR CLEARANCE" +

                                          "\n100;2;Cockpit_Preparation;COMPLETED" +
                                          "\n100;2;Fuel;READBACK" +
                                          "\n100;2;Seatbelt_Signs;ON" +
                                          "\n100;2;ADIRS_Selectors;NAV" +
                                          "\n100;2;Altimeters;READBACK" +
                                          "\n100;2;F_M_G_S;SET";


            // Crew coordination swaps selected first officer items for Capt_Actions entries.
            // Replace matches plain substrings and replaces every match, so a pattern also hits
            // lines whose group number ends in the same digits. For example, the group 2 parking
            // brake pattern also rewrites the group 12 line, giving the text the group 12
            // replacement would produce.
            if (allowCrewCoordination)
            {
                checklistProfileText = checklistProfileText.Replace("1;1;M_C_D_U;INIT_A", "1;1;Capt_Actions;INIT A");
                checklistProfileText = checklistProfileText.Replace("1;1;M_C_D_U;INIT_B", "1;1;Capt_Actions;INIT B");
                checklistProfileText = checklistProfileText.Replace("1;1;Walk_Around;MED", "1;1;Capt_Actions;WALK AROUND");
                checklistProfileText = checklistProfileText.Replace("1;1;Seatbelt_Signs;ON", "1;1;Capt_Actions;SEATBELT SIGN ON");
                checklistProfileText = checklistProfileText.Replace("100;1;M_C_D_U;INIT_A", "100;1;Capt_Actions;INIT A");
                checklistProfileText = checklistProfileText.Replace("100;1;M_C_D_U;INIT_B", "100;1;Capt_Actions;INIT B");
                checklistProfileText = checklistProfileText.Replace("100;1;Walk_Around;MED", "100;1;Capt_Actions;WALK AROUND");
                checklistProfileText = checklistProfileText.Replace("2;1;Beacon_Lights;ON", "2;1;Capt_Actions;BEACON LIGHTS ON");                          
                checklistProfileText = checklistProfileText.Replace("2;1;Throttles;IDLE", "2;1;Capt_Actions;THROTTLES IDLE");
                checklistProfileText = checklistProfileText.Replace("2;1;Parking_Brake;ON", "2;1;Capt_Actions;PARKING BRAKE ON");
                
                // The group 4 swaps cover engine mode, anti-ice, nose light and APU items. The APU
                // items keep their position in the list, so the captain's duties come in the order
                // the flow already had.
                checklistProfileText = checklistProfileText.Replace("4;1;Engine_Mode;NORM", "4;1;Capt_Actions;ENGINE MODE NORM");
                checklistProfileText = checklistProfileText.Replace("4;1;Wing_Anti_Ice;SET", "4;1;Capt_Actions;WING ANTI-ICE");
                checklistProfileText = checklistProfileText.Replace("4;1;Engine_Anti_Ice;SET", "4;1;Capt_Actions;ENGINE ANTI-ICE");
                checklistProfileText = checklistProfileText.Replace("4;1;Nose_Lights;TAXI", "4;1;Capt_Actions;NOSE LIGHT TAXI");
                checklistProfileText = checklistProfileText.Replace("4;1;A_P_U;OFF", "4;1;Capt_Actions;APU OFF");
                checklistProfileText = checklistProfileText.Replace("4;1;A_P_U_Bleed;OFF", "4;1;Capt_Actions;APU BLEED OFF");

       
                checklistProfileText = checklistProfileText.Replace("6;1;Strobe_Lights;ON", "6;1;Capt_Actions;STROBE LIGHTS ON");
                checklistProfileText = checklistProfileText.Replace("6;1;Turnoff_Lights;ON", "6;1;Capt_Actions;TURNOFF LIGHTS ON");
                checklistProfileText = checklistProfileText.Replace("6;1;Landing_Lights;ON", "6;1;Capt_Actions;LANDING LIGHTS ON");
                checklistProfileText = checklistProfileText.Replace("6;1;Nose_Lights;TO", "6;1;Capt_Actions;NOSE LIGHT TO");

                // The group 11 swaps run after the group 1 swaps. No group 1 pattern matches a
                // group 11 line, because the group 1 items differ.
                checklistProfileText = checklistProfileText.Replace("11;1;Spoilers;OFF", "11;1;Capt_Actions;SPOILERS OFF");
                checklistProfileText = checklistProfileText.Replace("11;1;Landing_Lights;OFF", "11;1;Capt_Actions;LANDING LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("11;1;Strobe_Lights;OFF", "11;1;Capt_Actions;STROBE LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("11;1;Nose_Lights;TAXI", "11;1;Capt_Actions;NOSE LIGHTS TAXI");

                checklistProfileText = checklistProfileText.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;PARKING BRAKE ON");
                checklistProfileText = checklistProfileText.Replace("12;1;Engine_Master_1;OFF", "12;1;Capt_Actions;ENG 1 OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Engine_Master_2;OFF", "12;1;Capt_Actions;ENG 2 OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Beacon_Lights;OFF", "12;1;Capt_Actions;BEACON LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Wing_Lights;OFF", "12;1;Capt_Actions;WING LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Turnoff_Lights;OFF", "12;1;Capt_Actions;TURNOFF LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Nose_Lights;OFF", "12;1;Capt_Actions;NOSE LIGHTS OFF");
                checklistProfileText = checklistProfileText.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;SEATBELT SIGN OFF");
            }

            if (!allowTransponderCheck)
            {
                // Each removal runs twice. The first pass includes the trailing newline and
                // deletes the line whole; the second catches the same text as the final line,
                // which has no newline after it. For example, removing X from A, X, B leaves A, B
                // with no blank line.
                checklistProfileText = checklistProfileText.Replace("2;1;Transponder_Mode;ON" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Transponder_Mode;ON", "");
                checklistProfileText = checklistProfileText.Replace("2;1;TCAS_Mode;TA_RA" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;TCAS_Mode;TA_RA", "");
            }

            if (!allowDepArrBriefing)
            {
                // Briefings are removed from group 1, group 8 and the group 100 copy, so the
                // repeated block stays in step with the first.
                checklistProfileText = checklistProfileText.Replace("1;1;Departure_Briefing;READBACK" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Departure_Briefing;READBACK", "");
                checklistProfileText = checklistProfileText.Replace("8;1;Approach_Briefing;READBACK" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("8;1;Approach_Briefing;READBACK", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Departure_Briefing;READBACK" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Departure_Briefing;READBACK", "");
            }

            if (!allowMusicAndSafety)
            {
                // Boarding music start and stop and the safety message all go under one answer, so
                // music never starts without its stop line.
                checklistProfileText = checklistProfileText.Replace("1;1;Boarding_Music;START" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Boarding_Music;START", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Boarding_Music;START" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Boarding_Music;START", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Safety_Message;PLAY" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Safety_Message;PLAY", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Boarding_Music;STOP" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Boarding_Music;STOP", "");
            }

            // Ground services have three outcomes: the alternative service token, the default
            // token, or no service lines at all.
            if (allowGroundServices)
            {
                if (useGsxgroundServices)
                {
                    // The alternative option swaps the service token on the jetway, catering,
                    // boarding, engine start confirmation and deboarding lines, keeping every line
                    // in place.
                    checklistProfileText = checklistProfileText.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
                    checklistProfileText = checklistProfileText.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
                    checklistProfileText = checklistProfileText.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
                    checklistProfileText = checklistProfileText.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");

                    checklistProfileText = checklistProfileText.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");

                    checklistProfileText = checklistProfileText.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");

                    checklistProfileText = checklistProfileText.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
                    checklistProfileText = checklistProfileText.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
                    if (!hideGsxMenu)
                    {
                        // When the menu should stay visible, only the two HIDE lines are removed;
                        // the UNHIDE and pushback lines stay.
                        checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE" + "\n", "");
                        checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE", "");
                        checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE" + "\n", "");
                        checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE", "");
                    }
                }
                else
                {
                    // Default services keep their service lines but lose every menu and pushback
                    // line.
                    checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE" + "\n", "");
                    checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE", "");
                    checklistProfileText = checklistProfileText.Replace("2;1;GSX_Menu;UNHIDE" + "\n", "");
                    checklistProfileText = checklistProfileText.Replace("2;1;GSX_Menu;UNHIDE", "");
                    checklistProfileText = checklistProfileText.Replace("2;1;Pushback;GSX" + "\n", "");
                    checklistProfileText = checklistProfileText.Replace("2;1;Pushback;GSX", "");
                    checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE" + "\n", "");
                    checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE", "");
                }
            }
            else
            {
                // With no ground services, every service line, menu line and pushback line is
                // removed.
                checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;GSX_Menu;HIDE", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Jetway_Connect;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Jetway_Connect;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Catering;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Catering;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Boarding;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("1;1;Boarding;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Boarding;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("100;1;Boarding;MSFS", "");

                checklistProfileText = checklistProfileText.Replace("2;1;Jetway_Disconnect;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Jetway_Disconnect;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("2;1;GSX_Menu;UNHIDE" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;GSX_Menu;UNHIDE", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Pushback;GSX" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("2;1;Pushback;GSX", "");

                checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("4;1;GSX_Menu;HIDE", "");
                checklistProfileText = checklistProfileText.Replace("4;1;Confirm_Engine_Start;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("4;1;Confirm_Engine_Start;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("12;1;Jetway_Connect;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("12;1;Jetway_Connect;MSFS", "");
                checklistProfileText = checklistProfileText.Replace("12;1;Deboarding;MSFS" + "\n", "");
                checklistProfileText = checklistProfileText.Replace("12;1;Deboarding;MSFS", "");
            }

            // The caller receives the edited text; nothing is written to a file by this method.
            return checklistProfileText;
        }
    }
}
