/*
 * Drives cockpit controls in the simulator for whichever aircraft profile is loaded, with one
 * switch per action keyed on FlightData.CurrentInfo.acftProfileLoaded. Most branches first read a
 * cockpit LVar through FSUIPC and press a control only when that reading shows the mode is off, so
 * a repeated call does not toggle an engaged mode back off. A profile not listed in a switch runs
 * its default branch, or does nothing where there is none. CenterTanks shares the isCenterTanksOff
 * flag on FlightData.CurrentInfo, so it acts at most once until something clears that flag.
 * Several branches block the calling thread with Thread.Sleep between two writes to the same
 * control.
 */
using System;
using System.Threading;
using FSUIPC;


namespace FSFO_V6.Classes
{
    partial class CrewActions
    {
        public partial class Config
        {
            /// <summary>
            /// Turns off the centre tank pumps once the centre tank weight falls to a per-type
            /// threshold, then plays the voice callout. Because it is async void, callers cannot
            /// await it or catch its exceptions. Everything before the final await, including any
            /// Thread.Sleep, runs on the caller's thread.
            /// </summary>
            public static async void CenterTanks()
            {
                

                // The user option is stored as a string and parsed here. Unless it reads as true,
                // nothing is read from the simulator.
                if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SetCtrTanks))
                {
                    return;
                }
                // Once any branch has passed its threshold, this flag is set and every later call
                // returns here without refreshing the payload data.
                if (FlightData.CurrentInfo.isCenterTanksOff)
                {
                    return;
                }

                // Set only in branches that actually send a pump command, so no callout plays when
                // the pumps were already off.
                bool isPlaySound = false;

                // RefreshData must run before FuelTanks is read, or the weight would be the one
                // from the previous refresh.
                FSUIPCConnection.PayloadServices.RefreshData();
                // Centre main tank weight in pounds, used as the only trigger value for every
                // aircraft branch.
                var pwService = FSUIPCConnection.PayloadServices.FuelTanks[FSFuelTanks.Centre_Main].WeightLbs;




                // A profile with no case here leaves the switch with the flag still clear and no
                // sound. Such a profile is refreshed and read again on every call.
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "PMDG777":

                        // The test is strict, so 7600 lb itself proceeds. For example, 7601
                        // returns and leaves the flag clear, so the next call checks again.
                        if (pwService > 7600) return;
                        // The flag is set before the switches are read. If both pumps are already
                        // off, the branch still counts as done and is never evaluated again.
                        FlightData.CurrentInfo.isCenterTanksOff = true;
                        // Any position above zero on either switch counts as on; both switches are
                        // then driven to 0, left then right.
                        if (FSUIPCConnection.ReadLVar("switch_109_a") > 0 || FSUIPCConnection.ReadLVar("switch_110_a") > 0)
                        {
                            isPlaySound = true;
                            // The numeric argument is the LVar's number with 01 appended (109
                            // gives 10901, 110 gives 11001). The same pattern holds for every
                            // ToggleSwitch and SinglePushSwitch call in this file.
                            Controls_Actions.PMDG.ToggleSwitch("switch_109_a", 0, 10901, 500);
                            Controls_Actions.PMDG.ToggleSwitch("switch_110_a", 0, 11001, 0);
                        }

                        break;



                    case "MSFS787":
                        // No pump LVar is read for this type, so reaching the threshold always
                        // sends the control and always plays the callout.
                        if (pwService > 7600) return;//7600lb FWD or AFT tanks | 14000 center
                        FlightData.CurrentInfo.isCenterTanksOff = true;
                        isPlaySound = true;
                        // Control 67193 is sent with parameter 1, then with parameter 2 after a
                        // 500 ms pause that blocks the calling thread.
                        FSUIPCConnection.SendControlToFS(67193,1);
                        Thread.Sleep(500);
                   
                        FSUIPCConnection.SendControlToFS(67193,2);
                 
                        break;

                    case "PMDG737":

