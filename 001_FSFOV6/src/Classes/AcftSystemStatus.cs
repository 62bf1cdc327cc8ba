/*
 * Answers yes-or-no questions about the loaded aircraft's cockpit state and turns changes in that
 * state into spoken first-officer callouts. Every status method switches on
 * FlightData.CurrentInfo.acftProfileLoaded and either reads an offset already held on MainWindow
 * or asks FSUIPCConnection.ReadLVar for a named aircraft variable, returning false for any profile
 * it does not list. ConfigOptions builds semicolon-separated option lists for the same profiles.
 * ConfigChanges keeps last-seen readings in the static Systems class: SetSystemsForMonitor seeds
 * them, Monitor is polled pass after pass to detect changes and play clips, and Monitor hands a
 * settled flap move to CallFlapChanges after a pass-counting delay.
 */
using System;
using System.Threading.Tasks;
using FSUIPC;
using static FSFO_V6.Classes.SoundPlayer;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds no state of its own: it is a container for nested classes whose members are all
    /// static, so callers write AcftSystemStatus.Lights.Beacon() and similar, and the only shared
    /// state lives in ConfigChanges.Systems.
    /// </summary>
    class AcftSystemStatus
    {

        /// <summary>
        /// Groups the electrical-source checks; both read live values on every call, so results
        /// follow the simulator from one call to the next with nothing cached here.
        /// </summary>
        public class PowerPlants
        {
            /// <summary>
            /// Reports whether the battery is on for the loaded profile. DEFAULT uses the
            /// masterBattery offset already read by MainWindow; every other listed profile makes
            /// one ReadLVar call and treats any reading above zero as on. A profile missing from
            /// the switch falls through with the initial false, so a new profile needs its own case
            /// here or it will read as battery off.
            /// </summary>
            public static bool Battery()
            {
                // Starts false so that an unmatched profile and a failed test give the same
                // answer; the cases below only ever change it to true, never back.
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                        // The DEFAULT profile relies on an offset rather than a named variable, so
                        // it works for any aircraft the simulator itself models.
                        if (MainWindow.masterBattery.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("S_OH_ELEC_BAT1") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                    // The two profiles share one variable name and one test, so separating them
                    // later means splitting this case in two.
                    case "FBWA380":
                        if (FSUIPCConnection.ReadLVar("A32NX_OVHD_ELEC_BAT_1_PB_IS_AUTO") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_01_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;      
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_01_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFS787":
                        if (FSUIPCConnection.ReadLVar("XMLVAR_Battery_Switch_State") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_Battery_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_ELEC_BATTMASTER") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_BATTERY_1_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;  
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_BAT1_ON") > 0)
                        {
                            retValue = true;
                        }
                        break;  
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_BAT1_ON") > 0)
                        {
                            retValue = true;
                        }
                        break;  
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("INI_OVHD_ELEC_BAT_1_PB_IS_AUTO_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_BV_BATT1_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_ELEC_BAT_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("OVHD_ELEC_Batt1_on") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether ground power or an auxiliary unit is supplying the aircraft; each
            /// case joins two sources with ||, so either one alone is enough. Several variables are
            /// compared against a threshold rather than zero, so a source that is still building up
            /// reads false until it crosses that value. Unlisted profiles return false.
            /// </summary>
            public static bool GpuOrApu()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    // These four profiles share the apuActiveFlag and extPwrOn offsets instead of
                    // aircraft variables.
                    case "DEFAULT":
                    case "FBWA320":
                    case "FBWA380":
                    case "MSFS787":
                        if (MainWindow.apuActiveFlag.Value > 0 || MainWindow.extPwrOn.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        // True when the first variable is above zero or the second exceeds 95; a
                        // second reading of 94 with the first at zero returns false, and 96 alone
                        // returns true.
                        if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") > 0 || FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 95)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // Both variables are tested against thresholds (above 10 and above 98)
                        // rather than zero, so low nonzero readings still count as off; with ||
                        // the second is read only when the first fails.
                        if (FSUIPCConnection.ReadLVar("switch_57_73X") > 10 || FSUIPCConnection.ReadLVar("switch_35_73X") > 98)
                        {
                            retValue = true;
                        }
                        break;   
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_08_b") > 0 || FSUIPCConnection.ReadLVar("switch_03_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("iFly737MAX_Sound_ACPower_VAL") > 0 || FSUIPCConnection.ReadLVar("iFly737MAX_Sound_APU_N1_VAL") > 95)
                        {
                            retValue = true;
                        }
                        break;        
                    case "AEROCRJ":
                        // Mixes one aircraft variable with the shared apuActiveFlag offset, so
                        // this profile counts the offset's unit as a source as well.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_ELEC_GPU_AVAIL") > 0 || MainWindow.apuActiveFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;    
                    case "INIA350":
                        // The first variable must exceed 97, a higher bar than the 95 used by the
                        // comparable checks above.
                        if (FSUIPCConnection.ReadLVar("INI_APU_N1") > 97 || FSUIPCConnection.ReadLVar("INI_GEN_EXT_A_ONLINE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        // The voltage must exceed 50; a reading of exactly 50 counts as no power,
                        // and a reading of 51 counts as powered.
                        if (FSUIPCConnection.ReadLVar("A310_apu_gen_voltage") > 50 || FSUIPCConnection.ReadLVar("A310_gpu_avail") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        // Same shape as the case above, with the variable names of this profile.
                        if (FSUIPCConnection.ReadLVar("INI_apu_gen_voltage") > 50 || FSUIPCConnection.ReadLVar("INI_gpu_avail") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        // Tests extPwrAvail rather than the extPwrOn offset the first group uses,
                        // so availability alone is enough for this profile.
                        if (MainWindow.extPwrAvail.Value > 0 || MainWindow.apuActiveFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_GPU_IN_USE") > 0 || FSUIPCConnection.ReadLVar("FSS_EXX_ELEC_PWR_APU_IS_ACTIVE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        // Counts engine 2 combustion as a power source for this profile, so a
                        // running engine 2 returns true with no external power connected.
                        if (FSUIPCConnection.ReadLVar("MSATR_ELEC_DC_EXTPWR") > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        // Either of two variables above zero is enough.
                        if (FSUIPCConnection.ReadLVar("OVHD_APU_PwrAvail_il") > 0 || FSUIPCConnection.ReadLVar("gpu_running") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Engine checks depend only on MainWindow offsets and never on the profile string, so they
        /// behave the same for every aircraft.
        /// </summary>
        public class Engines
        {

            /// <summary>
            /// True only when every engine up to totalAcftEngines has its combustion flag above
            /// zero; with two engines and only engine 1 lit it returns false. An engine count of 0
            /// or above 4 has no case and gives false.
            /// </summary>
            public static bool Running()
            {
                bool retValue = false;

                // The engine count decides how many combustion flags must pass; flags for engines
                // beyond the count are never read.
                switch (MainWindow.totalAcftEngines.Value)
                {
                    case 1:
                        if (MainWindow.eng1CombustionFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 2:
                        if (MainWindow.eng1CombustionFlag.Value > 0 && MainWindow.eng2CombustionFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 3:
                        if (MainWindow.eng1CombustionFlag.Value > 0 && MainWindow.eng2CombustionFlag.Value > 0 && MainWindow.eng3CombustionFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 4:
                        if (MainWindow.eng1CombustionFlag.Value > 0 && MainWindow.eng2CombustionFlag.Value > 0 && MainWindow.eng3CombustionFlag.Value > 0 && MainWindow.eng4CombustionFlag.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// True only when every counted engine's combustion flag is exactly zero. Running and
            /// Shutdown can both be false at once, for example one of two engines lit. Unlike
            /// Running, an unexpected engine count falls to a default case.
            /// </summary>
            public static bool Shutdown()
            {
                bool retValue = false;

                switch (MainWindow.totalAcftEngines.Value)
                {
                    case 1:
                        if (MainWindow.eng1CombustionFlag.Value == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 2:
                        if (MainWindow.eng1CombustionFlag.Value == 0 && MainWindow.eng2CombustionFlag.Value == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 3:
                        if (MainWindow.eng1CombustionFlag.Value == 0 && MainWindow.eng2CombustionFlag.Value == 0 && MainWindow.eng3CombustionFlag.Value == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case 4:
                        if (MainWindow.eng1CombustionFlag.Value == 0 && MainWindow.eng2CombustionFlag.Value == 0 && MainWindow.eng3CombustionFlag.Value == 0 && MainWindow.eng4CombustionFlag.Value == 0)
                        {
                            retValue = true;
                        }
                        break;
                    default:
                        // Covers engine counts outside 1 to 4, including 0, by requiring engines 1
                        // and 2 to be off, so a zero count still gives a shutdown answer.
                        if (MainWindow.eng1CombustionFlag.Value == 0 && MainWindow.eng2CombustionFlag.Value == 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Holds the cabin sign check; Monitor watches the same variables for its seatbelt callout
        /// but with its own per-profile tests.
        /// </summary>
        public class Signs
        {
            /// <summary>
            /// Reports whether the seatbelt signs are on. Most profiles test above zero, but some
            /// treat every value except one position as on (!= 2 or != 1), so an unexpected reading
            /// such as 3 also counts as on for those. Unlisted profiles return false.
            /// </summary>
            public static bool Seatbelts()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":                   
                        // Any reading above zero counts here; Monitor's callout for this profile
                        // needs a reading above 1 instead.
                        if (FSUIPCConnection.ReadLVar("S_OH_SIGNS") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                    case "DEFAULT":
                        // These two profiles use the seatBeltSign offset, the same one Monitor's
                        // ValueChanged check uses for the first of them.
                        if (MainWindow.seatBeltSign.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                        // Every position other than 2 counts as on, so both 0 and 1 return true.
                        if (FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_104_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_30_a") > 0)
                        {
                            retValue = true;
                        }
                        break;                      
                    case "MSFS787":
                        // Any mode value above zero counts as on.
                        if (FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":        
                        // Inverted test: every reading except 1 counts as on; Monitor uses the
                        // same != 1 test when it announces the sign for this profile.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") != 1)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                    case "INIA350":                      
                        // Both profiles share this variable and the != 2 test; the INIA330 case
                        // below reads the same variable name with > 0, so the same reading can
                        // mean different things per profile.
                        if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":                     
                        if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;                  
                    case "INIA330":                     
                        // Same variable as the case above but tested with > 0, so a reading of 2
                        // counts as on here and as off there, and 0 counts as off here and on
                        // there.
                        if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;                    
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Checks on parking brake, doors, gear, flaps, spoilers and autobrakes, each answering for
        /// the currently loaded profile.
        /// </summary>
        public class Configuration
        {
            /// <summary>
            /// Reports whether the parking brake is set. Six profiles share the acftParkingBrake
            /// offset; the rest read an aircraft variable, nearly all with &gt; 0. This is separate
            /// from the acftParkBrakeIndicator offset that Monitor watches for its parking brake
            /// callout.
            /// </summary>
            public static bool Brakes()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "INIA350":
                    case "INIA310":
                    case "INIA300":
                    case "INIA330":
                    case "MSFS787":
                    case "DEFAULT":
                        // One offset serves every profile in this group, so their own cockpit
                        // variables are not consulted.
                        if (MainWindow.acftParkingBrake.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_693_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_515_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_Parking_Brake_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":                       
                        if (FSUIPCConnection.ReadLVar("S_MIP_PARKING_BRAKE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        if (FSUIPCConnection.ReadLVar("A32NX_PARK_BRAKE_LEVER_POS") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_PARK_BRAKE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_PARKBRAKE_BV_LEVER") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        // Only the exact value 2 counts as set; 1 and every other reading return
                        // false.
                        if (FSUIPCConnection.ReadLVar("MSATR_PARK_EMER_BRK") == 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        // Any reading above zero counts as set.
                        if (FSUIPCConnection.ReadLVar("PED_MID_Brakes_push") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether any door is open. Profiles in the first group rely on the single
            /// doors offset; the others OR several door variables together, so one open door is
            /// enough. Each || chain stops at the first true test, so later variables are not read
            /// once an earlier one passes.
            /// </summary>
            public static bool Doors()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "AEROCRJ":
                    case "MSFS787":
                    case "FBWA380":
                    case "FBWA320":
                    case "FENA320":
                    case "INIA350":
                    case "INIA310":
                    case "INIA300":
                    case "INIA330":
                        // Ten profiles rely on this one offset; any reading above zero means open.
                        if (MainWindow.doors.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // Four cabin door variables are tested in order; the first one above zero
                        // ends the chain.
                        if (FSUIPCConnection.ReadLVar("FwdLeftCabinDoor") > 0 || 
                            FSUIPCConnection.ReadLVar("FwdRightCabinDoor") > 0 || 
                            FSUIPCConnection.ReadLVar("AftLeftCabinDoor") > 0 || 
                            FSUIPCConnection.ReadLVar("AftRightCabinDoor") > 0)
                        {
                                retValue = true;
                        }
                        break;  
                    case "PMDG777":
                        // Four door variables, same rule: one above zero is enough.
                        if (FSUIPCConnection.ReadLVar("7X7XCabinDoor1L") > 0 ||
                            FSUIPCConnection.ReadLVar("7X7XCabinDoor1R") > 0 ||
                            FSUIPCConnection.ReadLVar("7X7XCabinDoor2L") > 0 ||
                            FSUIPCConnection.ReadLVar("7X7XCabinDoor2R") > 0)
                        {
                                retValue = true;
                        }
                        break;
                    case "IFLY737":
                        // Six variables are ORed, so the result is true if any one of them reads
                        // above zero.
                        if (FSUIPCConnection.ReadLVar("Animation_FWD_Entry_VAL") > 0 ||
                            FSUIPCConnection.ReadLVar("Animation_FWD_Service_VAL") > 0 ||
                            FSUIPCConnection.ReadLVar("Animation_L_FWD_OverWing_VAL") > 0 ||
                            FSUIPCConnection.ReadLVar("Animation_R_FWD_OverWing_VAL") > 0 ||
                            FSUIPCConnection.ReadLVar("Animation_L_AFT_OverWing_VAL") > 0 ||
                            FSUIPCConnection.ReadLVar("Animation_R_AFT_OverWing_VAL") > 0)
                        {
                                retValue = true;
                        }
                        break;     
                    case "FSSERJ":
                        // Six variables are ORed; the last two are read only when all four door
                        // handles read zero.
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_L_HANDLE") > 0 ||
                            FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_FWD_R_HANDLE") > 0 ||
                            FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_AFT_L_HANDLE") > 0 ||
                            FSUIPCConnection.ReadLVar("FSS_EXX_DOOR_AFT_R_HANDLE") > 0 ||
                            FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXTG_HANDLE_L") > 0 ||
                            FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXTG_HANDLE_R") > 0)
                        {
                                retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        // Three variables; any one above zero reports an open door.
                        if (FSUIPCConnection.ReadLVar("MSATR_DOOR_PAX") > 0 ||
                            FSUIPCConnection.ReadLVar("MSATR_DOOR_CARGO") > 0 ||
                            FSUIPCConnection.ReadLVar("MSATR_DOOR_SERVICE") > 0)
                        {
                                retValue = true;
                        }
                        break;
                    case "JF146":
                        // Four variables covering passenger and cargo doors by name; any one above
                        // zero is enough.
                        if (FSUIPCConnection.ReadLVar("EXT_Door_pax_1L") > 0 ||
                            FSUIPCConnection.ReadLVar("EXT_Door_pax_2L") > 0 ||
                            FSUIPCConnection.ReadLVar("EXT_Door_cargo_fwd") > 0 ||
                            FSUIPCConnection.ReadLVar("EXT_Door_cargo_aft") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports the gear as down once acftLndgGear passes 100, regardless of profile.
            /// Monitor announces gear only at exactly 0 and 16383, so this check turns true early
            /// in travel: a reading of 500 during extension is already true here but produces no
            /// callout there.
            /// </summary>
            public static bool Gear()
            {
                bool retValue = false;

                if (MainWindow.acftLndgGear.Value > 100) // Lvar allows for like A320, these Lvars go to 16,000 caculated by percentage.
                {
                    retValue = true;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether the flap handle has left the up position for the loaded profile: any
            /// reading above zero on the profile's handle source counts. Profiles whose lever
            /// CallFlapChanges keys in steps of 10 also pass as soon as the lever moves off 0, even
            /// between detents. Unlisted profiles return false.
            /// </summary>
            public static bool Flaps()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    case "MSFSATR":
                    case "FSSERJ":
                        // These profiles use the generic handle index offset, the same value
                        // Monitor watches to start its flap delay.
                        if (MainWindow.acftFlapHandleIndex.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        // Reads the same variable CallFlapChanges uses for this profile, where 1
                        // maps to Flaps_1.
                        if (FSUIPCConnection.ReadLVar("S_FC_FLAPS") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        // Shared by both profiles; CallFlapChanges reads the same variable for
                        // them.
                        if (FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // This lever variable is keyed in steps of 10 in CallFlapChanges, so 10 is
                        // its first extended position.
                        if (FSUIPCConnection.ReadLVar("switch_714_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_507_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":                       
                        if (FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("PED_MID_Flap_lever") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                    case "INIA310":
                        // The two profiles share this variable; CallFlapChanges only has a table
                        // for INIA310.
                        if (FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue; 
            }

            /// <summary>
            /// Reports whether the flaps are at a landing setting. Each profile has its own cut-off
            /// on the same handle source that Flaps() uses, and the cut-offs line up with the
            /// tables in CallFlapChanges; the worked numbers in the cases below trace those tables.
            /// Unlisted profiles return false.
            /// </summary>
            public static bool Flaps_Landing()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                        // Guards the division below; with zero total positions the test is skipped
                        // and false is kept.
                        if(MainWindow.acftTotalFlapPosn.Value > 0)
                        {
                            // The handle index as a percentage of the total positions must reach
                            // 70; an index equal to the total gives 100 and passes.
                            if ((MainWindow.acftFlapHandleIndex.Value / (double)MainWindow.acftTotalFlapPosn.Value) * 100 >= 70)
                            {
                                retValue = true;
                            }
                        }
                        break;
                    case "FENA320":
                        // Index 2 or more passes; CallFlapChanges maps 2 to Flaps_2, so Flaps_2,
                        // Flaps_3 and Flaps_Full all count as landing settings.
                        if (FSUIPCConnection.ReadLVar("S_FC_FLAPS") >= 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        // Same cut-off as above on the shared variable; index 1 (Flaps_1) does not
                        // pass.
                        if (FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX") >= 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":                    
                        // Index 2 or more passes, matching Flaps_2 and up in the CallFlapChanges
                        // table for this profile.
                        if (FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX") >= 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                    case "INIA310":
                        // CallFlapChanges maps 2 on this variable to Flaps_15 for INIA310, so
                        // Flaps_15, Flaps_20 and Flaps_Full pass.
                        if (FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG") >= 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        // Same 2-or-more cut-off on this profile's handle position variable.
                        if (FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION") >= 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // Readings of 59 and up pass: CallFlapChanges maps 60, 70 and 80 to
                        // Flaps_25, Flaps_30 and Flaps_40, while 50 (Flaps_15) fails.
                        if (FSUIPCConnection.ReadLVar("switch_714_73X") >= 59)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        // Above 39 means 40 or more, which CallFlapChanges maps to Flaps_20; 30
                        // (Flaps_15) fails, 60 (Flaps_30) passes.
                        if (FSUIPCConnection.ReadLVar("switch_507_a") > 39)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        // Same cut-off as the 10-step lever case above: 60 and up pass, 50 fails.
                        if (FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL") >= 59)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        // Above 2 means 3 or more, which CallFlapChanges maps to Flaps_20,
                        // Flaps_30 and Flaps_40; Flaps_8 at 2 fails.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET") > 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        // 3 and 4 pass, which CallFlapChanges maps to Flaps_30 and Flaps_Full; 2
                        // (Flaps_24) fails.
                        if (FSUIPCConnection.ReadLVar("PED_MID_Flap_lever") > 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        // Index 4 or more passes; CallFlapChanges maps 4, 5 and 6 to Flaps_4,
                        // Flaps_5 and Flaps_Full.
                        if (MainWindow.acftFlapHandleIndex.Value > 3)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        // Any extension counts here, so Flaps() and Flaps_Landing() agree for this
                        // profile; index 1, named Flaps_15 in CallFlapChanges, already passes.
                        if (MainWindow.acftFlapHandleIndex.Value > 0)
                        {
                            retValue = true;
                        }                      
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports the spoilers as extended once acftSpoilerPosn exceeds 5000, independent of
            /// profile; deflections up to 5000 read as retracted. This reads position, whereas
            /// Monitor's speed brake callout watches armed state.
            /// </summary>
            public static bool Spoiler()
            {
                bool retValue = false;

                if (MainWindow.acftSpoilerPosn.Value > 5000)
                {
                    retValue = true;
                }

                return retValue;
            }

            /// <summary>
            /// Checks the generic autoBrakesActive offset first and consults profile variables only
            /// when that offset is zero, so a nonzero offset reports armed for any profile without
            /// reading anything else. Profiles not in the inner switch rely on the offset alone.
            /// </summary>
            public static bool AutoBrakesActive()
            {
                bool retValue = false;

                if (MainWindow.autoBrakesActive.Value > 0)
                {
                    retValue = true;
                }
                else
                {
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {                     
                        case "FENA320":
                            // Any of three selector variables above zero counts; they are read
                            // left to right until one passes.
                            if (FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_LO") > 0 || FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MED") > 0 || FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MAX") > 0)
                            {
                                retValue = true;
                            }
                            break;
                        case "PMDG737":
                            // Must exceed 10, so readings of 10 or below count as not armed.
                            if (FSUIPCConnection.ReadLVar("switch_460_73X") > 10)
                            {
                                retValue = true;
                            }
                            break;
                        case "PMDG777":
                            // Must exceed 20, so 20 itself counts as not armed.
                            if (FSUIPCConnection.ReadLVar("switch_292_a") > 20)
                            {
                                retValue = true;
                            }
                            break;
                        case "IFLY737":
                            // Inverted test: a reading of exactly 0 means armed here, and any
                            // nonzero reading means not armed.
                            if (FSUIPCConnection.ReadLVar("VC_GEAR_LIGHT_AUTO_BRAKE_DISARM_VAL") == 0)
                            {
                                retValue = true;
                            }
                            break;
                        case "FSSERJ":
                            // Must exceed 1, so both 0 and 1 count as not armed.
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_AUTOBRAKE") > 1)
                            {
                                retValue = true;
                            }
                            break;
                    }
                }

                return retValue;
            }
        }

        /// <summary>
        /// Mode checks for autopilot, approach and autothrottle; Monitor reads several of the same
        /// variables for its callouts.
        /// </summary>
        public class AutoPilot
        {
            
            /// <summary>
            /// Reports whether any autopilot channel is engaged; where two channels are read,
            /// either one is enough. Unlisted profiles return false.
            /// </summary>
            public static bool AutoPilotChk()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    case "MSFSATR":
                        // These profiles use the autoPilotMaster offset, which Monitor also
                        // watches with ValueChanged for its autopilot callout on the same
                        // profiles.
                        if (MainWindow.autoPilotMaster.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        // Either channel variable above zero counts; SetSystemsForMonitor stores
                        // the same two in autop1 and autop2.
                        if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0 || FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") > 0 || FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0 || FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":                   
                        if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0 || FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":                      
                        if (FSUIPCConnection.ReadLVar("INI_AP1_BUTTON") > 0 || FSUIPCConnection.ReadLVar("INI_AP2_BUTTON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // Two channel variables, the same pair SetSystemsForMonitor stores in
                        // autop1 and autop2.
                        if (FSUIPCConnection.ReadLVar("switch_4021_73X") > 0 || FSUIPCConnection.ReadLVar("switch_4031_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        // Only one channel variable is read for this profile.
                        if (FSUIPCConnection.ReadLVar("switch_2031_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") > 0 || FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether approach mode is active. Four profiles rely on the approachHold
            /// offset; the rest read a variable, in most cases the same one SetSystemsForMonitor
            /// stores in appr, so this answer and the approach callout follow the same source.
            /// Unlisted profiles return false.
            /// </summary>
            public static bool ApprModeChk()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                    case "INIA330":
                    case "INIA350":
                        // The approachHold offset serves these four profiles; Monitor uses its
                        // ValueChanged for the approach callout on all of them.
                        if (MainWindow.approachHold.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("I_FCU_APPR") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_3931_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_2281_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_FGCP_APP") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        // Same variable that SetSystemsForMonitor stores in appr for this profile.
                        if (FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether autothrottle is armed or on. Five profiles get true without any
            /// reading, so the answer for them does not follow the cockpit at all; the rest read an
            /// offset or a variable.
            /// </summary>
            public static bool AutoThrottleChk()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FBWA320":
                    case "FBWA380":
                    case "MSFSATR":
                    case "AEROCRJ":
                    case "JF146":
                        // No reading is taken for these profiles; the result is fixed at true.
                        retValue = true;
                        break;
                    case "MSFS787":
                    case "DEFAULT":
                        // The autoThrottle offset serves these two profiles.
                        if (MainWindow.autoThrottle.Value > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                    case "INIA350":
                        // Shared by two profiles; SetSystemsForMonitor stores the same variable in
                        // autoThrottle for INIA350.
                        if (FSUIPCConnection.ReadLVar("INI_AUTOTHROTTLE_ARMED") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch1") > 0)
                        {
                            retValue = true;
                        }
                        break;                     
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch1") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_380_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        // Inverted test: only a reading of exactly 0 counts as on;
                        // SetSystemsForMonitor stores this same variable in autoThrottle.
                        if (FSUIPCConnection.ReadLVar("switch_204_a") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_AT_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AT") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Exterior light checks. Offset-based profiles index into the acftLights array, convert
        /// the element with Convert.ToInt32 and test for a result above zero, using slot 0 for nav,
        /// 1 beacon, 2 landing, 3 taxi and 4 strobe. Other profiles read aircraft variables,
        /// several with inverted or exact-value tests.
        /// </summary>
        public class Lights
        {
            /// <summary>
            /// Reports whether the strobes are on. Several profiles count every position except 2
            /// as on, and two profiles count only an exact 0, so the on value differs by profile.
            /// Unlisted profiles return false.
            /// </summary>
            public static bool Strobe()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                    case "MSFS787":
                        // Slot 4 of the lights array carries the strobe for these two profiles.
                        if (Convert.ToInt32(MainWindow.acftLights.Value[4]) > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_STROBE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        // Every position other than 2 counts as on, so both 0 and 1 pass.
                        if (FSUIPCConnection.ReadLVar("INI_LIGHTS_STROBE") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_POTENTIOMETER_24") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_POTENTIOMETER_24") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                    case "FBWA380":
                        if (FSUIPCConnection.ReadLVar("LIGHTING_STROBE_0") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("INI_STROBE_LIGHT_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // Only exactly 0 counts as on; Nav() reads this same variable and treats
                        // anything other than 50 as on, so one switch answers both questions.
                        if (FSUIPCConnection.ReadLVar("switch_123_73X") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_122_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        // Exactly 0 counts as on, while Nav() treats any reading other than 10 on
                        // the same variable as on: 0 gives strobe and nav both on, 10 gives both
                        // off, and 20 gives nav on with strobe off.
                        if (FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_EXTL_STROBE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_STROBE_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_ELTS_STROBE") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("OVHD_LTS_Strobe") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether the landing lights are on; profiles that read several lights join
            /// them with &amp;&amp;, so a single light off returns false. Some profiles count only
            /// an exact value (0, 2, 20 or 100) as on rather than above zero. Unlisted profiles
            /// return false.
            /// </summary>
            public static bool Landing()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // Only the exact value 2 counts; 1 reads as off.
                        if (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_L") == 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_LIGHTS_LANDING") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        // Both switches must read exactly 0; any other value on either one reads
                        // as off.
                        if (FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_L_SWITCH") == 0 && FSUIPCConnection.ReadLVar("A310_LANDING_LIGHT_R_SWITCH") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_L_SWITCH") == 0 && FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_R_SWITCH") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("INI_LANDING_LIGHT_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "DEFAULT":
                        // Slot 2 of the lights array; MSFS787 is not grouped here and reads three
                        // aircraft variables instead.
                        if (Convert.ToInt32(MainWindow.acftLights.Value[2]) > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                        if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_3") == 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                        if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        // LandingLightOptions chooses which pair of switches is read: 1 or 3
                        // selects switches 113 and 114, any other value selects 111 and 112, and
                        // each switch of the chosen pair must read exactly 100.
                        // LandingLightOptions is read twice, once per comparison.
                        if (FSUIPCConnection.ReadLVar("LandingLightOptions") == 1 || FSUIPCConnection.ReadLVar("LandingLightOptions") == 3)
                        {
                            if (FSUIPCConnection.ReadLVar("switch_113_73X") == 100 && FSUIPCConnection.ReadLVar("switch_114_73X") == 100)
                            {
                                retValue = true;
                            }
                        }
                        else
                        {
                            if (FSUIPCConnection.ReadLVar("switch_111_73X") == 100 && FSUIPCConnection.ReadLVar("switch_112_73X") == 100)
                            {
                                retValue = true;
                            }
                        }
                        break;
                    case "PMDG777":
                        // Both switches must read above zero.
                        if (FSUIPCConnection.ReadLVar("switch_22_a") > 0 && FSUIPCConnection.ReadLVar("switch_24_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFS787":
                        // All three of LIGHTING_LANDING_1, _2 and _3 must be above zero; Taxi() on
                        // the FBW profiles reads LIGHTING_LANDING_1 with an exact-1 test.
                        if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") > 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") > 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_3") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        // Both switches must equal exactly 20; any other reading, including values
                        // above 20, counts as off.
                        if (FSUIPCConnection.ReadLVar("VC_Landing_Light_1_SW_VAL") == 20 && FSUIPCConnection.ReadLVar("VC_Landing_Light_2_SW_VAL") == 20)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        // All three lights must read above zero; && stops at the first that fails.
                        if (FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_LEFT") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_NOSE") > 0 && FSUIPCConnection.ReadLVar("ASCRJ_OVHD_LDG_RIGHT") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_L_SWITCH") > 0 && FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_NOSE_SWITCH") > 0 && FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_LANDING_R_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        // Both wing lights must read above zero.
                        if (FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_LEFT") > 0 && FSUIPCConnection.ReadLVar("MSATR_ELTS_LDG_RIGHT") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        // Both switches must read exactly 0; Taxi() reads the same two variables
                        // and requires exactly 2, so at 2 the taxi check passes and this one
                        // fails.
                        if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_LdgLts") == 0 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_LdgLts") == 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether the navigation lights are on; the inverted tests (!= 2, != 50, !=
            /// 10) mean every other reading, including unexpected ones, counts as on. Unlisted
            /// profiles return false.
            /// </summary>
            public static bool Nav()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NAV_LOGO") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        // Every position other than 2 counts as on.
                        if (FSUIPCConnection.ReadLVar("INI_LIGHTS_NAV") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_NAV_LOGO_LIGHT_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_NAV_LOGO_LIGHT_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("INI_LOGO_LIGHT_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "DEFAULT":
                    case "MSFS787":
                        // Slot 0 of the lights array carries nav for these two profiles.
                        if (Convert.ToInt32(MainWindow.acftLights.Value[0]) > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                        // Reads a variable, unlike FBWA320 below, which reads the shifted slot of
                        // the lights array.
                        if (FSUIPCConnection.ReadLVar("LIGHTING_NAV_0") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                        if (Convert.ToInt32(MainWindow.acftLights.Value[8]) > 0) // FBW light array shifted in 8 elements.
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":                     
                        // Any reading other than 50 counts as on; see Strobe() for the exact-0
                        // test on the same variable.
                        if (FSUIPCConnection.ReadLVar("switch_123_73X") != 50)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_115_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        // Any reading other than 10 counts as on; Strobe() reads the same
                        // variable.
                        if (FSUIPCConnection.ReadLVar("VC_Position_Light_SW_VAL") != 10)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_EXTL_NAV") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_NAV_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_ELTS_NAV") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("OVHD_LTS_Nav") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether the taxi lights are on; exact-value and inverted tests vary by
            /// profile, and unlisted profiles return false.
            /// </summary>
            public static bool Taxi()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        // Only exactly 1 counts; 0 and 2 both read as off.
                        if (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NOSE") == 1)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        // Every position other than 2 counts as on.
                        if (FSUIPCConnection.ReadLVar("INI_LIGHTS_NOSE") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_TAXI_LIGHTS_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA300":
                        if (FSUIPCConnection.ReadLVar("INI_TAXI_LIGHTS_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                        if (FSUIPCConnection.ReadLVar("INI_TAXI_LIGHT_SWITCH") != 2)
                        {
                            retValue = true;
                        }
                        break;
                    case "DEFAULT":
                    case "MSFS787":
                        // Slot 3 of the lights array carries taxi for these two profiles.
                        if (Convert.ToInt32(MainWindow.acftLights.Value[3]) > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                    case "FBWA380":
                        // Taxi for these profiles comes from LIGHTING_LANDING_1 and needs exactly
                        // 1; the FBW case in Landing() reads LIGHTING_LANDING_2 and _3 instead.
                        if (FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 1)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_117_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_121_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_Taxi_Light_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_OVHD_TAXI") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_TAXI_NOSE_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_ELTS_TAXI_TO") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        // Both switches must read exactly 2, the same variables Landing() needs at
                        // 0, so one switch reading decides which of the two checks passes.
                        if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_L_LdgLts") == 2 && FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_R_LdgLts") == 2)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }

            /// <summary>
            /// Reports whether the beacon is on; every case tests above zero. FBWA320 joins DEFAULT
            /// and MSFS787 on slot 1 of the lights array, while FBWA380 reads its own variable.
            /// </summary>
            public static bool Beacon()
            {
                bool retValue = false;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FENA320":
                        if (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_BEACON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA350":
                        if (FSUIPCConnection.ReadLVar("INI_LIGHTS_BEACON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA310":
                        if (FSUIPCConnection.ReadLVar("A310_BEACON_LIGHT_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "INIA330":
                    case "INIA300":
                        // Two profiles share this variable.
                        if (FSUIPCConnection.ReadLVar("INI_BEACON_LIGHT_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA380":
                        if (FSUIPCConnection.ReadLVar("LIGHTING_BEACON_0") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FBWA320":
                    case "MSFS787":
                    case "DEFAULT":
                        // Slot 1 of the lights array; unlike Nav(), FBWA320 uses the unshifted
                        // slot here.
                        if (Convert.ToInt32(MainWindow.acftLights.Value[1]) > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG737":
                        if (FSUIPCConnection.ReadLVar("switch_124_73X") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "PMDG777":
                        if (FSUIPCConnection.ReadLVar("switch_114_a") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "IFLY737":
                        if (FSUIPCConnection.ReadLVar("VC_Beacon_Light_SW_VAL") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "AEROCRJ":
                        if (FSUIPCConnection.ReadLVar("ASCRJ_EXTL_BEACON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "FSSERJ":
                        if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_EXLT_RED_BCN_SWITCH") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "MSFSATR":
                        if (FSUIPCConnection.ReadLVar("MSATR_ELTS_BEACON") > 0)
                        {
                            retValue = true;
                        }
                        break;
                    case "JF146":
                        if (FSUIPCConnection.ReadLVar("OVHD_LTS_Beacon") > 0)
                        {
                            retValue = true;
                        }
                        break;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Builds the option lists offered for takeoff flaps, landing flaps and autobrakes as
        /// strings of entries separated by ';'. The flap lists share one empty fallback and a final
        /// trim of trailing separators; the autobrake list starts from its fallback.
        /// </summary>
        public class ConfigOptions
        {
            /// <summary>
            /// Returns the takeoff flap choices. DEFAULT builds the list from
            /// FlightData.DefaultAcft.flaps1 to flaps4, skipping empties; the other profiles get a
            /// fixed list. Example: flaps1 "1", flaps2 "5", flaps3 "", flaps4 "15" builds
            /// "1;5;15;", which the trim turns into "1;5;15".
            /// </summary>
            public static string TakeoffFlaps()
            {
                string retString = string.Empty;


                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                        // Each present setting is appended with its own separator, so an empty entry
                        // leaves no empty slot between its neighbours.
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.flaps1))
                        {
                            retString += FlightData.DefaultAcft.flaps1 + ";";
                        }
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.flaps2))
                        {
                            retString += FlightData.DefaultAcft.flaps2 + ";";
                        }
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.flaps3))
                        {
                            retString += FlightData.DefaultAcft.flaps3 + ";";
                        }
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.flaps4))
                        {
                            retString += FlightData.DefaultAcft.flaps4 + ";";
                        }
                        break;
                    case "INIA350":
                    case "INIA330":
                    case "FBWA380":
                    case "FBWA320":
                    case "FENA320":
                        // The trailing ';' in this literal is removed by the TrimEnd below, giving
                        // "1;2;3".
                        retString = "1;2;3;";
                        break;
                    case "PMDG737":
                    case "IFLY737":
                        retString = "1;2;5;10;15;20;25";
                        break;
                    case "PMDG777":
                        retString = "5;15;20";
                        break;
                    case "MSFS787":
                        retString = "1;5;10;15";
                        break;
                    case "AEROCRJ":
                        retString = "0;1;8;20";
                        break;
                    case "FSSERJ":
                        retString = "1;2;3;4";
                        break;
                    case "MSFSATR":
                        retString = "0;15;30";
                        break;
                    case "JF146":
                        retString = "18;24;30";
                        break;
                    case "INIA300":
                    case "INIA310":
                        retString = "15;20";
                        break;
                    default:
                        break;
                }

                // Catches DEFAULT with all four settings empty and any profile not listed; both end
                // with the five-entry fallback.
                if (string.IsNullOrEmpty(retString))
                {
                    retString = "1;2;3;4;5;";
                }

                // TrimEnd removes every trailing ';' or ',' character, so "1;2;3;" becomes "1;2;3"
                // and the fallback becomes "1;2;3;4;5"; lists without a trailing separator pass
                // through unchanged.
                retString = retString.TrimEnd(',', ';');

                return retString;
            }

            /// <summary>
            /// Returns the autobrake choices. The initial value also serves as the answer for
            /// unlisted profiles, so no empty check or trim is needed here; profiles given "NA" get
            /// a single-entry list.
            /// </summary>
            public static string AutoBrakes()
            {
                string retString = "1;2;3;4;5";

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FSSERJ":
                        retString = "LO;MED;HI";
                        break;
                    case "FBWA320":
                    case "FENA320":
                    case "FBWA380":
                    case "INIA330":                    
                        retString = "LOW;MED;HIGH";
                        break;
                    case "INIA350":                    
                        retString = "OFF;ARMED;RTO";
                        break;
                    case "DEFAULT":
                        // The DEFAULT list depends on FlightData.CurrentInfo.acftType equalling
                        // the exact string tested here; any other type, including a different
                        // letter case, gets the numeric list.
                        if (FlightData.CurrentInfo.acftType == "AIRBUS")
                        {
                            retString = "LOW;MED;HIGH";
                        }
                        else
                        {
                            retString = "1;2;3;4;5";
                        }
                        break;
                    case "PMDG737":
                    case "IFLY737":
                        retString = "1;2;3;4";
                        break;
                    case "MSFS787":
                    case "PMDG777":
                        retString = "1;2;3;4;5";
                        break;
                    case "MSFSATR":
                    case "AEROCRJ":
                    case "JF146":
                        retString = "NA";
                        break;
                    case "ERJFSS":
                        retString = "LO;MED;HI";
                        break;
                    case "INIA300":
                    case "INIA310":
                        // The third entry here is MAX, unlike the HI and HIGH used by the other
                        // named lists.
                        retString = "LO;MED;MAX";
                        break;
                }

                return retString;
            }

            /// <summary>
            /// Returns the landing flap choices with the same fallback and trim as TakeoffFlaps.
            /// DEFAULT draws on landingFlaps1 to landingFlaps3, skipping empties: "25", "", "30"
            /// builds "25;30;" and returns "25;30".
            /// </summary>
            public static string LandingFlaps()
            {
                string retString = string.Empty;

                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "FBWA320":
                    case "FENA320":
                    case "FBWA380":
                    case "INIA330":                    
                    case "INIA350":                   
                        // The trailing ';' is removed by the TrimEnd below, giving "3;4".
                        retString = "3;4;";
                        break;
                    case "PMDG737":
                    case "IFLY737":
                        retString = "25;30;40";
                        break;                  
                    case "MSFS787":
                    case "PMDG777":
                        retString = "20;25;30";
                        break;
                    case "DEFAULT":
                        // Only three landing settings are read, against four for takeoff.
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.landingFlaps1))
                        {
                            retString += FlightData.DefaultAcft.landingFlaps1 + ";";
                        }
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.landingFlaps2))
                        {
                            retString += FlightData.DefaultAcft.landingFlaps2 + ";";
                        }
                        if (!string.IsNullOrEmpty(FlightData.DefaultAcft.landingFlaps3))
                        {
                            retString += FlightData.DefaultAcft.landingFlaps3 + ";";
                        }
                        break;
                    case "AEROCRJ":
                        retString = "20;30;45";
                        break;
                    case "FSSERJ":
                        retString = "4;5;6";
                        break;
                    case "MSFSATR":
                        retString = "0;15;30";
                        break;
                    case "JF146":
                        retString = "24;30;33";
                        break;
                    case "INIA300":
                    case "INIA310":
                        retString = "15;20;40";
                        break;
                    default:
                        break;
                }

                // Empty only for DEFAULT with all three settings empty or for an unlisted profile.
                if (string.IsNullOrEmpty(retString))
                {
                    retString = "1;2;3;4;5;";
                }

                retString = retString.TrimEnd(',', ';');

                return retString;
            }
        }

        /// <summary>
        /// Turns cockpit changes into spoken callouts. Monitor runs one detection pass per call
        /// against the baselines in Systems; a flap move is held back by a pass counter until the
        /// lever settles, after which CallFlapChanges names the setting and plays it once.
        /// </summary>
        public class ConfigChanges
        {
            /// <summary>
            /// Shared mutable state for the callouts; everything is static, so every caller in the
            /// process reads and changes the same values. The double properties hold the last raw
            /// reading per system, the bool properties hold what turned on during the current
            /// Monitor pass.
            /// </summary>
            public class Systems
            {
                /// <summary>
                /// Key of the flap setting last resolved by CallFlapChanges, such as Flaps_5; it
                /// becomes the clip file name and, with underscores turned into spaces, the spoken
                /// text.
                /// </summary>
                public static string flapSet { get; set; } = string.Empty;
                /// <summary>
                /// Generic handle index at the last time the flap delay fired; starting at 255
                /// means the first settled index differs from it unless that index is itself 255.
                /// </summary>
                public static double lastFlapsCalled { get; set; } = 255;
                /// <summary>
                /// Flap delay counter measured in Monitor passes: -1 means idle, a handle change
                /// sets it to 1, each pass adds 1 while it is positive, and it fires once it passes
                /// 25.
                /// </summary>
                public static double flapsTimer { get; set; } = -1;
                /// <summary>
                /// Last key actually announced; CallFlapChanges skips a key equal to it, so the
                /// same setting is not spoken twice in a row.
                /// </summary>
                public static string lastFlapCallout { get; set; } = string.Empty;

                /// <summary>
                /// Last reading of each watched variable. Monitor compares the live reading with it
                /// each pass, stores the new reading on any difference, and raises the matching
                /// flag only when the new reading passes the profile's on test;
                /// SetSystemsForMonitor seeds them so states already on are not announced.
                /// </summary>
                public static double lnav { get; set; } = 0;
                public static double vnav { get; set; } = 0;
                public static double hdgSel { get; set; } = 0;
                public static double spdBrk { get; set; } = 0;
                public static double appr { get; set; } = 0;
                public static double autop1 { get; set; } = 0;
                public static double autop2 { get; set; } = 0;
                public static double seatBelts { get; set; } = 0;
                public static double autoThrottle { get; set; } = 0;

                /// <summary>
                /// Per-pass flags: Monitor clears all of them except autoThrottleOn at the start of
                /// each pass, sets those whose system turned on, then plays one clip for each that
                /// is set.
                /// </summary>
                public static bool lnavOn { get; set; } = false;
                public static bool vnavOn { get; set; } = false;
                public static bool cmdAOn { get; set; } = false;
                public static bool cmdBOn { get; set; } = false;
                public static bool ap1On { get; set; } = false;
                public static bool ap2On { get; set; } = false;
                public static bool apprHoldOn { get; set; } = false;
                public static bool hdgSelOn { get; set; } = false;
                public static bool spdBrkArmed { get; set; } = false;
                public static bool seatBeltsOn { get; set; } = false;
                public static bool autoThrottleOn { get; set; } = false;
            }

            /// <summary>
            /// Resolves the current flap setting to a key such as Flaps_5 from the profile's own
            /// handle source and table, then announces it if it differs from the last key
            /// announced. A reading with no table entry leaves flapSet at its previous value, which
            /// then equals lastFlapCallout and stays silent. Unlisted profiles clear flapSet so
            /// nothing is said. Monitor calls this only after the flap delay settles.
            /// </summary>
            public static async Task CallFlapChanges()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                        // The DEFAULT table comes from FlightData.DefaultAcft: index 0 is Up, the
                        // last position is Full, and index N between them uses flapsN.
                        int flapIndex = MainWindow.acftFlapHandleIndex.Value;
                        if (flapIndex == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex == MainWindow.acftTotalFlapPosn.Value)
                        {
                            // Tested before the flapsN lookups, so with 5 positions index 5 is
                            // Full even when flaps5 is set; with a total of 0, index 0 was already
                            // taken as Up above.
                            Systems.flapSet = "Flaps_Full";
                        }
                        else
                        {
                            // Indexes 1 to 9 look up flaps1 to flaps9; concatenating a null
                            // setting yields the key "Flaps_" with nothing after it. An index
                            // above 9 that is not the last position matches nothing and keeps the
                            // previous key.
                            if (flapIndex == 1)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps1;
                            }
                            if (flapIndex == 2)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps2;
                            }
                            if (flapIndex == 3)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps3;
                            }
                            if (flapIndex == 4)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps4;
                            }
                            if (flapIndex == 5)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps5;
                            }
                            if (flapIndex == 6)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps6;
                            }
                            if (flapIndex == 7)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps7;
                            }
                            if (flapIndex == 8)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps8;
                            }
                            if (flapIndex == 9)
                            {
                                Systems.flapSet = "Flaps_" + FlightData.DefaultAcft.flaps9;
                            }
                        }
                        break;
                    case "MSFS787":
                        // Reads the generic handle index, the same value Monitor's delay watches,
                        // so this profile's callout and delay follow one source.
                        int flapIndex1 = MainWindow.acftFlapHandleIndex.Value;
                        
                        // Picks between two tables by FsuipcMgt.CalculatedData.acftEmptyWeight:
                        // above 290000 a ten-entry table (0 to 9), otherwise a seven-entry one (0
                        // to 6). The same index names different settings, e.g. index 5 is Flaps_17
                        // in the first and Flaps_25 in the second.
                        if(FsuipcMgt.CalculatedData.acftEmptyWeight > 290000)
                        {
                            if (flapIndex1 == 0)
                            {
                                Systems.flapSet = "Flaps_Up";
                            }
                            else if (flapIndex1 == 1)
                            {
                                Systems.flapSet = "Flaps_1";
                            }
                            else if (flapIndex1 == 2)
                            {
                                Systems.flapSet = "Flaps_5";
                            }
                            else if (flapIndex1 == 3)
                            {
                                Systems.flapSet = "Flaps_10";
                            }
                            else if (flapIndex1 == 4)
                            {
                                Systems.flapSet = "Flaps_15";
                            }
                            else if (flapIndex1 == 5)
                            {
                                Systems.flapSet = "Flaps_17";
                            }
                            else if (flapIndex1 == 6)
                            {
                                Systems.flapSet = "Flaps_18";
                            }
                            else if (flapIndex1 == 7)
                            {
                                Systems.flapSet = "Flaps_20";
                            }
                            else if (flapIndex1 == 8)
                            {
                                Systems.flapSet = "Flaps_25";
                            }
                            else if (flapIndex1 == 9)
                            {
                                Systems.flapSet = "Flaps_30";
                            }
                        }
                        else
                        {
                            // An index of 7 or more has no entry in this smaller table and keeps
                            // the previous key.
                            if (flapIndex1 == 0)
                            {
                                Systems.flapSet = "Flaps_Up";
                            }
                            else if (flapIndex1 == 1)
                            {
                                Systems.flapSet = "Flaps_1";
                            }
                            else if (flapIndex1 == 2)
                            {
                                Systems.flapSet = "Flaps_5";
                            }
                            else if (flapIndex1 == 3)
                            {
                                Systems.flapSet = "Flaps_15";
                            }
                            else if (flapIndex1 == 4)
                            {
                                Systems.flapSet = "Flaps_20";
                            }
                            else if (flapIndex1 == 5)
                            {
                                Systems.flapSet = "Flaps_25";
                            }
                            else if (flapIndex1 == 6)
                            {
                                Systems.flapSet = "Flaps_30";
                            }
                        }                         
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        // The handle variable is truncated to int before the table lookup; 4 is
                        // Full for both profiles, and a value of 5 or more matches nothing.
                        int flapIndex2 = (int)FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX"); ;
                        if (flapIndex2 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex2 == 1)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex2 == 2)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex2 == 3)
                        {
                            Systems.flapSet = "Flaps_3";
                        }
                        else if (flapIndex2 == 4)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "INIA350":
                        // Same five-entry table as the FBW case, read from this profile's own
                        // handle variable.
                        int flapIndex3 = (int)FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX");
                        if (flapIndex3 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex3 == 1)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex3 == 2)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex3 == 3)
                        {
                            Systems.flapSet = "Flaps_3";
                        }
                        else if (flapIndex3 == 4)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "INIA310":
                        // Index 1 has no entry here, so moving to it keeps the previous key and no
                        // callout is made.
                        int flapIndex4 = (int)FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG");
                        if (flapIndex4 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex4 == 2)
                        {
                            Systems.flapSet = "Flaps_15";
                        }
                        else if (flapIndex4 == 3)
                        {
                            Systems.flapSet = "Flaps_20";
                        }
                        else if (flapIndex4 == 4)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "PMDG737":
                        // This table is keyed in steps of 10, from 0 (Up) to 80 (Flaps_40); a
                        // reading between steps, such as 35 mid-travel, matches nothing and keeps
                        // the previous key, which is why Monitor waits for the lever to settle
                        // first.
                        int flapIndex5 = (int)FSUIPCConnection.ReadLVar("switch_714_73X");                       
                        if (flapIndex5 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex5 == 10)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex5 == 20)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex5 == 30)
                        {
                            Systems.flapSet = "Flaps_5";
                        }
                        else if (flapIndex5 == 40)
                        {
                            Systems.flapSet = "Flaps_10";
                        }
                        else if (flapIndex5 == 50)
                        {
                            Systems.flapSet = "Flaps_15";
                        }
                        else if (flapIndex5 == 60)
                        {
                            Systems.flapSet = "Flaps_25";
                        }
                        else if (flapIndex5 == 70)
                        {
                            Systems.flapSet = "Flaps_30";
                        }
                        else if (flapIndex5 == 80)
                        {
                            Systems.flapSet = "Flaps_40";
                        }
                        break;
                    case "PMDG777":
                        // Also keyed in steps of 10, from 0 (Up) to 60 (Flaps_30); 70 or above has
                        // no entry.
                        int flapIndex6 = (int)FSUIPCConnection.ReadLVar("switch_507_a");                        
                        if (flapIndex6 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex6 == 10)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex6 == 20)
                        {
                            Systems.flapSet = "Flaps_5";
                        }
                        else if (flapIndex6 == 30)
                        {
                            Systems.flapSet = "Flaps_15";
                        }
                        else if (flapIndex6 == 40)
                        {
                            Systems.flapSet = "Flaps_20";
                        }
                        else if (flapIndex6 == 50)
                        {
                            Systems.flapSet = "Flaps_25";
                        }
                        else if (flapIndex6 == 60)
                        {
                            Systems.flapSet = "Flaps_30";
                        }
                        break;
                    case "IFLY737":
                        // Same keys and values as the switch_714_73X table above, read from this
                        // profile's lever variable.
                        int flapIndex7 = (int)FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL");
                        if (flapIndex7 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex7 == 10)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex7 == 20)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex7 == 30)
                        {
                            Systems.flapSet = "Flaps_5";
                        }
                        else if (flapIndex7 == 40)
                        {
                            Systems.flapSet = "Flaps_10";
                        }
                        else if (flapIndex7 == 50)
                        {
                            Systems.flapSet = "Flaps_15";
                        }
                        else if (flapIndex7 == 60)
                        {
                            Systems.flapSet = "Flaps_25";
                        }
                        else if (flapIndex7 == 70)
                        {
                            Systems.flapSet = "Flaps_30";
                        }
                        else if (flapIndex7 == 80)
                        {
                            Systems.flapSet = "Flaps_40";
                        }
                        break;
                    case "FENA320":
                        // Five positions, 0 Up through 4 Full, read from the variable Flaps() and
                        // Flaps_Landing() also use for this profile.
                        int flapIndex8 = (int)FSUIPCConnection.ReadLVar("S_FC_FLAPS");
                        if (flapIndex8 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex8 == 1)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex8 == 2)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex8 == 3)
                        {
                            Systems.flapSet = "Flaps_3";
                        }
                        else if (flapIndex8 == 4)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "AEROCRJ":
                        // Six positions, 0 to 5, with index 2 named Flaps_8 and 5 named Flaps_40.
                        int flapIndex9 = (int)FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET");
                        if (flapIndex9 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex9 == 1)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex9 == 2)
                        {
                            Systems.flapSet = "Flaps_8";
                        }
                        else if (flapIndex9 == 3)
                        {
                            Systems.flapSet = "Flaps_20";
                        }
                        else if (flapIndex9 == 4)
                        {
                            Systems.flapSet = "Flaps_30";
                        }
                        else if (flapIndex9 == 5)
                        {
                            Systems.flapSet = "Flaps_40";
                        }
                        break;
                    case "FSSERJ":                      
                        // Reads the generic handle index into a double; the offset holds a byte,
                        // so the value is an exact whole number and the == comparisons below are
                        // exact.
                        double flapIndex10 = MainWindow.acftFlapHandleIndex.Value;
                        if (flapIndex10 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex10 == 1)
                        {
                            Systems.flapSet = "Flaps_1";
                        }
                        else if (flapIndex10 == 2)
                        {
                            Systems.flapSet = "Flaps_2";
                        }
                        else if (flapIndex10 == 3)
                        {
                            Systems.flapSet = "Flaps_3";
                        }
                        else if (flapIndex10 == 4)
                        {
                            Systems.flapSet = "Flaps_4";
                        }
                        else if (flapIndex10 == 5)
                        {
                            Systems.flapSet = "Flaps_5";
                        }
                        else if (flapIndex10 == 6)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "MSFSATR":
                        // Only three positions: 0 Up, 1 Flaps_15 and 2 Full.
                        double flapIndex11 = MainWindow.acftFlapHandleIndex.Value;
                        if (flapIndex11 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex11 == 1)
                        {
                            Systems.flapSet = "Flaps_15";
                        }
                        else if (flapIndex11 == 2)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    case "JF146":
                        // Five positions, with index 1 named Flaps_18 and 4 named Full.
                        int flapIndex12 = (int)FSUIPCConnection.ReadLVar("PED_MID_Flap_lever");
                        if (flapIndex12 == 0)
                        {
                            Systems.flapSet = "Flaps_Up";
                        }
                        else if (flapIndex12 == 1)
                        {
                            Systems.flapSet = "Flaps_18";
                        }
                        else if (flapIndex12 == 2)
                        {
                            Systems.flapSet = "Flaps_24";
                        }
                        else if (flapIndex12 == 3)
                        {
                            Systems.flapSet = "Flaps_30";
                        }
                        else if (flapIndex12 == 4)
                        {
                            Systems.flapSet = "Flaps_Full";
                        }
                        break;
                    default:
                        // Clearing the key makes the check below skip the callout entirely.
                        Systems.flapSet = string.Empty;
                        break;
                }

                if (!string.IsNullOrEmpty(Systems.flapSet))
                {
                    // Compares keys rather than raw readings, so a move through an unmapped
                    // reading and back to the same setting stays silent.
                    if (Systems.flapSet != Systems.lastFlapCallout)
                    {
                        // Recorded before the SOP choice is read and before playback, so even when
                        // the setting below selects no clip this key is not offered again.
                        Systems.lastFlapCallout = Systems.flapSet;

                        // Example: Flaps_Full becomes the text "Flaps Full" and the clip path
                        // FO\Flaps_Full.wav relative to wherever PlaySoundHelper resolves it.
                        string flapsMsg = Systems.flapSet.Replace("_", " ");
                        string soundFile = "FO\\" + Systems.flapSet + ".wav";

                        // The user's Sops_FlapsCall setting decides what is said; an empty setting
                        // behaves like FLAP SETTING, and any value not listed plays nothing.
                        switch (UsersConfigs.CurrentUserSettings.Sops_FlapsCall)
                        {
                            case "":
                            case "FLAP SETTING":
                                await PlaySoundHelper(soundFile, 0, flapsMsg);
                                break;
                            case "SPEED CHECK":
                                // A flapSpdExceeded reading of zero plays the speed check clip;
                                // any other reading plays the check-the-flaps clip instead of
                                // naming the setting.
                                if (MainWindow.flapSpdExceeded.Value == 0)
                                {
                                    await PlaySoundHelper("FO\\Speed_Check.wav", 0, "Speed Check");
                                }
                                else
                                {
                                    await PlaySoundHelper("FO\\Check_The_Flaps.wav", 0, "Check the flaps");
                                }
                                break;
                            case "SPEED CHK + FLAP":
                                // Same speed test as above; only the zero branch goes on to name
                                // the setting.
                                if (MainWindow.flapSpdExceeded.Value == 0)
                                {
                                    await PlaySoundHelper("FO\\Speed_Check.wav", 0, "Speed Check");
                                    // Requested only after the speed check call has been awaited,
                                    // so the two are issued in that order.
                                    await PlaySoundHelper(soundFile, 0, flapsMsg);
                                }
                                else
                                {
                                    await PlaySoundHelper("FO\\Check_The_Flaps.wav", 0, "Check the flaps");
                                }
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Copies the current readings of the watched variables into the Systems baselines for
            /// the loaded profile. Monitor raises a flag when a reading differs from its baseline,
            /// so calling this before polling starts keeps modes that are already on from being
            /// announced on the first pass. Fields a profile does not set keep whatever they held,
            /// including values left by a previously loaded profile.
            /// </summary>
            public static void SetSystemsForMonitor()
            {
                switch (FlightData.CurrentInfo.acftProfileLoaded)
                {
                    case "DEFAULT":
                        // DEFAULT seeds only the two armed-mode variables; its other callouts use
                        // offset ValueChanged and need no baseline.
                        Systems.lnav = FSUIPCConnection.ReadLVar("AP_LNAV_ARMED");
                        Systems.vnav = FSUIPCConnection.ReadLVar("AP_VNAV_ARMED");
                        break;
                    case "AEROCRJ":
                        // This profile seeds spdBrk from ASCRJ_SPOILER_SET, while Monitor watches
                        // the acftSpoilerArmed offset for its speed brake callout instead.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("ASCRJ_SPOILER_SET");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED");
                        Systems.appr = FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS");

                        Systems.lnav = FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED");
                        // vnav is seeded from ASCRJ_FCP_SPEED, the same variable Monitor compares
                        // for this profile's vertical mode.
                        Systems.vnav = FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED");
                        break;
                    case "MSFS787":
                        Systems.lnav = FSUIPCConnection.ReadLVar("AP_LNAV_ARMED");
                        Systems.vnav = FSUIPCConnection.ReadLVar("AP_VNAV_ARMED");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE");
                        break;
                    case "PMDG737":
                        // Seeds every baseline Monitor compares for this profile, plus
                        // autoThrottle.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("switch_343_73X");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("switch_4021_73X");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("switch_4031_73X");
                        Systems.appr = FSUIPCConnection.ReadLVar("switch_3931_73X");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("switch_104_73X");

                        Systems.lnav = FSUIPCConnection.ReadLVar("switch_3971_73X");
                        Systems.vnav = FSUIPCConnection.ReadLVar("switch_3861_73X");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("switch_3921_73X");
                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("switch_380_73X");
                        break;
                    case "PMDG777":
                        // spdBrk here takes the same variable Monitor reads, where a change to
                        // exactly 0 raises the armed flag.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("switch_498_a");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("switch_2031_a");
                        Systems.appr = FSUIPCConnection.ReadLVar("switch_2281_a");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("switch_30_a");

                        Systems.lnav = FSUIPCConnection.ReadLVar("ngx_MCP_LNav");
                        Systems.vnav = FSUIPCConnection.ReadLVar("ngx_MCP_VNav");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("switch_204_a");
                        break;
                    case "IFLY737":
                        // spdBrk is seeded from WASMVAR_iFly737MAX_SpeedBrakeLeverArm, while
                        // Monitor compares against VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL
                        // for this profile, so the first comparison is between two different
                        // variables.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("WASMVAR_iFly737MAX_SpeedBrakeLeverArm");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL");
                        Systems.appr = FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL");

                        Systems.lnav = FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL");
                        Systems.vnav = FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("VC_AT_SW_VAL");
                        break;
                    case "FENA320":
                        // Five baselines; the speed brake reading is the one Monitor tests for
                        // exactly 0.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("I_FCU_AP1");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("I_FCU_AP2");
                        Systems.appr = FSUIPCConnection.ReadLVar("I_FCU_APPR");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("S_OH_SIGNS");
                        break;
                    case "INIA330":
                        // Seeded from INI_AP1_BUTTON and INI_AP2_BUTTON, whereas Monitor compares
                        // INI_ap1_on and INI_ap2_on for this profile, so the first comparison is
                        // between two different variables.
                        Systems.autop1 = FSUIPCConnection.ReadLVar("INI_AP1_BUTTON");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("INI_AP2_BUTTON");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");
                        break;
                    case "INIA350":
                        // Spoilers, both autopilots, seatbelts and autothrottle are seeded; appr
                        // is not, because Monitor uses the approachHold offset for this profile.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("INI_ap1_on");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("INI_ap2_on");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("INI_AUTOTHROTTLE_ARMED");
                        break;
                    case "INIA310":
                        // Seeds all watched modes, reading the A310_MCU_* variables for appr,
                        // lnav, vnav and hdgSel that Monitor compares.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("A310_ap1_on");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("A310_ap2_on");
                        Systems.appr = FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH");

                        Systems.lnav = FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT");
                        Systems.vnav = FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch1");
                        break;
                    case "INIA300":
                        // Same layout as the case above, with this profile's INI_* variable names.
                        Systems.spdBrk = FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED");
                        Systems.autop1 = FSUIPCConnection.ReadLVar("INI_ap1_on");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("INI_ap2_on");
                        Systems.appr = FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");

                        Systems.lnav = FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT");
                        Systems.vnav = FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("INI_MCU_HDG_SEL_LIGHT");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch1");
                        break;
                    case "FBWA380":
                    case "FBWA320":
                        Systems.autop1 = FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE");
                        Systems.autop2 = FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE");
                        // The two profiles share a case but seed seatBelts from different
                        // variables, chosen by the profile string; Monitor's seatbelt callout for
                        // both uses the seatBeltSign offset rather than this baseline.
                        if(FlightData.CurrentInfo.acftProfileLoaded == "FBWA380")
                        {
                            Systems.seatBelts = FSUIPCConnection.ReadLVar("XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position");
                        }
                        else
                        {
                            Systems.seatBelts = FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON");
                        }                  
                        break;
                    case "FSSERJ":
                        // Seeds autopilot, approach, seatbelts, lnav, vnav and autothrottle;
                        // spdBrk is not watched for this profile.
                        Systems.autop1 = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON");
                        Systems.appr = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH");

                        Systems.lnav = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_NAV_HOLD_ON");
                        Systems.vnav = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON");

                        Systems.autoThrottle = FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AT");
                        break;
                    case "MSFSATR":
                        Systems.appr = FSUIPCConnection.ReadLVar("MSATR_FGCP_APP");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS");
                        // lnav and hdgSel come from status variables; vnav and spdBrk are not
                        // seeded for this profile.
                        Systems.lnav = FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL");
                        break;
                    case "JF146":
                        // Seeds the six MCP_Mode_* and seatbelt variables that Monitor compares
                        // for this profile.
                        Systems.autop1 = FSUIPCConnection.ReadLVar("MCP_Mode_AP_il");
                        Systems.appr = FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il");
                        Systems.seatBelts = FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts");
                        Systems.lnav = FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il");
                        Systems.vnav = FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il");
                        Systems.hdgSel = FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il");                     
                        break;
                }
            }

            /// <summary>
            /// One polling pass: clear the per-pass flags, detect what turned on, then play one
            /// clip per flag. Nothing happens while a flow or checklist runs or when system
            /// callouts are off. Changes come from two kinds of source: offsets whose ValueChanged
            /// reflects only their latest refresh, and aircraft variables compared with the Systems
            /// baselines. Apart from parking brake, gear and flaps, only changes to on are
            /// announced.
            /// </summary>
            public static async void Monitor()
            {
                // Flags are cleared every pass so each change is spoken once; the baselines, not
                // these flags, carry state from one pass to the next.
                Systems.lnavOn = false;
                Systems.vnavOn = false;
                Systems.cmdAOn = false;
                Systems.cmdBOn = false;
                Systems.ap1On = false;
                Systems.ap2On = false;
                Systems.apprHoldOn = false;
                Systems.hdgSelOn = false;
                Systems.spdBrkArmed = false;
                Systems.seatBeltsOn = false;

                // While this gate is closed, baselines are not updated either, so a variable
                // change made during a flow is announced on the first open pass, whereas an offset
                // change is only caught if its ValueChanged still reports it then.
                if (CheckListAndFlows._isFlowOrChkLstStarted == false && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallSysChanges) == true)
                {
                    // The parking brake callout needs a fresh change of the indicator offset, the
                    // aircraft on the ground (ground1_or_Air0 equal to 1) and
                    // FlightData.Flags.isPhaseCompleted1; it runs before the height cut-off below,
                    // so it is the only callout made near the ground.
                    if (MainWindow.acftParkBrakeIndicator.ValueChanged && MainWindow.ground1_or_Air0.Value == 1 && FlightData.Flags.isPhaseCompleted1 == true) 
                    {
                        // Only 0 and 1 have clips; any other indicator reading is ignored.
                        switch (MainWindow.acftParkBrakeIndicator.Value)
                        {
                            case 0:
                                await PlaySoundHelper("FO\\Parking_Brake_Off.wav", 0, "Parking Brake Off");
                                break;
                            case 1:
                                await PlaySoundHelper("FO\\Parking_Brake_On.wav", 0, "Parking Brake On");
                                break;
                        }
                    }

                    // Returning here also skips the flap delay, mode detection and baseline
                    // updates; a variable change made below this height is announced on the first
                    // pass above it, because its baseline still holds the old reading.
                    if (FsuipcMgt.CalculatedData.radarAltimeter < 75) // 75 feet. Eliminates gear activation on ATCs like A2A Converter Pack AI
                    {
                        return;
                    }

                    // Gear is spoken only at the end values 0 and 16383; readings in between
                    // during travel match no case, so one clip plays per completed movement.
                    if (MainWindow.acftLndgGear.ValueChanged)
                    {
                        switch (MainWindow.acftLndgGear.Value)
                        {
                            case 0:
                                await PlaySoundHelper("FO\\Gear_Up.wav", 0, "Gear Up");
                                break;
                            case 16383:
                                await PlaySoundHelper("FO\\Gear_Down.wav", 0, "Gear Down");
                                break;
                        }
                    }

                    // A handle change sets the counter back to 1 even while a count is running, so
                    // a lever moved through several detents is spoken once after it stops; with
                    // GenOpts_DisableFlapsCalls on, no count starts, though one already running
                    // still finishes.
                    if (MainWindow.acftFlapHandleIndex.ValueChanged == true && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_DisableFlapsCalls) == false)
                    {
                        Systems.flapsTimer = 1; // Default activating timmer
                    }

                    // Used to delay calls if flap lever perhaps has been changed, acft with multi steps.
                    // Can also delay calling from calls due to lever movement is to liner like PMDG. 
                    if (Systems.flapsTimer > 0)
                    {
                        // Worked example: the pass that sees the change sets 1 and adds 1 for 2;
                        // with no further movement the counter reaches 26 on the 24th pass after
                        // that, which fires the block below.
                        Systems.flapsTimer += 1;
                    }

                    // Delay of callout applied and final index selected. 
                    if (Systems.flapsTimer > 25)
                    {
                        // Back to idle before the call, so each settled movement fires once.
                        Systems.flapsTimer = -1;
                        // The generic handle index decides whether anything changed, even for
                        // profiles whose callout reads an aircraft variable; if the lever settles
                        // back on the last called index, nothing is said.
                        byte tempIndex = MainWindow.acftFlapHandleIndex.Value;
                        if (Systems.lastFlapsCalled != tempIndex)
                        {
                            Systems.lastFlapsCalled = tempIndex;
                            // Awaited so the flap callout is requested before the mode callouts of
                            // this same pass.
                            await CallFlapChanges();
                        }
                    }

                    // Per-profile change detection. Each block either tests an offset's
                    // ValueChanged with a value above zero, or reads a variable, compares it with
                    // its Systems baseline, stores the new reading and raises the flag only when
                    // that reading passes the profile's on test. Each ReadLVar is its own read, so
                    // one block can read the same variable three times.
                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        case "DEFAULT":
                            // DEFAULT relies on offsets for most modes: altitudeHold raises vnavOn
                            // and nav1Hold raises lnavOn, next to the armed LNAV and VNAV
                            // variables compared below.
                            if (MainWindow.autoPilotMaster.ValueChanged && MainWindow.autoPilotMaster.Value > 0)
                            {
                                Systems.ap1On = true;
                            }
                            if (MainWindow.approachHold.ValueChanged && MainWindow.approachHold.Value > 0)
                            {
                                Systems.apprHoldOn = true;
                            }
                            if (MainWindow.headingHold.ValueChanged && MainWindow.headingHold.Value > 0)
                            {
                                Systems.hdgSelOn = true;
                            }
                            if (MainWindow.altitudeHold.ValueChanged && MainWindow.altitudeHold.Value > 0)
                            {
                                Systems.vnavOn = true;
                            }
                            if (MainWindow.nav1Hold.ValueChanged && MainWindow.nav1Hold.Value > 0)
                            {
                                Systems.lnavOn = true;
                            }
                            if (MainWindow.acftSpoilerArmed.ValueChanged && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                Systems.spdBrkArmed = true;
                            }
                            if (MainWindow.seatBeltSign.ValueChanged && MainWindow.seatBeltSign.Value > 0)
                            {
                                Systems.seatBeltsOn = true;
                            }

                            // Either source can raise lnavOn in the same pass; the flag is a bool,
                            // so both together still give one clip.
                            if (FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("AP_LNAV_ARMED");
                                if (FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("AP_VNAV_ARMED");
                                if (FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            break;
                        case "MSFS787":
                            // Same offset checks as DEFAULT except nav1Hold and the seatBeltSign
                            // offset; seatbelts come from WT_SEAT_BELTS_MODE compared with its
                            // baseline.
                            if (MainWindow.autoPilotMaster.ValueChanged && MainWindow.autoPilotMaster.Value > 0)
                            {
                                Systems.ap1On = true;
                            }
                            if (MainWindow.approachHold.ValueChanged && MainWindow.approachHold.Value > 0)
                            {
                                Systems.apprHoldOn = true;
                            }
                            if (MainWindow.headingHold.ValueChanged && MainWindow.headingHold.Value > 0)
                            {
                                Systems.hdgSelOn = true;
                            }
                            if (MainWindow.altitudeHold.ValueChanged && MainWindow.altitudeHold.Value > 0)
                            {
                                Systems.vnavOn = true;
                            }                          
                            if (MainWindow.acftSpoilerArmed.ValueChanged && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                Systems.spdBrkArmed = true;
                            }

                            if (FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE");
                                if (FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }

                            if (FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("AP_LNAV_ARMED");
                                if (FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("AP_VNAV_ARMED");
                                if (FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            break;
                        case "PMDG737":
                            // All of this profile's callouts use variables compared with baselines
                            // that SetSystemsForMonitor seeds, so none depend on offset
                            // ValueChanged.
                            if (FSUIPCConnection.ReadLVar("switch_3971_73X") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("switch_3971_73X");
                                if (FSUIPCConnection.ReadLVar("switch_3971_73X") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_3861_73X") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("switch_3861_73X");
                                if (FSUIPCConnection.ReadLVar("switch_3861_73X") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_3921_73X") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("switch_3921_73X");
                                if (FSUIPCConnection.ReadLVar("switch_3921_73X") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            // Any reading above zero after a change raises spdBrkArmed; a change
                            // down to zero is silent.
                            if (FSUIPCConnection.ReadLVar("switch_343_73X") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("switch_343_73X");
                                if (FSUIPCConnection.ReadLVar("switch_343_73X") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_4021_73X") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("switch_4021_73X");
                                if (FSUIPCConnection.ReadLVar("switch_4021_73X") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_4031_73X") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("switch_4031_73X");
                                if (FSUIPCConnection.ReadLVar("switch_4031_73X") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_3931_73X") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("switch_3931_73X");
                                if (FSUIPCConnection.ReadLVar("switch_3931_73X") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_104_73X") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("switch_104_73X");
                                if (FSUIPCConnection.ReadLVar("switch_104_73X") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }

                            break;
                        case "PMDG777":
                            if (FSUIPCConnection.ReadLVar("ngx_MCP_LNav") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("ngx_MCP_LNav");
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_LNav") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("ngx_MCP_VNav") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("ngx_MCP_VNav");
                                if (FSUIPCConnection.ReadLVar("ngx_MCP_VNav") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            // Inverted: the flag is raised only when the new reading is exactly 0,
                            // so a change to any nonzero value is silent.
                            if (FSUIPCConnection.ReadLVar("switch_498_a") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("switch_498_a");
                                if (FSUIPCConnection.ReadLVar("switch_498_a") == 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_2031_a") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("switch_2031_a");
                                if (FSUIPCConnection.ReadLVar("switch_2031_a") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_2281_a") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("switch_2281_a");
                                if (FSUIPCConnection.ReadLVar("switch_2281_a") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("switch_30_a") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("switch_30_a");
                                if (FSUIPCConnection.ReadLVar("switch_30_a") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                        case "IFLY737":
                            if (FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_LNAV_SW_LIGHT_VAL") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_VNAV_SW_LIGHT_VAL") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_HDG_SEL_SW_LIGHT_VAL") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            // Compared against the armed-light variable, with the same exact-0
                            // test for raising spdBrkArmed.
                            if (FSUIPCConnection.ReadLVar("VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_FLTCTRL_LIGHT_SPEED_BRAKE_ARMED_LIGHT_VAL") == 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL");
                                if (FSUIPCConnection.ReadLVar("VC_Fasten_Belts_SW_VAL") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                        case "FENA320":
                            // Also exact 0 for this profile's speed brake flag.
                            if (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE");
                                if (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") == 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("I_FCU_AP1");
                                if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("I_FCU_AP2");
                                if (FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("I_FCU_APPR") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("I_FCU_APPR");
                                if (FSUIPCConnection.ReadLVar("I_FCU_APPR") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            // The seatbelt callout here needs a reading above 1, whereas
                            // Signs.Seatbelts counts any reading above 0, so a change to 1 is
                            // silent here yet reported as on there.
                            if (FSUIPCConnection.ReadLVar("S_OH_SIGNS") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("S_OH_SIGNS");
                                if (FSUIPCConnection.ReadLVar("S_OH_SIGNS") > 1)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;                      
                        case "INIA330":                           
                            // This profile mixes offset ValueChanged for spoilers and approach
                            // with variable baselines for the autopilots and seatbelts.
                            if (MainWindow.acftSpoilerArmed.ValueChanged && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                Systems.spdBrkArmed = true;
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap1_on") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("INI_ap1_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap2_on") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("INI_ap2_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (MainWindow.approachHold.ValueChanged && MainWindow.approachHold.Value > 0)
                            {
                                Systems.apprHoldOn = true;
                            }
                            // Seatbelts need a reading above 1 after a change to raise the flag.
                            if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");
                                if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 1)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;      
                        case "INIA350":
                            // Spoilers, both autopilots and seatbelts use variable baselines,
                            // while approach uses the approachHold offset below.
                            if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED");
                                if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap1_on") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("INI_ap1_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap2_on") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("INI_ap2_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (MainWindow.approachHold.ValueChanged && MainWindow.approachHold.Value > 0)
                            {
                                Systems.apprHoldOn = true;
                            }
                            if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");
                                // Inverted: only a change to exactly 0 raises seatBeltsOn for this
                                // profile, whereas Signs.Seatbelts treats every value except 2 as
                                // on.
                                if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") == 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;     
                        case "INIA310":
                            // Every watched mode for this profile comes from a variable baseline,
                            // all tested with a reading above zero.
                            if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED");
                                if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            // lnav, vnav and hdgSel come from the A310_MCU_* variables that
                            // SetSystemsForMonitor seeds.
                            if (FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT");
                                if (FSUIPCConnection.ReadLVar("A310_MCU_NAV_LIGHT") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT");
                                if (FSUIPCConnection.ReadLVar("A310_MCU_PROFILE_LIGHT") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }                          
                            if (FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT");
                                if (FSUIPCConnection.ReadLVar("A310_MCU_HDG_SEL_LIGHT") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED");
                                if (FSUIPCConnection.ReadLVar("A310_SPOILERS_ARMED") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_ap1_on") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("A310_ap1_on");
                                if (FSUIPCConnection.ReadLVar("A310_ap1_on") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_ap2_on") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("A310_ap2_on");
                                if (FSUIPCConnection.ReadLVar("A310_ap2_on") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT");
                                if (FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH");
                                if (FSUIPCConnection.ReadLVar("A310_SEATBELTS_SWITCH") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;                      
                        case "INIA300":
                            // Same checks as the case above with this profile's INI_* variable
                            // names.
                            if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED");
                                if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT");
                                if (FSUIPCConnection.ReadLVar("INI_MCU_NAV_LIGHT") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT");
                                if (FSUIPCConnection.ReadLVar("INI_MCU_PROFILE_LIGHT") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }                          
                            if (FSUIPCConnection.ReadLVar("INI_MCU_HDG_SEL_LIGHT") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("INI_MCU_HDG_SEL_LIGHT");
                                if (FSUIPCConnection.ReadLVar("INI_MCU_HDG_SEL_LIGHT") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") != Systems.spdBrk)
                            {
                                Systems.spdBrk = FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED");
                                if (FSUIPCConnection.ReadLVar("INI_SPOILERS_ARMED") > 0)
                                {
                                    Systems.spdBrkArmed = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap1_on") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("INI_ap1_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap1_on") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_ap2_on") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("INI_ap2_on");
                                if (FSUIPCConnection.ReadLVar("INI_ap2_on") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT");
                                if (FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH");
                                if (FSUIPCConnection.ReadLVar("INI_SEATBELTS_SWITCH") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                        case "FBWA380":
                        case "FBWA320":
                            // Spoilers and seatbelts use offset ValueChanged for both profiles;
                            // the autopilots use variable baselines.
                            if (MainWindow.acftSpoilerArmed.ValueChanged && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                Systems.spdBrkArmed = true;
                            }
                            if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE");
                                if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }

                            if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE") != Systems.autop2)
                            {
                                Systems.autop2 = FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE");
                                if (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE") > 0)
                                {
                                    Systems.ap2On = true;
                                }
                            }

                            // The approach variable depends on the profile string: FBWA380 reads
                            // A32NX_FCU_APPR_MODE_ACTIVE, any other profile in this case reads
                            // A32NX_FCU_APPR_LIGHT_ON; both store into the same appr baseline and
                            // the profile test keeps only one of them active.
                            if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_MODE_ACTIVE") != Systems.appr && FlightData.CurrentInfo.acftProfileLoaded == "FBWA380")
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_MODE_ACTIVE");
                                if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_MODE_ACTIVE") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON") != Systems.appr && FlightData.CurrentInfo.acftProfileLoaded != "FBWA380")
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON");
                                if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }

                            if (MainWindow.seatBeltSign.ValueChanged && MainWindow.seatBeltSign.Value > 0)
                            {
                                Systems.seatBeltsOn = true;
                            }
                            break;
                        case "AEROCRJ":
                            // Lateral, vertical, heading, autopilot, approach and seatbelt modes
                            // use variable baselines; spoilers use the acftSpoilerArmed offset.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_NAV_LED") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            // vnavOn for this profile follows ASCRJ_FCP_SPEED.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_SPEED") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_HDG_LED") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (MainWindow.acftSpoilerArmed.ValueChanged && MainWindow.acftSpoilerArmed.Value > 0)
                            {
                                Systems.spdBrkArmed = true;
                            }
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            // Every reading other than 1 raises the flag after a change, matching
                            // the != 1 test in Signs.Seatbelts.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS");
                                if (FSUIPCConnection.ReadLVar("ASCRJ_OVHD_SEAT_BELTS") != 1)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                        case "FSSERJ":
                            // vnav follows FSS_EXX_EVT_AP_FLCH_ON for this profile; speed brake
                            // and heading have no callout here.
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_NAV_HOLD_ON") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_NAV_HOLD_ON");
                                if(FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_NAV_HOLD_ON") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON");
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_FLCH_ON") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON");;
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON");
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH");
                                if (FSUIPCConnection.ReadLVar("FSS_EXX_OVHD_PSGR_FSTN_BELT_SWITCH") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                        case "MSFSATR":
                            // The autopilot uses the autoPilotMaster offset, unlike this profile's
                            // other modes, which use variable baselines; vnav and speed brake are
                            // not watched.
                            if (MainWindow.autoPilotMaster.ValueChanged && MainWindow.autoPilotMaster.Value > 0)
                            {
                                Systems.ap1On = true;
                            }
                            if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV");
                                if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_NAV") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MSATR_FGCP_APP") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("MSATR_FGCP_APP");
                                if (FSUIPCConnection.ReadLVar("MSATR_FGCP_APP") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS");
                                if (FSUIPCConnection.ReadLVar("MSATR_CABS_SEAT_BELTS") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }                     
                            if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL");
                                if (FSUIPCConnection.ReadLVar("MSATR_FGCP_STAT_HDG_SEL") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            break;
                        case "JF146":
                            // All six callouts for this profile use MCP_Mode_* and seatbelt
                            // variables against baselines; spoilers are not watched.
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il") != Systems.lnav)
                            {
                                Systems.lnav = FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il");
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_LNAV_il") > 0)
                                {
                                    Systems.lnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il") != Systems.vnav)
                            {
                                Systems.vnav = FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il");
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_VNAV_il") > 0)
                                {
                                    Systems.vnavOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") != Systems.hdgSel)
                            {
                                Systems.hdgSel = FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il");
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_HDG_il") > 0)
                                {
                                    Systems.hdgSelOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_AP_il") != Systems.autop1)
                            {
                                Systems.autop1 = FSUIPCConnection.ReadLVar("MCP_Mode_AP_il");
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_AP_il") > 0)
                                {
                                    Systems.ap1On = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il") != Systems.appr)
                            {
                                Systems.appr = FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il");
                                if (FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il") > 0)
                                {
                                    Systems.apprHoldOn = true;
                                }
                            }
                            if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts") != Systems.seatBelts)
                            {
                                Systems.seatBelts = FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts");
                                if (FSUIPCConnection.ReadLVar("OVHD_CTR_LWR_FastenBelts") > 0)
                                {
                                    Systems.seatBeltsOn = true;
                                }
                            }
                            break;
                    }

                    // Now call each activation.
                    if (Systems.lnavOn)
                    {
                        // Clips are requested in a fixed order, each awaited before the next:
                        // lateral, vertical, command A, command B, autopilot 1 and 2, approach,
                        // heading, speed brake, then seatbelts, so several modes turned on in one
                        // pass are spoken one after another.
                        await PlaySoundHelper("FO\\Lateral_Navigation_On.wav", 0, "Lateral Navigation On");
                    }
                    if (Systems.vnavOn)
                    {
                        await PlaySoundHelper("FO\\Vertical_Navigation_On.wav", 0, "Vertical Navigation On");
                    }
                    if (Systems.cmdAOn)
                    {
                        await PlaySoundHelper("FO\\Command_A_On.wav", 0, "Command A On");
                    }
                    if (Systems.cmdBOn)
                    {
                        await PlaySoundHelper("FO\\Command_B_On.wav", 0, "Command B On");
                    }
                    if (Systems.ap1On)
                    {
                        // ap1On also carries single-channel autopilots, such as those watched
                        // through the autoPilotMaster offset.
                        await PlaySoundHelper("FO\\AutoPilot_On.wav", 0, "AutoPilot On");
                    }
                    if (Systems.ap2On)
                    {
                        await PlaySoundHelper("FO\\AutoPilot_2_On.wav", 0, "AutoPilot 2 On");
                    }
                    if (Systems.apprHoldOn)
                    {
                        await PlaySoundHelper("FO\\Approach_Mode_On.wav", 0, "Approach Mode On");
                    }
                    if (Systems.hdgSelOn)
                    {
                        await PlaySoundHelper("FO\\Heading_Select_On.wav", 0, "Heading Select On");
                    }
                    if (Systems.spdBrkArmed)
                    {
                        await PlaySoundHelper("FO\\SpeedBrake_Armed.wav", 0, "Speed Brake Armed");
                    }
                    // The seatbelt clip also needs isPhaseCompleted1, the flag the parking brake
                    // callout checks; when it is false the change is consumed silently, because
                    // the baseline was already updated in this pass.
                    if (Systems.seatBeltsOn && FlightData.Flags.isPhaseCompleted1 == true)
                    {
                        await PlaySoundHelper("FO\\Seatbelt_Signs_On.wav", 0, "Seatbelt Signs On");
                    }
                }
            }
        }
    }
}
