/*
 * Drives one checklist or flow item at a time against the simulator through FSUIPC.
 * FlowAndChecklistActions picks the cockpit item by name, then the wanted position by value, and the
 * flowChk number decides between verifying and acting. In mode 2 it reads live state, from
 * MainWindow reading fields or from LVars through FSUIPCConnection.ReadLVar, and raises the shared
 * CheckListAndFlows._isCheckListItemSet flag when the state matches. In mode 1 it sends FsControl
 * events, writes readings directly or calls FsuipcMgt.SetLvar to move the control. Planned figures
 * come from FlightPlan.Data and spoken callouts go through SoundPlayer, while the done flag is
 * only ever set true here and never cleared.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using FSFO_V6.Classes;
using FSUIPC;

namespace FSFO_V6.Aircraft
{
    /// <summary>
    ///     This is the Default.
    /// </summary>
    internal partial class MSFS_Default
    {
        /// <summary>
        /// system names a cockpit item and value its wanted position. A C# string switch compares
        /// them exactly and case-sensitively, so a null, misspelt or unknown name matches no case
        /// and the call does nothing. flowChk 2 verifies and flowChk 1 acts; in most branches any
        /// other number does neither. Acting does not raise the done flag itself, so after an
        /// action the flag keeps its old value until a mode-2 call sees the new state, except in
        /// the branches that set it unconditionally. The returned Task completes only after every
        /// awaited pause and callout in the chosen branch.
        /// </summary>
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            // The outer switch selects the item and each inner switch on value selects the wanted
            // state. Every section ends in break, so no item ever runs into the next, and stacked
            // labels such as PITOT_HEAT and PROBE_HEAT simply share one body.
            switch (system)
            {
                // These five items have nothing to read or operate here. Any value and any
                // flowChk, including numbers not used elsewhere, mark the item done straight away
                // so the checklist can move on.
                case "WEATHER_RADAR":
                case "HYDRAULIC_PANEL":
                case "PRESSURIZATION":
                case "ENGINE_START_SWITCHES":
                case "PRESS_MODE_SELECTOR":
                    CheckListAndFlows._isCheckListItemSet = true;
                    break;

                // The autoThrottle reading counts as off at 0 and as armed above 0. Both act
                // branches send their control whatever the current reading, so calling the action
                // again sends the event again.
                case "AUTO_THROTTLE":
                    switch (value)
                    {
                        case "OFF":
                            // A failed check falls into the else-if only when flowChk is 1, so a
                            // mode-2 call with the throttle still armed leaves the flag unchanged
                            // rather than clearing it.
                            if (flowChk == 2 && MainWindow.autoThrottle.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTO_THROTTLE_OFF,1);
                            }

                            break;

                        case "ARMED":
                            if (flowChk == 2 && MainWindow.autoThrottle.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTO_THROTTLE_ARM, 1);
                            }

                            break;
                    }

                    break;

                // The transponder position is a number written straight into
                // MainWindow.transponderState: OFF 0, STBY 1, TEST 2, ON 3, ALT 4, GROUND 5. Each
                // act branch writes only when the reading differs and then waits one second; an
                // ALT request with a reading of 1 writes 4, while a reading already at 4 writes
                // nothing and returns at once.
                case "TRANSPONDER":
                    switch(value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.transponderState.Value != 0)
                            {
                                // The position is set through the Value property instead of a
                                // control event, which is why the same reading can serve both the
                                // check and the action.
                                MainWindow.transponderState.Value = 0;
                                await Task.Delay(1000);
                            }

                            break;
                        case "STBY":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.transponderState.Value != 1)
                            {
                                MainWindow.transponderState.Value = 1;
                                await Task.Delay(1000);
                            }

                            break;
                        case "TEST":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if(flowChk==1 && MainWindow.transponderState.Value != 2)
                            {
                                MainWindow.transponderState.Value = 2;
                                await Task.Delay(1000);
                            }

                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 3)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.transponderState.Value != 3)
                            {
                                MainWindow.transponderState.Value = 3;
                                await Task.Delay(1000);
                            }

                            break;
                        case "ALT":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 4)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.transponderState.Value != 4)
                            {
                                MainWindow.transponderState.Value = 4;
                                await Task.Delay(1000);
                            }

                            break;
                        case "GROUND":
                            if (flowChk == 2 && MainWindow.transponderState.Value == 5)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.transponderState.Value != 5)
                            {
                                MainWindow.transponderState.Value = 5;
                                await Task.Delay(1000);
                            }

                            break;
                    }

                    break;

                // The emergency light position is read from the XMLVAR_EMER_LIGHTS_ARMED LVar,
                // where the checks expect 0 for OFF, 1 for ARMED and 2 for ON. None of the act
                // branches looks at the current value before writing.
                case "EMERGENCY_EXIT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED",0,0);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED", 1,0);
                            }

                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED", 2,0);
                            }

                            break;
                    }

                    break;

                // The autoBrakes reading 0 is taken as RTO and 1 as OFF. RTO and OFF act only when
                // the reading differs from their number and then wait one second; SET neither
                // reads the brakes for its check nor compares them before acting.
                case "AUTO_BRAKES":
                    switch (value)
                    {
                        case "RTO":
                            if (flowChk == 2 && MainWindow.autoBrakes.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.autoBrakes.Value != 0)
                            {
                                // AUTOBRAKE_DECREASE carries the parameter 0 here and 1 in the OFF
                                // branch below; the guard on the reading keeps the control from
                                // being sent when the position already matches.
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOBRAKE_DECREASE, 0);
                                await Task.Delay(1000);
                            }

                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.autoBrakes.Value == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.autoBrakes.Value != 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOBRAKE_DECREASE, 1);
                                await Task.Delay(1000);
                            }
                            break;
                        case "SET":
                            // The SET check passes without reading anything, so in mode 2 this
                            // item is marked done whatever the autobrake reading is.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET reads the arrival autobrake figure from the flight plan and
                                // sends AUTOBRAKE_DECREASE with that figure plus one. A plan value
                                // of 3 gives finalPos 4 and sends 4; a value of 0 gives finalPos
                                // 1, which fails the greater-than-1 test, so nothing is sent. No
                                // pause follows this action.
                                var arvAutoBrake = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvAutoBrakes);
                                var finalPos = arvAutoBrake + 1;
                                if (finalPos > 1) FSUIPCConnection.SendControlToFS(FsControl.AUTOBRAKE_DECREASE, finalPos);
                            }
                            break;
                    }
                    break;

                // acftFlapHandleIndex 0 is treated as up and any higher index as down. UP acts
                // only from a lowered handle and DOWN only from index 0, so repeating either
                // request once the handle has moved sends nothing more.
                case "FLAPS":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && MainWindow.acftFlapHandleIndex.Value==0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftFlapHandleIndex.Value > 0)
                            {
                                // The one-second wait after each flap command holds the caller
                                // before it continues with the next step.
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_UP, 0);
                                 await Task.Delay(1000);
                            }

                            break;
                        case "DOWN":
                            if (flowChk == 2 && MainWindow.acftFlapHandleIndex.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftFlapHandleIndex.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_DOWN, 0);
                                await Task.Delay(1000);
                            }

                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // With outside temperature at or below 0 °C and the user's
                                // cold-weather option switched on, flap setting is handed to
                                // ColdWeatherOps.MonitorFlaps and awaited, so this call does not
                                // return until that routine finishes. Otherwise the departure flap
                                // figure goes straight into the handle index. At 1 °C the direct
                                // path is taken even with the option on, and at −5 °C with the
                                // option off it is taken too.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
                                {
                                    await Classes.CrewActions.ColdWeatherOps.MonitorFlaps();
                                }
                                else
                                {
                                    var depFlaps = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                                    // Convert.ToByte throws OverflowException for values below 0
                                    // or above 255, so the departure flap figure has to be a
                                    // handle index in that range; a plan value of 2 writes index
                                    // 2.
                                    MainWindow.acftFlapHandleIndex.Value = Convert.ToByte(depFlaps);
                                    await Task.Delay(1000);
                                }
                            }
                            break;
                        // COLD_WX ignores flowChk and never raises the done flag: every call
                        // writes the departure flap index and waits a second, whichever mode the
                        // caller passes.
                        case "COLD_WX":
                            var value1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);
                            MainWindow.acftFlapHandleIndex.Value = Convert.ToByte(value1);
                            await Task.Delay(1000);
                            break;
                    }

                    break;
                
                // acftLndgGear 0 is taken as up and anything above 0 as down. Each action runs
                // only from the opposite reading and then holds the caller for two seconds before
                // returning.
                case "GEAR":
                    switch (value)
                    {
                        case "UP":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftLndgGear.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.GEAR_UP, 1);
                                await Task.Delay(2000);
                            }

                            break;
                        case "DOWN":
                            if (flowChk == 2 && MainWindow.acftLndgGear.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftLndgGear.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;

                // The on/off pairs from here on share one pattern: mode 2 compares the reading
                // with 0, and mode 1 sends the control only when the reading is on the other side
                // of 0, so asking for a state already reached sends nothing. Autopilot master
                // changes are followed by a two-second pause.
                case "AUTOPILOT":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2 && MainWindow.autoPilotMaster.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.autoPilotMaster.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.autoPilotMaster.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.autoPilotMaster.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;

                // VS_HOLD_ON is sent with parameter 1 to engage and with parameter 0 to release;
                // which of the two runs depends on whether verticalSpdHold currently reads 0.
                case "VERTICAL_SPEED_MODE":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2 && MainWindow.verticalSpdHold.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.verticalSpdHold.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.VS_HOLD_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.verticalSpdHold.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.verticalSpdHold.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.VS_HOLD_ON, 0);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;

                // NAV1_HOLD_ON follows the same parameter rule as vertical speed, 1 to engage and
                // 0 to release, guarded by the nav1Hold reading.
                case "NAV_MODE":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2 && MainWindow.nav1Hold.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.nav1Hold.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.NAV1_HOLD_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.nav1Hold.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.nav1Hold.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.NAV1_HOLD_ON, 0);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;

                // Yaw damper sends the FsControl event and also writes the two WT_748_Yaw_Damper
                // LVars, 1 for on and 0 for off. The action runs whatever the current yawDamper
                // reading, while the check still uses only that reading.
                case "YAW_DAMPER":
                    switch (value)
                    {
                        case "ON":
                            if (flowChk == 2 && MainWindow.yawDamper.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.YAW_DAMPER_1_ON,1);
                                FsuipcMgt.SetLvar("WT_748_Yaw_Damper:1",1,1);
                                FsuipcMgt.SetLvar("WT_748_Yaw_Damper:2", 1, 1);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.yawDamper.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.YAW_DAMPER_1_ON,0);
                                FsuipcMgt.SetLvar("WT_748_Yaw_Damper:1", 0, 1);
                                FsuipcMgt.SetLvar("WT_748_Yaw_Damper:2", 0, 1);
                            }
                            break;
                    }
                    break;

                case "HEADING":
                    switch (value)
                    {
                        case "SET":
                            // The SET check passes without comparing the selected heading to the
                            // runway, so mode 2 marks it done at once.
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The departure runway heading is multiplied by 182 and written to
                                // the autopilot heading; runway 270 becomes 49140. The matching
                                // READBACK divides by 182.0444…, so that 49140 reads back as about
                                // 269.93 and is spoken as 270.
                                var rwyHdg = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
                                MainWindow.headingValue.Value = rwyHdg * 182;
                                await Task.Delay(2000);
                            }

                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.headingHold.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.headingHold.Value == 0)
                            {
                                // HEADING_HOLD_ON engages heading hold only from a reading of 0,
                                // and the OFF branch below releases it only from a reading above
                                // 0, each followed by two seconds of waiting.
                                FSUIPCConnection.SendControlToFS(FsControl.HEADING_HOLD_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.headingHold.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.headingHold.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.HEADING_HOLD_OFF, 0);
                                await Task.Delay(2000);
                            }
                            break;
                        case "READBACK":
                            // READBACK runs in any mode: it converts the stored heading to
                            // degrees, speaks the rounded figure through PlayBackChar and leaves
                            // it in CheckListAndFlows.readback1. A stored 16384 gives 90.0, spoken
                            // as 90 and stored as 90. Convert.ToInt32 rounds an exact half to even
                            // while the F0 format rounds it away from zero, so 90.5 would be
                            // spoken as 91 but stored as 90.
                            var heading = MainWindow.headingValue.Value / 182.04444444444445;
                            await SoundPlayer.PlayBackChar(heading.ToString("F0"), true);
                            CheckListAndFlows.readback1 = Convert.ToInt32(heading);
                            break;
                    }

                    break;

                case "AIRSPEED":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2) > 50)
                            {
                                MainWindow.airspeedValue.Value = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepV2);
                                await Task.Delay(2000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.speedHold.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.speedHold.Value == 0)
                            {
                                // SPEED_HOLD_ON is sent with 1 to engage and, in the OFF branch,
                                // with 0 to release; each is guarded by the speedHold reading and
                                // followed by two seconds of waiting.
                                FSUIPCConnection.SendControlToFS(FsControl.SPEED_HOLD_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.speedHold.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.speedHold.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SPEED_HOLD_ON, 0);
                                await Task.Delay(2000);
                            }
                            break;
                        case "READBACK":
                            // READBACK speaks the current autopilot speed formatted with F0, so a
                            // fractional speed is rounded in speech, and copies the reading into
                            // readback1; it does this in any mode.
                            await SoundPlayer.PlayBackChar(MainWindow.airspeedValue.Value.ToString("F0"), true);
                            CheckListAndFlows.readback1 = MainWindow.airspeedValue.Value;
                            break;
                    }

                    break;

                case "ALTITUDE":
                    switch (value)
                    {
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The initial altitude from the performance data is preferred and
                                // the flight-plan altitude is the fallback; each must exceed 999
                                // to be used. With an initial altitude of 500 and a plan altitude
                                // of 35000, the 35000 is taken; with both below 1000 nothing is
                                // written. The chosen feet value goes through Utility.FeetToMeters
                                // and is multiplied by 65536 before it is stored, with no pause
                                // afterwards.
                                var initAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
                                var cruiseAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);
                                
                                if (initAlt > 999)
                                {
                                    MainWindow.altitudeValue.Value = Utility.FeetToMeters(initAlt)*65536;
                                }
                                else if (cruiseAlt > 999)
                                {
                                    MainWindow.altitudeValue.Value = Utility.FeetToMeters(cruiseAlt) * 65536;
                                }

                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.altitudeHold.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.altitudeHold.Value == 0)
                            {
                                // ALTITUDE ON and OFF return at once with no pause after the
                                // control, unlike the other autopilot modes in this method.
                                FSUIPCConnection.SendControlToFS(FsControl.ALTITUDE_HOLD_ON, 1);;
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.altitudeHold.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.altitudeHold.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ALTITUDE_HOLD_OFF, 0);
                            }
                            break;
                        case "READBACK":
                            // READBACK reverses the SET scaling: divide by 65536 and multiply by
                            // 3.28084 to get feet. A stored 3048 × 65536 = 199753728 reads back as
                            // 10000, which is spoken and kept in readback1.
                            var altitude = MainWindow.altitudeValue.Value * 3.28084 / 65536;
                            await SoundPlayer.PlayBackChar(altitude.ToString("F0"), true);
                            CheckListAndFlows.readback1 = Convert.ToInt32(altitude);
                            break;
                    }

                    break;

                case "MISSED_ALTITUDE":
                    switch (value)
                    {
                        // CHECKED marks the item done in any mode without reading anything.
                        case "CHECKED":
                            CheckListAndFlows._isCheckListItemSet = true;
                            break;
                        case "SET":
                            // In mode 2 the item passes as soon as the plan holds a
                            // missed-approach altitude above 0. In mode 1 the altitude is written
                            // only when above 999, with the same FeetToMeters and 65536 scaling as
                            // ALTITUDE SET, and two seconds of waiting follow.
                            var missedAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMissedAlt);
                            if (flowChk == 2)
                            {
                                if (missedAlt > 0) CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && missedAlt > 999)
                            {
                                MainWindow.altitudeValue.Value = Utility.FeetToMeters(missedAlt) * 65536;
                                await Task.Delay(2000);
                            }

                            // Whatever the mode, when voice control is inactive the item is marked
                            // done here too. With voice off, an act call therefore both writes the
                            // altitude and completes the item in one pass, and a plan with no
                            // missed altitude still completes.
                            if (!FlightData.Flags.isVoiceActive)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            break;
                        case "READBACK":
                            // READBACK speaks the plan text itself rather than the autopilot
                            // value, and only when it parses above 0; readback1 keeps the parsed
                            // number, so a plan value of 3000 is spoken as 3000 and stored as
                            // 3000.
                            if (Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMissedAlt) > 0)
                            {
                                await SoundPlayer.PlayBackChar(FlightPlan.Data.Perf_ArvMissedAlt, true);
                                CheckListAndFlows.readback1 = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMissedAlt);
                            }
                            break;
                    }

                    break;

                // LNAV and VNAV are driven only through the AP_LNAV_ARMED and AP_VNAV_ARMED LVars,
                // read with ReadLVar and written with SetLvar. 0 is off and 1 is armed, and the
                // write happens in mode 1 whatever the current value.
                case "LNAV":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("AP_LNAV_ARMED",0,1);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("AP_LNAV_ARMED", 1,1);
                            }
                            break;
                    }
                    break;

                case "VNAV":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("AP_VNAV_ARMED", 0, 1);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1, 1);
                            }
                            break;
                    }
                    break;

                // The flightDirector reading counts as off at 0 and on above 0; each action is
                // guarded by that reading and followed by one second of waiting.
                case "FLIGHT_DIRECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.flightDirector.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.flightDirector.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FLIGHT_DIRECTOR_OFF, 1);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.flightDirector.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.flightDirector.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FLIGHT_DIRECTOR_OFF, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                case "THROTTLES":
                    switch (value)
                    {
                        case "IDLE":
                            // IDLE passes only when all four throttle readings are exactly 0; any
                            // lever slightly above 0 keeps the item open.
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value == 0 && MainWindow.Eng2_Throttle.Value == 0 && MainWindow.Eng3_Throttle.Value == 0 && MainWindow.Eng4_Throttle.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_CUT, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_CUT, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_CUT, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_CUT, 0);
                                await Task.Delay(2000);
                            }
                            break;
                        case "FULL":
                            // FULL passes on engine 1 alone once its reading is above 15000;
                            // engines 2 to 4 are not compared. The action sends a full-throttle
                            // control for each of the four levers with no pause between them.
                            if (flowChk == 2 && MainWindow.Eng1_Throttle.Value > 15000)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE1_FULL, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE2_FULL, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE3_FULL, 0);
                                FSUIPCConnection.SendControlToFS(FsControl.THROTTLE4_FULL, 0);
                            }
                            break;
                    }
                    break;

                // The check reads only knob 1 of B748_Air_Data_Source_Knob_State, where 0 counts
                // as AUTO and anything above 0 as ALTN; the action writes the same position to
                // knobs 1 and 2.
                case "AIR_DATA":
                    switch (value)
                    {
                        case "AUTO":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("B748_Air_Data_Source_Knob_State:1") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_Air_Data_Source_Knob_State:1", 0,1);
                                FsuipcMgt.SetLvar("B748_Air_Data_Source_Knob_State:2", 0,1);
                            }
                            break;
                        case "ALTN":
                            if (flowChk == 2 && (FSUIPCConnection.ReadLVar("B748_Air_Data_Source_Knob_State:1") > 0))
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_Air_Data_Source_Knob_State:1", 1,1);
                                FsuipcMgt.SetLvar("B748_Air_Data_Source_Knob_State:2", 1,1);
                            }
                            break;
                    }
                    break;

                // The three IRS knobs share one LVar name with suffixes 1 to 3, positions OFF 0,
                // ALIGN 1, NAV 2, ATT 3. OFF passes only when all three read 0, while the other
                // positions test knobs 1 and 2. Every action writes all three knobs, in the order
                // 1, 3, 2, without reading them first.
                case "NAV_SELECTORS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:1") == 0 &&
                                    FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:2") == 0 &&
                                    FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:3") == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:1", 0, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:3", 0, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:2", 0, 1);
                            }
                            break;
                        case "ALIGN":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:1") == 1 &&
                                    FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:2") == 1)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:1", 1, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:3", 1, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:2", 1, 1);
                            }
                            break;
                        case "NAV":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:1") == 2 &&
                                    FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:2") == 2)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:1", 2, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:3", 2, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:2", 2, 1);
                            }
                            break;
                        case "ATT":
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:1") == 3 &&
                                    FSUIPCConnection.ReadLVar("B748_IRS_Knob_State:2") == 3)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:1", 3, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:3", 3, 1);
                                FsuipcMgt.SetLvar("B748_IRS_Knob_State:2", 3, 1);
                            }
                            break;
                    }
                    break;

                // TOGA has no reading here: mode 2 marks it done, and mode 1 sends
                // AUTO_THROTTLE_TO_GA whatever value was passed.
                case "TOGA":
                    if (flowChk == 2)
                    {
                        CheckListAndFlows._isCheckListItemSet = true;
                    }
                    else if (flowChk == 1)
                    {
                        FSUIPCConnection.SendControlToFS(FsControl.AUTO_THROTTLE_TO_GA, 1);
                    }
                    break;

                // The parking brake acts only when the acftParkingBrake reading is on the other
                // side of 0 from the request, then waits one second before returning.
                case "PARKING_BRAKE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.acftParkingBrake.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftParkingBrake.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.PARKING_BRAKES, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.acftParkingBrake.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.PARKING_BRAKES, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                // DISARM and ARMED test the armed flag acftSpoilerArmed and act only from the
                // opposite reading, with a one-second pause. OFF tests the spoiler position
                // acftSpoilerPosn instead and, in mode 1, sends SPOILERS_OFF without
                // reading anything first.
                case "SPEED_BRAKE":
                    switch (value)
                    {
                        case "DISARM":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILER_ARM_ON, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ARMED":
                            if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.acftSpoilerArmed.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILER_ARM_ON, 1);
                                await Task.Delay(1000);
                            }
                            break;
                        case "OFF":
                            if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SPOILERS_OFF,1);
                            }
                            break;
                    }
                    break;

                // Window heat has no reading here, so mode 2 passes at once for both values. Mode
                // 1 sends WINDOW_HEAT_BOOST and writes all four XMLVAR_DeiceWindshield LVars, 0
                // for off and 1 for on.
                case "WINDOW_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.WINDOW_HEAT_BOOST,0);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:1", 0,1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:2", 0,1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:3", 0,1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:4", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.WINDOW_HEAT_BOOST, 1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:1", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:2", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:3", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:4", 1, 1);
                            }
                            break;
                    }
                    break;

                // PITOT_HEAT and PROBE_HEAT are two names for one item and share the pitotHeat
                // reading. Each action runs only from the opposite reading and then waits one
                // second.
                case "PITOT_HEAT":
                case "PROBE_HEAT":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.pitotHeat.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.pitotHeat.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.PITOT_HEAT_OFF, 0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.pitotHeat.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.pitotHeat.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.PITOT_HEAT_OFF, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                // TOGGLE_WING_ANTI_ICE flips the current state, so OFF and ON send it only after
                // seeing the opposite wingAntiIce reading; otherwise the toggle would undo a state
                // already reached. The B748_Wing_AntiIce_Switch_State LVar is written alongside, 0
                // for off, 1 for auto and 2 for on.
                case "WING_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_WING_ANTI_ICE, 1);
                                FsuipcMgt.SetLvar("B748_Wing_AntiIce_Switch_State",0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.wingAntiIce.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_WING_ANTI_ICE, 1);
                                FsuipcMgt.SetLvar("B748_Wing_AntiIce_Switch_State", 2,1);
                            }
                            break;
                        // AUTO writes only the LVar, without the toggle, and passes its check
                        // whenever wingAntiIce is above 0, the same test ON uses.
                        case "AUTO":
                            if (flowChk == 2 && MainWindow.wingAntiIce.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_Wing_AntiIce_Switch_State", 1,1);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET decides from the weather: at or below 10 °C with precipState
                                // not 2, anti-ice is turned on if it is off; in every other case
                                // it is turned off if it is on. At 5 °C with precipState 0 and
                                // anti-ice off, the toggle is sent and the LVar set to 2; at 15 °C
                                // with anti-ice already off, nothing is sent.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    if (MainWindow.wingAntiIce.Value == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_WING_ANTI_ICE, 1);
                                        FsuipcMgt.SetLvar("B748_Wing_AntiIce_Switch_State", 2, 1);
                                    }
                                }
                                else
                                {
                                    if (MainWindow.wingAntiIce.Value > 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_WING_ANTI_ICE, 1);
                                        FsuipcMgt.SetLvar("B748_Wing_AntiIce_Switch_State", 0, 1);
                                    }
                                }
                            }
                            break;
                    }
                    break;

                // Engine anti-ice uses the explicit ANTI_ICE_ON and ANTI_ICE_OFF controls rather
                // than a toggle, so its actions need no guard on the engAntiIce reading. All four
                // engine LVars are written together, 0 for off, 1 for auto and 2 for on.
                case "ENGINE_ANTI_ICE":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.engAntiIce.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ANTI_ICE_OFF, 0);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:1", 0,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:2", 0,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:3", 0,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:4", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.engAntiIce.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ANTI_ICE_ON, 1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:1", 2,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:2", 2,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:3", 2,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:4", 2,1);
                            }
                            break;
                        case "AUTO":
                            // AUTO passes on the same engAntiIce test as ON and, when acting,
                            // writes only the four LVars to 1 without sending a control.
                            if (flowChk == 2 && MainWindow.engAntiIce.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:1", 1,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:2", 1,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:3", 1,1);
                                FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:4", 1,1);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET applies the same weather rule as wing anti-ice SET: 10 °C or
                                // colder with precipState not 2 selects on, and anything else
                                // selects off. At 12 °C it always selects off, whatever the
                                // precipitation.
                                if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.ANTI_ICE_ON, 1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:1", 2,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:2", 2,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:3", 2,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:4", 2,1);
                                }
                                else
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.ANTI_ICE_OFF, 0);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:1", 0,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:2", 0,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:3", 0,1);
                                    FsuipcMgt.SetLvar("B748_Engine_AntiIce_Switch_State:4", 0,1);
                                }
                            }
                            break;
                    }
                    break;

                case "GENERATORS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF passes when generators 1 and 2 both read 0; generators 3 and 4
                            // are not compared.
                            if (flowChk == 2 && MainWindow.generatorEng1.Value == 0 && MainWindow.generatorEng2.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.GENERATOR_1_SET, 1);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.GENERATOR_1_SET, 2);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.GENERATOR_1_SET, 3);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.GENERATOR_1_SET, 4);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                // ON checks as many generators as totalAcftEngines reports: a twin
                                // needs generators 1 and 2 above 0, a four-engine aircraft all
                                // four. An engine count of 0 or above 4 matches none of these
                                // lines, so the item never passes in mode 2.
                                if (MainWindow.totalAcftEngines.Value == 1 && MainWindow.generatorEng1.Value > 0) CheckListAndFlows._isCheckListItemSet = true;
                                if (MainWindow.totalAcftEngines.Value == 2 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0) CheckListAndFlows._isCheckListItemSet = true;
                                if (MainWindow.totalAcftEngines.Value == 3 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0 && MainWindow.generatorEng3.Value > 0) CheckListAndFlows._isCheckListItemSet = true;
                                if (MainWindow.totalAcftEngines.Value == 4 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0 && MainWindow.generatorEng3.Value > 0 && MainWindow.generatorEng4.Value > 0) CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AP_AIRSPEED_HOLD_ON, 1);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.AP_AIRSPEED_HOLD_ON, 2);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.AP_AIRSPEED_HOLD_ON, 3);
                                await Task.Delay(1000);
                                FSUIPCConnection.SendControlToFS(FsControl.AP_AIRSPEED_HOLD_ON, 4);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                // Baro units come from the XMLVAR_Baro_Selector_HPA_1 LVar, 0 for inches and 1 for
                // hectopascals; only the selector with suffix 1 is read and written, and the write
                // runs whatever the current value.
                case "BARO_SELECTOR":
                    switch (value)
                    {
                        case "IN":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1",0,1);
                            }
                            break;
                        case "HPA":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 1,1);
                            }
                            break;
                    }
                    break;

                // AVIONICS_MASTER_SET is sent with the wanted state as its parameter, 0 or 1, only
                // when the avionicsMaster reading differs, followed by one second of waiting.
                case "AVIONICS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.avionicsMaster.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.avionicsMaster.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AVIONICS_MASTER_SET,0);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.avionicsMaster.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.avionicsMaster.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AVIONICS_MASTER_SET, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }

                    break;

                // WARNINGS ignores flowChk: it marks the item done first and then, in every mode,
                // sends MASTER_WARNING and, one second later, MASTER_CAUTION.
                case "WARNINGS":
                    CheckListAndFlows._isCheckListItemSet = true;
                    FSUIPCConnection.SendControlToFS(FsControl.MASTER_WARNING, 1);
                    await Task.Delay(1000);
                    FSUIPCConnection.SendControlToFS(FsControl.MASTER_CAUTION, 1);
                    break;

                // The battery control is a toggle, so it is guarded by the current masterBattery
                // reading. 250 ms later the XMLVAR_Battery_Switch_State LVar is set to match, 0
                // for off and 1 for on.
                case "BATTERIES":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.masterBattery.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.masterBattery.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.MASTER_BATTERY_TOGGLE, 0);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("XMLVAR_Battery_Switch_State",0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.masterBattery.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.masterBattery.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.MASTER_BATTERY_TOGGLE, 1);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("XMLVAR_Battery_Switch_State", 1, 1);
                            }
                            break;
                    }

                    break;

                // Both sign items act only when the reading is on the other side of 0 from the
                // request; seatbelt actions return at once, while smoking-sign actions wait one
                // second.
                case "SEATBELT_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.seatBeltSign.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SEATBELTS_ON, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.seatBeltSign.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.seatBeltSign.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SEATBELTS_ON, 1);
                            }
                            break;
                    }
                    break;

                // SMOKING_TOGGLE flips the sign, so each branch sends it only from the opposite
                // smokingSign reading.
                case "SMOKING_SIGNS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.smokingSign.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.smokingSign.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SMOKING_TOGGLE, 1);
                                await Task.Delay(1000);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && MainWindow.smokingSign.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 && MainWindow.smokingSign.Value == 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.SMOKING_TOGGLE, 1);
                                await Task.Delay(1000);
                            }
                            break;
                    }
                    break;

                // EXTERNAL_POWER and GROUND_POWER_UNIT share one item. extPwrAvail is read as
                // whether ground power is available and extPwrOn as whether it is in use; OFF and
                // the ON check both look at extPwrOn.
                case "EXTERNAL_POWER":
                case "GROUND_POWER_UNIT":
                        switch (value)
                        {
                            case "OFF":
                                if (flowChk == 2 && MainWindow.extPwrOn.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                                else if (flowChk == 1 && MainWindow.extPwrOn.Value > 0)
                                {
                                    // Switching off sends EXTERNAL_POWER_ON with parameter 1 and,
                                    // one second later, with parameter 2; this runs only while
                                    // extPwrOn reads above 0.
                                    FSUIPCConnection.SendControlToFS(FsControl.EXTERNAL_POWER_ON, 1);
                                    await Task.Delay(1000);
                                    FSUIPCConnection.SendControlToFS(FsControl.EXTERNAL_POWER_ON, 2);
                                }
                                break;
                            case "ON":
                                if (flowChk == 2)
                                {
                                    if (MainWindow.extPwrOn.Value > 0)
                                    {
                                        CheckListAndFlows._isCheckListItemSet = true;
                                    }
                                }
                                else if (flowChk == 1)
                                {
                                    // The ON action runs in three steps. If no ground power is
                                    // available, the first officer asks for it aloud and
                                    // WaitForAction is called with 180 and a prompt. Power is then
                                    // switched in only if it is available and still off. Finally,
                                    // if extPwrOn still reads 0, a second request suggests the APU
                                    // and WaitForAction is called with 360. WaitForAction is not
                                    // awaited, so each following test runs as soon as that call
                                    // returns.
                                    if (MainWindow.extPwrAvail.Value == 0)
                                    {
                                        // PlaySoundHelper is awaited, so the spoken request
                                        // finishes before WaitForAction is called.
                                        await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");
                                        WaitForAction(Convert.ToInt32(180), "PLEASE CONNECT GPU VIA ATC SCREEN", 2);
                                    }

                                    if (MainWindow.extPwrAvail.Value > 0 && MainWindow.extPwrOn.Value == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.EXTERNAL_POWER_ON, 1);
                                        await Task.Delay(1000);
                                        FSUIPCConnection.SendControlToFS(FsControl.EXTERNAL_POWER_ON, 2);
                                    }

                                    if (MainWindow.extPwrOn.Value == 0)
                                    {
                                        await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U?");
                                        WaitForAction(Convert.ToInt32(360), "PLEASE START APU OR GPU", 3);
                                    }
                                }
                                break;
                        }
                    break;

                // Fuel pumps are addressed by index through FUELSYSTEM_PUMP_OFF and
                // FUEL_SOURCE_SELECTOR, with 250 ms between steps, so a full OFF run takes about
                // four seconds. Indices 6 and 10 are not sent; the two WT_748_FUEL_PUMP_AFT_ON
                // LVars are written at those points in the sequence instead. Mode 2 marks both OFF
                // and ON done without reading any pump.
                case "FUEL_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {

                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,1);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,2);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,3);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,4);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,5);
                                await Task.Delay(250);
                                // The aft-pump LVar is written with 0 here and with 1 in the ON
                                // branch, both taking 0 as the third argument, unlike most SetLvar
                                // calls in this method.
                                FsuipcMgt.SetLvar("WT_748_FUEL_PUMP_2_AFT_ON",0,0);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,7);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,8);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,9);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("WT_748_FUEL_PUMP_3_AFT_ON",0,0);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,11);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,12);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,13);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,14);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,15);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF,16);
                                await Task.Delay(250);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // RefreshData reads the current payload and fuel data into
                                // PayloadServices, so the FuelTanks weights used below reflect the
                                // simulator at this moment rather than an earlier fetch.
                                PayloadServices payload = FSUIPCConnection.PayloadServices;
                                payload.RefreshData();
                                // The two centre tank weights in pounds decide which centre pumps
                                // run: a tank above 7500 lb gets its two pumps selected, otherwise
                                // those pumps are switched off. With Centre_Main at 12000 lb pumps
                                // 1 and 2 are selected; at 5000 lb they are sent
                                // FUELSYSTEM_PUMP_OFF. Centre_2 drives pumps 15 and 16 the same
                                // way.
                                var val1 = payload.FuelTanks[FSFuelTanks.Centre_Main].WeightLbs;
                                var val2 = payload.FuelTanks[FSFuelTanks.Centre_2].WeightLbs;

                                //FIRST CRUDE CENTER TANK CHECK
                                if (val1 > 7500)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 1);
                                    await Task.Delay(250);
                                    FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 2);
                                    await Task.Delay(250);
                                }
                                else
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 1);
                                    await Task.Delay(250);
                                    FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 2);
                                    await Task.Delay(250);
                                }

                                //SECOND CRUDE CENTER TANK CHECK
                                if (val2 > 7500)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 15);
                                    await Task.Delay(250);
                                    FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 16);
                                    await Task.Delay(250);
                                }
                                else
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 15);
                                    await Task.Delay(250);
                                    FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 16);
                                    await Task.Delay(250);
                                }

                                // The remaining pumps are set whatever the fuel load: 3 to 5, 7 to
                                // 9, 11 and 12 are selected and the two aft LVars set to 1, while
                                // 13 and 14 are sent FUELSYSTEM_PUMP_OFF.
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 3);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 4);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 5);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("WT_748_FUEL_PUMP_2_AFT_ON", 1, 0);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 7);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 8);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 9);
                                await Task.Delay(250);
                                FsuipcMgt.SetLvar("WT_748_FUEL_PUMP_3_AFT_ON", 1, 0);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 11);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_SOURCE_SELECTOR, 12);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 13);
                                await Task.Delay(250);
                                FSUIPCConnection.SendControlToFS(FsControl.FUELSYSTEM_PUMP_OFF, 14);
                                await Task.Delay(250);
                            }
                            break;
                    }
                    break;

                    // The three temperature items ignore flowChk: they mark the item done before
                    // anything else and then write the chosen setting in every mode, LOW 25, MED
                    // 50, HIGH 75, MAX 100. A value outside those four still marks the item done
                    // but writes nothing.
                    case "CABIN_TEMPERATURE":
                        CheckListAndFlows._isCheckListItemSet = true;
                        switch (value)
                        {
                            case "LOW":
                                FsuipcMgt.SetLvar("WT_748_CABIN_TEMP",25,1);
                                break;
                            case "MED":
                                FsuipcMgt.SetLvar("WT_748_CABIN_TEMP", 50,1);
                                break;
                            case "HIGH":
                                FsuipcMgt.SetLvar("WT_748_CABIN_TEMP", 75,1);
                                break;
                            case "MAX":
                                FsuipcMgt.SetLvar("WT_748_CABIN_TEMP", 100,1);
                                break;
                        }

                        break;
                        
                    // Cargo temperature follows the same rule as cabin temperature, writing the
                    // WT_748_CARGO_TEMP LVar.
                    case "CARGO_TEMPERATURE":
                        CheckListAndFlows._isCheckListItemSet = true;
                        switch (value)
                        {
                            case "LOW":
                                FsuipcMgt.SetLvar("WT_748_CARGO_TEMP", 25,1);
                                break;
                            case "MED":
                                FsuipcMgt.SetLvar("WT_748_CARGO_TEMP", 50,1);
                                break;
                            case "HIGH":
                                FsuipcMgt.SetLvar("WT_748_CARGO_TEMP", 75,1);
                                break;
                            case "MAX":
                                FsuipcMgt.SetLvar("WT_748_CARGO_TEMP", 100,1);
                                break;
                        }

                        break;

                        // Flight deck temperature follows the same rule again, writing the
                        // WT_748_FLT_DECK_TEMP LVar.
                        case "FLIGHT_DECK_TEMP":
                            CheckListAndFlows._isCheckListItemSet = true;
                            switch (value)
                            {
                                case "LOW":
                                    FsuipcMgt.SetLvar("WT_748_FLT_DECK_TEMP", 25,1);
                                    break;
                                case "MED":
                                    FsuipcMgt.SetLvar("WT_748_FLT_DECK_TEMP", 50,1);
                                    break;
                                case "HIGH":
                                    FsuipcMgt.SetLvar("WT_748_FLT_DECK_TEMP", 75,1);
                                    break;
                                case "MAX":
                                    FsuipcMgt.SetLvar("WT_748_FLT_DECK_TEMP", 100,1);
                                    break;
                            }

                            break;
                            
                // Starter items read eng1Starter to eng4Starter and compare with 0. START first
                // calls Ground_Actions.CallEngStart with the engine number as text, then engages
                // the starter and waits two seconds; OFF sends the starter control with parameter
                // 0 whatever the reading.
                case "ENGINE_1_STARTER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.eng1Starter.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_1_ON, 0);
                            }
                            break;
                        case "START":
                            if (flowChk == 2 && MainWindow.eng1Starter.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // CallEngStart runs before the starter control, so its part of the
                                // start sequence is under way before the starter is engaged.
                                Ground_Actions.CallEngStart("1");
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_1_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;
                
                case "ENGINE_2_STARTER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.eng2Starter.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_2_ON, 0);
                            }
                            break;
                        case "START":
                            if (flowChk == 2 && MainWindow.eng2Starter.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                Ground_Actions.CallEngStart("2");
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_2_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;
                
                case "ENGINE_3_STARTER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.eng3Starter.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // Engines 3 and 4 wait two seconds after releasing the starter,
                                // which engines 1 and 2 do not.
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_3_ON, 0);
                                await Task.Delay(2000);
                            }
                            break;
                        case "START":
                            if (flowChk == 2 && MainWindow.eng3Starter.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                Ground_Actions.CallEngStart("3");
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_3_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;
                
                case "ENGINE_4_STARTER":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && MainWindow.eng4Starter.Value == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_4_ON, 0);
                                await Task.Delay(2000);
                            }
                            break;
                        case "START":
                            if (flowChk == 2 && MainWindow.eng4Starter.Value > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                Ground_Actions.CallEngStart("4");
                                FSUIPCConnection.SendControlToFS(FsControl.ENGINE_STARTER_4_ON, 1);
                                await Task.Delay(2000);
                            }
                            break;
                    }
                    break;

                // Fuel control switches have no reading here, so mode 2 passes both CLOSED and
                // OPENED at once. Mode 1 sends FUEL_CUTOFF_SET to close or FUEL_CUTOFF_CLEAR to
                // open, with parameter 5 for engine 1 through 8 for engine 4.
                case "ENGINE_1_FUEL_CONTROL":
                    switch (value)
                    {
                        case "CLOSED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_SET,5);
                            }
                            break;
                        case "OPENED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_CLEAR,5);
                            }
                            break;
                    }

                    break;
                
                case "ENGINE_2_FUEL_CONTROL":
                    switch (value)
                    {
                        case "CLOSED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_SET, 6);
                            }
                            break;
                        case "OPENED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_CLEAR, 6);
                            }
                            break;
                    }
                    break;
                
                case "ENGINE_3_FUEL_CONTROL":
                    switch (value)
                    {
                        case "CLOSED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_SET, 7);
                            }
                            break;
                        case "OPENED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_CLEAR, 7);
                            }
                            break;
                    }
                    break;
                
                case "ENGINE_4_FUEL_CONTROL":
                    switch (value)
                    {
                        case "CLOSED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_SET, 8);
                            }
                            break;
                        case "OPENED":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.FUEL_CUTOFF_CLEAR, 8);
                            }
                            break;
                    }
                    break;

                // Demand pumps have no reading here, so mode 2 always passes. The four
                // XMLVAR_HYDRAULICS_DEMAND LVars are written together in mode 1: OFF 0, AUTO 1, ON
                // 2.
                case "HYDRAULIC_DEMAND_PUMPS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_1", 0, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_2", 0, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_3", 0, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_4", 0, 1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_1", 2, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_2", 2, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_3", 2, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_4", 2, 1);
                            }
                            break;
                        case "AUTO":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_1", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_2", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_3", 1, 1);
                                FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_4", 1, 1);
                            }
                            break;
                    }
                    break;


                // Light states come from acftLights.Value, one element per light, converted to int
                // so that 0 tests as off: 0 nav, 1 beacon, 2 landing, 3 taxi, 4 strobe, 5
                // instrument, 6 recognition, 7 wing, 8 logo. Actions send the control with 0 or 1
                // whatever the current reading.
                case "WING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7])==0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.INT_LIGHTS_OFF,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7])>0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.INT_LIGHTS_OFF,1);
                            }
                            break;
                        case "SET":
                            // SET marks the item done before acting and runs in every mode: a
                            // timeOfDay reading of 1 sends 0, and any other reading sends 1.
                            // INSTRUMENT_LIGHTS and LOGO_LIGHTS SET use the same rule.
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.INT_LIGHTS_OFF,1);
                            }
                            else
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.INT_LIGHTS_OFF, 0);
                            }
                            break;
                    }

                    break;
                
                // BEACON_LIGHTS and ANTI_COLLISION_LIGHT further down read the same element 1 and
                // send the same control, so either name drives the same light.
                case "BEACON_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BEACON_LIGHTS, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BEACON_LIGHTS, 1);
                            }
                            break;
                    }
                    break;
                
                case "NAV_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Nav lights use element 0 of acftLights.Value and send
                            // TOGGLE_NAV_LIGHTS with 0 or 1 in mode 1.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[0]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_NAV_LIGHTS,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[0]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_NAV_LIGHTS,1);
                            }
                            break;
                    }
                    break;
                
                case "LANDING_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Landing lights use element 2 for the check; the action sends its
                            // control with 0 for OFF and 1 for ON.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[2]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.LANDING_LIGHTS_OFF,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[2]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.LANDING_LIGHTS_OFF,1);
                            }
                            break;
                    }
                    break;

                case "TAXI_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Taxi lights use element 3 for the check and TOGGLE_TAXI_LIGHTS for
                            // the action.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[3]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_TAXI_LIGHTS, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[3]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_TAXI_LIGHTS, 1);
                            }
                            break;
                    }
                    break;
                
                case "STROBE_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Strobe lights use element 4 for the check and TOGGLE_STROBE_LIGHTS
                            // for the action.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[4]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_STROBE_LIGHTS,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[4]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_STROBE_LIGHTS,1);
                            }
                            break;
                    }
                    break;
                
                case "INSTRUMENT_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Instrument lights use element 5 for the check and
                            // TOGGLE_PANEL_LIGHTS for the action.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[5]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_PANEL_LIGHTS,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[5]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_PANEL_LIGHTS,1);
                            }
                            break;
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_PANEL_LIGHTS,1);
                            }
                            else
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_PANEL_LIGHTS,0);
                            }
                            break;
                    }
                    break;
                
                case "RECOGNITION_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Recognition lights use element 6 for the check and
                            // TOGGLE_TAXI_LIGHTS_FLASH for the action.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[6]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_TAXI_LIGHTS_FLASH,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[6]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_TAXI_LIGHTS_FLASH,1);
                            }
                            break;
                    }
                    break;

                case "LOGO_LIGHTS":
                    switch (value)
                    {
                        case "OFF":
                            // Logo lights use element 8 for the check and TOGGLE_LOGO_LIGHTS for
                            // the action; SET follows the same timeOfDay rule as the wing lights.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_LOGO_LIGHTS,0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_LOGO_LIGHTS,1);
                            }
                            break;
                        case "SET":
                            CheckListAndFlows._isCheckListItemSet = true;
                            if (MainWindow.timeOfDay.Value != 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_LOGO_LIGHTS,1);
                            }
                            else
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_LOGO_LIGHTS,0);
                            }
                            break;
                    }
                    break;

                // APU bleed is held in the ELECTRICAL_APU_Bleed LVar, 0 for off and above 0 for
                // on; in mode 1 it is written whatever the current value.
                case "A_P_U_BLEED":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Bleed") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("ELECTRICAL_APU_Bleed",0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Bleed") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("ELECTRICAL_APU_Bleed",1,1);
                            }
                            break;
                    }

                    break;

                case "ENGINE_BLEEDS":
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs all four WT_748_BLEED_ON LVars at 0; a single engine bleed
                            // at any other value fails the check.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:1") == 0 && FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:2") == 0 && FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:3") == 0 && FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:4") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BLEED_AIR_OFF,0);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:1", 0, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:2", 0, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:3", 0, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:4", 0, 1);
                            }
                            break;
                        case "ON":
                            // ON needs all four bleed LVars at exactly 1, so one bleed at 0 or at
                            // any other value keeps the item open.
                            if (flowChk == 2 && 
                                FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:1") == 1 && 
                                FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:2") == 1 && 
                                FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:3") == 1 && 
                                FSUIPCConnection.ReadLVar("WT_748_BLEED_ON:4") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BLEED_AIR_OFF,0);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:1", 1, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:2", 1, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:3", 1, 1);
                                FsuipcMgt.SetLvar("WT_748_BLEED_ON:4", 1, 1);
                            }
                            break;
                    }
                    break;

                case "A_P_U":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2)
                            {
                                // OFF passes once apuActiveFlag reads 0.
                                if (MainWindow.apuActiveFlag.Value == 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1 && MainWindow.apuActiveFlag.Value == 1)
                            {
                                // The action runs only when apuActiveFlag is exactly 1, and turns
                                // the XMLVAR_APU_StarterKnob_Pos LVar back to 0 after sending the
                                // off switch.
                                FSUIPCConnection.SendControlToFS(FsControl.APU_OFF_SWITCH, 1);
                                FsuipcMgt.SetLvar("XMLVAR_APU_StarterKnob_Pos",0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                if (MainWindow.apuActiveFlag.Value > 0)
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // When engine 1 or engine 2 shows combustion, the APU is started
                                // only if it is inactive, and the break leaves the item without
                                // the spool wait, generator step or warnings below.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    if (MainWindow.apuActiveFlag.Value == 0)
                                    {
                                        FSUIPCConnection.SendControlToFS(FsControl.APU_STARTER,1);
                                        await Task.Delay(2000);
                                    }
                                    break;
                                }

                                // On this path the starter is sent without reading the APU first,
                                // and WaitForAction is called with 90 and a spool message. It is
                                // not awaited, so apuPct is read as soon as that call returns.
                                FSUIPCConnection.SendControlToFS(FsControl.APU_STARTER,1);

                                WaitForAction(Convert.ToInt32(90), "secs for APU to Spool",1);

                                // Above 97 the APU generator is switched on and the item ends
                                // after a one-second pause. At 97 or below, and with apuActiveFlag
                                // still 0, the first officer asks for an APU check and
                                // WaitForAction is called with 240. A reading of 97 or less with
                                // the active flag set ends the item with nothing more done.
                                if (MainWindow.apuPct.Value > 97)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_SET,1);
                                    await Task.Delay(1000);
                                    break;
                                }

                                if (MainWindow.apuActiveFlag.Value == 0 )
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(Convert.ToInt32(240), "Start APU before proceeding",3);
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
                                // The OFF check needs all three ELECTRICAL_APU_Generator LVars at
                                // 0; the ON check below passes without reading anything.
                                if ((FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_1") == 0) &&
                                    (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_2") == 0) && 
                                    (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_3") == 0))
                                {
                                    CheckListAndFlows._isCheckListItemSet = true;
                                }
                            }
                            else if (flowChk == 1)
                            {
                                // The switch is first set off as a whole, and after a second each
                                // generator that still reads above 0 gets its own toggle. Because
                                // a toggle flips the state, this guard keeps a generator that
                                // already went off from being switched back on; the ON branch
                                // mirrors it, toggling only those still at 0.
                                FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_SET,0);
                                await Task.Delay(1000);

                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_1") > 0 )
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE, 1);
                                    await Task.Delay(1000);
                                }

                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_2") > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE,2);
                                    await Task.Delay(2000);
                                }

                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_3") > 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE,3);
                                    await Task.Delay(2000);
                                }
                            }
                            break;
                        case "ON":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // ON first sets the APU generator switch on, then one second later
                                // toggles any of the three generators whose LVar still reads 0,
                                // pausing after each toggle.
                                FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_SET, 1);
                                await Task.Delay(1000);

                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_1") == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE, 1);
                                    await Task.Delay(1000);
                                }
                                    
                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_2") == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE,2);
                                    await Task.Delay(2000);
                                }

                                if (FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_3") == 0)
                                {
                                    FSUIPCConnection.SendControlToFS(FsControl.APU_GENERATOR_SWITCH_TOGGLE,3);
                                    await Task.Delay(2000);
                                }
                            }
                            break;
                    }
                    break;

                case "EQUIPMENT_COOLING":
                    switch (value)
                    {
                        case "OFF":
                            // Only the forward cooling LVar is read for the check, while the
                            // action writes forward and aft together, 0 for off and 1 for on.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Fwd") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Equip_Fwd", 0,1);
                                FsuipcMgt.SetLvar("XMLVAR_Equip_Aft", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Fwd") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("XMLVAR_Equip_Fwd", 1,1);
                                FsuipcMgt.SetLvar("XMLVAR_Equip_Aft", 1,1);
                            }
                            break;
                    }
                    break;

                case "ISOLATION_VALVE":
                    switch (value)
                    {
                        case "OFF":
                            // OFF needs both WT_748_AIR_ISLN_CLOSED LVars at 0 and ON needs both
                            // at exactly 1; the action writes both without reading them.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_AIR_ISLN_CLOSED:1") == 0 && FSUIPCConnection.ReadLVar("WT_748_AIR_ISLN_CLOSED:2") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_748_AIR_ISLN_CLOSED:1", 0,1);
                                FsuipcMgt.SetLvar("WT_748_AIR_ISLN_CLOSED:2", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_AIR_ISLN_CLOSED:1") == 1 && FSUIPCConnection.ReadLVar("WT_748_AIR_ISLN_CLOSED:2") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_748_AIR_ISLN_CLOSED:1", 1,1);
                                FsuipcMgt.SetLvar("WT_748_AIR_ISLN_CLOSED:2", 1,1);
                            }
                            break;
                    }
                    break;

                case "TRIM_AIR":
                    switch (value)
                    {
                        case "OFF":
                            // TRIM_AIR needs the left and right LVars both at 0 for OFF or both at
                            // exactly 1 for ON, and writes both in mode 1.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_L") == 0 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_R") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_L", 0,1);
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_R", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_L") == 1 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_R") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_L", 1,1);
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_R", 1,1);
                            }
                            break;
                    }
                    break;

                case "RECIRCULATION_FANS":
                    switch (value)
                    {
                        case "OFF":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_L") == 0 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_R") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_L", 0,1);
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_R", 0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_L") == 1 && FSUIPCConnection.ReadLVar("WT_748_TRIM_AIR_R") == 1)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_L", 1,1);
                                FsuipcMgt.SetLvar("WT_748_TRIM_AIR_R", 1,1);
                            }
                            break;
                    }
                    break;

                case "PACKS":
                    switch (value)
                    {
                        case "AUTO":
                            // AUTO is the 0 state of the three WT_748_PACK_ON LVars and ON is any
                            // value above 0 on all three; a single pack at the other value fails
                            // the check.
                            if (flowChk == 2 && 
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:1") == 0 && 
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:2") == 0 &&
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:3") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                                
                            }
                            else if (flowChk == 1)
                            {
                               FsuipcMgt.SetLvar("WT_748_PACK_ON:1",0,1);
                               FsuipcMgt.SetLvar("WT_748_PACK_ON:2",0,1);
                               FsuipcMgt.SetLvar("WT_748_PACK_ON:3",0,1);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 &&
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:1") > 0 &&
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:2") > 0 &&
                                FSUIPCConnection.ReadLVar("WT_748_PACK_ON:3") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FsuipcMgt.SetLvar("WT_748_PACK_ON:1", 1,1);
                                FsuipcMgt.SetLvar("WT_748_PACK_ON:2", 1,1);
                                FsuipcMgt.SetLvar("WT_748_PACK_ON:3", 1,1);
                            }
                            break;
                        case "SET":
                            if (flowChk == 2)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // SET takes the packs setting from the departure performance text:
                                // anything starting with the capital letters NO turns all three
                                // packs to 0, and any other text turns them to 1. The StartsWith
                                // test is case-sensitive, so lower-case no counts as packs on.
                                if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                                {
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:1", 0,1);
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:2", 0,1);
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:3", 0,1);
                                }
                                else
                                {
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:1", 1,1);
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:2", 1,1);
                                    FsuipcMgt.SetLvar("WT_748_PACK_ON:3", 1,1);
                                }
                            }
                            break;
                    }
                    break;

                case "PRESSURIZATION_SWITCH":
                    switch (value)
                    {
                        case "IN":
                            // WT_PRESS_MAN_ALT_ON reads 0 for IN and above 0 for OUT; the action
                            // writes 0 or 1 whatever the current value.
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_PRESS_MAN_ALT_ON") == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_PRESS_MAN_ALT_ON", 0,1);
                            }
                            break;
                        case "OUT":
                            if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_PRESS_MAN_ALT_ON") > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1 )
                            {
                                FsuipcMgt.SetLvar("WT_PRESS_MAN_ALT_ON", 1,1);
                            }
                            break;
                    }
                    break;

                case "ANTI_COLLISION_LIGHT":
                    switch (value)
                    {
                        case "OFF":
                            // The check reads element 1 of acftLights and the action sends
                            // TOGGLE_BEACON_LIGHTS, exactly as BEACON_LIGHTS does.
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) == 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BEACON_LIGHTS, 0);
                            }
                            break;
                        case "ON":
                            if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) > 0)
                            {
                                CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.TOGGLE_BEACON_LIGHTS, 1);
                            }
                            break;
                    }
                    break;
            }
        }
    }
}