                        // Uses a much lower threshold than the wide-body branches. Exactly 1100 lb
                        // proceeds; 1101 returns and is checked again on the next call.
                        if (pwService > 1100) return;//1100lb FWD or AFT tanks
                        FlightData.CurrentInfo.isCenterTanksOff = true;
                        if (FSUIPCConnection.ReadLVar("switch_45_73X") > 0 || FSUIPCConnection.ReadLVar("switch_46_73X") > 0)
                        {
                            isPlaySound = true;
                            Controls_Actions.PMDG.ToggleSwitch("switch_45_73X", 0, 4501, 500);
                            Controls_Actions.PMDG.ToggleSwitch("switch_46_73X", 0, 4601, 0);
                        }

                        break;

                    case "IFLY737":

                        if (pwService > 1100) return;//1100lb FWD or AFT tanks
                        FlightData.CurrentInfo.isCenterTanksOff = true;
                        // Each side is read again inside the block and triggered on its own. If
                        // only the right pump reads on, only the second trigger below is sent.
                        if (FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") > 0 || FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") > 0)
                        {
                            isPlaySound = true;
                            if (FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_L_SW_VAL") > 0)
                            {
                                // Both pumps go through the same trigger LVar; only the second
                                // argument differs between the two sides.
                                FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 3, 1);//left center pump
                            }
                            if (FSUIPCConnection.ReadLVar("VC_Fuel_CENTER_R_SW_VAL") > 0)
                            {
                                FsuipcMgt.SetLvarNoValueTest("VC_Fuel_trigger_VAL", 5, 1);//right center pump
                            }

                        }

                        break;

                }
                // Reached only after a branch breaks out of the switch. The early returns above
                // exit without any callout.
                if (isPlaySound)
                {
                    // This await is the first asynchronous point in the method, so the callout is
                    // the only part that may finish after the caller has moved on.
                    await Classes.SoundPlayer.PlaySoundHelper("FO\\Center_Tanks_off.wav", 0, "Center Tanks Off");
                }
            }
        }

        public partial class AutoPilot
        {

            /// <summary>
            /// Sets the autopilot altitude selector to the arrival missed-approach altitude from
            /// the flight plan, using whatever input path each aircraft type needs. Unlisted
            /// profiles are left untouched.
            /// </summary>
            public static void MissedAltitude()
            {

                double iClimbAlt = Utility.CheckStringForDouble(FlightPlan.Data.Perf_ArvMissedAlt);
                // The cut-off is strict, so 999 itself is accepted, while any smaller value (for
                // example 800) is ignored.
                if (iClimbAlt < 999) return;//failed to read a missed approach altitude from the flight plan

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // The altitude scale switch is set before the value is written, because
                        // the value below is given in thousands of feet.
                        FsuipcMgt.SetLvar("S_FCU_ALTITUDE_SCALE", 1, 1);
                        // Converts feet to thousands for the FCU LVar. For example, 5000 ft gives
                        // 5.0 and 4500 ft gives 4.5.
                        double fenixAltSDivide = iClimbAlt / 1000;
                        FsuipcMgt.SetLvar("E_FCU_ALTITUDE", fenixAltSDivide);
                        break;

                    // These types share one path: feet are truncated to int, converted to meters,
                    // and scaled by 65536 (16 fractional bits) into the shared altitudeValue held
                    // by MainWindow. If FeetToMeters returns 914 for 3000 ft, the value assigned
                    // is 59,899,904.
                    case "FBWA320":
                    case "DEFAULT":
                    case "FBWA380":
                    case "MSFS787":
                        //Default Airliner "Managed Altitude" TYPE
                        MainWindow.altitudeValue.Value = Utility.FeetToMeters((int)iClimbAlt) * 65536;
                        break;

                    case "IFLY737":
                        Controls_Actions.IFLY.SetAltitude(iClimbAlt);
                        break;


                    case "PMDG737":
                        // The PMDG event takes the altitude in whole feet as its parameter; the
                        // cast drops any fraction.
                        FSUIPCConnection.SendControlToFS(PMDG_737_NGX_Control.EVT_MCP_ALTITUDE_SET, (int)iClimbAlt);

                        break;



                    case "PMDG777":
                        FSUIPCConnection.SendControlToFS(PMDG_777X_Control.EVT_MCP_ALTITUDE_SET, (int)iClimbAlt);
                        break;

                    case "AEROCRJ":
                        // SpinDial receives the target, a readback LVar, and a change LVar for the
                        // selector knob. The last argument is 400 here and for the ATR, and 410
                        // for the JF146.
                        Controls_Actions.SpinDial(iClimbAlt, "ASCRJ_FCP_ALT_INFO", "ASCRJ_FCP_ALT_CHANGE", 400);
                        break;

                    case "INIA350":
                        // The IniBuilds helpers take whole feet. The A330 and A300 profiles share
                        // the A300 routine below.
                        Controls_Actions.IniBuilds.SetA350Altitude((int)iClimbAlt);
                        break;

                    case "INIA310":
                        Controls_Actions.IniBuilds.SetA310Altitude((int)iClimbAlt);

                        break;

                    case "INIA330":
                    case "INIA300":
                        Controls_Actions.IniBuilds.SetA300Altitude((int)iClimbAlt);

                        break;


                    case "FSSERJ":
                        // The selector LVar receives the altitude in feet as a double, with no
                        // conversion.
                        FsuipcMgt.SetLvar("FSS_EXX_FGC_ROT_VAL_ALT", iClimbAlt);
                        break;

                    case "MSFSATR":

                        Controls_Actions.SpinDial(iClimbAlt, "MSATR_FGCP_SELALT", "MSATR_FGCP_ALTSEL_DELTA", 400);
                        break;

                    case "JF146":
                        Controls_Actions.SpinDial(iClimbAlt, "MCP_Alt_dig2", "MCP_Alt_sel_knob", 410);
                        break;
                }
            }
            /// <summary>
            /// Disengages the autopilot. Apart from the default branch, each branch sends its
            /// disconnect only when an engaged indicator reads above zero, so it does nothing when
            /// the autopilot is already off.
            /// </summary>
            public static void AutoPilotOff()
            {
                //Disengage autopilot

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        // The generic disconnect event is sent unconditionally for any profile not
                        // listed below.
                        FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1);
                        break;
                   
                    // The outer test passes when either AP1 or AP2 reads engaged; each channel is
                    // then handled on its own indicator.
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0 || FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                        {
                            double fenixAp1Scroll = FSUIPCConnection.ReadLVar("S_FCU_AP1");


                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0)
                            {
                                // Fenix buttons are driven by raising the switch LVar by 1 and
                                // then by 2 relative to its current value, 500 ms apart. For
                                // example, a reading of 4 writes 5 and then 6.
                                FsuipcMgt.SetLvar("S_FCU_AP1", fenixAp1Scroll + 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("S_FCU_AP1", fenixAp1Scroll + 2);
                            }

                            // Read after the AP1 writes, so it reflects the switch position at
                            // that moment.
                            var FenixAp2Scroll = FSUIPCConnection.ReadLVar("S_FCU_AP2");

                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_AP2", FenixAp2Scroll + 1);
                                Thread.Sleep(500);
                                FsuipcMgt.SetLvar("S_FCU_AP2", FenixAp2Scroll + 2);
                            }
                        }
                        break;
                 
                    case "PMDG737":
                        // Either channel engaged is enough; both switches are then driven to 0, A
                        // before B.
                        if (FSUIPCConnection.ReadLVar("switch_4021_73X") > 0 || FSUIPCConnection.ReadLVar("switch_4031_73X") > 0)
                        {
                            Controls_Actions.PMDG.ToggleSwitch("switch_4021_73X", 0, 40201, 500);
                            Controls_Actions.PMDG.ToggleSwitch("switch_4031_73X", 0, 40301, 0);
                        }

                        break;

                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") > 0 || FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") > 0)
                        {
                            // Trigger 79 is written with 1 and then 0, a press followed by a
                            // release.
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 79, 1);
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 79, 0);
                        }
                        break;

                    case "PMDG777":
                        // The same single-push call engages the autopilot in AutoPilotA, so the
                        // guard on switch_2031_a decides whether this push disengages it.
                        if (FSUIPCConnection.ReadLVar("switch_2031_a") > 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(20301);
                        }

                        break;

                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") > 0)
                        {
                            // Only the disconnect LVar is written; the engaged LED is not read
                            // again afterwards.
                            FsuipcMgt.SetLvar("ASCRJ_FCP_AP_DISC", 1);
                        }

                        break;

                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_ap_on") > 0)
                        {
                            // These IniBuilds types use the generic disconnect event, but only
                            // when their own engaged LVars read above zero.
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1);
                        }

                        break;

                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0 || FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1);
                        }
                        break;

                    case "INIA300":

                        if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0 || FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1);
                        }

                        break;

                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON")>0)
                        {
                            
                            // Writes 0 to the FGC AP button only while its indicator reads above
                            // zero; AutoPilotA writes 1 to the same button when it reads zero.
                            FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AP", 0);//turn off FCC
                        }
                        break;

                }



            }
            /// <summary>
            /// Engages the first autopilot channel. Each branch checks its own engaged indicator
            /// first, so calling it while the autopilot is already on sends nothing.
            /// </summary>
            public static void AutoPilotA()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        // Relies on the shared autoPilotMaster value held by MainWindow, so the
                        // check uses whatever value it held at its last read, not a fresh read.
                        if (MainWindow.autoPilotMaster.Value ==0)//turn on AP if not already on
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 0);
                        }
                   

                        break;

                    case "FBWA380":
                        // Reads A32NX_AUTOPILOT_1_ACTIVE for this profile, as in the FBWA320 case
                        // below.
                        if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") == 0)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 0);
                        }


                        break;
                    case "FBWA320":
                        if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") == 0)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 0);
                        }

                        break;

                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0)
                        {
                            var FenixAP1Scroll = FSUIPCConnection.ReadLVar("S_FCU_AP1");
                            // Uses the same +1 then +2 sequence as the Fenix disengage path, 500
                            // ms apart.
                            FsuipcMgt.SetLvar("S_FCU_AP1", FenixAP1Scroll + 1);
                            Thread.Sleep(500);
                            FsuipcMgt.SetLvar("S_FCU_AP1", FenixAP1Scroll + 2);
                        }

                        break;



                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                        {
                            // For INIA350 the button is written through SetLvarNoValueTest. The
                            // A310, A330 and A300 cases use SetLvar with an extra argument of 1.
                            FsuipcMgt.SetLvarNoValueTest("INI_AP1_BUTTON", 1);
                        }

                        break;

                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_ap1_on") == 0)
                        {
                            FsuipcMgt.SetLvar("A310_AP1_BUTTON", 1, 1);
                        }

                        break;

                    case "INIA330":
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_ap1_on") == 0)
                        {
                            FsuipcMgt.SetLvar("INI_AP1_BUTTON", 1, 1);
                        }

                        break;


                    case "PMDG737":
                        // Channel A is pressed only when both A and B read off, so with B engaged
                        // this branch sends nothing.
                        if (FSUIPCConnection.ReadLVar("switch_4021_73X") == 0 && FSUIPCConnection.ReadLVar("switch_4031_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(40201);
                        }


                        break;

                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") == 0)
                        {
                            // Trigger value 7 engages channel 1. AutoPilotB uses 9 for channel 2
                            // and AutoPilotOff uses 79.
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 7, 1);

                        }
                        break;

                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_2031_a") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(20301);
                        }

                        break;

                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") == 0)
                        {
                            FsuipcMgt.SetLvar("ASCRJ_FCP_AP_ENG", 1);
                        }

                        break;

                    case "FSSERJ":
                        // The state is read from the EVT_AP_ON LVar, but the write goes to the FGC
                        // AP button LVar.
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON")==0)
                        {

                            FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AP", 1);//turn on FCC 
                        }

                        break;

                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("PED_AFT_AP_In_il") ==0)
                        {

                            Controls_Actions.PushButton("PED_AFT_AP_In_IsDown");//turn on pedestal aft AP
                        }

                        break;

                }


            }

            /// <summary>
            /// Engages the second autopilot channel. Profiles not listed here, including PMDG777,
            /// AEROCRJ, FSSERJ, JF146 and MSFSATR, take the generic default branch.
            /// </summary>
            public static void AutoPilotB()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        if (MainWindow.autoPilotMaster.Value ==0)
                        {
                            // Unlike AutoPilotA, the generic event is sent with parameter 1.
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 1);
                        }
                        

                        break;

                    case "FBWA320":
                    case "FBWA380":
                        // Both FlyByWire profiles share this case and test the channel 2 active
                        // LVar.
                        if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE") == 0)
                        { 
                            FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_ON, 0);
                        }

                        break;

                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("INI_AP2_BUTTON", 1);
                        }

                        break;

                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_ap2_on") == 0)
                        {
                            FsuipcMgt.SetLvar("A310_AP2_BUTTON", 1, 1);
                        }
                        break;

                    case "INIA330":
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_ap2_on") == 0)
                        {
                            FsuipcMgt.SetLvar("INI_AP2_BUTTON", 1, 1);
                        }

                        break;

                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("I_FCU_AP2") == 0)
                        {
                            var FenixAp2Scroll = FSUIPCConnection.ReadLVar("S_FCU_AP2");
                            FsuipcMgt.SetLvar("S_FCU_AP2", FenixAp2Scroll + 1);
                            Thread.Sleep(500);
                            FsuipcMgt.SetLvar("S_FCU_AP2", FenixAp2Scroll + 2);
                        }

                        break;


                    case "PMDG737":
                        // Only channel B's own switch is tested here, whereas AutoPilotA checks
                        // both channels.
                        if (FSUIPCConnection.ReadLVar("switch_4031_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(40301);
                        }


                        break;

                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 9, 1);
                        }

                        break;



                }


            }



            /// <summary>
            /// Selects the navigation mode. The default branch sends control 66502 with parameter 1
            /// unconditionally; the listed types write their button only when the NAV indicator
            /// reads zero.
            /// </summary>
            public static void Nav()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        FSUIPCConnection.SendControlToFS(66502, 1);
                        break;



                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED")==0)
                        {
                            // The same LVar write is used by Lnav for this type, so Nav and Lnav
                            // have the same effect on the CRJ.
                            FsuipcMgt.SetLvar("ASCRJ_FCP_NAV", 1);
                        }


                        break;

                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV") ==0)
                        {
                            
                            FsuipcMgt.SetLvar("MSATR_FGCP_NAV", 1);
                        }

                        break;

                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") ==0)
                        {
                            
                            // For the IniBuilds A310 and A300, navigation is selected through the
                            // managed heading button, exactly as in Lnav.
                            FsuipcMgt.SetLvar("A310_FCU_MANAGED_HEADING_BUTTON", 1);
                        }
                        break;

                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT")==0)
                        {

                            FsuipcMgt.SetLvar("INI_FCU_MANAGED_HEADING_BUTTON", 1);
                        }

                        break;


                }
            }

            /// <summary>
            /// Arms lateral navigation. The default branch writes AP_LNAV_ARMED as 1 without
            /// reading it first; the listed types are guarded by their LNAV lights or switches.
            /// </summary>
            public static void Lnav()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        FsuipcMgt.SetLvar("AP_LNAV_ARMED", 1);
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3971_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(39701);
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("ngx_MCP_LNav") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(21101);
                        }

                        break;

                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") == 0)
                        {
                            // Trigger 5 with second argument 0 selects LNAV on this type. Vnav
                            // uses 3, VerticalSpeedMode 57 and LevelChangeMode 49.
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 5, 0);
                        }
                        break;

                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED") ==0)
                        {
                            FsuipcMgt.SetLvar("ASCRJ_FCP_NAV", 1);
                        }

                        break;

                    case "FSSERJ":
                        
                            // No state is read for this type, so every call writes the NAV button
                            // LVar again.
                            FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_NAV", 1);
                        

                        break;

                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV") == 0)
                        {
                            FsuipcMgt.SetLvar("MSATR_FGCP_NAV", 1);
                        }

                        break;

                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il") ==0)
                        {
                            // PushButton receives the LVar name of the button's pressed state, the
                            // same form used for the JF146 autopilot button.
                            Controls_Actions.PushButton("MCP_Mode_LNAV_IsDown");
                        }

                        break;


                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") ==0)
                        {
                            FsuipcMgt.SetLvar("A310_FCU_MANAGED_HEADING_BUTTON", 1);
                        }

                        break;

                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT") == 0)
                        {
                            FsuipcMgt.SetLvar("INI_FCU_MANAGED_HEADING_BUTTON", 1);
                        }
                        break;

                }

            }

            /// <summary>
            /// Arms vertical navigation. The default branch writes AP_VNAV_ARMED as 1
            /// unconditionally; the listed types write their button only when its light reads zero.
            /// </summary>
            public static void Vnav()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1);
                        break;

                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3861_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(38601);
                        }

                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("ngx_MCP_VNav") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(21201);
                        }

                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 3, 0);
                        }
                        break;

                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED_LED")==0)
                        {
                            // The CRJ maps this action to the SPEED button, guarded by its LED.
                            FsuipcMgt.SetLvar("ASCRJ_FCP_SPEED", 1);
                        }

                        break;

                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON") ==0)
                        {
                            
                            // For this type the FLCH button is used, with the same guard and write
                            // as LevelChangeMode, so both actions have the same effect.
                            FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_FLCH", 1);
                        }

                        break;

                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il") ==0)
                        {
                            Controls_Actions.PushButton("MCP_Mode_VNAV_IsDown");
                        }
                        break;

                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") ==0)
                        {
                            // The A310 and A300 both write AP3_BUTTON, each guarded by its own
                            // profile light.
                            FsuipcMgt.SetLvar("AP3_BUTTON", 1);
                        }
                        break;

                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT")==0)
                        {

                            FsuipcMgt.SetLvar("AP3_BUTTON", 1);
                        }

                        break;



                }

            }

            /// <summary>
            /// Selects vertical speed mode. The default branch both sends control 66102 and writes
            /// AP_VS_ACTIVE, with no state check.
            /// </summary>
            public static void VerticalSpeedMode()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        FSUIPCConnection.SendControlToFS(66102, 1);
                        FsuipcMgt.SetLvar("AP_VS_ACTIVE", 1);
                        break;


                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3951_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(39501);
                        }

                        break;
                    case "PMDG777":

                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_VS_SW_LIGHT_VAL") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 57, 0);
                        }
                        break;


                    case "AEROCRJ":
                        // The wheel LVar is written as 1 on every call, with no state read first.
                        FsuipcMgt.SetLvar("ASCRJ_FCP_WHEEL", 1);

                        break;

                    case "FSSERJ":
                            // Written without a state check, so repeated calls keep setting the
                            // hold LVar to 1.
                            FsuipcMgt.SetLvar("FSS_EXX_EVT_AP_VS_HOLD_ON", 1);//fssERJ

                        break;

                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_VS_il") ==0)
                        {
                            Controls_Actions.PushButton("MCP_Mode_VS_IsDown");
                        }

                        break;

                }

            }

            /// <summary>
            /// Selects level change mode. The default branch writes AP_FLCH_ACTIVE as 1
            /// unconditionally; the listed types are guarded by their level change lights or
            /// switches.
            /// </summary>
            public static void LevelChangeMode()
            {

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    default:
                        FsuipcMgt.SetLvar("AP_FLCH_ACTIVE", 1);
                        break;

                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3911_73X") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(39101);
                        }

                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_2131_a") == 0)
                        {
                            Controls_Actions.PMDG.SinglePushSwitch(21301);
                        }

                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_LVL_CHG_SW_LIGHT_VAL") == 0)
                        {
                            FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 49, 0);
                        }
                        break;

                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON") == 0)
                        {
                            FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_FLCH", 1);
                        }

                        break;


                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_LEVEL_CHANGE_LIGHT") ==0)
                        {
                            // The A310 and A300 both press AP2_BUTTON here, each guarded by its
                            // own level change light.
                            FsuipcMgt.SetLvar("AP2_BUTTON", 1);
                        }
                        break;

                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_MCU_LEVEL_CHANGE_LIGHT")==0)
                        {
                            FsuipcMgt.SetLvar("AP2_BUTTON", 1);
                        }

                        break;

                }

            }


        }
    }
}
